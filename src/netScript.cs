using UnityEngine;

public class NetScript : MonoBehaviour {
	/// <summary>
	/// Set in the inspector to say which player's net this is.
	/// </summary>
	public MyConstants.PlayerNumbers myPlayerNumber;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
