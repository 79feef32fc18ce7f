using UnityEngine;

public class ScaleGamePlay : MonoBehaviour
{
    public Vector2 _scaleOnRatio = new Vector2(.1f, .1f);
    private Transform _myTran;
    private float withHeightRaito;
    // Use this for initialization
    void Start()
    {
        _myTran = transform;
        _setScale();
    }
    void _setScale()
    {
        withHeightRaito = (float)Screen.width / Screen.height;
        Debug.Log(withHeightRaito);




    }
}
