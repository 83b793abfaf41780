/*
 * Removes its object two seconds after the object starts.
 */
using UnityEngine;

public class partDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		Destroy(gameObject,2);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
