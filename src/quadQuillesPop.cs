/*
 * Awards score to the _stats object when the ball Joueur enters this trigger. It then spawns a pop
 * half a unit above itself and removes itself after one second; other colliders only have their
 * name logged.
 */
using UnityEngine;

public class quadQuillesPop : MonoBehaviour {

	GameObject g;
	public ParticleSystem pop;
	public int score;
	// fl latches on the ball's first entry, so the piece scores only once.
	bool fl = true;

	// Use this for initialization
	void Start () {
		g = GameObject.Find( "_stats" );
	}

	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter (Collider autres)
	{
		print ("aaaa: " + autres.transform.name);
		if( fl == true && autres.transform.name == "Joueur")
		{
			fl = false;
			print ("blabla");
			g.SendMessage( "scoreAdd", score);
			Vector3 v = transform.position;
			v.y += 0.5f;
			Instantiate(pop, v, Quaternion.identity);
			Destroy(gameObject,1);
		}
	}
}
