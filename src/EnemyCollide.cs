/*
 * When an Enemy-rooted object touches this body, the enemy gets an Attack message and this object
 * takes 100 damage.
 */
using UnityEngine;

public class EnemyCollide : MonoBehaviour {

	void OnCollisionEnter(Collision col)
	{
		if (col.transform.root.gameObject.tag.Equals ("Enemy")) {
			col.transform.root.gameObject.SendMessage ("Attack");
			GetComponent<vp_FPPlayerDamageHandler> ().Damage (100);
		}
	}
}
