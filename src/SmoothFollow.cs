/*
 * Holds a follow strength, 1 by default, that the car-strength action lowers.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public float strength = 1f;
}
