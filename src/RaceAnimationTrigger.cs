/*
 * Plays the animation returned by GetRandom and every particle system when something enters the
 * trigger.
 */
using UnityEngine;

public class RaceAnimationTrigger : MonoBehaviour
{
	public Animation[] animations;
	public ParticleSystem[] particleSystems;

	void OnTriggerEnter()
	{
		if (animations.Length > 0)
			animations.GetRandom().Play();
		foreach (ParticleSystem item in particleSystems)
		{
			item.Play();
		}
	}
}
