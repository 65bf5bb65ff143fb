/*
 * Alerts nearby enemies: any collider whose root is tagged Enemy gets a Run message and starts its
 * sound unless it is already playing.
 */
using UnityEngine;

public class EnemyAroundScript : MonoBehaviour
{

	void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.gameObject.tag.Equals ("Enemy")) {
			col.transform.root.gameObject.SendMessage ("Run");

			if (!col.transform.root.gameObject.GetComponent<AudioSource> ().isPlaying) {
				col.transform.root.gameObject.GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
