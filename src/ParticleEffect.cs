using System;
using UnityEngine;

/// <summary>
/// Removes its own GameObject once the attached particle system has no live particles left.
/// </summary>
[Serializable]
public class ParticleEffect : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		// While paused the effect is kept even if finished, unless a game-over state is pending.
		if (LoopHandler.gameInPause && LoopHandler.needGameOverState == false) return;
		
		// Destroy the effect when it is no longer alive.
		if (!particleSystem.IsAlive())
			Destroy(gameObject);
	}
}
