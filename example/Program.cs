using System;
using UnityEngine;

public class PlayerSwipes : MonoBehaviour
{
	public virtual void isswipeup() { Console.WriteLine("Player gets a swipe up"); }
	public virtual void isswipedown() { Console.WriteLine("Player gets a swipe down"); }
	public virtual void isswiperight() { Console.WriteLine("Player gets a swipe right"); }
	public virtual void isswipeleft() { Console.WriteLine("Player gets a swipe left"); }
}

public static class Program
{
	public static SmallEnemy Enemy()
	{
		GameObject obj = new GameObject { tag = "enemy" };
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
		for (int frame = 0; frame < seconds * 4; frame++) Engine.Frame(0.25f);
	}

	public static void Swipe(float fromX, float fromY, float toX, float toY)
	{
		Input.touches = new[] { new Touch { position = new Vector2(fromX, fromY), phase = TouchPhase.Began } };
		Engine.Frame(0.25f);
		Input.touches = new[] { new Touch { position = new Vector2(toX, toY), phase = TouchPhase.Ended } };
		Engine.Frame(0.25f);
	}

	public static void Collide(GameObject a, GameObject b)
	{
		a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
		b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
	}

	public static SwipeDetector Detector(GameObject player)
	{
		SwipeDetector detector = new GameObject().AddComponent<SwipeDetector>();
		detector.Player = player;
		detector.minSwipeDistX = 50;
		detector.minSwipeDistY = 50;
		return detector;
	}

	static void Report(string outcome, SmallEnemy enemy)
	{
		Vector3 position = enemy.transform.position;
		Vector2 velocity = enemy.enemy.rigidbody2D.velocity;
		Console.WriteLine($"{outcome}: position ({position.x}, {position.y}), velocity ({velocity.x}, {velocity.y}), EnemyDie {enemy.anim.GetFloat("EnemyDie")}, in the scene: {Engine.scene.Contains(enemy.gameObject)}");
	}

	static void Main()
	{
		GameObject player = new GameObject { tag = "Player" };
		player.AddComponent<PlayerSwipes>();
		Detector(player);
		GameObject zone = new GameObject();
		zone.AddComponent<distroy>();
		SmallEnemy stabbed = Enemy();
		Engine.Frame(0.25f);
		Report("An enemy enters", stabbed);
		Swipe(100, 100, 100, 300);
		Swipe(300, 100, 100, 100);
		stabbed.gameObject.SendMessage("StopStill");
		Input.buttonsDown.Add("Fire1");
		Engine.Frame(0.25f);
		Report("StopStill and Fire1", stabbed);
		Run(0.5f);
		Report("0.5 s after the stab", stabbed);
		SmallEnemy fleeing = Enemy();
		SmallEnemy other = Enemy();
		Engine.Frame(0.25f);
		Collide(fleeing.gameObject, other.gameObject);
		Engine.Frame(0.25f);
		Report("An enemy meets another and flees", fleeing);
		Run(5);
		Report("5 s after fleeing", fleeing);
		SmallEnemy doomed = Enemy();
		Engine.Frame(0.25f);
		Collide(zone, doomed.gameObject);
		Report("An enemy touches the distroy zone", doomed);
	}
}
