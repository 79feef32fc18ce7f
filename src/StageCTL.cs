/*
 * Keeps the mute button icon matched to Func's IsMute flag, where 0 means sound on, and flips both
 * when pressed.
 */
using UnityEngine;
using Firebase.Analytics;
public class StageCTL : MonoBehaviour {

	public GameObject _btnMute;
	void Start () {
		Func._instance._giamAm (1f);


		if(Func._instance.IsMute == 0){
			_btnMute.transform.GetChild(0).GetComponent<UISprite>().spriteName = "unMute";		
		}else{
			_btnMute.transform.GetChild(0).GetComponent<UISprite>().spriteName = "Mute";
		}
	}

	public void _mute(){
		if(Func._instance.IsMute == 0){
			Func._instance.IsMute = 1;
			_btnMute.transform.GetChild(0).GetComponent<UISprite>().spriteName = "Mute";
		}else{
			Func._instance.IsMute = 0;
			_btnMute.transform.GetChild(0).GetComponent<UISprite>().spriteName = "unMute";
		}
		// Called after the flag changes so Func acts on the new value.
		Func._instance._onOffSound ();
	}
}
