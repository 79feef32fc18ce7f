/*
 * A level-select button. LoadLevel logs the screen to Firebase Analytics, fades into GamePlay,
 * stores numLevel as Func's selected level, and plays the click sound.
 */
using UnityEngine;
using Firebase.Analytics;


public class ButtonNgui : MonoBehaviour{

	public int numLevel;
	public int _unlock;
	public UISprite _image;
	public GameObject _unlockImage,_star1,_star2,_star3;
	
	void Start () {
	}


		

	void LoadLevel(){
        FirebaseAnalytics.SetCurrentScreen("GamePlay Level "+numLevel, "UnityPlayerActivity");
        AutoFade.LoadLevel("GamePlay", 0.25f, 0, Color.clear);
		Func._instance.LevelSelect = numLevel;
		Func._instance._buttonSound ();
	}
}
