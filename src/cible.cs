/*
 * Awards a one-time bonus when the player hits this target. The bonus grows the closer the ball is
 * to the target's position, and it goes to the _stats object's scoreCibleAdd receiver, along with
 * a sound.
 */
using UnityEngine;

public class cible : MonoBehaviour {
	
	GameObject g;
	GameObject g2;

	/// <summary>
	/// fl latches on the first player contact, so the bonus is awarded only once.
	/// </summary>
	bool fl = true;

	// Use this for initialization
	void Start () 
	{
		g = GameObject.Find( "Joueur" );
		g2 = GameObject.Find("_stats");
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnCollisionEnter (Collision autres)
	{
		if(fl == true)
		{
			foreach ( ContactPoint c in autres.contacts )
			{
				if( c.otherCollider.tag == "Player")
				{
					fl = false;
					int points = 50;
					// The distance is doubled and truncated, so each half unit is one band. For
					// example, 1.3 units gives 2.6, band 2, worth 900 points. Band 7 or more keeps
					// the default of 50.
					float dist = Vector3.Distance( transform.position, g.transform.position ) * 2;
					int i = (int)dist;
					switch( i )
					{
						case 0:
							points = 1500;
							break;
						case 1:
							points = 1200;
							break;
						case 2:
							points = 900;
							break;
						case 3:
							points = 700;
							break;
						case 4:
							points = 400;
							break;
						case 5:
							points = 200;
							break;
						case 6:
							points = 100;
							break;
					}

					g2.SendMessage("scoreCibleAdd", points);
					GetComponent<AudioSource>().Play(); 
					print ("Cible " + i);
				}
			}
		}
	}
}
