/*
 * Runs the title prompt and lights after an initial wait of delais fixed steps. It blinks the
 * prompt image every timer steps while MainMenu.etat is 1 and hides it once etat is 2. It also
 * fades three spotlights up from their starting values.
 */
using UnityEngine;
using UnityEngine.UI;

public class pressPlay : MonoBehaviour 
{
	public int timer;
	public int delais;

	float intense;

	int t2;
	Image i;
	GameObject s1;
	GameObject s2;
	GameObject s4;

	float angle;

	// Use this for initialization
	void Start () 
	{
		i = GetComponent<Image>();
		i.enabled = false;
		// t2 keeps the blink period, so timer can restart after each toggle.
		t2 = timer;

		s1 = GameObject.Find("Spotlight1");
		s1.GetComponent<Light>().intensity = 0;

		s2 = GameObject.Find("Spotlight2");
		s2.GetComponent<Light>().intensity = 0;

		s4 = GameObject.Find("Spotlight4");
		s4.GetComponent<Light>().intensity = 0.5f;
	}
	
	void FixedUpdate () 
	{
		if( delais == 0 )
		{
			press();
			lumieres();
		}
		else
		{
			delais--;
		}
	}

	void lumieres()
	{
		// Each step adds 0.025, so s1 and s2 reach 7 after about 280 steps; s4 follows at
		// two-thirds plus its starting 0.5, ending near 5.2.
		if( s1.GetComponent<Light>().intensity < 7)
		{
			intense += 0.025f;
			s1.GetComponent<Light>().intensity = intense;
			s2.GetComponent<Light>().intensity = intense;
			s4.GetComponent<Light>().intensity = intense/1.5f + 0.5f;
		}
	}

	void press()
	{
		timer--;
		// Toggling happens only when timer reaches exactly zero in state 1; in other cases timer
		// just keeps falling.
		if( timer == 0 && MainMenu.etat == 1)
		{
			if(i.enabled == true)
			{
				i.enabled = false;
			}
			else
			{
				i.enabled = true;
			}
			
			timer = t2;
		}
		else if( MainMenu.etat == 2)
		{
			i.enabled = false;
		}
	}
}
