/*
 * Shows the player's forward speed as a whole number by cutting its invariant-culture text at the
 * decimal point.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiVitesse : MonoBehaviour {

	Text t;
	GameObject g;
	string[] txt;
	// Use this for initialization
	void Start () {
		txt = new string[2] ;
		t = GetComponent<Text>();
		g = GameObject.Find( "Joueur" );
	}
	
	// Update is called once per frame
	void Update () {
		
		float sf = g.GetComponent<Rigidbody>().velocity.z;
		if (sf >= 1)
		{
			txt = sf.ToString(System.Globalization.CultureInfo.InvariantCulture).Split(new string[] { "." }, System.StringSplitOptions.None);
		}
		else
		{
			// Below 1, including negative speed, shows 0.
			txt[0] = "0";
		}
		
		t.text = txt[0];
		
		
		
	}
	
	void OnGUI()
	{
	}
}
