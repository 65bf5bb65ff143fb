using UnityEngine;

public class AnimationSpeed : MonoBehaviour {
	public string animationName;
	public float animationSpeed;
	Animation anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
		// Applied every frame, so later changes to animationSpeed take effect. animationName must
		// name a clip on this Animation.
		anim[animationName].speed = animationSpeed;
	}
}
