/*
 * Turns this object smoothly toward target every frame, so a camera keeps facing a moving object.
 */
using UnityEngine;

public class Cameralook : MonoBehaviour {

	public Transform target;


	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A factor of 8 × deltaTime closes a share of the remaining angle each frame, about 13% at
		// 60 fps.
		transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation (target.position - transform.position), 8f * Time.deltaTime);
	}
}
