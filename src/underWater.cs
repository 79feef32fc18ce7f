/*
 * Turns the wave object on whenever any 2D collider enters this trigger; this script never turns
 * it off.
 */
using UnityEngine;

public class underWater : MonoBehaviour {
    public GameObject _wave;
    void OnTriggerEnter2D(Collider2D other)
    {
        _wave.SetActive(true);
    }
}
