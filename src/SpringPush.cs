/*
 * Scales a spring body from this object's local height and launches whatever lands on it. A
 * collision stores the other object's Rigidbody2D. While contact lasts and the body's y scale is
 * at most 1, _push applies four upward forces over fixed updates and the contact is forgotten, so
 * each contact launches once. _setSpring sets the body's y scale every frame.
 */
using UnityEngine;
using System.Collections;

public class SpringPush : MonoBehaviour
{
    private Collision2D _coli;
    private float space;
    private float maxY = 1.579991f;
    private float minY = 0.1f;
    public Transform _body;
    private Rigidbody2D _rigi;

    void Awake()
    {

        space = transform.localPosition.y + 10.0f - 10.6f;
        _coli = null;
    }
    void Update()
    {
        if (_coli!=null)
        {
            if (_body.localScale.y<=1f)
            {
                StartCoroutine(_push(_rigi, Vector3.up, 4, null, 0f));
                _coli = null;
            }
        }
        _setSpring();
    }
    void OnCollisionEnter2D(Collision2D other)
    {


        _coli = other;
        _rigi = _coli.gameObject.GetComponent<Rigidbody2D>();

    }
    void OnCollisionExit2D(Collision2D other)
    {
        _coli = null;


        _rigi = null;
    }

    void _setSpring()
    {
        float posY = transform.localPosition.y;
        // The scale is 1 when posY equals minY plus space, and 0 at minY.
        float value = (posY-minY)/ space;
        _body.localScale = new Vector3(1,value , 1);
    }

    public IEnumerator _push(
         Rigidbody2D _r,
        Vector3 dir, int count,
        GameObject destroys,
        float time
        )
    {
        yield return new WaitForSeconds(time);

        int x = 500;
        for (int i = 0; i < count; i++)
        {
            // Unity's equality treats a destroyed Rigidbody2D as null, so the loop ends if the
            // body is destroyed.
            if (_r == null)
            {
                break;
            }

            _r.AddForce(dir * x);
            // The applied forces for four steps are 500, 500, 498 and 494.
            x -= 2 * i;
            yield return new WaitForFixedUpdate();

        }

        if (destroys != null)
        {
            GameObject.Destroy(destroys);
        }

        yield return null;
    }
}
