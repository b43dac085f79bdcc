using UnityEngine;

public class buttonSecond : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Clicking loads the Credits scene.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel ("Credits");
		
	}
}
