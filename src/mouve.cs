/*
 * Drives the player ball. On start it sets etat 4, which runs a countdown shown on the Countdown
 * text; then it turns on gravity and enters etat 1. During play it raycasts down for the floor,
 * plays a rolling sound near it, scales the wind volume with statsJeu.vitesse and toggles confetti
 * around speed 15. It also turns left and right inputs into off-centre explosion forces plus
 * torque. In etat 2 it stops its sound, spawns a pop and destroys itself.
 */
using UnityEngine;

public class mouve : MonoBehaviour {
	public float offx1;
	public float offz1;
	
	public float offx2;
	public float offz2;
	
	public float range;
	public int acc ;
	
	ParticleSystem part;
	
	public ParticleSystem pop;
	Vector3 v;
	Vector3 vv;
	Ray r;
	RaycastHit hit;
	
	GameObject gun;
	GameObject vent;
	GameObject g;
	GameObject sc;
	
	string plancher;
	float distplancher;
	float my;
	
	float vitt;
	
	Quaternion q;
	
	private int mult = 1;
	
	/// <summary>
	/// tdebut counts fixed steps of the countdown: 180 steps give three digits of 60 steps each.
	/// </summary>
	int tdebut = 180;
	bool fla;
	// fini latches in etat 2, so the pop and the destroy happen once.
	bool fini;
	// Steer presses read in Update, kept for the next fixed step.
	bool droite;
	bool gauche;

	int timer;

	// Use this for initialization
	void Start () 
	{
		// timer skips accelerator input for the first 20 fixed steps of play.
		timer = 20;
		
		gun = GameObject.Find("Raygun");
		vent = GameObject.Find("Vent");
		sc = GameObject.Find("Countdown");
		g = GameObject.Find("ConfettiJoueur");
		
		part = g.GetComponent<ParticleSystem>();
		
		// Setting etat 4 here starts the countdown branch below; gravity stays off so the ball
		// waits in place.
		statsJeu.etat = 4;
		q = new Quaternion( 0,0,0,0);
		
		GetComponent<Rigidbody>().useGravity = false;
	}
	
	void FixedUpdate () 
	{
		
		vitt = statsJeu.vitesse;
		
		if(statsJeu.etat == 1)
		{
			getPlancher();
			sonPlancher();
			
			// The volume reaches 1 at speed 70; speed 35 gives 0.5.
			vent.GetComponent<AudioSource>().volume = vitt / 70;
			
			if(timer-- > 0)
			{
				//débrouille pour empêcher de s'élancer au début.
			}
			else
			{
				LireInputAcc();	//input Accélérateur.
			}
			
			// fla latches, so the confetti's Play is called once each time the speed rises above
			// 15 and stops below 15; a speed of exactly 15 changes nothing.
			if(vitt > 15 && fla == false)
			{
				fla=true;
				part.Play();
			}
			if(vitt < 15 )
			{
				fla=false;
				part.Stop();
			}
		}
		
		if(statsJeu.etat == 2 && fini == false)
		{
			fini = true;
			GetComponent<AudioSource>().Stop(); 
			Instantiate(pop, transform.position, Quaternion.identity);
			Destroy(gameObject,0.5f);
		}
		
		if(statsJeu.etat == 4)
		{
			tdebut--;
			
			if(tdebut == 0)
			{
				statsJeu.etat = 1;
				GetComponent<Rigidbody>().useGravity = true;
				sc.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
				gun.GetComponent<AudioSource>().Play();
			}
			else
			{
				// Integer division maps steps to a digit: 179–120 show 3, 119–60 show 2 and 59–1
				// show 1.
				sc.GetComponent<UnityEngine.UI.Text>().text = (tdebut / 60 + 1).ToString();
				
				// A beep plays on the first step of each digit.
				if( tdebut == 179 )
				{
					sc.GetComponent<AudioSource>().Play();
				}
				if( tdebut == 119 )
				{
					sc.GetComponent<AudioSource>().Play();
				}
				if( tdebut == 59 )
				{
					sc.GetComponent<AudioSource>().Play();
				}
			}
		}
		
		// A press serves one fixed step at most; presses during the countdown and the first steps are dropped.
		droite = false;
		gauche = false;
	}
	
	void Update ()
	{
		// Presses are read every frame, as a frame may run no fixed step or several.
		droite |= Input.GetKeyDown(KeyCode.RightArrow) || Input.GetButtonDown("Fire5") || Input.GetMouseButtonDown(1);
		gauche |= Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetButtonDown("Fire4") || Input.GetMouseButtonDown(0);
	}
	
	//-----
	
	void LireInputAcc()
	{
		vv = transform.position;
		
		// Above speed 50, a negative explosion force pulls the ball toward a point one unit lower
		// on z.
		if(vitt > 50)
		{
			vv.z -= 1;
			GetComponent<Rigidbody>().AddExplosionForce( -1000, vv, range );
		}
		
		if (droite) 
		{
			// Right input pushes from a point shifted by offx1 and offz1, which gives the force a
			// sideways part; the torque spins the ball.
			vv.z -= offz1;
			vv.x -= offx1;
			GetComponent<Rigidbody>().AddExplosionForce( (acc * mult), vv, range );
			GetComponent<Rigidbody>().AddTorque( Vector3.back * 10 );
		}
		
		if (gauche) 
		{
			vv.z -= offz2;
			vv.x += offx2;
			GetComponent<Rigidbody>().AddExplosionForce( (acc * mult), vv, range );
			GetComponent<Rigidbody>().AddTorque( Vector3.forward * 10 );
		}
	}
	
	
	public void getPlancher(){
		gun.transform.position = transform.position;
		// Raygun is kept at the ball. The distance and tag of whatever lies straight below are
		// recorded, and with nothing below the tag becomes a marker string that OnGUI shows.
		hit = new RaycastHit();
		
		v = transform.position;
		
		r = new Ray (v, Vector3.down);
		mult = 1;
		if (Physics.Raycast (r, out hit)) 
		{
			distplancher = hit.distance;
			plancher = hit.collider.tag;
			if(plancher == "ZoneAcc")
			{
				mult = 2;
			}
		}
		else
		{
			plancher = "hein?";
		}
	}
	
	public void sonPlancher(){
		// The rolling sound plays only within 0.5 units of the floor, so it cuts out while the
		// ball is airborne.
		if(distplancher <= 0.5f && GetComponent<AudioSource>().isPlaying == false)
		{
			GetComponent<AudioSource>().Play();
		}
		if(distplancher > 0.5f && GetComponent<AudioSource>().isPlaying == true)
		{
			GetComponent<AudioSource>().Stop();
		}
	}
	
	void OnGUI() 
	{
		// Shows the current floor tag in the top-left corner.
		GUI.Label (new Rect (0, 0, 100, 30), plancher);
	}
}
