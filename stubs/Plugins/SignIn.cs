// Stand-in for the Facebook, Twitter and Google Play Games sign-in wrappers: no one is ever signed in.
using System;

namespace SNS
{
	public static class FacebookWrapper
	{
#pragma warning disable 0067
		public static event Action<string> LoginComplete;
#pragma warning restore 0067
		public static event Action LoginFailed;

		// there is no Facebook service: the login fails at once
		public static void Login()
		{
			if (LoginFailed != null) LoginFailed();
		}

		public static void Logout()
		{
		}
	}
}

public static class TwitterWrapper
{
#pragma warning disable 0067
	public static event Action<string> LoginComplete;
#pragma warning restore 0067

	public static void Init()
	{
	}

	// there is no Twitter service: the login never completes
	public static void Login()
	{
	}

	public static void Logout()
	{
	}
}

public static class GooglePlayGameServicesWrapper
{
#pragma warning disable 0067
	public static event Action LoginComplete;
#pragma warning restore 0067
	public static event Action LoginFailed;

	// there is no Google Play Games service: the sign-in fails at once
	public static void Authenticate()
	{
		if (LoginFailed != null) LoginFailed();
	}

	public static void Signout()
	{
	}

	public static string LocalPlayerID()
	{
		return string.Empty;
	}
}
