/*
 * Times a level run. Start zeroes Func's Time and CountLine and sets timeScale to 0. Update adds
 * the scaled deltaTime until IsWin, so the clock stands still while timeScale is 0. _setStarWin
 * rates the time against TimeData's value for the level.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    public static int _setStar;

    void Start()
    {
        Func._instance.Time = 0;
        Func._instance.CountLine = 0;
        Time.timeScale = 0;
    }

    void Update()
    {
        if (!Func._instance.IsWin)
        {
            Func._instance.Time += Time.deltaTime;
        }
    }

    public void _setStarWin()
    {
        float t = TimeData.Time[Func._instance.LevelSelect];
        // With t = 20: a time of 15 gives 3 stars, 35 gives 2, and 41 gives 1.
        _setStar = Func._instance.Time <= t ? 3 : Func._instance.Time <= t * 2 ? 2 : 1;
    }
}
