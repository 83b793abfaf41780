/*
 * Plays its audio source when a collision includes a Player-tagged contact, once for each matching
 * contact point.
 */
using UnityEngine;

public class SoundOnHit : MonoBehaviour {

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
				GetComponent<AudioSource>().Play(); 
			}
		}
	}
}
