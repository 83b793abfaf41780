/*
 * Scrolls its texture opposite to slowdown and, on each physics step the player touches it below
 * speed 50, pushes the player forward and spins it.
 */
using UnityEngine;

public class speedup : MonoBehaviour {
	GameObject g;
	Vector2 v2;
	
	// Use this for initialization
	void Start () {
		g = GameObject.Find ("Joueur");
	}
	
	// Update is called once per frame
	void Update () {
		v2 = GetComponent<Renderer>().material.mainTextureOffset;
		v2.y += 0.01f;
		if(v2.y>=1)
		{
			v2.y=0;
		}
		GetComponent<Renderer>().material.mainTextureOffset = v2;
		
		
	}
	
	void OnCollisionStay(Collision autres)
	{
		foreach (ContactPoint c in autres.contacts)
		{
			if(c.otherCollider.name == "Joueur" && statsJeu.vitesse < 50)
			{
				g.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * (2000));
			
				g.GetComponent<Rigidbody>().AddRelativeTorque (Vector3.right * 15);
				print("speed on");
				// The break applies the push once per step, even with several contact points.
				break;
			}
		}
		
	}
}
