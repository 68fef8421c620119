using UnityEngine;

public class BoardsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only logs what enters the boards trigger; a "Paddle" tag gets its own message, and any other
    /// tag is logged.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Paddle")
        {
            Debug.Log("PADDLE: collided with boards");
        }
        else
        {
            Debug.Log("DERP::" + col.gameObject.tag);
        }
    }
}
