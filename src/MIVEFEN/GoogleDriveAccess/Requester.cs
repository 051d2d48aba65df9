/*
 * Sends GET requests prepared by a request type, reports download progress each frame, then
 * delivers either the body text or the error through callbacks from a coroutine.
 */
using System;
using System.Collections;
using UnityEngine.Networking;

namespace MIVEFEN.GoogleDriveAccess
{
	public class Requester : MonoSingleton<Requester>
	{
		public void StartRequest<T>(string url, Action<string> onSuccess, Action<string> onFailure, Action<float> onProgress) where T : AuthorizedRequest, new()
		{
			UnityWebRequest request = UnityWebRequest.Get(url);
			// A new T is created for each request and sets its headers before sending.
			new T().Prepare(request);
			StartCoroutine(Run(request, onSuccess, onFailure, onProgress));
		}

		IEnumerator Run(UnityWebRequest request, Action<string> onSuccess, Action<string> onFailure, Action<float> onProgress)
		{
			// The using block disposes the request after the final callback has run.
			using (request)
			{
				UnityWebRequestAsyncOperation operation = request.SendWebRequest();
				while (!operation.isDone)
				{
					if (onProgress != null)
					{
						onProgress(request.downloadProgress);
					}
					yield return null;
				}
				// Progress is reported once more after completion, so listeners see the final
				// value.
				if (onProgress != null)
				{
					onProgress(request.downloadProgress);
				}
				// Exactly one of the outcomes applies, and HTTP error codes count as failures. Any
				// callback may be null and is then skipped.
				if (request.isNetworkError || request.isHttpError)
				{
					if (onFailure != null)
					{
						onFailure(request.error);
					}
				}
				else if (onSuccess != null)
				{
					onSuccess(request.downloadHandler.text);
				}
			}
		}
	}
}
