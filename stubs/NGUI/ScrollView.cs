// Stand-in for NGUI's scroll view parts (UI plug-in): mouse drag, spring target, centring on a child, grid layout.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();
    public OnDragNotification onDragStarted, onDragFinished;
    bool _down;
    Vector3 _last;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            _down = true;
            _last = Input.mousePosition;
            if (onDragStarted != null) onDragStarted();
        }
        if (!_down) return;
        float dx = Input.mousePosition.x - _last.x;
        _last = Input.mousePosition;
        transform.localPosition += new Vector3(dx, 0, 0);
        UIPanel p = GetComponent<UIPanel>();
        if (p) p.clipOffset -= new Vector2(dx, 0);
        if (Input.GetMouseButtonUp(0))
        {
            _down = false;
            if (onDragFinished != null) onDragFinished();
        }
    }
}

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();
    public Vector3 target;
}

public class UICenterOnChild : MonoBehaviour
{
    public SpringPanel.OnFinished onFinished;

    // Moves the view so that the child's x in the view's parent space becomes 0.
    public void CenterOn(Transform child)
    {
        Vector3 p = transform.parent ? transform.parent.InverseTransformPoint(child.position) : child.position;
        transform.localPosition -= new Vector3(p.x, 0, 0);
        SpringPanel s = GetComponent<SpringPanel>();
        if (s) s.target = transform.localPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel) panel.clipOffset = -(Vector2)transform.localPosition;
        if (onFinished != null) onFinished();
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth, cellHeight;

    // Lays the active children out in a row, then switches itself off.
    void Update()
    {
        int n = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform c = transform.GetChild(i);
            if (c.gameObject.activeSelf) c.localPosition = new Vector3(cellWidth * n++, 0, 0);
        }
        enabled = false;
    }
}
