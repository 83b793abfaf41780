/*
 * Places the play camera behind and above the ball Joueur and follows it while statsJeu.etat is 1.
 * Once etat is 2 it turns to face the current level's target. That target is found by the name
 * Cible followed by statsJeu.idNiveau.
 */
using UnityEngine;

public class camMouve : MonoBehaviour 
{
	public AnimationCurve curve;

	GameObject cible;
	GameObject boule;
	Vector3 v;
	Vector3 vv;

	float time;
	public float dist;
	public float hauteur;

	// Use this for initialization
	void Start () 
	{
		// For example, idNiveau 2 looks up Cible2, so each level needs an object of that name.
		string s = "Cible" + statsJeu.idNiveau;
		print(s);
	
		boule = GameObject.Find("Joueur");
		cible = GameObject.Find(s);

		// The offset is dist back along z and hauteur up, at the ball's x.
		v.z = boule.transform.position.z - dist;
		v.x = boule.transform.position.x;
		v.y = boule.transform.position.y + hauteur;

		transform.position = v;
	}
	
	// Update is called once per frame
	void Update () 
	{
		int etat = statsJeu.etat;

		if(etat == 1)
		{
			time += Time.deltaTime;
			if(time >= 2)
			{
				time = 0;
			}

			v.z = boule.transform.position.z - dist;
			v.x = boule.transform.position.x;
			v.y = boule.transform.position.y + hauteur;
			
			// The curve, read at elapsed time, gives the share of the gap to the offset point
			// closed this frame.
			vv = Vector3.Lerp( transform.position, v, curve.Evaluate(time));
			transform.position = vv;
			
			// v is reused as the look-at point once the camera has moved.
			v = boule.transform.position;
			transform.LookAt(v);
		}
		if(etat == 2)
		{
			this.transform.LookAt(this.cible.transform.position);
		}
	}
}
