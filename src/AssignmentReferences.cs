/*
 * Extension methods that walk up the transform hierarchy, from the caller's object or from a given
 * root, and return the first ancestor's component of type T.
 */
using UnityEngine;

public static class AssignmentReferences
{
	public static T searchReferencesInParent<T>(this Transform transform)
	{
		GameObject objRoot = transform.gameObject;
		// The test starts at the immediate parent, so a T on the starting object itself is never
		// returned.
		while(objRoot.transform.parent.GetComponent<T>() == null)
		{
			objRoot = objRoot.transform.parent.gameObject;
		}
		return objRoot.transform.parent.GetComponent<T>();
	}

	public static T searchReferencesInObject<T>(this Transform transform, GameObject root)
	{
		GameObject objRoot = root;
		while(objRoot.transform.parent.GetComponent<T>() == null)
		{
			objRoot = objRoot.transform.parent.gameObject;
		}
		return objRoot.transform.parent.GetComponent<T>();
	}

}
