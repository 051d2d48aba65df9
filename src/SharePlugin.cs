/*
 * Passes share details to a static Java share method through Unity's Android bridge.
 */
using UnityEngine;

public class SharePlugin
{
	public static void Share(string recipient, string subject, string message, string filePath, bool emailAppsOnly)
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.tbegames.shareintent.SharePlugin");
		// The argument order must match the Java method's parameters.
		androidJavaClass.CallStatic("share", new object[]
		{
			recipient,
			subject,
			message,
			filePath,
			emailAppsOnly
		});
	}
}
