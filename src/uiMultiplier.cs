/*
 * Maps truncated player speed to a 1x-5x score multiplier in bands of 10, showing it and storing
 * it in statsJeu.multiplier.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiMultiplier : MonoBehaviour {
	Text t;
	// Use this for initialization
	void Start () {
		t = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		// The cast truncates, so 19.9 gives 19, which is 2x.
		int v = (int)statsJeu.vitesse;
		if(v<10)
		{
			t.text = "1x";
			statsJeu.multiplier = 1;
		}
		if(v>=10 && v<20)
		{
			t.text = "2x";
			statsJeu.multiplier = 2;
		}
		if(v>=20 && v<30)
		{
			t.text = "3x";
			statsJeu.multiplier = 3;
		}
		if(v>=30 && v<40)
		{
			t.text = "4x";
			statsJeu.multiplier = 4;
		}
		if(v>=40)
		{
			t.text = "5x";
			statsJeu.multiplier = 5;
		}
	}
}
