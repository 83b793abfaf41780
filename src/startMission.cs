using UnityEngine;

public class startMission : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{ 
		if(MainMenu.etat == 3)
		{
			Application.LoadLevel(transform.name);
			
		}
		
	}
}
