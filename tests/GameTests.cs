/*
 * xUnit tests that drive the stub engine through Program's helpers. They check enemies, swipes and
 * the zone by what shows: position, velocity, animator parameters, the clip played and whether an
 * object is still in Engine.scene. The constructor clears the static scene, because every
 * GameObject adds itself there and xUnit builds a new GameTests for each test. Every timing
 * assertion counts 0.25 s frames.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Keeps swipe callbacks in the order they arrive, so a test can compare the whole sequence.
/// </summary>
public class SwipeRecorder : MonoBehaviour
{
	public List<string> swipes = new List<string>();
	public virtual void isswipeup() { swipes.Add("up"); }
	public virtual void isswipedown() { swipes.Add("down"); }
	public virtual void isswiperight() { swipes.Add("right"); }
	public virtual void isswipeleft() { swipes.Add("left"); }
}

public class GameTests
{
	public GameTests() { Engine.scene.Clear(); }

	/// <summary>
	/// Runs one frame so the enemy's Start and first Update have happened before any assertion.
	/// </summary>
	static SmallEnemy Entered()
	{
		SmallEnemy enemy = Program.Enemy();
		Engine.Frame(0.25f);
		return enemy;
	}

	[Fact]
	public void EnemyEntersHeldAtMinusFour()
	{
		SmallEnemy enemy = Entered();
		Assert.Equal(new Vector3(-4, -1.2f, 0), enemy.transform.position);
		Assert.Equal(new Vector2(-5, 0), enemy.enemy.rigidbody2D.velocity);
		Assert.Equal(0, enemy.anim.GetFloat("EnemyDie"));
	}

	[Fact]
	public void StopStillThenPlayerCollisionFreezes()
	{
		SmallEnemy enemy = Entered();
		enemy.gameObject.SendMessage("StopStill");
		// The new Player-tagged object joins the scene but has no components, so frames never
		// update it.
		enemy.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject { tag = "Player" } });
		Engine.Frame(0.25f);
		Assert.True(enemy.freezenemy);
		Assert.False(enemy.walking);
	}

	[Fact]
	public void EnemyMeetingEnemyFleesUnlessStabbing()
	{
		SmallEnemy enemy = Entered();
		SmallEnemy stabbing = Entered();
		// Only this enemy is told to stop, so the test can tell the fleeing side of the collision
		// from the stabbing side.
		stabbing.gameObject.SendMessage("StopStill");
		Program.Collide(enemy.gameObject, stabbing.gameObject);
		Engine.Frame(0.25f);
		Assert.Same(enemy.scurry, enemy.audio.playedClip);
		Assert.Equal(-1, enemy.transform.localScale.x);
		Assert.True(enemy.collider2D.isTrigger);
		Assert.Equal(new Vector2(10, 0), enemy.enemy.rigidbody2D.velocity);
		Assert.False(stabbing.walkingaway);
		Assert.Null(stabbing.audio.playedClip);
		// Run(4.5f) is 18 frames, so the fleeing enemy is still present 19 frames after the
		// collision and is gone on the 20th, five seconds of frame time.
		Program.Run(4.5f);
		Assert.Contains(enemy.gameObject, Engine.scene);
		Engine.Frame(0.25f);
		Assert.DoesNotContain(enemy.gameObject, Engine.scene);
	}

	[Fact]
	public void StopStillThenFire1KillsOnlyThatEnemy()
	{
		SmallEnemy enemy = Entered();
		SmallEnemy bystander = Entered();
		enemy.gameObject.SendMessage("StopStill");
		Input.buttonsDown.Add("Fire1");
		Engine.Frame(0.25f);
		Assert.True(enemy.anim.GetBool("hitfloorbool"));
		Assert.Equal(1, enemy.anim.GetFloat("EnemyDie"));
		// Still present one frame after the Fire1 frame and gone the frame after, so removal comes
		// 0.5 s after the kill.
		Engine.Frame(0.25f);
		Assert.Contains(enemy.gameObject, Engine.scene);
		Engine.Frame(0.25f);
		Assert.DoesNotContain(enemy.gameObject, Engine.scene);
		Assert.Contains(bystander.gameObject, Engine.scene);
		Assert.False(bystander.anim.GetBool("hitfloorbool"));
	}

	[Fact]
	public void WalkAfterStopStillWalksAgain()
	{
		SmallEnemy enemy = Entered();
		enemy.gameObject.SendMessage("StopStill");
		Engine.Frame(0.25f);
		Assert.False(enemy.walking);
		enemy.gameObject.SendMessage("Walk");
		Engine.Frame(0.25f);
		Assert.True(enemy.walking);
		Assert.False(enemy.isDead);
	}

	[Fact]
	public void SwipesReachThePlayer()
	{
		GameObject player = new GameObject();
		SwipeRecorder recorder = player.AddComponent<SwipeRecorder>();
		Program.Detector(player);
		Program.Swipe(100, 100, 100, 300);
		Program.Swipe(100, 300, 100, 100);
		Program.Swipe(100, 100, 300, 100);
		Program.Swipe(300, 100, 100, 100);
		// Moves of 40 on both axes stay under the 50-unit minimums set in Program.Detector, so
		// only four swipes are expected.
		Program.Swipe(100, 100, 140, 140);
		Assert.Equal(new[] { "up", "down", "right", "left" }, recorder.swipes);
	}

	[Fact]
	public void DistroyDestroysOnlyEnemies()
	{
		GameObject zone = new GameObject();
		zone.AddComponent<distroy>();
		GameObject enemy = new GameObject { tag = "enemy" };
		GameObject rock = new GameObject();
		// No frame is run because the stub's Destroy removes the enemy from the scene at once.
		zone.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = enemy });
		zone.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = rock });
		Assert.DoesNotContain(enemy, Engine.scene);
		Assert.Contains(rock, Engine.scene);
	}
}
