/*
 * Computes the screen's width-to-height ratio once at start, using float division, and logs it;
 * for example, 1080 by 1920 gives 0.5625.
 */
using UnityEngine;

public class ScaleGamePlay : MonoBehaviour
{
    public Vector2 _scaleOnRatio = new Vector2(.1f, .1f);
    private Transform _myTran;
    private float widthHeightRatio;
    // Use this for initialization
    void Start()
    {
        _myTran = transform;
        _setScale();
    }
    void _setScale()
    {
        widthHeightRatio = (float)Screen.width / Screen.height;
        Debug.Log(widthHeightRatio);




    }
}
