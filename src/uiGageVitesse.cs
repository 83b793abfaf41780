using UnityEngine;
using UnityEngine.UI;

public class uiGageVitesse : MonoBehaviour 
{

	float s;
	Image c;
	// Use this for initialization
	void Start () 
	{
		c = GetComponent<Image>();
		
		print(c.rectTransform.rect.x);
	}
	
	// Update is called once per frame
	void Update () 
	{
		s = statsJeu.vitesse;
		if(s > 50)
			s = 50;
		c.fillAmount =  statsJeu.vitesse / 50;
		
	}
}
