/*
 * Turns this object's collider into a trigger at start; then, when a collider carrying
 * CharacterActions enters it, calls that character's idle, move or jump randomize method, as
 * chosen by animationToChange.
 */
using UnityEngine;

public class ChangeAnimation_Trigger : MonoBehaviour 
{
	public enum AnimationToChange{Idle, Move, Jump}
	public AnimationToChange animationToChange = AnimationToChange.Idle;

    void Start()
    {
        // A Collider must be on this same object, because both this check and OnTriggerEnter
        // depend on it.
        if(GetComponent<Collider>().isTrigger != true)
        {
            GetComponent<Collider>().isTrigger = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        CharacterActions CA = other.GetComponent<CharacterActions>();
        // Colliders without CharacterActions pass through and nothing happens.
        if(CA)
        {
            switch(animationToChange)
            {
                case AnimationToChange.Idle:
                    CA.RandomizeIdle();
                break;
                case AnimationToChange.Move:
                    CA.RandomizeMove();
                break;
                case AnimationToChange.Jump:
                    CA.RandomizeJump();
                break;
            }
        }
    }
}
