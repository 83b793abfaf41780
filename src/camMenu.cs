/*
 * Flies the menu camera from startPoint toward endPoint once MainMenu.etat is 2, then sets etat to
 * 3 after five seconds.
 */
using UnityEngine;

public class camMenu : MonoBehaviour {

	public AnimationCurve progressCurve;

	float time;

	Vector3 v;
	Quaternion q;

	public Transform startPoint;
	public Transform endPoint;
	public Transform midPoint;
	
	// Use this for initialization
	void Start () 
	{
		transform.position = startPoint.position;
		transform.rotation = startPoint.rotation;
	}
	
	void FixedUpdate () 
	{
		if( MainMenu.etat == 2 )
		{
			time += Time.deltaTime;
			// Each lerp starts from the current pose, not from startPoint, so the curve value acts
			// as the share of the remaining gap closed this step; a value of 1 snaps to endPoint.
			v = Vector3.Lerp( transform.position, endPoint.transform.position, progressCurve.Evaluate(time));
			q = Quaternion.Lerp( transform.rotation, endPoint.transform.rotation, progressCurve.Evaluate(time));
			transform.position = v;
			transform.rotation = q;
			// time counts seconds since the fly-in began.
			if(time >= 5 )
			{
				MainMenu.etat = 3;
			}
		}
	}
}
