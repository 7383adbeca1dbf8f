/*
 * Adds nothing to MonoBehaviour and only gives scripts a shared base.
 */
using UnityEngine;

public class MonoBehaviourExt : MonoBehaviour
{
}
