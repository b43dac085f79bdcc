/*
 * Shows the renderer and collider only while the game era is NORMAL and hides them otherwise,
 * shaking the object once each time that era begins.
 */
using UnityEngine;

public class NormalTreeController : MonoBehaviour {

	private int previousEra;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(GameController.instance.era == GameController.NORMAL && previousEra == GameController.NORMAL) {
			renderer.enabled = true;
			if(collider != null)
				collider.enabled = true;
		} else if(GameController.instance.era == GameController.NORMAL && previousEra != GameController.NORMAL){
			previousEra = GameController.NORMAL;
			renderer.enabled = true;
			if(collider != null)
				collider.enabled = true;
			transform.shake (.5f, new Vector3(.1f,.1f,.1f));
		} else{ 
			// Setting -1 marks the object as outside NORMAL, so the next NORMAL frame counts as a
			// new entry and shakes it again.
			previousEra = -1;
			renderer.enabled = false;
			if(collider != null)
				collider.enabled = false;
		}
	}
}
