/*
 * Builds a small scene from a player, a swipe detector, a zone holding distroy and several
 * SmallEnemy objects, then plays scripted scenarios through the stub engine. Time only moves
 * through Run, which steps Engine.Frame in 0.25 s frames, so touches, messages and button presses
 * take effect on the next frame. Report prints what each scenario left behind. The tests reuse
 * Enemy, Run, Swipe, Collide and Detector.
 */
using System;
using UnityEngine;

public class PlayerSwipes : MonoBehaviour
{
	public virtual void isswipeup() => Console.WriteLine("Player: swipe up");
	public virtual void isswipedown() => Console.WriteLine("Player: swipe down");
	public virtual void isswiperight() => Console.WriteLine("Player: swipe right");
	public virtual void isswipeleft() => Console.WriteLine("Player: swipe left");
}

public static class Program
{
	/// <summary>
	/// Every component is attached before any frame runs; the stub engine calls Start and Update on
	/// MonoBehaviours only inside Engine.Frame.
	/// </summary>
	public static SmallEnemy Enemy()
	{
		GameObject obj = new() { tag = "enemy" };
		SmallEnemy enemy = obj.AddComponent<SmallEnemy>();
		enemy.enemy = obj;
		obj.AddComponent<Animator>();
		obj.AddComponent<Rigidbody2D>();
		obj.AddComponent<AudioSource>();
		obj.AddComponent<Collider2D>();
		enemy.scurry = new AudioClip();
		return enemy;
	}

	public static void Run(float seconds)
	{
		// Runs ceil(seconds * 4) frames: Run(0.25f) is one frame, Run(5) is twenty, and Run(0.3f)
		// rounds up to two.
		for (int frame = 0; frame < seconds * 4; frame++) Engine.Frame(0.25f);
	}

	public static void Swipe(float fromX, float fromY, float toX, float toY)
	{
		// Engine.Frame empties Input.touches after each frame, so the Began touch and the Ended
		// touch are each seen for exactly one frame.
		Input.touches = [new() { position = new(fromX, fromY), phase = TouchPhase.Began }];
		Run(0.25f);
		Input.touches = [new() { position = new(toX, toY), phase = TouchPhase.Ended }];
		Run(0.25f);
	}

	public static void Collide(GameObject a, GameObject b)
	{
		// Each side receives the other object as the collision's gameObject; SendMessage logs an
		// error if no component handles it.
		a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
		b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
	}

	public static SwipeDetector Detector(GameObject player)
	{
		SwipeDetector detector = new GameObject().AddComponent<SwipeDetector>();
		detector.Player = player;
		// The tests expect a 40-unit move on both axes to give no swipe, while the 200-unit swipes
		// below register.
		detector.minSwipeDistX = 50;
		detector.minSwipeDistY = 50;
		return detector;
	}

	static void Report(string outcome, SmallEnemy enemy)
	{
		Vector3 at = enemy.transform.position;
		Vector2 velocity = enemy.enemy.rigidbody2D.velocity;
		Console.WriteLine($"{outcome}: at ({at.x}, {at.y}), velocity ({velocity.x}, {velocity.y}), EnemyDie {enemy.anim.GetFloat("EnemyDie")}, in scene {Engine.scene.Contains(enemy.gameObject)}");
	}

	static void Main()
	{
		GameObject player = new() { tag = "Player" };
		player.AddComponent<PlayerSwipes>();
		Detector(player);
		GameObject zone = new();
		zone.AddComponent<distroy>();
		SmallEnemy stabbed = Enemy();
		Run(0.25f);
		Report("An enemy enters", stabbed);
		Swipe(100, 100, 100, 300);
		Swipe(300, 100, 100, 100);
		stabbed.gameObject.SendMessage("StopStill");
		// The press lasts one frame, because Engine.Frame clears buttonsDown at its end.
		Input.buttonsDown.Add("Fire1");
		Run(0.25f);
		Run(0.5f);
		Report("Stabbed after StopStill, 0.5 s after Fire1", stabbed);
		SmallEnemy fleeing = Enemy();
		SmallEnemy other = Enemy();
		Run(0.25f);
		Collide(fleeing.gameObject, other.gameObject);
		Run(0.25f);
		Report("An enemy meets another, flees", fleeing);
		Run(5);
		Report("5 s later", fleeing);
		// This enemy is reported without a further frame, so the report shows the zone's effect
		// straight after the collision.
		SmallEnemy doomed = Enemy();
		Run(0.25f);
		Collide(zone, doomed.gameObject);
		Report("An enemy touches the zone", doomed);
	}
}
