using UnityEngine;
using UnityEngine.UI;

public class uiScore : MonoBehaviour
{
	private Text t;
	private GameObject g;
	
	// Use this for initialization
	void Start () 
	{
		t = GetComponent<Text>();
	}

	
	// Update is called once per frame
	void Update () 
	{
		if(statsJeu.etat == 2)
			t.fontSize = 50;
		
		t.text = statsJeu.score.ToString();
		
	}
}
