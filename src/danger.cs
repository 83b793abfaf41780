/*
 * Prints a message for each contact point with a Player-tagged object; nothing else happens.
 */
using UnityEngine;

public class danger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter (Collision autres)
	{
		foreach ( ContactPoint c in autres.contacts )
		{
			if( c.otherCollider.tag == "Player" )
			{
				print ("ouch!");
			}
		}
	}
}
