using UnityEngine;
using UnityEngine.UI;
public class uiHiScore : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		string s = stats.getHS(statsJeu.idNiveau).ToString();
		GetComponent<Text>().text = s;
	}
	
	// Update is called once per frame
	void Update () {
		if(statsJeu.score > stats.getHS(statsJeu.idNiveau))
		{
			GetComponent<Text>().text = statsJeu.score.ToString();
			stats.setHS(statsJeu.score);
		}
	}
}
