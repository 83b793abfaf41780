/*
 * Holds game state in static fields shared with other scripts and, each physics step, acts on
 * etat: it samples player speed at 1, counts down to 3 at 2, and reloads Main at 6.
 */
using UnityEngine;

public class statsJeu : MonoBehaviour {
	
	public static int score;
	public static int scoreCible;
	public static int etat;
	public static int etatMessage;
	public static string Message;
	public static int multiplier;
	public static float vitesse;
	public static int idNiveau;
	
	public int niveau;
	
	private GameObject g;
	private string[] txt;
	private int timerPitch;
	private int timerGameOver;
	private int timerBack;
	// Use this for initialization
	void Start () {
		g = GameObject.Find( "Joueur" );
		// Counts are physics steps: 30 before etat 3, 120 before returning to Main.
		timerGameOver = 30;
		timerBack = 120;
		idNiveau = niveau;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(etat == 1)
		{
			vitesse = g.GetComponent<Rigidbody>().velocity.z;
		}
		
		if(etat==2)
		{
			timerGameOver --;
			if (timerGameOver == 0)
				etat = 3;
		}
		if(etat==3)
		{
			print("Fin du niveau");
		}
		if(etat==6)
		{
			timerBack--;
			if(timerBack==0)
			{
				Application.LoadLevel("Main");
			}
		}
	}
	
	public void scoreAdd(int s)
	{
		// Both branches add s times the multiplier set by uiMultiplier, so 10 points at 3x adds
		// 30.
		if (etat == 1)
			score = score + (s*multiplier);
		else
			score = score + (s*multiplier);
	}
	
	public void scoreCibleAdd(int s)
	{
		scoreCible = s;
		
		print(scoreCible);
	}
	
	
}
