/*
 * Tests the scene scripts through the DemoScene. Each test gets a fresh scene from the field
 * initializer and sends console output to a StringWriter, so printed sounds and messages can be
 * checked. Time advances only through Run or Engine.Frame. Because the game state and the engine's
 * object list are static, these tests rely on xUnit running the tests of one class one after
 * another.
 */
using System;
using UnityEngine;
using Xunit;
using static GameController;

// A fresh scene each: the player at 0, the zombie on the x axis at 100.
public class ScriptTests
{
	DemoScene s = new DemoScene();
	System.IO.StringWriter output = new();
	AINavigation nav => s.zombie.GetComponent<AINavigation>();
	Animation anim => s.zombie.GetComponent<Animation>();
	/// <summary>
	/// Because the player is at 0 and the zombie stays on the x axis, this rounded x is the
	/// zombie's distance to the player.
	/// </summary>
	float distance => MathF.Round(s.zombie.transform.position.X);

	public ScriptTests() => Console.SetOut(output);

	[Fact]
	public void Chase()
	{
		anim.Play("hit");
		s.Run(1);
		// Ten frames at speed 3 cover 3 × 0.1 × 10 = 3 units, so the zombie is expected at 97. Its
		// acceleration should equal the running speed and the hit clip should give way to run.
		Assert.Equal((97, 6, "run"), (distance, nav.naveAgent.acceleration, anim.playing));
		s.Run(7);
		Assert.Equal(12, nav.naveAgent.acceleration);
		// Under another name, the hit clip is expected to keep playing.
		s.zombie.name = "Walker";
		anim.Play("hit");
		s.Run(1);
		Assert.Equal("hit", anim.playing);
	}

	[Fact]
	public void Attack()
	{
		s.Run(26);
		// Splitting on "growl" gives one more piece than there are matches, so 5 means four
		// growls.
		Assert.Equal((4, "attack", 5), (distance, anim.playing, output.ToString().Split("growl").Length));
		float health = playerHealth;
		Engine.Frame();
		Assert.InRange(health - playerHealth, 0.06f, 0.12f);
		gamePaused = true;
		health = playerHealth;
		s.Run(1);
		gamePaused = false;
		// The wall at x 2 stands between the zombie at 4 and the player at 0, and this health was
		// read before the paused second, so neither second may drain health.
		new GameObject("Wall").AddComponent<CapsuleCollider>().transform.position = new(2, 0, 0);
		s.Run(1);
		Assert.Equal(health, playerHealth);
	}

	[Fact]
	public void Halt()
	{
		gamePaused = true;
		s.Run(1);
		Assert.Equal((100, null), (distance, anim.playing));
		gamePaused = false;
		s.Run(1);
		Assert.Equal(97, distance);
	}

	[Fact]
	public void ShotAndDeath()
	{
		var damage = s.zombie.GetComponent<DamageManager>();
		// One 60-point hit leaves the zombie alive with no score. Three hits total 180, which is
		// expected to kill it for 50 points and one kill.
		damage.ApplyDamage(60);
		Assert.Equal(0, score);
		damage.ApplyDamage(60);
		damage.ApplyDamage(60);
		s.Run(6);
		Assert.Equal(("Nothing", "dead", 0.3f, 50, 1), (s.zombie.tag, anim.playing, anim["dead"].speed, score, numberOFEnemy));
		Assert.Contains("splat", output.ToString());
		Assert.False(nav.enabled || nav.naveAgent.enabled || damage.aiAttacking.activeInHierarchy || s.zombie.GetComponent<CapsuleCollider>() != null);
		Assert.True(s.zombie.GetComponent<MeshCollider>() != null && s.zombie.activeInHierarchy);
		// The zombie remains after six seconds and is expected to be gone after one more frame.
		s.Run(0.1f);
		Assert.False(s.zombie.activeInHierarchy);

		s = new DemoScene();
		damage = s.zombie.GetComponent<DamageManager>();
		// An empty hit-sound array must still let a 100-point hit kill the zombie.
		damage.hitsound = new AudioClip[0];
		damage.ApplyDamage(100);
		Assert.Equal("Nothing", s.zombie.tag);
	}

	[Fact]
	public void Patrol()
	{
		var points = s.patroller.GetComponent<EnemyAI>().patrollingPoints;
		foreach (var (time, point) in new[] { (6, 0), (16, 1), (25, 2), (34, 0) })
		{
			// Subtracting the current time turns each absolute time into a duration. At 34 s,
			// after the third point, the patroller is expected back within 3 units of the first.
			s.Run(time - Time.time);
			Assert.Equal(("attack", true), (s.patroller.GetComponent<Animation>().playing, (points[point].position - s.patroller.transform.position).Length() < 3));
		}
	}

	[Fact]
	public void RewardedVideoButton()
	{
		// One frame lets each script's Start run before the label is read.
		s.Run(0.1f);
		Assert.Equal("Show Rewarded Video", s.button.transform.GetComponentInChildren<UnityEngine.UI.Text>().text);
		s.button.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		// The ads stub always reports an unwatched video, so the printed result is False.
		Assert.Contains("rewarded video success ? ===> False", output.ToString());
	}
}
