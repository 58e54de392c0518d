/*
 * Builds a demo scene in code and drives it. The constructor resets the engine and the shared
 * static game state, then places a player tagged Player with a collider at the origin. It adds a
 * zombie at x 100 with navigation, animation, audio, collider and damage components and a child
 * Attacking object, a patroller with three patrol points, and a button with a child label. Main
 * runs forty one-second steps, pausing during seconds 10 and 11 and dealing 100 damage to the
 * zombie before second 34. After each step it prints the zombie, player and patroller state, then
 * prints the button label and clicks the button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static GameController;

// The host's part: the scene that Unity would load, laid out in code.
public class DemoScene
{
	public GameObject zombie, patroller, button;

	public DemoScene()
	{
		// Clearing the object list and the clock must come first, or objects from an earlier scene
		// would keep getting frames.
		Engine.NewScene();
		(playerHealth, gamePaused, score, numberOFEnemy) = (100, false, 0, 0);
		Place("Player").AddComponent<CapsuleCollider>().gameObject.tag = "Player";

		zombie = Place("Zombie", 100);
		var nav = zombie.AddComponent<AINavigation>();
		nav.CharacterToAnimate = zombie.transform;
		nav.naveAgent = zombie.AddComponent<UnityEngine.AI.NavMeshAgent>();
		(nav.walkingSpeed, nav.runningSpeed) = (3, 6);
		(nav.Run, nav.attack, nav.hitAnim) = (Clip("run"), Clip("attack"), Clip("hit"));
		nav.attackClip = new AudioClip { name = "growl" };
		zombie.AddComponent<Animation>();
		zombie.AddComponent<AudioSource>();
		zombie.AddComponent<CapsuleCollider>();
		var damage = zombie.AddComponent<DamageManager>();
		damage.hitsound = new[] { new AudioClip { name = "splat" } };
		damage.deadAnim = Clip("dead");
		// As a child, this object stands at the zombie's position and is active only while the
		// zombie is.
		damage.aiAttacking = Place("Attacking", parent: zombie.transform);
		damage.aiAttacking.AddComponent<AIAttacking>();

		patroller = Place("Patroller", 10);
		var ai = patroller.AddComponent<EnemyAI>();
		ai.enemyAIAgent = patroller.AddComponent<UnityEngine.AI.NavMeshAgent>();
		(ai.walkAnim, ai.attackAnim) = (Clip("walk"), Clip("attack"));
		patroller.AddComponent<Animation>();
		// The patrol points sit at (10,0,10), (10,0,20) and (20,0,20).
		ai.patrollingPoints = new[] { Place("A", 10, 10).transform, Place("B", 10, 20).transform, Place("C", 20, 20).transform };

		button = new GameObject("Button");
		button.AddComponent<Button>();
		button.AddComponent<ButtonShowRewardedVideo>();
		// The label is a direct child, which lets GetComponentInChildren<Text> on the button find
		// it.
		Place("Label", parent: button.transform).AddComponent<Text>();
	}

	static GameObject Place(string name, float x = 0, float z = 0, Transform parent = null)
	{
		var o = new GameObject(name);
		o.transform.position = new(x, 0, z);
		o.transform.parent = parent;
		return o;
	}

	static AnimationClip Clip(string name) => new AnimationClip { name = name };

	public void Run(float seconds)
	{
		// Each frame adds 0.1 s; ending 0.05 s early keeps float drift from adding or losing a
		// frame, so Run(1) from time 0 stops after ten frames at about 1.0, and Run(0.1f) runs
		// one.
		for (float end = Time.time + seconds - 0.05f; Time.time < end;)
			Engine.Frame();
	}

	static void Main()
	{
		var s = new DemoScene();
		for (int i = 1; i <= 40; i++)
		{
			gamePaused = i == 10 || i == 11;
			if (i == 34)
				s.zombie.GetComponent<DamageManager>().ApplyDamage(100);
			s.Run(1);
			Console.WriteLine($"{i}s paused {gamePaused}: zombie {s.zombie.tag} at {s.zombie.transform.position.X:0.0}, clip {s.zombie.GetComponent<Animation>().playing}, "
				+ $"there {s.zombie.activeInHierarchy}; health {playerHealth:0.0}, score {score}, killed {numberOFEnemy}; "
				+ $"patroller {s.patroller.GetComponent<Animation>().playing} at {s.patroller.transform.position:0}");
		}
		Console.WriteLine("button label: " + s.button.transform.GetComponentInChildren<Text>().text);
		// Invoking onClick calls the listeners added when the button's components ran Awake.
		s.button.GetComponent<Button>().onClick.Invoke();
	}
}
