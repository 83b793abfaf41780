/*
 * Keeps the title menu's state in the static etat. State 1 waits for Space or a left click, which
 * moves it to 2. camMenu reads 2 to start its fly-in and later sets 3, and pressPlay reads it to
 * blink its prompt.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	static public int etat;
	GameObject g;
	GameObject menu2;

	// Use this for initialization
	void Start () 
	{
		etat = 1;
		g = GameObject.Find("Main Camera");
		menu2 = GameObject.Find("Mission");

		// Resets the shared score and target bonus, so each return to the menu starts a new total.
		statsJeu.score = 0;
		statsJeu.scoreCible = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Clavier();
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	void Clavier()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
		if(Input.GetKeyUp(KeyCode.Space) || Input.GetMouseButtonUp(0))
		{
			// Only the waiting state advances, so clicks during or after the fly-in change
			// nothing.
			if(etat == 1)
			{
				etat = 2;
			}
		}
	}
	
	void AOnGUI ()
	{
		GUI.Label(new Rect (0,0,200,20), etat.ToString());
	}
}
