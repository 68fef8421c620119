/*
 * Moves a paddle each physics step, either from keyboard axes or by following the puck, and then
 * keeps it inside its own half of the table. Update builds up human input in movementVector, and
 * FixedUpdate adds that vector to newPosition. AI paddles instead ease toward the puck or toward
 * the defensive zone. Start has to run first, because it finds the puck and the zone and sets
 * newPosition from the current transform. After clamping, FixedUpdate writes the position back and
 * stores the direction of the step for getVelocity.
 */
using UnityEngine;

public class PaddleScript : MonoBehaviour {
	public MyConstants.PlayerNumbers myPlayerNumber;

    /// <summary>
    /// Set in Start to the last object tagged "Puck". An AI paddle needs at least one such object
    /// in the scene.
    /// </summary>
    private GameObject thePuck;
    private GameObject[] pucks;

    public bool isAIPaddle;

    private GameObject[] defensiveZones;
    /// <summary>
    /// Set in Start to the last object tagged "DefensiveZone". An AI paddle goes back to it while
    /// the puck is past the center line.
    /// </summary>
    private GameObject theDefensiveZone;

    private float centerLineX;

    /// <summary>
    /// The displacement applied on each physics step. It keeps its value between frames, so holding
    /// an axis down makes it grow.
    /// </summary>
    private Vector3 movementVector = Vector2.zero;
    /// <summary>
    /// The target position carried from step to step. Human paddles add to it instead of reading
    /// the transform back, so it has to be set from the transform in Start.
    /// </summary>
    private Vector3 newPosition = Vector2.zero;

    private float playerMoveMultiplier = 2.0f;

    /// <summary>
    /// Scales the lerp fraction. With a 0.02 second step, 0.02 * 5 moves the paddle 10% of the
    /// remaining distance on each step.
    /// </summary>
    private float AISmoothingFactor = 5.0f;
	
    private Vector3 previousPosition = Vector3.zero;
    /// <summary>
    /// The unit direction of the last step, or zero when the paddle did not move.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

	// Use this for initialization
	void Start () {
		Screen.showCursor = false;
        
        newPosition.x = transform.position.x;
        newPosition.y = transform.position.y;

        // When several pucks exist, the loop leaves only the last one in thePuck.
        pucks = GameObject.FindGameObjectsWithTag("Puck");
        foreach (GameObject puck in pucks)
        {
            thePuck = puck;
        }

        defensiveZones = GameObject.FindGameObjectsWithTag("DefensiveZone");
        foreach (GameObject defensiveZone in defensiveZones)
        {
            theDefensiveZone = defensiveZone;
        }

        previousPosition.x = transform.position.x;
        previousPosition.y = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
        if (!isAIPaddle)
        {

            if (myPlayerNumber == MyConstants.PlayerNumbers.PLAYER1)
            {

                // A component is reset only when its axis reads zero, so held input adds up. An
                // axis held at 1 gives 2, then 4, and the clamp then cuts that to 3.
                if (Input.GetAxis("Horizontal") == 0)
                {
                    movementVector.x = 0;
                }
                if (Input.GetAxis("Vertical") == 0)
                {
                    movementVector.y = 0;
                }

                movementVector.x += Input.GetAxis("Horizontal") * playerMoveMultiplier;
                movementVector.y += Input.GetAxis("Vertical") * playerMoveMultiplier;
            }
            else
            {
                if (Input.GetAxis("HorizontalPlayer2") == 0)
                {
                    movementVector.x = 0;
                }
                if (Input.GetAxis("VerticalPlayer2") == 0)
                {
                    movementVector.y = 0;
                }

                movementVector.x += Input.GetAxis("HorizontalPlayer2") * playerMoveMultiplier;
                movementVector.y += Input.GetAxis("VerticalPlayer2") * playerMoveMultiplier;
            }

            // Limits the movement to 3 units per physics step on each axis.
            movementVector.x = Mathf.Clamp(movementVector.x, -3, 3);
            movementVector.y = Mathf.Clamp(movementVector.y, -3, 3);
        }
	}

    void FixedUpdate()
    {
        // Stored before the move so that velocity measures only this step.
        previousPosition.x = transform.position.x;
        previousPosition.y = transform.position.y;

        if (isAIPaddle)
        {
            // The AI follows the puck's x only while the puck is below centerLineX; otherwise it
            // heads back to the defensive zone. It follows the puck's y in both cases.
            if (thePuck.transform.position.x < centerLineX)
            {
                newPosition.x = Mathf.Lerp(transform.position.x, thePuck.transform.position.x, Time.deltaTime * AISmoothingFactor);
            }
            else
            {
                newPosition.x = Mathf.Lerp(transform.position.x, theDefensiveZone.transform.position.x, Time.deltaTime * AISmoothingFactor);
            }
            newPosition.y = Mathf.Lerp(transform.position.y, thePuck.transform.position.y, Time.deltaTime * AISmoothingFactor);
        }
        else
        {
            newPosition += movementVector;
        }

        if (myPlayerNumber == MyConstants.PlayerNumbers.PLAYER1)
        {
            // Player 1 stays between x 7 and 81. From x 76 upward the y limit shrinks from ±42 to
            // ±38, so the far corners are cut. For example, x = 80.5 allows y between -39 and 39.
            newPosition.x = Mathf.Clamp(newPosition.x, 7, 81);
            if (newPosition.x >= 76)
            {
                if (newPosition.x >= 81)
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -38, 38);
                }
                else if (newPosition.x > 80)
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -39, 39);
                }
                else if (newPosition.x > 79)
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -40, 40);
                }
                else if (newPosition.x > 78)
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -41, 41);
                }
                else if (newPosition.x > 77)
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -42, 42);
                }
                else
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -42, 42);
                }
            }
            else
            {
                newPosition.y = Mathf.Clamp(newPosition.y, -42, 42);
            }
        }
        else
        {
            // Player 2 mirrors this on the negative x side: x stays between -81 and -7, and y
            // narrows from x -76 outward.
            newPosition.x = Mathf.Clamp(newPosition.x, -81, -7);
            if (newPosition.x <= -76)
            {
                if (newPosition.x <= -81)
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -38, 38);
                }
                else if (newPosition.x < -80)
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -39, 39);
                }
                else if (newPosition.x < -79)
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -40, 40);
                }
                else if (newPosition.x < -78)
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -41, 41);
                }
                else if (newPosition.x < -77)
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -42, 42);
                }
                else
                {
                    newPosition.y = Mathf.Clamp(newPosition.y, -42, 42);
                }
            }
            else
            {
                newPosition.y = Mathf.Clamp(newPosition.y, -42, 42);
            }
        }

        transform.position = newPosition;
        velocity = transform.position - previousPosition;
        // Only the direction is kept, so getVelocity carries no speed.
        velocity.Normalize();
    }

    public Vector3 getVelocity()
    {
        return velocity;
    }
}
