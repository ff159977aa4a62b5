/*
 * Drives one small enemy through boolean flags that Update reads each frame. Start resets the
 * "EnemyDie" animator value and places it at a fixed spawn point. Touching the Player while
 * Playerstabbing freezes it; touching an "enemy" object otherwise sends it right and destroys it
 * after five seconds. After StopStill sets Playerstabbing, a Fire1 press starts die, which plays
 * the death animation and destroys it half a second later.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo;
using UnityEngine;

[Serializable]
public class SmallEnemy : MonoBehaviour
{
	public SmallEnemy() {
		speed = 1;
		walking = true;
	}
	
	public GameObject enemy;
	public float speed;
	public bool walking;
	public bool walkingaway;
	public Animator anim;
	public bool isDead;
	public GameObject Player;
	public bool Playerstabbing;
	public bool freezenemy;

	public AudioClip scurry;

	public virtual void Start()
	{
		anim = (Animator)GetComponent(typeof(Animator));
		anim.SetFloat("EnemyDie", 0);
		Vector3 startPosition = enemy.transform.position;
		startPosition.x = 8.325f;
		enemy.transform.position = startPosition;
		startPosition = enemy.transform.position;
		startPosition.y = -1.2f;
		enemy.transform.position = startPosition;
	}
	
	public virtual void Update()
	{
		if (walking)
		{
			enemy.transform.Translate(new Vector3(Input.GetAxis("Horizontal") * speed * Time.deltaTime, 0, 0));
			// Sets a leftward velocity of 5 units per second, on top of the input-driven translate
			// above.
			enemy.rigidbody2D.velocity = new Vector2(-5, 0);
		}

		if (walkingaway)
		{
			enemy.transform.Translate(new Vector3(Input.GetAxis("Horizontal") * speed * Time.deltaTime, 0, 0));
			enemy.rigidbody2D.velocity = new Vector2(10, 0);
		}

		// Unless walking away, x is pinned to -4 each frame, after the movement above.
		if (!walkingaway)
		{
			Vector3 heldPosition = enemy.transform.position;
			heldPosition.x = -4;
			enemy.transform.position = heldPosition;
		}

		if (Input.GetButtonDown("Fire1") && Playerstabbing)
		{
			Playerstabbing = false;
			freezenemy = false;
			anim.SetBool("hitfloorbool", true);
			isDead = true;
			StartCoroutine(die());
		}

		// Resets walking on every frame that Playerstabbing is false, so walking stays off only
		// while it is true.
		if (!Playerstabbing)
		{
			walking = true;
			Playerstabbing = false;
		}

		if (freezenemy)
		{
			Vector3 frozenPosition = enemy.transform.position;
			frozenPosition.x = -4;
			enemy.transform.position = frozenPosition;
		}
	}
	
	/// <summary>
	/// Unity runs this collision handler as a coroutine, so the five-second wait does not block the
	/// frame.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter2D(Collision2D coll)
	{
		GameObject other = coll.gameObject;
		if (other.CompareTag("Player") && Playerstabbing)
		{
			freezenemy = true;
			walking = false;
		}

		if (other.CompareTag("enemy") && !Playerstabbing)
		{
			walkingaway = true;
			audio.PlayOneShot(scurry);
			walking = true;
			Vector3 flippedScale = transform.localScale;
			flippedScale.x = -1;
			transform.localScale = flippedScale;
			// Stops this 2D body falling; other bodies keep their gravity.
			enemy.rigidbody2D.gravityScale = 0;
			collider2D.isTrigger = true;
			yield return new WaitForSeconds(5);
			Destroy(gameObject);
		}

	}
	
	public virtual IEnumerator die()
	{
		// Acts only when isDead is set, which Update does before starting it.
		if (isDead)
		{
			isDead = true;
			anim.SetFloat("EnemyDie", 1);
			yield return new WaitForSeconds(0.5f);
			Destroy(gameObject);
		}

	}
	
	public virtual IEnumerator StopStill()
	{
		walking = false;
		if (!isDead)
		{
			Playerstabbing = true;
			anim.SetFloat("EnemyDie", 1);
			isDead = true;
			yield return new WaitForSeconds(5);
			isDead = true;
		}

	}
	
	public virtual void Walk()
	{
		walking = true;
		isDead = false;
	}
}
