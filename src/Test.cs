/*
 * Animates a spring pad. Each frame its body is stretched according to the object's height, and a
 * rigidbody touching it is pushed upward once the body squashes to scale 1 or below.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Test : MonoBehaviour {

	#region Declare
	private Collision2D _coli;
	private float space;
	public Transform _body;
	private Rigidbody2D _rigi;
	private float maxY = 1.5f, minY = 0.5f;
	#endregion

	void Awake(){
		// The rest span is the height minus 0.6. A start height of 1.6 gives 1.0, so at height 1.2
		// the body scale is (1.2 - 0.5) / 1.0 = 0.7.
		space =  transform.localPosition.y+10f-10.6f;
		_coli = null;
	}

	void Update () {
		if (_coli != null){
			//Lo xo luc keo xuong
			if(_body.localScale.y <= 1){
				StartCoroutine(_push(_rigi,Vector3.up,4,null,0f));
				// Cleared right after the push starts so one contact launches only once.
				_coli = null;
			}
		}				

		_setSpring ();		
	}

	#region Object Collision
	void OnCollisionEnter2D(Collision2D other){
		_coli = other;
		//Lay gameobject vat chat
		_rigi = _coli.gameObject.GetComponent<Rigidbody2D>();
	}

	void OnCollisionExit2D(Collision2D other){
		_coli = null;
		_rigi = null;
	}
	#endregion
	#region Xu ly khi switch at col rebot lan nua
	void _setSpring(){
		float posY =  transform.localPosition.y;
		float value = (posY-minY)/space;
		_body.localScale = new Vector3(1,value,1);
	}
	#endregion

	#region Function addforce
	public IEnumerator _push(Rigidbody2D _r, Vector3 dir,int count,GameObject destroys,float time){
		yield return new WaitForSeconds(time);
		int x = 500;
		for (int i = 0; i < count; i++) {
			if(_r == null){
				break;
			}
			_r.AddForce (dir * x);	
			// Four pushes apply forces of 500, 500, 498 and 494, one per physics step.
			x -= 2*i;
			yield return new WaitForFixedUpdate();

		}
		if(destroys != null){
			Destroy(destroys);
		}
		yield return null;
	}
	#endregion
}
