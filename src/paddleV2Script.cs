/*
 * Measures how far the paddle moved between physics steps and returns that distance as a scalar.
 * FixedUpdate compares the transform with the position saved on the step before, and Update reads
 * the input axes.
 */
using UnityEngine;

public class PaddleV2Script : MonoBehaviour {

	private float velocity;
	public bool followMouse = true;
	private Vector2 previousPosition = Vector2.zero;
	private Vector3 movementVector = Vector2.zero;

	void Start () {
		Screen.showCursor = false;
		previousPosition.x = transform.position.x;
		previousPosition.y = transform.position.y;
	}

	void Update () {
		movementVector.x = Input.GetAxis("Horizontal");
		movementVector.y = Input.GetAxis("Vertical");
	}
	
    void FixedUpdate()
	{
	    Vector2 distanceMoved = Vector2.zero;
		
		distanceMoved.x = Mathf.Abs(transform.position.x - previousPosition.x);
		distanceMoved.y = Mathf.Abs(transform.position.y - previousPosition.y);
		
		// The absolute values do not change the length, so a move of (3, -4) gives 5.
		velocity = distanceMoved.magnitude;
		
		previousPosition.x = transform.position.x;
		previousPosition.y = transform.position.y;
    }
	
	public float getVelocity()
	{
		return velocity;
	}
}
