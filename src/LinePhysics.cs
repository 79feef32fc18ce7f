/*
 * Lets the player draw a stroke with the mouse and turns it into a falling physics body. Update
 * converts the cursor into this object's local space. A press on a collider whose tag is in
 * _unDrawn blocks the stroke; otherwise holding the button creates a LineRenderer in _startLine
 * and feeds points to _drawLine. _endLine runs on release and either discards the line or gives it
 * a Rigidbody2D and a polygon outline. _line, _pointList and the two circle colliders carry the
 * stroke between these calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class LinePhysics : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it holds the most recently started instance.
    /// </summary>
    public static LinePhysics _instance;
    public Material _mater;
    public float _lineSize;
    public PhysicsMaterial2D _phy;
    /// <summary>
    /// Pressing on colliders with these tags stops a stroke from starting, while the sweep in cast
    /// ignores them.
    /// </summary>
    public string[] _unDrawn;

    LineRenderer _line;
    
    int _lineCount;
    bool _checkStartDraw;
    /// <summary>
    /// Accepted stroke points in local space; cleared on each press that may start a stroke.
    /// </summary>
    public List<Vector2> _pointList;
    Vector2 _endPos;
    /// <summary>
    /// Its offset follows the last accepted point and is where cast sweeps from.
    /// </summary>
    CircleCollider2D _endPosCollider;
    CircleCollider2D _startPosCollider;
    /// <summary>
    /// While true, _drawLine accepts no points.
    /// </summary>
    bool _lineSleep;
    public int LineCount
    {
        set { _lineCount = value; }
        get { return _lineCount; }
    }
    void Start()
    {
        _instance = this;
        _pointList = new List<Vector2>();
    }
    void Update()
    {
        // Local space matches the line's positions, because _startLine sets useWorldSpace to
        // false.
        Vector2 mousePos = transform.InverseTransformPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        // LineDraw
        if (Input.GetMouseButtonDown(0))
        {
            if (isColliderOverLap(mousePos, _unDrawn))
            {
                _checkStartDraw = false;
            }
            else
            {
                _pointList.Clear();
                _checkStartDraw = true;
            }
        }
        // The null check keeps it to one line per stroke.
        if (Input.GetMouseButton(0) && _line == null && _checkStartDraw)
        {
            _startLine(new Vector2[] { mousePos });
        }
        if (Input.GetMouseButton(0) && _line != null)
        {
            _drawLine(mousePos);
        }
        if (Input.GetMouseButtonUp(0) && _line != null)
        {
            _endLine();
        }
    }
    void _startLine(Vector2[] position)
    {
        _line = new GameObject("Line").AddComponent<LineRenderer>();
        _line.tag = "Line";
        _line.transform.SetParent(transform);
        _line.material = _mater;
        _line.useWorldSpace = false;
        _line.widthMultiplier = _lineSize;
        _line.numCapVertices = 10;
        for (int i = 0; i < position.Length; i++)
        {
            _line.SetPosition(i, position[i]);
        }
        _startPosCollider = _line.gameObject.AddComponent<CircleCollider2D>();
        _endPosCollider = _line.gameObject.AddComponent<CircleCollider2D>();
        _startPosCollider.radius = _lineSize / 2;
        _endPosCollider.radius = _lineSize / 2;
        // The circle colliders sit at the first and last given points.
        _startPosCollider.offset = position[0];
        _endPosCollider.offset = position[position.Length - 1];
    }
    void _endLine()
    {
        float length = getLength(_line.transform);
        // Strokes shorter than 1 unit are destroyed and count for nothing.
        if (length < 1.0f)
        {
            Destroy(_line.gameObject);
        }
        else
        {
            Rigidbody2D rigi = _line.gameObject.AddComponent<Rigidbody2D>();
            _addPolygonCollider();
            rigi.gravityScale = 50;
            // Mass grows with length and falls with width, e.g. length 10 and _lineSize 0.5 give
            // 0.15 * 10 / 0.5 = 3.
            rigi.mass = 0.15f * length / _lineSize;
            rigi.drag = 0.4f;
            rigi.angularDrag = 0.2f;
            rigi.sharedMaterial = _phy;

            // Realigned with the rendered first point, since positionCount is reset from
            // _pointList while drawing.
            _startPosCollider.offset = _line.GetPosition(0);
            _lineCount++;
            Func._instance.CountLine = _lineCount;
            Time.timeScale = 1;
        }
        // Clearing the field lets the next press start a new stroke.
        _line = null;

        
    }
    float getLength(Transform trans)
    {
        float value = 0;
        // Adds up the distances between consecutive positions of the current _line.
        for (int i = 1; i < _line.positionCount; i++)
        {
            value += Vector2.Distance(_line.GetPosition(i - 1), _line.GetPosition(i));
        }
        return value;
    }
    bool isColliderOverLap(Vector2 mouseP, string[] tags)
    {
        Collider2D[] cols = Physics2D.OverlapPointAll(mouseP);
        foreach (var item in cols)
        {
            if (_checkCollider(item.transform.tag, tags))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// A point is accepted only if the sweep is clear and it lies at least 5 units (0.1 when check
    /// is false) from the last point. A duplicate point is not re-added but still returns true.
    /// </summary>
    bool _drawLine(Vector2 position, bool check = true)
    {
        if (_line == null || _lineSleep)
        {
            return false;
        }
        // cast takes its target in world space.
        Vector2 worldPos = transform.TransformPoint(position);
        RaycastHit2D hit = cast(_endPosCollider, worldPos, _unDrawn);
        bool isOk = false;
        if (hit.transform == null)
        {
            var p = position;
            if ((p - _endPosCollider.offset).magnitude >= (check ? 5f : 0.1f))
            {
                if (!_pointList.Contains(p))
                {
                    _pointList.Add(p);
                    _line.positionCount = _pointList.Count;
                    _line.SetPosition(_pointList.Count - 1, _pointList[_pointList.Count - 1]);
                    _endPosCollider.offset = p;

                }
                isOk = true;
            }
        }
        return isOk;
    }
    Vector2 _drawOffset(Vector2 start, Vector2 end, Vector2 normal, float distance)
    {
        var u = end - start;
        var alpha = Vector2.Angle(u, normal);
        // Length of u projected onto normal.
        var cosAlpha = Mathf.Abs(u.magnitude * Mathf.Cos(Mathf.Deg2Rad * alpha));
        if (cosAlpha <= distance)
        {
            return start;
        }

        var t = Mathf.Min(1, distance / cosAlpha);

        // For u = (10,0), normal (1,0) and distance 2: the projection is 10, t = 0.2, and the
        // result is start + 0.8u, which is 2 units short of end.
        return Vector2.Lerp(start, end, 1 - t);
    }
    float normalizedAngle(float angle)
    {
        // Maps into [0,360), e.g. -30 becomes 330.
        var v = angle % 360;
        if (v < 0)
        {
            v += 360;
        }
        return v;
    }
    /// <summary>
    /// Angle counterclockwise from +x in [0,360]: (0,1) gives 90 and (-1,0) gives 180.
    /// </summary>
    float _vectorAngle(Vector2 v)
    {
        float angle;
        if (v.x < 0)
        {
            angle = 360 - (Mathf.Atan2(v.x, v.y) * Mathf.Rad2Deg * -1);
        }
        else
        {
            angle = Mathf.Atan2(v.x, v.y) * Mathf.Rad2Deg;
        }
        angle = angle - 90;
        angle = -angle;
        if (angle > 360)
        {
            angle = angle - 360;
        }
        if (angle < 0)
        {
            angle += 360;
        }
        return angle;
    }
    int getSign(float p)
    {
        // Zero counts as positive.
        return p >= 0 ? 1 : -1;
    }

    void _addPolygonCollider()
    {
        var comp = _line.gameObject.GetComponent<CompositeCollider2D>();
        if (comp == null)
        {
            comp = _line.gameObject.AddComponent<CompositeCollider2D>();
            comp.geometryType = CompositeCollider2D.GeometryType.Polygons;
            comp.generationType = CompositeCollider2D.GenerationType.Synchronous;
        }
        PolygonCollider2D polygon = _line.gameObject.AddComponent<PolygonCollider2D>();
        // The outline runs forward along one side and back along the other, so n points give 4n -
        // 4 vertices. For 3 points, segment 1 fills 0,1 and 7,6, and segment 2 fills 2,3 and 5,4.
        Vector2[] colliderPoint = new Vector2[_line.positionCount * 4 - 4];
        int len = 0;
        int last = colliderPoint.Length - 1;
        for (int i = 1; i < _line.positionCount; i++)
        {
            Vector2 p1 = _line.GetPosition(i - 1);
            Vector2 p2 = _line.GetPosition(i);
            // Perpendicular to the segment, scaled to half the line width.
            Vector2 halfWidth = new Vector2(p1.y - p2.y, p2.x - p1.x).normalized * _lineSize / 2;
            colliderPoint[len] = p1 + halfWidth;
            colliderPoint[len + 1] = p2 + halfWidth;
            colliderPoint[last - len] = p1 - halfWidth;
            colliderPoint[last - (len + 1)] = p2 - halfWidth;
            len += 2;
        }
        polygon.SetPath(0, colliderPoint);
    }
    RaycastHit2D cast(CircleCollider2D col, Vector2 mouseP, string[] tags)
    {
        Vector2 originPoint = col.offset;
        RaycastHit2D[] hit = new RaycastHit2D[20];
        Vector2 dir = mouseP - originPoint;
        // Sweeps the collider's shape toward the target over the full distance, keeping at most 20
        // hits.
        int count = col.Cast(dir, hit, dir.magnitude, true);
        for (int i = 0; i < count; i++)
        {
            if (!_checkCollider(hit[i].collider.transform.tag, tags))
            {
                return hit[i];
            }
        }
        // A default hit with a null transform means the path is clear.
        return new RaycastHit2D();
    }
    bool _checkCollider(string str, string[] strs)
    {
        // A null tag list matches nothing; otherwise tags must match exactly.
        if (strs == null)
        {
            return false;
        }
        for (int i = 0; i < strs.Length; i++)
        {
            if (str.Equals(strs[i]))
            {
                return true;
            }
        }
        return false;
    }
}
