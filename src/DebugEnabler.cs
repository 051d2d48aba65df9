/*
 * Toggles the global debug GUI when a touch is held for two seconds; releasing earlier cancels the
 * pending toggle.
 */
using UnityEngine;

public class DebugEnabler : Touchable {
	public override void OnTouchDown() {
        base.OnTouchDown();

        this.Invoke(HeldLongEnough, 2.0f);
	}

    public override void OnTouchUp() {
        base.OnTouchUp();

        this.CancelInvoke(HeldLongEnough);
    }

    private void HeldLongEnough() {
        Global.debugGUIEnabled = !Global.debugGUIEnabled;
    }
}
