/*
 * Turns the skybox each frame to an angle of Time.time times rot.
 */
using UnityEngine;

public class RoteteSky : MonoBehaviour {

	public float rot;
	void Update () {

		RenderSettings.skybox.SetFloat("_Rotation", Time.time * rot);

	}
}
