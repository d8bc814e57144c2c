/*
 * Tunes every child WheelCollider's suspension each frame, in the editor as well, from a natural
 * frequency and damping ratio.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EasySuspension : MonoBehaviour
{
	[Range (0f, 20f)] public float
		naturalFrequency = 10f;
 
	[Range (0f, 3f)] public float
		dampingRatio = 0.8f;
 
	[Range (-1f, 1f)] public float
		forceShift = 0.03f;

	public bool
		setSuspensionDistance = true;

	void Update ()
	{
		foreach (WheelCollider wheel in GetComponentsInChildren<WheelCollider>()) {
			JointSpring spring = wheel.suspensionSpring;
			// (√m·f)² equals m·f², so a sprung mass of 400 with f=10 gives a spring of 40000.
			spring.spring = Mathf.Pow (Mathf.Sqrt (wheel.sprungMass) * naturalFrequency, 2);
			// Critical damping scaled by the ratio: 2·0.8·√(40000·400) = 6400.
			spring.damper = 2 * dampingRatio * Mathf.Sqrt (spring.spring * wheel.sprungMass);
			wheel.suspensionSpring = spring;
 
			Vector3 wheelRelativeBody = transform.InverseTransformPoint (wheel.transform.position);
			float distance = GetComponent<Rigidbody>().centerOfMass.y - wheelRelativeBody.y + wheel.radius;
 
			wheel.forceAppPointDistance = distance - forceShift;
			if (spring.targetPosition > 0 && setSuspensionDistance) {
				// The travel is chosen so that resting compression lands at targetPosition:
				// 400·9.81/(0.5·40000) ≈ 0.196.
				wheel.suspensionDistance = wheel.sprungMass * Physics.gravity.magnitude / (spring.targetPosition * spring.spring);
			}
		}
	}
}
