/*
 * Each physics step, turns the sky about z by -180 degrees times the sky slider's value.
 */
using UnityEngine;

public class RotateSky : MonoBehaviour {
	Vector3 Axis = new Vector3(0,0,1);
	

	
	// Use this for initialization
	void Start () {

	}
	
	void FixedUpdate () {
		transform.eulerAngles = Vector3.back * 180 * GameController.instance.sliderValues[GameController.SKYCONTROLLER];
	}
}
