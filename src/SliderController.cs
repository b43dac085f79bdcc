using UnityEngine;

public class SliderController : MonoBehaviour {
	public static SliderController instance;
	public float[] sliderValues;
	public float[] sliderTarget;
	public float[] sliderSpeed;

	private int sliderCount = 5;
	
	/// <summary>
	/// Sets the static instance in Awake so other scripts can use it from Start on.
	/// </summary>
	public void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
		// Arrays are created in Start, so reading them before Start sees null.
		sliderValues = new float[sliderCount];
		sliderTarget = new float[sliderCount];
		sliderSpeed = new float[sliderCount];
		// A full sweep from -1 to 1 takes 40 frames.
		for(int i = 0; i < sliderCount; i ++) sliderSpeed[i] = 0.05f;
	}
	
	// Update is called once per frame
	void Update () {
		for(int i = 0; i < sliderCount; i ++) {
				// Each frame the value moves toward the target by at most sliderSpeed.
				sliderValues[i] += Mathf.Min(sliderSpeed[i], Mathf.Abs(sliderValues[i] - sliderTarget[i])) * 
					Mathf.Sign(sliderTarget[i] - sliderValues[i]);
		}
	}
}
