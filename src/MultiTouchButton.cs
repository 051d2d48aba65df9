/*
 * On each touch down, invokes the named method on control and ignores the touch position.
 */
using UnityEngine;

public class MultiTouchButton : MultiTouchable
{
	public MonoBehaviour control;
	public string methodToCall;

	public override void OnTouchDown(Vector2 touchPosition)
	{
		control.Invoke(methodToCall, 0);
	}
}
