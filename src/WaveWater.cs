using UnityEngine;

public class WaveWater : MonoBehaviour {
	public float _speed;
	UnityEngine.UI.RawImage _img;
	// Use this for initialization
	void Start () {
		_img = GetComponent<UnityEngine.UI.RawImage> ();
	}
	
	// Update is called once per frame
	void Update () {
		var rect = _img.uvRect;
		// Shifts the UVs left by _speed units per second. A seamless loop needs a repeating
		// texture.
		rect.x -= _speed*Time.deltaTime;
		_img.uvRect = rect;
	}
}
