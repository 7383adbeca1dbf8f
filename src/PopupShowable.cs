/*
 * Shows a popup by activating its own GameObject.
 */
using UnityEngine;

public class PopupShowable : MonoBehaviour
{
	public void ShowWindow()
	{
		gameObject.SetActive(true);
	}
}
