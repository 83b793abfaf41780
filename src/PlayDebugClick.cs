/*
 * Prints a console message when the object's collider is clicked.
 */
using UnityEngine;

public class PlayDebugClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		print ("allo");
	}
}
