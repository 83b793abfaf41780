using UnityEngine;

public class quilleblanche : MonoBehaviour {
	
	private GameObject g;
	private GameObject boule;
	public ParticleSystem pop;
	
	public int points;
	
	// fl latches on the first player contact, so the pin scores only once.
	bool fl = true;
	
	// Use this for initialization
	void Start () {
		g = GameObject.Find("_stats");
		boule = GameObject.Find("Joueur");
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision autres)
	{
		foreach (ContactPoint c in autres.contacts)
		{
			if(fl == true && c.otherCollider.tag == "Player" )
			{
				fl = false;
				g.SendMessage("scoreAdd",points);
				GetComponent<AudioSource>().Play();
				Vector3 pos = boule.transform.position;
				pos.z = pos.z - 1;
				Instantiate(pop, pos, Quaternion.identity);
				Destroy(gameObject,1);
			}
		}
		
	}
}
