/*
 * Names the leaderboard kinds: global, country and Facebook.
 */
using UnityEngine;

public class MELeaderboardController : MonoBehaviour
{
	public enum Type
	{
		Global,
		Country,
		Facebook
	}
}
