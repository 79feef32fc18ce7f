/*
 * Labels an object with one IdName, which SetMission and MissonCon read to choose missions and cup
 * counters.
 */
using UnityEngine;

public class setID : MonoBehaviour
{
    public enum IdName
    {
        GreenCup = 0,
        RedCup=1,
        BlueCup=2,
        Ball=3,
        CheckWin=4,
        hvRed=5,
        Wood=6,
        ChongChong=7,
        BallCong=8,
        DuQuay=9,
        BallTru=10
    }
    public IdName _type;
}
