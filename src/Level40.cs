/*
 * Shows three ball-colour countdowns in three UI texts. Start writes the starting values, and each
 * public method lowers one count by one and rewrites only its own text. Nothing stops a count from
 * going below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level40 : MonoBehaviour
{
    public Text _txtGreen, _txtBlue, _txtRed;
    public int _countGreen = 10, _countBlue = 10, _countRed = 10;
    // Start is called before the first frame update
    void Start()
    {
        _txtBlue.text = _countBlue.ToString();
        _txtGreen.text = _countGreen.ToString();
        _txtRed.text = _countRed.ToString();
    }
    public void _countGreenBall()
    {
        _countGreen--;
        _txtGreen.text = _countGreen.ToString();
    }
    public void _countBlueBall()
    {
        _countBlue--;
        _txtBlue.text = _countBlue.ToString();
    }
    public void _countRedBall()
    {
        _countRed--;
        _txtRed.text = _countRed.ToString();
    }
}
