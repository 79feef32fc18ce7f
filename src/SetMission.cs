/*
 * Configures the MissonCon components under this object according to Func's selected level. Each
 * direct child with a setID is matched by its IdName. For cup, ChongChong, BallCong, BallTru and
 * DuQuay types, the MissonCon is taken from the child's first child; for Ball, hvRed and Wood, it
 * is on the child itself. A table of level numbers then picks the mission type, target tag and
 * count, which _setMission writes. Children without setID, the CheckWin type, and levels with no
 * entry for a type keep whatever MissonCon values they already had.
 */
using UnityEngine;

public class SetMission : MonoBehaviour
{
    void Awake()
    {
       
    }
    void Start()
    {
        // Only direct children are scanned, so setID components deeper in the hierarchy are not
        // visited.
        for (int i = 0; i < transform.childCount; i++)
        {
            var obj = transform.GetChild(i).GetComponent<setID>();
            if (obj!=null)
            {
                if (obj._type==setID.IdName.GreenCup)
                {
                    GameObject _t = transform.GetChild(i).gameObject;
                    // Each GreenCup child must have at least one child of its own on every level,
                    // because GetChild(0) runs before the level is checked; the same holds for the
                    // other cup-like types below.
                    GameObject _tren = _t.transform.GetChild(0).gameObject;
                    // These checks are independent ifs on a single LevelSelect value, so at most
                    // one of them matches for any child.
                    if (Func._instance.LevelSelect==2)
                    {
                        // On level 2, the green cup completes after three entries tagged Ball,
                        // counted down by MissonCon's ManyBallInCup branch.
                        _setMission(_tren, MissonCon.MissionType.ManyBallInCup, "Ball", 3);
                    }
                    if (Func._instance.LevelSelect==4)
                    {
                        // Cham with a count of 0: a single contact with the tag reports
                        // completion, and the count is never read for Cham.
                        _setMission(_tren, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect==6)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect==7)
                    {
                        // Level 7 targets the Line tag instead of a ball tag.
                        _setMission(_tren, MissonCon.MissionType.Cham, "Line", 0);
                    }
                    if (Func._instance.LevelSelect==15)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect == 16)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "Ball+", 0);
                    }
                    if (Func._instance.LevelSelect==27)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    // Levels 30 and 44 give each cup colour a ManyBallInCup mission of 10 and 5
                    // entries respectively, and MissonCon pairs these with the Level40 colour
                    // counters.
                    if (Func._instance.LevelSelect==30)
                    {
                        _setMission(_tren, MissonCon.MissionType.ManyBallInCup, "Ball", 10);
                    }
                    if (Func._instance.LevelSelect == 31)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect == 36)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect == 44)
                    {
                        _setMission(_tren, MissonCon.MissionType.ManyBallInCup, "Ball", 5);
                    }
                }
                // Red cups have entries only for levels 6, 27, 30 and 44, each using the RedBall
                // tag.
                if (obj._type==setID.IdName.RedCup)
                {
                    GameObject _t = transform.GetChild(i).gameObject;
                    GameObject _tren = _t.transform.GetChild(0).gameObject;
                    if (Func._instance.LevelSelect==6)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "RedBall", 0);
                    }
                    if (Func._instance.LevelSelect==27)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "RedBall", 0);
                    }
                    if (Func._instance.LevelSelect==30)
                    {
                        _setMission(_tren, MissonCon.MissionType.ManyBallInCup, "RedBall", 10);
                    }
                    if (Func._instance.LevelSelect==44)
                    {
                        _setMission(_tren, MissonCon.MissionType.ManyBallInCup, "RedBall", 5);
                    }
                }
                if (obj._type==setID.IdName.BlueCup)
                {
                    GameObject _t = transform.GetChild(i).gameObject;
                    GameObject _tren = _t.transform.GetChild(0).gameObject;
                    if (Func._instance.LevelSelect==18)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "BlueBall", 0);
                    }
                    if (Func._instance.LevelSelect==27)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "BlueBall", 0);
                    }
                    if (Func._instance.LevelSelect==29)
                    {
                        // Level 29 uses Cham_Thoat, so the blue cup's completion is withdrawn
                        // again when the BlueBall leaves the trigger.
                        _setMission(_tren, MissonCon.MissionType.Cham_Thoat, "BlueBall", 0);
                    }
                    if (Func._instance.LevelSelect==30)
                    {
                        _setMission(_tren, MissonCon.MissionType.ManyBallInCup, "BlueBall", 10);
                    }
                    if (Func._instance.LevelSelect==44)
                    {
                        _setMission(_tren, MissonCon.MissionType.ManyBallInCup, "BlueBall", 5);
                    }

                }
                if (obj._type==setID.IdName.ChongChong)
                {
                    GameObject _t = transform.GetChild(i).gameObject;
                    GameObject _tren = _t.transform.GetChild(0).gameObject;
                    if (Func._instance.LevelSelect==41)
                    {

                        _setMission(_tren, MissonCon.MissionType.Cham, "Ball", 0);

                    }
                }
                // For Ball, the MissonCon is on the child itself. On level 28 it counts down ten
                // Coin contacts, and MissonCon also decrements Level38._count on each one.
                if (obj._type==setID.IdName.Ball)
                {
                    GameObject _tren2 = transform.GetChild(i).gameObject;
                    if (Func._instance.LevelSelect==28)
                    {
                        _setMission(_tren2, MissonCon.MissionType.ManyBallInCup, "Coin", 10);
                    }
                }
                if (obj._type==setID.IdName.hvRed)
                {
                    GameObject _tren2 = transform.GetChild(i).gameObject;
                    if (Func._instance.LevelSelect==34)
                    {
                        // On level 34, the hvRed object completes on contact with an object tagged
                        // BlueBall.
                        _setMission(_tren2, MissonCon.MissionType.Cham, "BlueBall", 0);
                    }
                }
                if (obj._type==setID.IdName.Wood)
                {
                    GameObject _tren2 = transform.GetChild(i).gameObject;
                    if (Func._instance.LevelSelect==39)
                    {
                        // On level 39, Thoat with Water: while overlapping, it calls
                        // _chuaHoanThanh every physics step, and leaving the water reports
                        // completion.
                        _setMission(_tren2, MissonCon.MissionType.Thoat, "Water",0);
                    }
                }
                // On levels 20, 22 and 26, BallCong completes on touching an object tagged Drawn;
                // on level 22, BallTru below uses the same rule.
                if (obj._type==setID.IdName.BallCong)
                {
                    GameObject _t = transform.GetChild(i).gameObject;
                    GameObject _tren = _t.transform.GetChild(0).gameObject;
                    if (Func._instance.LevelSelect==26)
                    {

                        _setMission(_tren, MissonCon.MissionType.Cham, "Drawn", 0);

                    }
                    if (Func._instance.LevelSelect==20)
                    {

                        _setMission(_tren, MissonCon.MissionType.Cham, "Drawn", 0);

                    }
                    if (Func._instance.LevelSelect==22)
                    {

                        _setMission(_tren, MissonCon.MissionType.Cham, "Drawn", 0);

                    }
                }
                if (obj._type==setID.IdName.BallTru)
                {
                    GameObject _t = transform.GetChild(i).gameObject;
                    GameObject _tren = _t.transform.GetChild(0).gameObject;
                    if (Func._instance.LevelSelect==22)
                    {
                        _setMission(_tren, MissonCon.MissionType.Cham, "Drawn", 0);
                    }
                }
                if (obj._type==setID.IdName.DuQuay)
                {
                    GameObject _t = transform.GetChild(i).gameObject;
                    GameObject _tren = _t.transform.GetChild(0).gameObject;
                    // On level 10, Stay reports once while a Ball remains in the trigger and
                    // withdraws when the Ball exits.
                    if (Func._instance.LevelSelect==10)
                    {
                        _setMission(_tren, MissonCon.MissionType.Stay, "Ball", 0);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Overwrites all three fields of the MissonCon; obj must carry one, or the field writes throw
    /// a NullReferenceException.
    /// </summary>
    private void _setMission(GameObject obj, MissonCon.MissionType type, string name,int count)
    {
        var ms = obj.GetComponent<MissonCon>();
        ms._type = type;
        ms._other = name;
        ms._numBallToWin = count;

    }
}
