/*
 * At start, gathers the colliders on layers 8 or 9 within 4 units, then sends each of them Blow
 * with this source's position on every physics step.
 */
using UnityEngine;

public class WindSource : MonoBehaviour {
	public Camera mainCam;
	private float blowFactor = 1f;
	private float affectedDistance = 4f;
	private System.Collections.Generic.List<Transform > affectedGeometryNearby = new System.Collections.Generic.List<Transform>();

	// Use this for initialization
	void Start () {
		// The list is built only once, so objects that come into range later are never blown.
		Collider[] hits = Physics.OverlapSphere(transform.position, affectedDistance);
		foreach(Collider hit in hits) {
			if(hit.transform.gameObject.layer == 8 || hit.transform.gameObject.layer == 9)
				affectedGeometryNearby.Add(hit.transform);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void BlowThings () {
		foreach (Transform t in affectedGeometryNearby) {
			t.SendMessage("Blow" , transform.position);
		}
	}

	void FixedUpdate () {
		if(blowFactor > 0f) BlowThings();	
	}
}
