/*
 * Destroys any object tagged "enemy" that collides with this object's 2D collider.
 */
using System;
using Boo;
using UnityEngine;

[Serializable]
public class distroy : MonoBehaviour
{
	public distroy() {}
	
	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.CompareTag("enemy")) Destroy(coll.gameObject);
	}
}
