/*
 * Steers the front wheels and drives the rear wheels from the input axes, and makes an optional
 * visual wheel follow each collider.
 */
using UnityEngine;

public class RearWheelDrive : MonoBehaviour
{
	private WheelCollider[] wheels;
 
	public GameObject
		wheelShape;

	public float
		maxAngle = 30;

	public float
		maxTorque = 300;

	public void Start ()
	{
		// Wheels are cached once, so colliders added later are not driven.
		wheels = GetComponentsInChildren<WheelCollider>();
 
		for (int i = 0; i < wheels.Length; ++i) {
			var wheel = wheels [i];
		 
			if (wheelShape != null) {
				var ws = GameObject.Instantiate (wheelShape);
				// The instantiated shape becomes the wheel's child, which Update later reads back
				// as child 0.
				ws.transform.parent = wheel.transform;
			}
		}
	}

	public void Update ()
	{
		float angle = maxAngle * Input.GetAxis ("Horizontal");
		float torque = maxTorque * Input.GetAxis ("Vertical");
 
		foreach (WheelCollider wheel in wheels) {
			// Wheels ahead of the local origin steer and wheels behind it drive; a wheel at z
			// exactly 0 does neither.
			if (wheel.transform.localPosition.z > 0)
				wheel.steerAngle = angle;

			if (wheel.transform.localPosition.z < 0)
				wheel.motorTorque = torque;
 
			if (wheelShape) {
				Quaternion q;
				Vector3 v;
				wheel.GetWorldPose (out v, out q);
				var wst = wheel.transform.GetChild (0);
				wst.position = v;
				wst.rotation = q;
			}
		}
	}
}
