/*
 * Spawns _numBall copies of the _ball prefab under this object, one per second, while Update
 * writes the number still to come into _txt every frame.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class InstanteBall : MonoBehaviour
{
    public GameObject _ball;
    public int _numBall;
    public Text _txt;

    int count;

    void Start()
    {
        count = _numBall;
        StartCoroutine(_delay());
    }
    void Update()
    {
        _txt.text = count.ToString();
    }
    IEnumerator _delay()
    {
        for (int i = 0; i < _numBall; i++)
        {
            // The wait comes before each spawn, so with _numBall 3 the label reads 3, 2, 1, 0 at
            // seconds one to three.
            yield return new WaitForSeconds(1f);
            GameObject ball = Instantiate(_ball);
            ball.transform.SetParent(this.transform);
            ball.transform.localScale = new Vector2(10, 10);
            ball.transform.localPosition = new Vector2(0, -28.6f);
            count--;
        }
    }
}
