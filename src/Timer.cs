using UnityEngine;

public class Timer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Stops updating at game over, leaving the last time on screen; shown to one decimal, e.g.
		// 12.37 becomes 12.3.
		if(!GameController.instance.gameover)
			GetComponent<TextMesh>().text = "Time: " + (int)(GameController.instance.gameTimer * 10)/10f + " sec";
	}
}
