/*
 * Builds a level layout in Awake by creating one prefab copy per entry in each of the nine
 * placement lists and parenting it under this object. Each list pairs with the prefab of matching
 * name. Each entry gives local position and scale, and for most kinds also rotation. The
 * wall-colour list also tints each copy's SpriteRenderer. Everything is placed in local space, so
 * moving this object moves the whole layout.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanteObj : MonoBehaviour
{
    /// <summary>
    /// Prefabs, one per placement list below; a prefab is copied only when its list has entries.
    /// </summary>
    public GameObject _ball, _unDrawn, _otherObj, _wall, _ballMagnetCong, _ballMagnetTru, _wallMagnetCong, _wallMagnetTru, _wallColor;
    /// <summary>
    /// Placement lists for the prefabs above; a null list is skipped and an empty one creates
    /// nothing.
    /// </summary>
    public List<Objset> _ballSet, _unDrawnSet, _otherObjSet, _wallSet, _ballMagnetCongSet, _ballMagnetTruSet, _wallMagnetCongSet, _wallMagnetTruSet;
    public List<Objs> _wallColorSet;

    /// <summary>
    /// Local transform for one placed copy; the vectors go straight into localPosition, localScale
    /// and localEulerAngles.
    /// </summary>
    [System.Serializable]
    public class Objset
    {
        public Vector3 _objPos;
        public Vector3 _objScale;
        public Vector3 _objRot;
    }
    /// <summary>
    /// Same transform data as Objset, plus a colour applied to the copy's SpriteRenderer.
    /// </summary>
    [System.Serializable]
    public class Objs
    {
        public Vector3 _objPos;
        public Vector3 _objScale;
        public Vector3 _objRot;
        public Color color;
    }
    #region instanteObj
    /// <summary>
    /// Runs in Awake, so the layout exists before any Start in the scene runs. Lists are handled in
    /// fixed order: ball, unDrawn, otherObj, wall, ball magnets, wall magnets, then coloured walls.
    /// </summary>
    void Awake()
    {
        if (_ballSet != null)
        {
            foreach (Objset theObj in _ballSet)
            {
                GameObject ball = Instantiate(_ball);
                // SetParent keeps the world transform by default, so the local values are assigned
                // afterwards to place the copy relative to this object.
                ball.transform.SetParent(this.transform);
                ball.transform.localPosition = theObj._objPos;
                // Ball entries set only position and scale; _objRot is not applied to them.
                ball.transform.localScale = theObj._objScale;
            }
        }
        if (_unDrawnSet != null)
        {
            foreach (Objset theObj in _unDrawnSet)
            {
                GameObject unDrawn = Instantiate(_unDrawn);
                unDrawn.transform.SetParent(this.transform);
                unDrawn.transform.localPosition = theObj._objPos;
                unDrawn.transform.localScale = theObj._objScale;
                // Moves each undrawn copy to the end of this object's children, after everything
                // created before it.
                unDrawn.transform.SetAsLastSibling();
            }
        }
        if (_otherObjSet != null)
        {
            foreach (Objset theObj in _otherObjSet)
            {
                GameObject otherObj = Instantiate(_otherObj);
                otherObj.transform.SetParent(this.transform);
                otherObj.transform.localPosition = theObj._objPos;
                otherObj.transform.localScale = theObj._objScale;
                otherObj.transform.localEulerAngles = theObj._objRot;
            }
        }
        if (_wallSet != null)
        {
            foreach (Objset theObj in _wallSet)
            {
                GameObject wall = Instantiate(_wall);
                wall.transform.SetParent(this.transform);
                wall.transform.localPosition = theObj._objPos;
                wall.transform.localEulerAngles = theObj._objRot;
                wall.transform.localScale = theObj._objScale;
            }
        }
        if (_ballMagnetCongSet != null)
        {
            foreach (Objset theObj in _ballMagnetCongSet)
            {
                GameObject ballMagnetCong = Instantiate(_ballMagnetCong);
                ballMagnetCong.transform.SetParent(this.transform);
                ballMagnetCong.transform.localPosition = theObj._objPos;
                ballMagnetCong.transform.localScale = theObj._objScale;
                ballMagnetCong.transform.localEulerAngles = theObj._objRot;
            }
        }
        if (_ballMagnetTruSet != null)
        {
            foreach (Objset theObj in _ballMagnetTruSet)
            {
                GameObject ballMagnetTru = Instantiate(_ballMagnetTru);
                ballMagnetTru.transform.SetParent(this.transform);
                ballMagnetTru.transform.localPosition = theObj._objPos;
                ballMagnetTru.transform.localScale = theObj._objScale;
                ballMagnetTru.transform.localEulerAngles = theObj._objRot;
            }
        }
        if (_wallMagnetCongSet != null)
        {
            foreach (Objset theObj in _wallMagnetCongSet)
            {
                GameObject wallMagnetCong = Instantiate(_wallMagnetCong);
                wallMagnetCong.transform.SetParent(this.transform);
                wallMagnetCong.transform.localPosition = theObj._objPos;
                wallMagnetCong.transform.localEulerAngles = theObj._objRot;
                wallMagnetCong.transform.localScale = theObj._objScale;
            }
        }
        if (_wallMagnetTruSet != null)
        {
            foreach (Objset theObj in _wallMagnetTruSet)
            {
                GameObject wallMagnetTru = Instantiate(_wallMagnetTru);
                wallMagnetTru.transform.SetParent(this.transform);
                wallMagnetTru.transform.localPosition = theObj._objPos;
                wallMagnetTru.transform.localEulerAngles = theObj._objRot;
                wallMagnetTru.transform.localScale = theObj._objScale;
            }
        }
        if (_wallColorSet != null)
        {
            foreach (Objs theObj in _wallColorSet)
            {
                GameObject wallColor = Instantiate(_wallColor);
                wallColor.transform.SetParent(this.transform);
                wallColor.transform.localPosition = theObj._objPos;
                wallColor.transform.localEulerAngles = theObj._objRot;
                wallColor.transform.localScale = theObj._objScale;
                // The _wallColor prefab must carry a SpriteRenderer, or this assignment throws.
                wallColor.GetComponent<SpriteRenderer>().color = theObj.color;
            }
        }
    }
    #endregion
}
