/*
 * Moves the ball Joueur to pos when id matches statsJeu.idNiveau, so the matching level's setup
 * object places the ball at its start.
 */
using UnityEngine;

public class niveauSetup : MonoBehaviour {

	public string levelName;
	public int id;

	public GameObject pos;

	GameObject g;

	// Use this for initialization
	void Start () 
	{
		g = GameObject.Find("Joueur");
		
		if( statsJeu.idNiveau == id)
		{
			g.transform.position = pos.transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
