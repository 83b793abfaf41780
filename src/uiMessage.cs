using UnityEngine;
using UnityEngine.UI;
public class uiMessage : MonoBehaviour {
	 
	string txt;
	Text t;
	int temps;
	// Use this for initialization
	void Start () {
		t = GetComponent<Text>();
		t.text = string.Empty;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(statsJeu.etatMessage == 1 && temps ==0)
		{
			txt = statsJeu.Message;
			t.text = txt;
			temps = txt.Length*6;
		}
		if(statsJeu.etatMessage == 1 && temps>0)
		{
			temps--;
		}
		if(temps==0)
		{
			t.text = string.Empty;
			statsJeu.etatMessage = 0;
		}
	}
}
