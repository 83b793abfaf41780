/*
 * Once statsJeu.etat is 5, any key reloads the Main scene. Meanwhile the prompt image blinks,
 * toggling whenever timer runs out and restarting it from t2.
 */
using UnityEngine;
using UnityEngine.UI;

public class pressPlay1 : MonoBehaviour 
{
	public int timer;
	
	int t2;
	Image i;

	float angle;

	// Use this for initialization
	void Start () 
	{
		i = GetComponent<Image>();
		i.enabled = false;
		t2 = timer;
	}
	
	void FixedUpdate () 
	{
		if( statsJeu.etat == 5 )
		{
			if(Input.anyKeyDown)
			{
				Application.LoadLevel("Main");
			}

			press();
		}
	}

	void press()
	{
		// The post-decrement tests the old value, so a period of t2 toggles every t2 + 1 steps.
		if( timer-- <= 0 )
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
	}
}
