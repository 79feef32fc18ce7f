/*
 * Plain holder that LevelManager fills for each level button: label, stage number, unlock flag and
 * star objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public Text _levelText;
    public int _setStage, _unLocked;
    public GameObject _star1, _star2, _star3;
}
