/*
 * Declares an empty MonoBehaviour component with no fields or behaviour.
 */
using System;
using Boo;
using UnityEngine;

[Serializable]
public class instantiate : MonoBehaviour
{
	public instantiate() {}
}
