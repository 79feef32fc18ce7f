/*
 * Reports mission progress for this object to the MissionTo component on the object tagged Level.
 * The trigger-enter, trigger-stay, trigger-exit and collision-enter handlers each compare the
 * other object's tag with _other and then act by _type, calling _hoanThanhNhiemVu, _chuaHoanThanh
 * or _winHo. ManyBallInCup counts _numBallToWin down and reports at zero. On some levels it also
 * updates Level38 or a Level40 counter chosen by the parent's setID cup type. SetMission may
 * overwrite _type, _other and _numBallToWin at start.
 */
using UnityEngine;

public class MissonCon : MonoBehaviour
{
    private MissionTo _nhiemVu;
    /// <summary>
    /// The values are explicit because Unity serializes enum fields as integers, so renumbering
    /// would change the mission of every saved object.
    /// </summary>
    public enum MissionType
    {
        Cham = 0,
        Thoat = 1,
        Cham_Thoat = 2,
        ManyBallInCup = 3,
        Enter = 4,
        Stay = 5,
        Null = 6,
        NotWin = 7,
        Xoay =8
    }
    private setID _id;
    public MissionType _type;
    public string _other;
    public int _numBallToWin = 3;
    private Level40 _lv40;
    private bool _isCheck;
    void Start()
    {
        _nhiemVu = GameObject.FindGameObjectWithTag("Level").GetComponent<MissionTo>();
        // Without a Func instance, the level lookups and the Rigidbody2D caching are skipped; the
        // trigger code and _checkRotate fetch them again when needed.
        if(Func._instance==null)
        {
            return;
        }
        // On levels 30 and 44, the grandparent must hold Level40 and the parent must hold setID,
        // because the cup counting in OnTriggerEnter2D reads both.
        if (Func._instance.LevelSelect ==30||Func._instance.LevelSelect==44)
        {
            _lv40 = transform.parent.parent.GetComponent<Level40>();
            _id = transform.parent.GetComponent<setID>();
        }
        if (GetComponent<Rigidbody2D>()==null)
        {
            return;
        }
        _rigi = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Looks MissionTo up again when Start has not set it, then reports completion; the two methods
    /// below follow the same pattern.
    /// </summary>
    public void _hoanThanhNhiemVu()
    {
        if (_nhiemVu == null)
        {
            _nhiemVu = GameObject.FindGameObjectWithTag("Level").GetComponent<MissionTo>();
        }
        _nhiemVu.NhiemVuHoanThanh(this);
    }

    public void _chuaHoanThanh()
    {
        if (_nhiemVu == null)
        {
            _nhiemVu = GameObject.FindGameObjectWithTag("Level").GetComponent<MissionTo>();
        }
        _nhiemVu._comeBackHome(this);
    }

    public void _winHo()
    {
        if (_nhiemVu == null)
        {
            _nhiemVu = GameObject.FindGameObjectWithTag("Level").GetComponent<MissionTo>();
        }
        _nhiemVu._cantWin(this);
    }

    private Rigidbody2D _rigi;
    /// <summary>
    /// Cham and Cham_Thoat report completion on entry; Cham_Thoat withdraws it again in
    /// OnTriggerExit2D.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.tag == _other)
        {
            if (_type == MissionType.Cham
                || _type == MissionType.Cham_Thoat)
            {
                _hoanThanhNhiemVu();
            }
        }



        if (_type == MissionType.ManyBallInCup)
        {
            if (other.transform.tag == _other)
            {

                // With _numBallToWin = 3, the third matching entry reaches 0 and reports; a fourth
                // entry drops the count to -1 and reports nothing.
                _numBallToWin--;
                if (_numBallToWin == 0)
                {
                    _hoanThanhNhiemVu();
                }

                // On level 28, the static Level38 counter is decremented on every matching entry,
                // not only when the count reaches zero.
                if (Func._instance.LevelSelect == 28)
                {
                    Level38._count--;
                }
                if (Func._instance.LevelSelect==30||Func._instance.LevelSelect==44)
                {
                    if (_lv40==null)
                    {
                         _lv40 = transform.parent.parent.GetComponent<Level40>();
                    }
                    if (_id==null)
                    {
                        _id = transform.parent.GetComponent<setID>();
                    }
                    // Only a ball whose tag matches the cup's colour advances that colour's
                    // Level40 counter, and only while the counter is above zero; green cups pair
                    // with the plain Ball tag.
                    if (_id._type==setID.IdName.BlueCup&&other.transform.tag=="BlueBall")
                    {
                        if (_lv40._countBlue>0)
                        {
                             _lv40._countBlueBall();
                        }
                    }
                    if (_id._type==setID.IdName.RedCup&&other.transform.tag=="RedBall")
                    {
                        if (_lv40._countRed>0)
                        {
                            _lv40._countRedBall();
                        }
                    }
                    if (_id._type == setID.IdName.GreenCup && other.transform.tag == "Ball")
                    {
                        if (_lv40._countGreen>0)
                        {
                            _lv40._countGreenBall();
                        }
                    }
                }
            }
        }


        if (other.transform.tag == _other)
        {
            if (_type == MissionType.Null)
            {
                if(!Func._instance.IsWin)
                {
                    _winHo();
                }

            }


        }


        if (other.transform.tag == _other)
        {
            if (_type == MissionType.NotWin)
            {

                _chuaHoanThanh();

            }


        }
    }



    /// <summary>
    /// Runs every physics step during an overlap: _isCheck turns Stay into a single report, whereas
    /// Thoat calls _chuaHoanThanh on every step.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {

        if (_type == MissionType.Stay)
        {
            if (other.transform.tag == _other)
            {
                if (!_isCheck)
                {
                    _isCheck = true;
                    _hoanThanhNhiemVu();
                }

            }
        }

        if (_type == MissionType.Thoat)
        {
            if (other.transform.tag == _other)
            {
                _chuaHoanThanh();

            }
        }


    }
    /// <summary>
    /// Cham_Thoat and Stay withdraw completion on exit and re-arm _isCheck; Thoat reports
    /// completion only when the object leaves.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {

        if ((_type == MissionType.Cham_Thoat || _type == MissionType.Stay)
             && other.transform.tag == _other)

        {
            _isCheck = false;
            _chuaHoanThanh();
        }


        if (_type == MissionType.Thoat)
        {
            if (other.transform.tag == _other)
            {

                _hoanThanhNhiemVu();

            }



        }



    }





    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == _other)
        {
            if (_type == MissionType.Enter)
            {
                _hoanThanhNhiemVu();
            }
        }


        if (other.transform.tag == _other)
        {
            if (_type == MissionType.Xoay)
            {
                _checkRotate();
            }
        }




    }

    void _checkRotate()
    {
        if (_rigi==null)
        {
            _rigi = GetComponent<Rigidbody2D>();
        }
        // Completion is reported only when the angular velocity is zero or negative at the moment
        // of the hit; for example, -30 reports and 15 does not.
        if (_rigi.angularVelocity>0)
        {
            
        }
        else
        {
            _hoanThanhNhiemVu();
        }
    }
}
