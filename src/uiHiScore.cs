using UnityEngine;
using UnityEngine.UI;
public class uiHiScore : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		GetComponent<Text>().text = stats.getHS(statsJeu.idNiveau).ToString();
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
