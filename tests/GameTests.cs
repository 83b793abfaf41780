/*
 * Plays the example's scenes in the stand-in engine with the example's own commands, and checks
 * each job of the game, then the rules that the jobs rest on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so the constructor below runs before every test. The
/// engine hooks, the high scores and the game state are static and outlive a test, which is why
/// they are reset there.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Collects every line the engine logs, such as "scene: Niveau2", "sound: Cible1" or "allo".
	/// Tests look for these entries to see that an event happened.
	/// </summary>
	readonly List<string> log = new List<string>();

	public GameTests()
	{
		// The log is hooked before the Main scene loads, so lines logged during that first load
		// are kept.
		Engine.Log = log.Add;
		Engine.Quitting = false;
		// High scores stay set from one test to the next unless cleared here. Without this,
		// HighScoreIsKeptForEachMission would see scores left by earlier runs.
		stats.hs1 = stats.hs2 = stats.hs3 = 0;
		Scenes.Register();
		Engine.Load("Main");
	}

	/// <summary>
	/// Each string goes through Program.Command in order, for example "press Space", then "wait
	/// 260", then "click Niveau2".
	/// </summary>
	static void Run(params string[] commands) => Array.ForEach(commands, Program.Command);

	static void Until(Func<bool> done)
	{
		// The condition is checked before each step, so a condition that is already true costs no
		// step. After 2000 steps the loop just stops with no error, and the asserts that follow
		// are what catch a condition that never came true.
		for (int i = 0; i < 2000 && !done(); i++)
		{
			Engine.Step();
		}
	}

	/// <summary>
	/// Returns null when no object has that name; the ?. keeps GetComponent from being called on a
	/// missing object.
	/// </summary>
	static T Get<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();
	static Rigidbody Ball => Get<Rigidbody>("Joueur");
	static float Speed => Ball.velocity.z;

	/// <summary>Chooses the mission, then waits out the countdown and the steps that ignore input.</summary>
	static void Play(int niveau) => Run("press Space", "wait 260", "click Niveau" + niveau, "wait 200");

	/// <summary>
	/// Sets only forward (z) velocity, so any sideways or vertical speed is cleared. The default
	/// height 0.5 matches the start position checked in LevelStartsAtItsStartAfterTheCountdown.
	/// </summary>
	static void Put(float x, float z, float speed, float y = 0.5f)
	{
		Ball.transform.position = new Vector3(x, y, z);
		Ball.velocity = new Vector3(0, 0, speed);
	}

	/// <summary>
	/// Both vectors have unit length, so a distance under 0.01 means the camera points almost
	/// straight at the point.
	/// </summary>
	static bool Faces(Transform camera, Vector3 point) => Vector3.Distance(camera.rotation * Vector3.forward, (point - camera.position).normalized) < 0.01f;

	/// <summary>Sends the ball over the finish line at x, waits for the whole card and goes back to the menu.</summary>
	static void Finish(float x)
	{
		Put(x, 98, 18);
		Until(() => statsJeu.etat == 5);
		Run("press Space");
	}

	[Fact]
	public void TitleMenuBlinksFadesInAndFliesIn()
	{
		// The prompt blinks: hidden after 50 steps, shown at 75, hidden again at 100.
		Run("wait 50");
		Assert.DoesNotContain("[PressPlay]", Engine.Screen());
		Run("wait 25");
		Assert.Contains("[PressPlay]", Engine.Screen());
		Run("wait 25");
		Assert.DoesNotContain("[PressPlay]", Engine.Screen());
		Run("wait 300");
		float full = Get<Light>("Spotlight1").intensity;
		Assert.InRange(full, 7, 7.03f);
		Assert.Equal(full, Get<Light>("Spotlight2").intensity);
		// Spotlight4 follows the others' intensity; at 7 it is 7 / 1.5 + 0.5, about 5.17.
		Assert.Equal(full / 1.5f + 0.5f, Get<Light>("Spotlight4").intensity);
		Assert.NotEqual(0, Get<Transform>("Spotlight4").localEulerAngles.z);

		Run("click Menu");
		Assert.Equal(2, MainMenu.etat);
		Run("wait 100");
		Assert.DoesNotContain("[PressPlay]", Engine.Screen());
		// The fly-in keeps state 2 for at least 249 steps after the first 100 and has reached
		// state 3 two steps later.
		Run("wait 149");
		Assert.Equal(2, MainMenu.etat);
		Run("wait 2");
		Assert.Equal(3, MainMenu.etat);
		Assert.StartsWith("Main Camera at (0.0, 2.0, -8.0)", Engine.Screen().Last());
		Run("press Escape");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void MissionIsChosenOnlyOnceTheFlyInIsOver()
	{
		// Both clicks come before the fly-in ends. The Play click still logs "allo", but the
		// mission click loads no scene.
		Run("press Space", "click Niveau2", "click Play");
		Assert.DoesNotContain("scene: Niveau2", log);
		Assert.Contains("allo", log);
		Run("wait 260", "click Niveau2");
		Assert.Contains("scene: Niveau2", log);
	}

	[Fact]
	public void LevelStartsAtItsStartAfterTheCountdown()
	{
		Run("press Space", "wait 260", "click Niveau3");
		Assert.Contains("Cible3", log);
		Assert.Equal(new Vector3(4, 0.5f, 0), Ball.transform.position);
		Assert.Contains("Main Camera at (4.0, 3.5, -6.0) looking (0.0, 0.0, 1.0)", Engine.Screen());
		Assert.Contains("Countdown: 3", Engine.Screen());
		// Each countdown number lasts 60 steps. Gravity stays off until the last one ends, so the
		// ball cannot move during the count.
		Run("wait 60");
		Assert.Contains("Countdown: 2", Engine.Screen());
		Run("wait 60");
		Assert.Contains("Countdown: 1", Engine.Screen());
		Assert.False(Ball.useGravity);
		Run("wait 60");
		Assert.DoesNotContain(Engine.Screen(), line => line.StartsWith("Countdown"));
		Assert.Equal(3, log.Count(line => line == "sound: Countdown"));
		Assert.Contains("sound: Raygun", log);
		Assert.True(Ball.useGravity);
		Assert.Equal(1, statsJeu.etat);
	}

	[Fact]
	public void ArrowsMouseAndButtonsSteerAfterTheFirstSteps()
	{
		// After the countdown and 5 more steps, input is still ignored and the ball has not moved.
		Run("press Space", "wait 260", "click Niveau2", "wait 185", "press RightArrow");
		Assert.Equal(Vector3.zero, Ball.velocity);
		Run("wait 20");
		// Each key, mouse button or pad button gives sideways speed to its own side plus forward
		// speed.
		foreach (var (key, side) in new[] { ("RightArrow", 1), ("Mouse1", 1), ("JoystickButton5", 1), ("LeftArrow", -1), ("Mouse0", -1), ("JoystickButton4", -1) })
		{
			Put(0, 0, 0);
			Run("press " + key);
			Assert.Equal(side, Math.Sign(Ball.velocity.x));
			Assert.True(Speed > 0, key);
		}

		Put(0, 50, 60);
		Run("wait 1");
		Assert.True(Speed < 60);
		Assert.Contains("label: Piste", Engine.Screen());
		Assert.True(Get<AudioSource>("Joueur").isPlaying);
		// Wind volume is forward speed over 70, here 60 / 70, about 0.86.
		Assert.Equal(60 / 70f, Get<AudioSource>("Vent").volume);
		Assert.True(Get<ParticleSystem>("ConfettiJoueur").isPlaying);
		// Raised to y 3, the ball's rolling sound and confetti stop.
		Put(0, 50, 10, 3);
		Run("wait 1");
		Assert.False(Get<AudioSource>("Joueur").isPlaying);
		Assert.False(Get<ParticleSystem>("ConfettiJoueur").isPlaying);
		Put(20, 50, 0);
		Run("wait 1");
		Assert.Contains("label: hein?", Engine.Screen());
	}

	[Fact]
	public void HudShowsSpeedGaugeMultiplierAndScore()
	{
		Play(1);
		Put(0, 50, 23.7f);
		Run("wait 1");
		// 23.7 is shown as 23, so the value is cut, not rounded.
		Assert.Contains("Vitesse: 23", Engine.Screen());
		Assert.Contains("[Gage 0.47]", Engine.Screen());
		Assert.Contains("Multiplier: 3x", Engine.Screen());
		foreach (var (speed, shown) in new[] { (5, "1x"), (15, "2x"), (35, "4x"), (45, "5x") })
		{
			Put(0, 50, speed);
			Run("wait 1");
			Assert.Contains("Multiplier: " + shown, Engine.Screen());
		}
		GameObject.Find("_stats").SendMessage("scoreAdd", 10);
		Run("wait 1");
		// The last speed put was 45, so the multiplier is 5x and 10 points become 50.
		Assert.Contains("Score: 50", Engine.Screen());
	}

	[Fact]
	public void PinsWindowAndRingPieceScoreTimesTheMultiplier()
	{
		Play(1);
		Put(-4, 38, 15);
		Run("wait 10");
		// At speed 15 the multiplier is 2x, so this pin's 200 points are 100 base points doubled.
		Assert.Contains("Score: 200", Engine.Screen());
		Assert.Contains("sound: Quille1", log);
		Assert.NotNull(GameObject.Find("Pop(Clone)"));
		Put(-4, 38, 15);
		Run("wait 10");
		// A pin already hit adds nothing the second time.
		Assert.Contains("Score: 200", Engine.Screen());
		Ball.velocity = Vector3.zero;
		Run("wait 30");
		Assert.NotNull(GameObject.Find("Quille1"));
		Run("wait 15");
		Assert.Null(GameObject.Find("Quille1"));
		Run("wait 50");
		Assert.Null(GameObject.Find("Pop(Clone)"));

		Put(0, 53, 15);
		Run("wait 10");
		// The window adds 400 (200 x 2) and the ring piece adds 600 (300 x 2).
		Assert.Contains("Score: 600", Engine.Screen());
		Assert.Contains("sound: Fenetre", log);
		Put(0, 70.5f, 15);
		Run("wait 10");
		Assert.Contains("Score: 1200", Engine.Screen());
		Run("wait 60");
		Assert.Null(GameObject.Find("AnneauPop"));
	}

	[Fact]
	public void TargetGivesItsBandOnceOnly()
	{
		Play(1);
		// Each band of the target replaces the earlier bonus rather than adding to it: x -4 gives
		// 1500, 0.8 gives 1200 and 5.4 gives 900.
		foreach (var (x, bonus) in new[] { (-4f, 1500), (0.8f, 1200), (5.4f, 900) })
		{
			Put(x, 102, 15);
			Run("wait 20");
			Assert.Equal(bonus, statsJeu.scoreCible);
		}
		Put(-4, 102, 15);
		Run("wait 20");
		// Hitting the first band again leaves 900 in place and plays no second Cible1 sound.
		Assert.Equal(900, statsJeu.scoreCible);
		Assert.Single(log, "sound: Cible1");
	}

	[Fact]
	public void SpeedUpStripPushesAndSlowDownZoneBrakes()
	{
		Play(1);
		Put(0, 12, 10);
		Run("wait 1");
		// The strip raises a slow ball past 40 within one step, but it slows a ball already going
		// 55.
		Assert.True(Speed > 40);
		Put(0, 12, 55);
		Run("wait 1");
		Assert.True(Speed < 55);
		Put(0, 89, 30);
		Run("wait 2");
		Assert.True(Speed <= 20);
		Put(0, 89.5f, 2);
		Run("wait 2");
		// The slow-down zone caps speed near 20 and leaves a speed of 2 unchanged.
		Assert.Equal(2, Speed);
		Assert.NotEqual(0, Get<Renderer>("Accelerateur").material.mainTextureOffset.y);
		Assert.NotEqual(0, Get<Renderer>("Ralentisseur").material.mainTextureOffset.y);
	}

	[Fact]
	public void MessageShowsSixStepsACharacterOneAtATime()
	{
		Play(1);
		Put(0, 25, 0);
		Run("wait 2");
		Assert.Contains("Message: Plus vite!", Engine.Screen());
		Put(0, 80, 0);
		// "Plus vite!" has 10 characters; at 6 steps a character that is 60 steps, so it is still
		// shown at 55 and gone by 60.
		Run("wait 55");
		Assert.Contains("Message: Plus vite!", Engine.Screen());
		Run("wait 5");
		Assert.DoesNotContain(Engine.Screen(), line => line.StartsWith("Message"));
		Put(0, 60, 0);
		Run("wait 1");
		Put(0, 80, 0);
		Run("wait 2");
		Assert.Contains("Message: Ralentis!", Engine.Screen());
	}

	[Fact]
	public void WallsRingInstructionsAndCameraReactToTheBall()
	{
		Run("wait 31");
		Assert.Equal("Instructions1", Get<Renderer>("Instructions").material.name);
		Run("wait 30");
		Assert.Equal("Instructions2", Get<Renderer>("Instructions").material.name);

		Play(1);
		Ball.velocity = new Vector3(-20, 0, 0);
		Run("wait 20");
		Assert.Contains("ouch!", log);
		Ball.velocity = new Vector3(20, 0, 0);
		// Hitting the left wall logs "ouch!" and hitting the right wall plays MurDroit, while
		// Camera2 keeps facing the ball.
		Run("wait 40");
		Assert.Contains("sound: MurDroit", log);
		Assert.True(Faces(GameObject.Find("Camera2").transform, Ball.transform.position));
		float angle = Get<Transform>("Anneau").localEulerAngles.z;
		Run("wait 1");
		// The ring turns 5 degrees each step.
		Assert.Equal(angle + 5, Get<Transform>("Anneau").localEulerAngles.z, 0.01f);
		Put(0, 69, 15);
		Run("wait 5");
		Assert.Contains("sound: Anneau", log);
	}

	[Fact]
	public void EndOfRunShowsTheCardThenReturnsToTheMenu()
	{
		Play(1);
		Run("press RightArrow", "press LeftArrow");
		Until(() => statsJeu.etat == 2);
		Assert.Contains("sound: Arrivee", log);
		Run("wait 30");
		Assert.Null(GameObject.Find("Joueur"));
		Assert.Equal(50, Get<Text>("Score").fontSize);
		Assert.True(Faces(GameObject.Find("Main Camera").transform, GameObject.Find("Cible1").transform.position));
		Assert.NotNull(GameObject.Find("Pop(Clone)"));
		Run("wait 80");
		Assert.Null(GameObject.Find("Pop(Clone)"));
		Until(() => statsJeu.etat == 5);
		// The multiplier at the end is 2, so the bonus is 1500 x 2 = 3000 and the total is 2400 +
		// 3000 = 5400.
		int pins = 2400, bonus = 1500 * statsJeu.multiplier;
		Assert.Equal(2, statsJeu.multiplier);
		string[] card = { "pins: " + pins, "speed: 2", "target: " + bonus, "total: " + (pins + bonus) };
		Assert.Equal(card, Engine.Screen().Where(line => card.Contains(line)));
		// The card sounds play in the same order as its lines: pins, speed, target, total.
		Assert.Equal(new[] { "pins", "speed", "target", "total" }, log.Where(line => line.StartsWith("sound: ")).Select(line => line.Substring(7)).Where(card.Select(c => c.Split(':')[0]).Contains));
		Run("wait 26");
		bool shown = Engine.Screen().Contains("[PressPlay]");
		Run("wait 26");
		Assert.NotEqual(shown, Engine.Screen().Contains("[PressPlay]"));
		Run("press Return");
		Assert.Contains("scene: Main", log);
		Assert.Equal(0, statsJeu.score);
	}

	[Fact]
	public void HighScoreIsKeptForEachMission()
	{
		Play(1);
		Finish(-4);
		Play(2);
		Assert.Contains("HiScore: 0", Engine.Screen());
		Finish(0.8f);
		Play(1);
		// Mission 1 keeps 3000 from its first run even after a later run on it; mission 2 holds
		// 2400 from its own run.
		Assert.Contains("HiScore: 3000", Engine.Screen());
		Finish(0.8f);
		Play(2);
		Assert.Contains("HiScore: 2400", Engine.Screen());
		Assert.Equal(3000, stats.getHS(1));
	}

	[Fact]
	public void RunThatMissesTheTargetScoresNoBonus()
	{
		Play(1);
		Finish(-4);
		Play(1);
		// At x -2 the ball misses every band, and with no pins hit both the bonus and the total
		// stay 0.
		Put(-2, 98, 18);
		Until(() => statsJeu.etat == 5);
		Assert.Contains("target: 0", Engine.Screen());
		Assert.Contains("total: 0", Engine.Screen());
	}
}
