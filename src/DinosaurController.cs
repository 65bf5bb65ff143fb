using UnityEngine;

public class DinosaurController : MonoBehaviour
{
	Animation anim;

	void Awake()
	{
		anim = GetComponent<Animation>();
	}

	void Run()
	{
		anim.Play("Run");
	}

	void Attack()
	{
		anim.Play("Attack");
	}

	// Reports the dinosaur down, so the level counts the kill.
	void Die()
	{
		anim.Play("Die");
		FindObjectOfType<GamePlayController>().SendMessage("DinosaurLeft");
	}
}
