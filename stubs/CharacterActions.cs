// Stands in for the animation asset's CharacterActions: plays a random clip of a kind through the Animation.
using UnityEngine;

public class CharacterActions : MonoBehaviour
{
	public string[] idleAnimations, moveAnimations, jumpAnimations;

	public void RandomizeIdle() { Play(idleAnimations); }
	public void RandomizeMove() { Play(moveAnimations); }
	public void RandomizeJump() { Play(jumpAnimations); }

	void Play(string[] clips)
	{
		GetComponent<Animation>().Play(clips[Random.Range(0, clips.Length)]);
	}
}
