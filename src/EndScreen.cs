/*
 * Hides the score card at start. When the ball enters this trigger during play (etat 1), it sets
 * etat 2. Once etat reaches 3, it shows the card and moves to etat 4. There it reveals pins, speed
 * multiplier, target bonus and total in turn, each after a frame-counted delay. It then sets etat
 * 5 and shows the restart prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndScreen : MonoBehaviour {

	GameObject panel1;
	Image i;

	Text pins;
	Text speed;
	Text target;
	Text total;

	/// <summary>
	/// etatScore steps from 1 to 4 through the reveal; speeddelais counts Update frames within each
	/// step.
	/// </summary>
	int etatScore = 0;
	int audiodelais = 0;
	int speeddelais = 0;
	
	// Use this for initialization
	void Start () 
	{
		panel1 = GameObject.Find( "ScoreCard" );
		i = panel1.GetComponent<Image>();
		i.enabled= false;

		pins = GameObject.Find( "pins" ).GetComponent<Text>();
		pins.enabled = false;

		speed = GameObject.Find( "speed" ).GetComponent<Text>();
		speed.enabled = false;

		target = GameObject.Find( "target" ).GetComponent<Text>();
		target.enabled = false;

		total = GameObject.Find( "total" ).GetComponent<Text>();
		total.enabled = false;

		GameObject.Find( "PressPlay" ).GetComponent<Image>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( statsJeu.etat == 3 )
		{
			i.enabled = true;

			pins.enabled = true;
			speed.enabled = true;
			target.enabled = true;
			total.enabled = true;

			statsJeu.etat = 4;
			etatScore = 1;
		}

		if(statsJeu.etat == 4)
		{
			if(etatScore == 1)
			{
				// The post-increment compares the old value, so this step fires on its 31st frame;
				// speeddelais is reset for the next step.
				if(speeddelais++ == 30)
				{
					GameObject.Find( "pins" ).GetComponent<AudioSource>().Play(); 
					etatScore = 2;
					speeddelais = 0;
					pins.text = statsJeu.score.ToString();
				}
			}
			if(etatScore == 2)
			{
				if(speeddelais++ == 30)
				{
					speed.text = statsJeu.multiplier.ToString();
					GameObject.Find( "speed" ).GetComponent<AudioSource>().Play(); 
					etatScore = 3;
					speeddelais = 0;
					// The target bonus is multiplied before it is shown, so 900 with a multiplier
					// of 2 displays 1800.
					statsJeu.scoreCible *= statsJeu.multiplier;
				}
			}
			if(etatScore == 3)
			{
				if(speeddelais++ >= 30)
				{
					GameObject.Find( "target" ).GetComponent<AudioSource>().Play(); 
					etatScore = 4;
					speeddelais = 0;
					target.text = statsJeu.scoreCible.ToString();
				}
			}
			if(etatScore == 4)
			{
				if(speeddelais++ == 60)
				{
					// The total is the pin score plus the multiplied bonus. This runs only once,
					// because etat then leaves 4.
					statsJeu.score += statsJeu.scoreCible;
					total.text = statsJeu.score.ToString();
					GameObject.Find( "total" ).GetComponent<AudioSource>().Play(); 
					statsJeu.etat = 5;
					GameObject.Find( "PressPlay" ).GetComponent<Image>().enabled = true;
				}
			}
		}
	}

	void OnTriggerEnter (Collider autres)
	{
		// Checking for etat 1 means only the first entry during play ends the run.
		if( autres.transform.name == "Joueur" && statsJeu.etat == 1)
		{
			statsJeu.etat = 2;
			GetComponent<AudioSource>().Play(); 
		}
	}
}
