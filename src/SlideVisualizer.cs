using UnityEngine;

public class SlideVisualizer : MonoBehaviour {
	public int sliderId;
	private Transform sliderBoard;
	private float boardWidth;
	private float boardMargin = 0.1f;
	public Transform marker;
	public Camera cam;

	private Vector3 lastMousePos = Vector3.zero;

	// Use this for initialization
	void Start () {
		sliderBoard = transform.parent;
		boardWidth = sliderBoard.GetComponent<SpriteRenderer>().bounds.extents.x - 2* boardMargin;
		Debug.Log ("board width: " + sliderBoard.GetComponent<SpriteRenderer>().bounds.extents);
	}
	
	// Update is called once per frame
	void Update () {
		// The knob follows the stored value; 2.09 is the half travel, so a value of 1 sits at x
		// 2.09.
		transform.localPosition = new Vector3(GameController.instance.sliderActualValues[sliderId] * 2.09f, 0, -.5f);
		// The marker shows the eased value on the same scale, raised 0.272 above the knob.
		marker.transform.localPosition = new Vector3(GameController.instance.sliderValues[sliderId] * 2.09f, 0.272f, -.5f);

		// Dragging is only possible while the sliders are not connected.
		if( Input.GetMouseButton( 0 ) && !GameController.instance.slidersConnected) {
			RaycastHit hit = new RaycastHit();
			Ray ray = cam.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast( ray, out hit, 1000 ) ) {
				if( hit.collider == collider){
					Vector3 hitPoint = hit.point;

					// A zero vector means no previous hit yet; the first hit only sets the
					// reference point.
					if(lastMousePos == Vector3.zero) {
						lastMousePos = hitPoint;
						return;
					}

					// Horizontal drag distance; a hit 0.3 right of the last one moves the knob 0.3
					// right.
					Vector3 movement = lastMousePos - hitPoint;

					float move = Vector3.Dot( movement, Vector3.right );

					float newx = transform.localPosition.x - move;
					
					// Keeps the knob on the board, giving a value from -1 to 1.
					newx = Mathf.Clamp(newx, - 2.09f, 2.09f);

					transform.localPosition = new Vector3(newx, 0, -.5f);
					Debug.Log("Slider hit! move: " + move + " magnitude: " + movement.magnitude + " newx: " + newx);

					lastMousePos = hitPoint;

					// Store the position normalised back to -1..1, e.g. x 1.045 gives 0.5.
					GameController.instance.sliderActualValues[sliderId] = newx / 2.09f;
				}
			}
		}
		// A released button ends the drag; the next drag takes its own first hit as reference.
		if( !Input.GetMouseButton( 0 ) ) lastMousePos = Vector3.zero;
	}
}
