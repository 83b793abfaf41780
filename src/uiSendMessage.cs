using UnityEngine;
using UnityEngine.UI;
public class uiSendMessage : MonoBehaviour {

	public string txt;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider autres)
	{
		if(autres.transform.name == "Joueur" && statsJeu.etatMessage ==0)
		{
			statsJeu.etatMessage = 1;
			statsJeu.Message = txt;
		}
	}
	
}
