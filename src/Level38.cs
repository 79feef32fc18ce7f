using UnityEngine;
using UnityEngine.UI;

public class Level38 : MonoBehaviour
{
    public static int _count;
    public Text _txt;
    // Start is called before the first frame update
    void Start()
    {
        _count = 12;
        _txt.text = _count.ToString();
    }
    void Update()
    {
        _txt.text = _count.ToString();
    }
}
