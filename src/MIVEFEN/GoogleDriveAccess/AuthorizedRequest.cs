using UnityEngine.Networking;

namespace MIVEFEN.GoogleDriveAccess
{
	// A request kind for Requester.StartRequest<T>: signs the request with the AuthManager token when there is one.
	public class AuthorizedRequest
	{
		public virtual void Prepare(UnityWebRequest request)
		{
			string token = AuthManager.Instance.Token;
			if (!string.IsNullOrEmpty(token))
			{
				request.SetRequestHeader("Authorization", "Bearer " + token);
			}
		}
	}
}
