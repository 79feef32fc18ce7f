/*
 * Drives a paged level scroll view, six levels per page. On its first Update it moves the view to
 * the page holding Func's selected level. After a drag it snaps to the page nearest _tranDefault,
 * or to the neighbouring page when the pointer moved 150 pixels or more. The next and previous
 * buttons step one page the same way. All snapping goes through CenterGroup, and UICenterOnChild
 * is switched off when a drag starts and again when its spring finishes.
 */
using UnityEngine;
using System;
using System.Linq;

public class ScrollviewController : MonoBehaviour
{

    public Transform _tran, _tranDefault;
    private float[] _dis;
    public UIScrollView scrview;
    bool _isPlaced;
    void Start()
    {
		//mảng sô lượng bên trong scrollview
        _dis = new float[_tran.childCount];
        // These subscriptions tie the NGUI drag and spring events to the snapping methods below.
        scrview.onDragStarted += this.StartDrag;
        scrview.onDragFinished += this.OnDragEnd;
        scrview.GetComponent<UICenterOnChild>().onFinished += this.DoneSpring;
        _isPlaced = false;
    }
    void Update()
	{
		// The placement runs once, guarded by _isPlaced, on the first Update rather than in Start.
		if (!_isPlaced) {
			_isPlaced = true;
			#region Set Vị trí scroll view theo Level chơi
			// Level 13 falls in the range 13 to 18 and gives stage 2. A level above 66 leaves
			// NumStage unchanged.
			if (Func._instance.LevelSelect <= 6  ) {
				Func._instance.NumStage = 0;
			} else if (Func._instance.LevelSelect > 6 && Func._instance.LevelSelect <= 12) {
				Func._instance.NumStage = 1;
			} else if (Func._instance.LevelSelect > 12 && Func._instance.LevelSelect <= 18) {
				Func._instance.NumStage = 2;
			} else if (Func._instance.LevelSelect > 18 && Func._instance.LevelSelect <= 24) {
				Func._instance.NumStage = 3;
			} else if (Func._instance.LevelSelect > 24 && Func._instance.LevelSelect <= 30) {
				Func._instance.NumStage = 4;
			} else if (Func._instance.LevelSelect > 30 && Func._instance.LevelSelect <= 36) {
				Func._instance.NumStage = 5;
			} else if (Func._instance.LevelSelect > 36 && Func._instance.LevelSelect <= 42) {
				Func._instance.NumStage = 6;
			} else if (Func._instance.LevelSelect > 42 && Func._instance.LevelSelect <= 48) {
				Func._instance.NumStage = 7;
			} else if (Func._instance.LevelSelect > 48 && Func._instance.LevelSelect <= 54) {
				Func._instance.NumStage = 8;
			} else if (Func._instance.LevelSelect > 54 && Func._instance.LevelSelect <= 60) {
				Func._instance.NumStage = 9;
			} else if (Func._instance.LevelSelect > 60 && Func._instance.LevelSelect <= 66) {
				Func._instance.NumStage = 10;
			} 
			#endregion
			// Each page is 1196 units wide with a 292 offset, so stage 2 gives 292 - 2392 = -2100.
			// The spring target and the negated clip offset (2100) are set to the same spot so the
			// panel neither springs away nor clips a different region.
			scrview.transform.localPosition = new Vector2(292 + (Func._instance.NumStage * -1196), 0);
			//offset
			scrview.GetComponent<SpringPanel>().target = new Vector2(292 + (Func._instance.NumStage * -1196), 0);
			scrview.GetComponent<UIPanel> ().clipOffset = new Vector2 (-(292+ (Func._instance.NumStage* -1196)),0)	;		
		
		}
	}
    public void CenterGroup(Transform t)
    {
		//Canh giua view hien tai
        scrview.GetComponent<UICenterOnChild>().CenterOn(t);
    }
    // khi thả ra
	void OnDragEnd()
	{
		//Get Lấy vị trí của tranDefault 
		for (int i = 0; i < _tran.childCount; ++i)
		{
			// Horizontal distance of each page from the reference transform; the smallest one
			// marks the page now in view.
			_dis [i] = Mathf.Abs(_tranDefault.position.x - _tran.GetChild(i).position.x);
		}

		//lấy khoảng cách min 
		float mindis = Mathf.Min (_dis);
		for (int i = 0; i < _tran.childCount; ++i)
		{
			//Vị trí chuột trừ vị trí bắt đâu;
			Vector2 _dir = Input.mousePosition - _startPos;
			// A drag under 150 pixels snaps back to the nearest page. A longer one moves one page
			// against the drag: dragging from x 400 to x 200 (dir.x is -200) while on page 2
			// centers page 3.
			if (_dir.magnitude < 150) {
				if (mindis == _dis [i]) {

					CenterGroup (_tran.GetChild (i));
				}
			} else {
				_dir.Normalize ();
				//Hướng respawn max 4 diem
				if (mindis == _dis [i]) {
					//Nếu i ko lai 0 max
					if (i != 0 && i != _tran.childCount - 1) {
						//Giảm = hướng right
						if (_dir.x < 0) {
							CenterGroup (_tran.GetChild (i + 1));
						}
						//tang = hướng left 
						if (_dir.x > 0) {
							CenterGroup (_tran.GetChild (i - 1));
						}

					}

					// The first page can only move forward and the last page only back, so the
					// neighbour index stays inside the children.
					if (i == 0) {
						if (_dir.x < 0) {
							CenterGroup (_tran.GetChild (i + 1));
						}
					} else if (i == _tran.childCount - 1) {
						if (_dir.x > 0) {
							CenterGroup(_tran.GetChild(i-1));
						}
					}

				}
			}
		}
	}
    //bắt dầu kéo chuốt
    private Vector3 _startPos;
    void StartDrag()
    {
        //disable Unitypackage
        scrview.GetComponent<UICenterOnChild>().enabled = false;
        // Disabling the centering lets the view move freely; OnDragEnd compares this start
        // position with the release point.
        _startPos = Input.mousePosition;
    }
    //Phương thức lò xo 
    void DoneSpring()
    {
        // Switched off again after each spring, matching the state StartDrag leaves it in.
        scrview.GetComponent<UICenterOnChild>().enabled = false;
    }

    //Button nên level
    public void _nextGird()
    {
        //Get Lấy vị trí của tranDefault 
        for (int i = 0; i < _tran.childCount; ++i)
        {
            _dis[i] = Mathf.Abs(_tranDefault.position.x - _tran.GetChild(i).position.x);
        }

        //lấy khoảng cách min 
        float mindis = Mathf.Min(_dis);
        for (int i = 0; i < _tran.childCount; ++i)
        {
            // Steps forward only when a next page exists. On the last page only the sound plays.
            if (mindis == _dis[i] && i + 1 < _tran.childCount)
            {

                CenterGroup(_tran.GetChild(i + 1));
            }

        }
        Func._instance._buttonSound();
    }
    public void _preGird()
    {

        for (int i = 0; i < _tran.childCount; ++i)
        {
            _dis[i] = Mathf.Abs(_tranDefault.position.x - _tran.GetChild(i).position.x);
        }

        //lấy khoảng cách min 
        float mindis = Mathf.Min(_dis);
        for (int i = 0; i < _tran.childCount; ++i)
        {
            // Mirrors _nextGird. On the first page there is no earlier page, so only the sound
            // plays.
            if (mindis == _dis[i] && i != 0)
            {
                CenterGroup(_tran.GetChild(i - 1));
            }

        }
        Func._instance._buttonSound();
    }
}
