/*
 * When touched, calls the named method on the assigned behaviour through Unity's Invoke with zero
 * delay, and does nothing when the name is empty.
 */
using UnityEngine;

namespace MIVEFEN
{
    public class Button : Touchable
    {
        public MonoBehaviour control;
        public string methodToCall;

        public override void OnTouchDown()
        {
            if (string.IsNullOrEmpty(methodToCall))
            {
                return;
            }

            control.Invoke(methodToCall, 0);
        }
    }
}
