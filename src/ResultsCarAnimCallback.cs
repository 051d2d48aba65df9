/*
 * Plays one of two braking sounds when StartedBraking or StartedBraking2 is called by name through
 * Unity messaging.
 */
using UnityEngine;

public class ResultsCarAnimCallback : MonoBehaviour {
        public ImprovedAudioSource brakingSound;
        public ImprovedAudioSource brakingSound2;

        void StartedBraking()
        {
            brakingSound.Play();
        }

        void StartedBraking2()
        {
            brakingSound2.Play();
        }
}
