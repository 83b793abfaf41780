/*
 * Spins the object about its local z axis by dir × spin degrees each frame, and plays a sound when
 * the ball Joueur enters its trigger.
 */
using UnityEngine;

public class quadQuilles : MonoBehaviour {

	public float spin;

	float angle;
	public int dir;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter (Collider autres)
	{
		if( autres.transform.name == "Joueur")
		{
			GetComponent<AudioSource>().Play(); 
		}
		print ("alloallo");
	}
	
	// Update is called once per frame
	void Update () 
	{
		this.transform.localEulerAngles = new Vector3 (0,0, angle);
		angle += dir * spin;
		// Resetting to 0 instead of subtracting 360 drops any overshoot, so 361 becomes 0.
		if( angle >= 360 )
		{
			angle = 0;
		}
	}
}
