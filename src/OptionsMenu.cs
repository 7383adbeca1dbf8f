/*
 * Holds text keys and labels for a login/logout options menu, but its enable, disable and click
 * handlers are empty and do nothing.
 */
using UnityEngine;

public class OptionsMenu : MonoBehaviour
{
	private const string LOGIN_TEXT = "loginButton";
	private const string LOGOUT_TEXT = "logoutButton";
	private const string NOT_LOGGED_IN = "notLoggedIn";
	private const string WAIT = "wait";

	public UILabel logInOutLabel;
	public UILabel userNameLabel;

	public void OnEnable()
	{

	}
	
	public void OnDisable()
	{

	}

	public void OnClick()
	{
	}
}
