/*
 * Handles the back key and the shop panel on the stage screen. NowPnlShow set to Shop marks the
 * store as open, so Escape closes it; otherwise Escape loads the Play scene. The button sound
 * plays on both paths.
 */
using UnityEngine;

public class LevelStageCTL : MonoBehaviour {

	public GameObject _bG,_pnlStore;
	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape)){	
			if(Func._instance.NowPnlShow == "Shop"){
				Func._instance.NowPnlShow = string.Empty;
				_bG.SetActive(false);
				TweenPosition _tween = _pnlStore.GetComponent<TweenPosition>();
				_tween.ResetToBeginning();
			}else{
                Debug.Log("yeah");
                AutoFade.LoadLevel ("Play", 0.25f, 0, Color.clear);
			}

            Func._instance._buttonSound ();
		}
	}

	public void _closeShop(){
		_bG.SetActive(false);	
		TweenPosition _tween = _pnlStore.GetComponent<TweenPosition>();
		_tween.ResetToBeginning();
		Func._instance._buttonSound ();
		Func._instance.NowPnlShow = string.Empty;
	}
	public void _showStore(){		
		_bG.SetActive(true);
		// Enabling the tween and resetting it replays the panel's slide-in from its start.
		_pnlStore.GetComponent<TweenPosition>().enabled = true;
		_pnlStore.GetComponent<TweenPosition>().ResetToBeginning();
		Func._instance._buttonSound ();	
		Func._instance.NowPnlShow = "Shop";
	}
}
