using UnityEngine;

public class buttonthree : MonoBehaviour {
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Clicking loads the menu scene.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel ("menu");
		
	}
}
