using UnityEngine;

public class rotSpot : MonoBehaviour {
	float angle ;
	Vector3 v;

	// Use this for initialization
	void Start () {
		v = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, angle);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(MainMenu.etat<= 3)
		{
			v.z =angle;
			transform.localEulerAngles = v;
			angle += 0.5f;
			
			if (angle >= 360.0f) 
			{
				angle = 0.0f;
			}
		}
	}
}
