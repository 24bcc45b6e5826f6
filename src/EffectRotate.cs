/*
 * Spins its object every frame by SpeedX, SpeedY and SpeedZ degrees per second about its local
 * axes. It uses unscaled time, so it keeps rotating while Time.timeScale is zero.
 */
using UnityEngine;

public class EffectRotate : MonoBehaviour {
	public float SpeedX;
	public float SpeedY;
	public float SpeedZ;
	private Transform mTransform;
	// Use this for initialization
	void Awake () {
		mTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
	    float delta = Time.unscaledDeltaTime;
	    float x = SpeedX * delta;
	    float y = SpeedY * delta;
	    float z = SpeedZ * delta;

	    if (mTransform != null) {
	        mTransform.Rotate(x, y, z);
	    }
	}
}
