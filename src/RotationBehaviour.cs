using UnityEngine;

public class RotationBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Spins 30 degrees per second about the forward axis, independent of frame rate.
		transform.Rotate(Vector3.forward * Time.deltaTime * 30);
	}
}
