/*
 * Awards its points to the _stats object when the player hits this window. It then plays a sound,
 * spawns a pop just behind the ball and removes itself after one second.
 */
using UnityEngine;

public class WindowPoints : MonoBehaviour {

	GameObject g;
	GameObject boule;
	public ParticleSystem pop;
	public int points;
	// fl latches on the first player contact, so the window scores only once.
	bool fl = true;

	// Use this for initialization
	void Start () {
		g = GameObject.Find( "_stats" );
		boule = GameObject.Find( "Joueur" );
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter (Collision autres)
	{
		foreach ( ContactPoint c in autres.contacts )
		{
			if( fl == true && c.otherCollider.tag == "Player" )
			{
				fl = false;
				g.SendMessage( "scoreAdd", points);
				GetComponent<AudioSource>().Play(); 

				Vector3 v = boule.transform.position;
				// The pop is placed one unit lower on z than the ball.
				v.z -= 1;
				Instantiate(pop, v, Quaternion.identity);

				// The one-second delay lets the sound play for up to a second before the object
				// and its audio source are removed.
				Destroy(gameObject,1);
			}
		}
	}
}
