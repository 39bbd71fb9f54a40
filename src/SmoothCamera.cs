/*
 * Follows the target horizontally by easing the camera toward the position that would center the
 * target, keeping its height.
 */
using UnityEngine;

public class SmoothCamera : MonoBehaviour {

	public Transform target;
	Camera camera;
	Vector3 point;
	Vector3 delta;
	Vector3 destination;
	public float dampTime = 0.15f;
	private Vector3 velocity = Vector3.zero;



	// Use this for initialization
	void Start () {
		
		camera = gameObject.GetComponent<Camera>();
		
	}
	
	void FixedUpdate () {
		if (target)
		{
			point = camera.WorldToViewportPoint(target.position);
			delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
			// Dropping the y offset fixes the height. SmoothDamp then closes the gap over roughly
			// dampTime seconds.
			delta = new Vector3(delta.x, 0, delta.z);
			destination = transform.position + delta;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}

	
}
