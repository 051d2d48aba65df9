// Stand-in for the Google sign-in: the access token is the setting GOOGLE_AUTH_TOKEN (no token when unset).
using System;

namespace MIVEFEN.GoogleDriveAccess
{
	public class AuthManager : MonoSingleton<AuthManager>
	{
		public string Token
		{
			get { return Environment.GetEnvironmentVariable("GOOGLE_AUTH_TOKEN"); }
		}
	}
}
