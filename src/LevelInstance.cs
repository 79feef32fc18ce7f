/*
 * Builds a level's layout in Awake by cloning prefabs under this object. Each serialized list
 * yields one clone per entry, placed in local space, so the whole layout moves with this object's
 * transform. The single _bb prefab is placed once from _whereBB and _scaleBB. Spawning runs in a
 * fixed order (bb, walls, balls, undrawn pieces, _ballCong, then _ballTru), which sets the sibling
 * order in the hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelInstance : MonoBehaviour
{
    public GameObject _unDrawn;
    public List<UnDrawn> _unDrawnSet;
    /// <summary>
    /// The entry types are Serializable so their lists can be edited in the Inspector. Each entry
    /// holds only local-space values, and one prefab is shared by every entry in a list.
    /// </summary>
    [System.Serializable]
    public class UnDrawn
    {
        public Vector3 _unDrawnPos, _unDrawnScale;
    }
    public GameObject _bb;
    public Vector3 _whereBB, _scaleBB;
    public GameObject _ball;
    public List<Ball> _ballset;
    [System.Serializable]
    public class Ball
    {
        public Vector3 _ballPos, _ballScale;
    }
    public GameObject _wall;
    public List<Wall> _Wallset;
    [System.Serializable]
    public class Wall
    {
        public Vector3 _wallPos, _wallRot, _wallScale;
    }
    public GameObject _ballCong;
    public List<BallCong> _ballCongSet;
    [System.Serializable]
    public class BallCong
    {
        public Vector3 _ballPos, _ballScale;
    }
    public GameObject _ballTru;
    public List<BallTru> _ballTruSet;
    [System.Serializable]
    public class BallTru
    {
        public Vector3 _ballPos, _ballScale;
    }
    /// <summary>
    /// Awake runs before Start on objects loaded with this one, so the spawned pieces already exist
    /// when those scripts start.
    /// </summary>
    void Awake()
    {
        if (_bb != null)
        {
            GameObject bb = Instantiate(_bb);
            // SetParent keeps the world position, but the next lines overwrite the local values,
            // so the final placement is the serialized one relative to this object.
            bb.transform.SetParent(transform);
            bb.transform.localPosition = _whereBB;
            bb.transform.localScale = _scaleBB;
        }
        
        if (_Wallset != null)
        {
            // An empty list spawns nothing, and every entry reuses the one _wall prefab.
            foreach (var item in _Wallset)
            {
                GameObject wall = Instantiate(_wall);
                wall.transform.SetParent(transform);
                wall.transform.localEulerAngles = item._wallRot;
                wall.transform.localPosition = item._wallPos;
                wall.transform.localScale = item._wallScale;
            }
        }
        if (_ballset != null)
        {
            foreach (var item in _ballset)
            {
                GameObject ball = Instantiate(_ball);
                ball.transform.SetParent(transform);
                ball.transform.localPosition = item._ballPos;
                ball.transform.localScale = item._ballScale;
            }
        }
        if (_unDrawnSet != null)
        {
            foreach (var item in _unDrawnSet)
            {
                GameObject unDraw = Instantiate(_unDrawn);
                unDraw.transform.SetParent(transform);
                unDraw.transform.localPosition =item._unDrawnPos;
                unDraw.transform.localScale = item._unDrawnScale;
            }
        }
        if(_ballCongSet!=null)
        {
            foreach (var item in _ballCongSet)
            {
                GameObject ballCong = Instantiate(_ballCong);
                ballCong.transform.SetParent(transform);
                ballCong.transform.localPosition = item._ballPos;
                ballCong.transform.localScale = item._ballScale;
            }
        }
        if (_ballTruSet != null)
        {
            foreach (var item in _ballTruSet)
            {
                GameObject ballTru = Instantiate(_ballTru);
                ballTru.transform.SetParent(transform);
                ballTru.transform.localPosition = item._ballPos;
                ballTru.transform.localScale = item._ballScale;
            }
        }
    }
}
