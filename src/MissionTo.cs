using UnityEngine;
using System.Collections.Generic;

public class MissionTo : MonoBehaviour
{
    public SetStar _setStar;
    private Dictionary<MissonCon, bool> _goals;
    private bool _barred;

    // Collected on first use: the types are read after SetMission.Start has set them.
    Dictionary<MissonCon, bool> _getGoals()
    {
        if (_goals == null)
        {
            _goals = new Dictionary<MissonCon, bool>();
            foreach (MissonCon m in GetComponentsInChildren<MissonCon>(true))
            {
                if (m._type != MissonCon.MissionType.Null && m._type != MissonCon.MissionType.NotWin)
                {
                    _goals[m] = false;
                }
            }
        }
        return _goals;
    }

    public void NhiemVuHoanThanh(MissonCon m)
    {
        var goals = _getGoals();
        if (goals.ContainsKey(m))
        {
            goals[m] = true;
        }
        if (!_barred && !goals.ContainsValue(false))
        {
            _setStar._isWin();
        }
    }

    public void _comeBackHome(MissonCon m)
    {
        var goals = _getGoals();
        if (goals.ContainsKey(m))
        {
            goals[m] = false;
        }
        _stop();
    }

    public void _cantWin(MissonCon m)
    {
        _stop();
        _barred = true;
    }

    void _stop()
    {
        if (_setStar._c != null)
        {
            _setStar._noWin();
        }
    }
}
