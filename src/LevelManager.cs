/*
 * Builds the level-select screen. Start registers a static instance and clones one button per
 * _levelList entry, reading unlock and star state from PlayerPrefs keys named Level<n> and
 * Level<n>Star. A click stores the stage number in Func._instance.LevelSelect and loads the
 * GamePlay scene. _saveAll then writes unlock flags back, and _unLock marks every level unlocked
 * by its position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public static LevelManager _instance;
    public GameObject _button; 
    public Transform _transform, _trans21_40;
    [System.Serializable]
    public class Level
    {
        public string _levelText;
        public int _unLocked;
        public bool _isInteractable;
        public Button.ButtonClickedEvent OnClickEvent;
    }
    public List<Level> _levelList;
    void Start()
    {
        _instance = this;
        _fillList();
    }
    void _fillList()
    {
        foreach (var item in _levelList)
        {
            GameObject clone = Instantiate(_button);
            LevelButton button = clone.GetComponent<LevelButton>();
            button._levelText.text = item._levelText;
            // The label must parse as an integer or int.Parse throws. The same number names the
            // PlayerPrefs keys.
            button._setStage = int.Parse(item._levelText);
            // IndexOf returns the first matching entry. Positions 0 to 19 go under _transform, 20
            // to 39 go under _trans21_40, and any later entry gets no parent.
            if (_levelList.IndexOf(item) <= 19)
            {
                clone.transform.SetParent(_transform);
            }
            if (_levelList.IndexOf(item) >= 20 && _levelList.IndexOf(item) <= 39)
            {
                clone.transform.SetParent(_trans21_40);
            }
            clone.GetComponent<RectTransform>().localScale = Vector3.one;
            // A missing key reads as 0, so only a stored 1 unlocks. A stored 0 never relocks an
            // entry already unlocked in the Inspector.
            if (PlayerPrefs.GetInt("Level" + button._levelText.text) == 1)
            {
                item._unLocked = 1;
                item._isInteractable = true;
            }
            button._unLocked = item._unLocked;
            button.GetComponent<Button>().interactable = item._isInteractable;
            button.GetComponent<Button>().onClick.AddListener(delegate { _loadLevel("GamePlay", button._setStage); });
            Func._instance.LevelSelect = int.Parse(button._levelText.text);
            // A value of 1 shows star1, 2 shows star1 and star2, and 3 shows all three. Any other
            // value leaves the stars as the prefab has them.
            if (PlayerPrefs.GetInt("Level" + Func._instance.LevelSelect + "Star") == 1)
            {
                button._star1.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Level" + Func._instance.LevelSelect + "Star") == 2)
            {
                button._star1.SetActive(true);
                button._star2.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Level" + Func._instance.LevelSelect + "Star") == 3)
            {
                button._star1.SetActive(true);
                button._star2.SetActive(true);
                button._star3.SetActive(true);
            }
            
        }
        _saveAll();
    }
    void _saveAll()
    {
        GameObject[] buttons = GameObject.FindGameObjectsWithTag("LevelButton");
        foreach (var item in buttons)
        {
            LevelButton levelButton = item.GetComponent<LevelButton>();
            PlayerPrefs.SetInt("Level" + levelButton._levelText.text, levelButton._unLocked);
        }
    }
    void _loadLevel(string name, int num)
    {
        Func._instance.LevelSelect = num;
        SceneManager.LoadScene(name);
    }
    public void _unLock()
    {
        foreach (var item in _levelList)
        {
            // Keys come from list position, not _levelText, so the third entry sets Level3.
            // Buttons already built are not refreshed.
            PlayerPrefs.SetInt("Level" + (_levelList.IndexOf(item) + 1).ToString(), 1);
        }
    }
}
