using UnityEngine;

public class btnPen : MonoBehaviour
{
    public int _numPen;
    public string _gia;
}
