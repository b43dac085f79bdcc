using UnityEngine;

public class RotateWorld : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Empty; calling it has no effect.
	/// </summary>
	public void RotateForward(){

	}
}
