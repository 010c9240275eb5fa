// Social plug-in stand-in (sign-in service): signing in makes the session valid and a post is
// printed; nothing leaves the machine.
using UnityEngine;

public static class FacebookAndroid
{
	static bool sessionValid;

	public static bool isSessionValid() { return sessionValid; }

	public static void loginWithRequestedPermissions(string[] permissions)
	{
		sessionValid = true;
		Engine.Out.WriteLine("facebook: signed in");
	}

	public static void postMessage(string message)
	{
		Engine.Out.WriteLine("facebook: posted \"" + message + "\"");
	}
}
