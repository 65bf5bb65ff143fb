/*
 * Places the hero at one random position from the list, set relative to its parent, when the scene
 * starts.
 */
using UnityEngine;



public class PlayerRandomPosition : MonoBehaviour {

    public GameObject Hero;
    public Vector3[] HeroPositions;

	// Use this for initialization
	void Start () {

        // Integer Random.Range excludes the upper bound, so every index is valid. An empty array
        // would throw.
        int rnd = Random.Range(0, HeroPositions.Length);
        Hero.transform.localPosition = HeroPositions[rnd];


	}
	
	
	
}
