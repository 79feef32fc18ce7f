/*
 * Destroys each object tagged Coin that enters this trigger and counts it; every frame, once the
 * count equals _countWin and Func records no win, it starts the SetStar win sequence.
 */
using UnityEngine;

public class EatCoin : MonoBehaviour
{

    int count;
    public int _countWin;


    // Update is called once per frame
    void Update()
    {
        _win();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Coin")
        {
            GameObject.Destroy(other.gameObject);
            count++;
        }
    }
    void _win()
    {
        if (count == _countWin && !Func._instance.IsWin)
        {
            FindObjectOfType<SetStar>()._isWin();
        }
    }
}
