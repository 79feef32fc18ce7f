using UnityEngine;

public class MiniCam : MonoBehaviour
{
    public void _minCamHide()
    {
        gameObject.SetActive(false);
    }
}
