/*
 * Holds two shard timing values that can be set in the inspector; the class has no behaviour of
 * its own.
 */
using UnityEngine;

public class Parent : MonoBehaviour {

	public float shardcollisiontime = 3f;
	public float sharddestroytime = 10f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
