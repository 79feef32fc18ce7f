/*
 * Builds the level-select screen. Awake creates _numTranParent page grids. Start then spawns one
 * button per _levelList entry, six to a page, and reads each level's saved unlock flag and star
 * count from PlayerPrefs to set its lock image, collider, stars and picture. The star total is
 * summed into a label, and the unlock flags are written back for every button tagged LevelButton.
 */
using UnityEngine;
using System.Collections.Generic;



public class LevelMNGNgui : MonoBehaviour {
	#region Declare
	[System.Serializable]
	public class _buttonCTl{
		public int _numLevel;
		public int _unlock;
		public bool _isLock;
	}
	public Transform _tran;
	public GameObject _button,_gb,_sumStar,_txtCoin;
	public List<_buttonCTl> _levelList;
	public UILabel _select,_level;
	public int _numTranParent;
	public GameObject _gird1;
	private GameObject newButton;
	private ButtonNgui button;
	private int page = 0,onPage,allsum;
	#endregion
	void Awake () {
		// This runs in Awake so the page grids exist under _tran before Start places buttons into
		// them.
		_createGrid ();
	}

	void Start () {
		if(Func._instance == null){
			_gb.SetActive(true);
		}
		// Levels 1 and 2 are opened on every visit, before the list is read.
		PlayerPrefs.SetInt ("Level1", 1);
		PlayerPrefs.SetInt ("Level2", 1);
	
		_fillList ();
		Time.timeScale = 1;
		_text();
		_txtCoin.GetComponent<UILabel>().text = Func._instance.Coin.ToString();
		ShowAdmob.Instance.hideBanner();
	}
	void _text(){
		_select.text = GameLanguage.gameTexts.getText ("Select");
		_level.text = GameLanguage.gameTexts.getText ("Level");
	}
	//Fill du lieu level vao list
	void _fillList(){
		foreach (_buttonCTl obj in _levelList) {
			GameObject clone = Instantiate(_button);
			ButtonNgui levelButton = clone.GetComponent<ButtonNgui>();
			// Level numbers are 1-based list positions, so the third entry becomes level 3 and
			// reads the prefs key Level3.
			levelButton.numLevel = _levelList.IndexOf(obj)+1;
			clone.name = "Level "+(_levelList.IndexOf(obj)+1).ToString();
			// Six buttons per page, so level 7 lands under child 1.
			// _tran needs at least one page per six levels or GetChild fails.
			if(onPage<6){
			clone.transform.SetParent(_tran.GetChild(page));
				onPage++;
			}
			if(onPage == 6){
				onPage = 0;
				page++;
			}
			if(clone != null){
				clone.transform.localScale = Vector3.one;
				// A saved flag of 1 opens the level. Any other value, including 0 for a missing
				// key, keeps the Inspector values.
				if(PlayerPrefs.GetInt("Level"+levelButton.numLevel) == 1){						
					obj._unlock = 1;
					obj._isLock = true;			
					levelButton._unlockImage.SetActive(false);
				}
				levelButton._unlock = obj._unlock;
				levelButton.GetComponent<BoxCollider>().enabled = obj._isLock;
				if(PlayerPrefs.GetInt("Level"+levelButton.numLevel+"Star") == 1){			
					levelButton._star1.SetActive(true);

				} 
				else if(PlayerPrefs.GetInt("Level"+levelButton.numLevel+"Star") == 2){
					levelButton._star1.SetActive(true);
					levelButton._star2.SetActive(true);

				}
				else if(PlayerPrefs.GetInt("Level"+levelButton.numLevel+"Star") == 3){
					levelButton._star1.SetActive(true);
					levelButton._star2.SetActive(true);
					levelButton._star3.SetActive(true);

				}
				// With zero stars the picture always comes from _ResourceTex. With stars, _tex is
				// used unless its entry is null. Both arrays are indexed by the 1-based level
				// number.
				if (PlayerPrefs.GetInt("Level"+levelButton.numLevel+"Star") == 0)
				{
					UI2DSprite thumbnail = levelButton.transform.GetChild(1).GetComponent<UI2DSprite>();
					thumbnail.sprite2D = Func._instance._ResourceTex[levelButton.numLevel];
				}
				else
				{
					UI2DSprite thumbnail = levelButton.transform.GetChild(1).GetComponent<UI2DSprite>();
					if (Func._instance._tex[levelButton.numLevel] != null)
					{
						thumbnail.sprite2D = Func._instance._tex[levelButton.numLevel];
					}
					else
					{
						thumbnail.sprite2D = Func._instance._ResourceTex[levelButton.numLevel];
					}
				}
				// A running total: levels with 3, 2 and 0 stars give 5.
				allsum +=  PlayerPrefs.GetInt("Level"+levelButton.numLevel+"Star");
				_sumStar.GetComponent<UILabel>().text = allsum.ToString();

		}
		
		}
		_saveAll ();
	}
	//Save trang thai khoa cua Level
	void _saveAll(){
		// Only objects tagged LevelButton are saved, so the button prefab needs that tag.
		GameObject[] buttons = GameObject.FindGameObjectsWithTag ("LevelButton");
		foreach (GameObject container in buttons) {
			ButtonNgui levelButton = container.GetComponent<ButtonNgui>();
			PlayerPrefs.SetInt ("Level"+levelButton.numLevel, levelButton._unlock);
		}
	}
	void _createGrid(){
		for (int i = 0; i < _numTranParent; i++) {
			GameObject grid = Instantiate(_gird1);
			grid.transform.SetParent(_tran);
			grid.transform.localScale = Vector3.one;
			grid.name = "Level"+i;
		}
	}
	/// <summary>
	/// Writes an open flag for every listed level. Buttons already on screen are not changed.
	/// </summary>
	void _unlock(){
		foreach (_buttonCTl _item in _levelList) {
			PlayerPrefs.SetInt("Level"+(_levelList.IndexOf(_item)+1).ToString(),1);
		}
	}

	
}
