/*
 * Tilts the object about its local x axis under wind: Blow picks a ±20 degree target by source
 * side, and Update steps one degree per frame toward it, adding a sine wobble.
 */
using UnityEngine;

public class WindAffector : MonoBehaviour {
	private GoTween currentTween;
	private float currentAngle = 0f;
	private float targetAngle;
	private float wave;
	private Vector3 normalAngle = Vector3.zero;
	private float maxAngle = 20f;
	private int weight = 100;
	private bool lifting = true;
	private bool canBeLiftedInOldAge;
	// Use this for initialization

	void Start () {	
		if(name.StartsWith("Tree") || name.StartsWith("obstacle")) 
			canBeLiftedInOldAge = true;
	}

	public void Blow( Vector3 source) {
		float dotPr = Vector3.Dot( transform.up, source - transform.position );
		// A positive dot means the source lies on the side transform.up points to, which gives
		// -20.
		targetAngle = ( dotPr > 0f ) ? -maxAngle : maxAngle;

		if(canBeLiftedInOldAge && GameController.instance.era == GameController.OLDAGE)
						{
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(normalAngle == Vector3.zero) normalAngle = transform.localEulerAngles;

		if(targetAngle != currentAngle) 
			currentAngle += Mathf.Sign(targetAngle - currentAngle);

		if(currentAngle != 0) {
			wave += Time.deltaTime;
			// The wobble swings ±5 degrees as Sin(wave*10), where wave counts the seconds spent
			// tilted.
			transform.localEulerAngles = normalAngle + Vector3.left * (currentAngle + Mathf.Sin(wave * 10) * 5);
		}

	}
}
