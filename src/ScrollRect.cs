/*
 * Snaps a horizontally scrolled container so that the child panel nearest the _center marker is
 * centred, except while _startDrag has switched snapping off until _endDrag.
 */
using UnityEngine;

public class ScrollRect : MonoBehaviour
{
    public RectTransform _panel;
    public RectTransform _center;
    public RectTransform[] _pnl;
    private float[] distance;
    private bool _dragging;
    private int _pnlDis;
    private int minPnlNum;
    // Use this for initialization
    void Start()
    {
        distance = new float[_pnl.Length];
        // Spacing comes from the first two panels, so at least two are required and all are taken
        // as evenly spaced; for example, x of 0 and 600 gives 600.
        _pnlDis = (int)Mathf.Abs(_pnl[1].anchoredPosition.x
            - _pnl[0].anchoredPosition.x);
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < _pnl.Length; i++)
        {
            distance[i] = Mathf.Abs(_center.position.x - _pnl[i].position.x);
        }

        float minDis = Mathf.Min(distance);
        for (int i = 0; i < _pnl.Length; i++)
        {
            // On ties, the later panel wins because the loop keeps overwriting minPnlNum.
            if (minDis == distance[i])
            {
                minPnlNum = i;
            }
        }
        if (!_dragging)
        {
            // Panel i is centred when the container sits at -i times the spacing; for example,
            // panel 2 with spacing 600 targets -1200.
            LerpToPanel(minPnlNum * -_pnlDis);
        }
    }

    void LerpToPanel(int position)
    {
        // Moves a deltaTime*10 fraction of the remaining gap, about 17% per frame at 60 fps, so
        // the motion slows as it nears the target.
        float newX = Mathf.Lerp(_panel.anchoredPosition.x, position, Time.deltaTime * 10f);
        Vector2 newPos = new Vector2(newX, _panel.anchoredPosition.y);

        _panel.anchoredPosition = newPos;
    }
    public void _startDrag()
    {
        _dragging = true;
    }

    public void _endDrag()
    {
        _dragging = false;
    }
}
