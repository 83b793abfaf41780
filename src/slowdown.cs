/*
 * Scrolls this object's texture each frame and, while "Joueur" stays in its trigger above speed 3,
 * pulls it backward.
 */
using UnityEngine;

public class slowdown : MonoBehaviour {
	GameObject g;
	Vector3 vv;
	Vector2 v2;
	
	// Use this for initialization
	void Start () {
		g = GameObject.Find ("Joueur");
		
	}
	
	// Update is called once per frame
	void Update () {
		v2 = GetComponent<Renderer>().material.mainTextureOffset;
		v2.y -= 0.01f;
		// Offset wraps back to 1 once it reaches 0.
		if(v2.y<=0)
		{
			v2.y=1.0f;
		}
		GetComponent<Renderer>().material.mainTextureOffset = v2;
	}
	
	void OnTriggerStay(Collider autre)
	{
		if(autre.name=="Joueur" && statsJeu.vitesse >3)
		{
			vv = g.transform.position;
			vv.z = vv.z-1;
			// A negative force pulls toward a point behind the player.
			g.GetComponent<Rigidbody>().AddExplosionForce(-1000,vv,1.0f);
			print("slow on" + statsJeu.vitesse);
		}
	}
	
}
