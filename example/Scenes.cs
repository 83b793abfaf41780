/*
 * The host's part of the scenes: each object that the scripts look up, with its components and
 * the values that the Unity inspector would hold. The scenes are built in code, not loaded from
 * scene files.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// Input.GetButtonDown reads these names, so Fire4 is down in a frame where JoystickButton4
		// was pressed, as the host's "press JoystickButton4" does; a name not registered here
		// always gives false.
		Engine.Buttons["Fire4"] = KeyCode.JoystickButton4;
		Engine.Buttons["Fire5"] = KeyCode.JoystickButton5;
		Engine.Scenes["Main"] = MainScene;
		for (int n = 1; n <= 3; n++)
		{
			// Each pass takes its own copy because the lambda captures a variable: capturing n
			// itself would leave all three scenes calling Level(4), the value n holds after the
			// loop.
			int niveau = n;
			Engine.Scenes["Niveau" + n] = () => Level(niveau);
		}
	}

	/// <summary>The title menu: a camera that flies in to the three missions.</summary>
	static void MainScene()
	{
		new GameObject("Menu").AddComponent<MainMenu>();
		camMenu cam = new GameObject("Main Camera").AddComponent<camMenu>();
		// Point sets these angles through Quaternion.Euler, so 35 degrees about x tilts the view
		// down: from (0, 30, -40) the camera looks along about (0, -0.57, 0.82), roughly toward
		// the origin.
		cam.startPoint = Point("CamStart", new Vector3(0, 30, -40), new Vector3(35, 0, 0));
		cam.midPoint = Point("CamMid", new Vector3(0, 15, -20), new Vector3(25, 0, 0));
		cam.endPoint = Point("CamEnd", new Vector3(0, 2, -8), new Vector3(5, 0, 0));
		// The value rises from 0 at time 0 to 1 at time 5 and stays at 1 after that, so
		// Evaluate(2.5) gives 0.5.
		cam.progressCurve = AnimationCurve.Linear(0, 0, 5, 1);
		new GameObject("Mission");

		GameObject prompt = new GameObject("PressPlay");
		prompt.AddComponent<Image>();
		pressPlay blink = prompt.AddComponent<pressPlay>();
		blink.timer = 25;
		blink.delais = 50;
		foreach (string spot in new[] { "Spotlight1", "Spotlight2", "Spotlight4" })
		{
			GameObject light = new GameObject(spot);
			light.AddComponent<Light>();
			light.AddComponent<rotSpot>();
		}

		GameObject instructions = new GameObject("Instructions");
		instructions.AddComponent<Renderer>();
		uiInstruction pages = instructions.AddComponent<uiInstruction>();
		pages.m1 = new Material { name = "Instructions1" };
		pages.m2 = new Material { name = "Instructions2" };

		for (int n = 1; n <= 3; n++)
		{
			// The mission boxes sit at x = -3, 0 and 3 and are each 2 wide, which leaves 1-unit
			// gaps between them; the host's click finds them by these names.
			Box("Niveau" + n, new Vector3((n - 2) * 3, 1, 0), new Vector3(2, 1.5f, 0.2f)).AddComponent<startMission>();
		}
		Box("Play", new Vector3(0, -1, 0), new Vector3(3, 1, 0.2f)).AddComponent<PlayDebugClick>();
	}

	/// <summary>
	/// One track along z with three lanes: mission n starts in lane n and aims at Cible n. A speed-up
	/// strip, a message, pins, a window, a ring, a slow-down zone and the finish lie across all lanes.
	/// </summary>
	static void Level(int niveau)
	{
		// Field niveau receives the mission number 1 to 3 that Register bound to this scene.
		new GameObject("_stats").AddComponent<statsJeu>().niveau = niveau;
		// Made as a prefab, Pop stays out of Engine.objects, so it gets no Start or Update, and
		// the pop fields below refer to its particle system on an object that Instantiate can
		// clone.
		GameObject pop = new GameObject("Pop", true);
		pop.AddComponent<partDestroy>();
		ParticleSystem popParticles = pop.AddComponent<ParticleSystem>();

		// The Player tag makes Engine.Screen print this ball's position after each command.
		GameObject ball = new GameObject("Joueur") { tag = "Player" };
		ball.AddComponent<SphereCollider>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<AudioSource>();
		mouve drive = ball.AddComponent<mouve>();
		drive.offx1 = drive.offx2 = 1;
		drive.offz1 = drive.offz2 = 2;
		drive.range = 4;
		drive.acc = 500;
		drive.pop = popParticles;
		new GameObject("Raygun").AddComponent<AudioSource>();
		new GameObject("Vent").AddComponent<AudioSource>();
		GameObject countdown = Label("Countdown", true);
		countdown.AddComponent<uiCountdown>();
		new GameObject("ConfettiJoueur").AddComponent<ParticleSystem>();
		for (int n = 1; n <= 3; n++)
		{
			niveauSetup start = new GameObject("Setup" + n).AddComponent<niveauSetup>();
			start.levelName = "Niveau" + n;
			start.id = n;
			start.pos = new GameObject("Depart" + n);
			// The starts of lanes 1 to 3 lie at x = -4, 0 and 4; y 0.5 rests the ball, with the
			// SphereCollider's default radius of 0.5, on the floor's top face at y 0.
			start.pos.transform.position = new Vector3(Lane(n), 0.5f, 0);
		}
		camMouve follow = new GameObject("Main Camera").AddComponent<camMouve>();
		follow.dist = 6;
		follow.hauteur = 3;
		// Both keys hold 0.2, so Evaluate gives 0.2 at any time.
		follow.curve = AnimationCurve.Linear(0, 0.2f, 1, 0.2f);
		GameObject side = new GameObject("Camera2");
		side.transform.position = new Vector3(10, 8, 50);
		side.AddComponent<Cameralook>().target = ball.transform;

		// The floor pieces join along z: Sol runs from -5 to 10, Accelerateur from 10 to 20 and
		// Sol2 from 20 to 125, all 14 wide with their top at y 0.
		Box("Sol", new Vector3(0, -0.5f, 2.5f), new Vector3(14, 1, 15)).tag = "Piste";
		// Accelerateur is solid floor, not a trigger, so the ball rests on it, and both it and the
		// ball get collision messages rather than trigger messages.
		GameObject strip = Box("Accelerateur", new Vector3(0, -0.5f, 15), new Vector3(14, 1, 10));
		strip.tag = "ZoneAcc";
		strip.AddComponent<Renderer>().material = new Material { name = "Fleches" };
		strip.AddComponent<speedup>();
		Box("Sol2", new Vector3(0, -0.5f, 72.5f), new Vector3(14, 1, 105)).tag = "Piste";
		// The signs are triggers 12 wide, across x -6 to 6, so a ball in any lane passes through
		// and sets off OnTriggerEnter.
		Box("Panneau", new Vector3(0, 2, 25), new Vector3(12, 4, 1), true).AddComponent<uiSendMessage>().txt = "Plus vite!";
		Box("Panneau2", new Vector3(0, 2, 80), new Vector3(12, 4, 1), true).AddComponent<uiSendMessage>().txt = "Ralentis!";
		for (int n = 1; n <= 3; n++)
		{
			GameObject pin = new GameObject("Quille" + n);
			pin.transform.position = new Vector3(Lane(n), 0.5f, 40);
			pin.AddComponent<SphereCollider>();
			Scoring(pin);
			quilleblanche points = pin.AddComponent<quilleblanche>();
			points.points = 100;
			points.pop = popParticles;
		}
		// The window spans y 0.1 to 3.1, so a ball rolling on the floor, with its centre at y 0.5,
		// meets it.
		WindowPoints window = Scoring(Box("Fenetre", new Vector3(0, 1.6f, 55), new Vector3(12, 3, 0.2f))).AddComponent<WindowPoints>();
		window.points = 200;
		window.pop = popParticles;
		GameObject ring = Box("Anneau", new Vector3(0, 2, 70), new Vector3(12, 4, 0.5f), true);
		ring.AddComponent<AudioSource>();
		quadQuilles spin = ring.AddComponent<quadQuilles>();
		spin.spin = 5;
		spin.dir = 1;
		// AnneauPop lies two units past the ring and sits low across all lanes, from y 0 to 1.
		quadQuillesPop piece = Box("AnneauPop", new Vector3(0, 0.5f, 72), new Vector3(12, 1, 0.5f), true).AddComponent<quadQuillesPop>();
		piece.score = 300;
		piece.pop = popParticles;
		GameObject brake = Box("Ralentisseur", new Vector3(0, 1, 90), new Vector3(12, 2, 0.2f), true);
		brake.AddComponent<Renderer>().material = new Material { name = "Bandes" };
		brake.AddComponent<slowdown>();
		GameObject finish = Box("Arrivee", new Vector3(0, 2, 100), new Vector3(12, 4, 1), true);
		finish.AddComponent<AudioSource>();
		finish.AddComponent<EndScreen>();
		for (int n = 1; n <= 3; n++)
		{
			// The pivot is where the ball's centre stops on a hit at the bullseye, half a unit before the face.
			GameObject target = Box("Cible" + n, new Vector3(Lane(n), 0.5f, 104), new Vector3(2.5f, 3, 1));
			// With this offset the box spans y 0 to 3 and z 104.5 to 105.5; Cible1, for example,
			// covers x -5.25 to -2.75. As a solid without a Rigidbody, KeepOut stops the ball at
			// its front face.
			target.GetComponent<BoxCollider>().center = new Vector3(0, 1, 1);
			target.AddComponent<AudioSource>();
			target.AddComponent<cible>();
		}
		// The walls are solid from 6 to 7 units out on each side and run z -5 to 125, the floor's
		// full length, so KeepOut holds the ball's centre between x -5.5 and 5.5.
		Box("MurGauche", new Vector3(-6.5f, 1.5f, 60), new Vector3(1, 3, 130)).AddComponent<danger>();
		GameObject wall = Box("MurDroit", new Vector3(6.5f, 1.5f, 60), new Vector3(1, 3, 130));
		wall.AddComponent<AudioSource>();
		wall.AddComponent<SoundOnHit>();

		Label("Score").AddComponent<uiScore>();
		Label("HiScore").AddComponent<uiHiScore>();
		Label("Vitesse").AddComponent<uiVitesse>();
		GameObject gauge = new GameObject("Gage");
		gauge.AddComponent<Image>();
		gauge.AddComponent<RectTransform>().rect = new Rect(10, 40, 200, 20);
		gauge.AddComponent<uiGageVitesse>();
		Label("Multiplier").AddComponent<uiMultiplier>();
		Label("Message").AddComponent<uiMessage>();
		new GameObject("ScoreCard").AddComponent<Image>();
		foreach (string line in new[] { "pins", "speed", "target", "total" })
		{
			Label(line, true);
		}
		GameObject prompt = new GameObject("PressPlay");
		prompt.AddComponent<Image>();
		prompt.AddComponent<pressPlay1>().timer = 25;
	}

	/// <summary>
	/// Missions 1, 2 and 3 map to x = -4, 0 and 4; the same lanes place the starts, the pins and
	/// the targets.
	/// </summary>
	static float Lane(int niveau) => (niveau - 2) * 4;

	/// <summary>A body without gravity that the ball touches and passes, with a sound.</summary>
	static GameObject Scoring(GameObject piece)
	{
		// The Rigidbody takes the piece out of Physics' solids, so KeepOut never stops the ball on
		// it, yet the pair still counts for contact messages; with gravity off, Physics.Step adds
		// no fall speed to it.
		piece.AddComponent<Rigidbody>().useGravity = false;
		piece.AddComponent<AudioSource>();
		return piece;
	}

	static GameObject Label(string name, bool sound = false)
	{
		GameObject label = new GameObject(name);
		label.AddComponent<Text>();
		if (sound)
		{
			label.AddComponent<AudioSource>();
		}
		return label;
	}

	static Transform Point(string name, Vector3 position, Vector3 angles)
	{
		Transform t = new GameObject(name).transform;
		t.position = position;
		t.localEulerAngles = angles;
		return t;
	}

	/// <summary>
	/// Colliders made here are axis-aligned boxes centred on position; a box that is not a trigger
	/// stops the ball unless a Rigidbody is added later, as Scoring does.
	/// </summary>
	static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false)
	{
		GameObject box = new GameObject(name);
		box.transform.position = position;
		BoxCollider c = box.AddComponent<BoxCollider>();
		c.size = size;
		c.isTrigger = trigger;
		return box;
	}
}
