using UnityEngine;

/// <summary>
/// Health holder. When health reaches zero it sends "Die" to this object; otherwise it sends "Run".
/// </summary>
public class DamageHandler : MonoBehaviour
{
	public float MaxHealth = 1.0f;
	public float CurrentHealth;
	public AudioClip DeathSound;
	protected AudioSource m_Audio;
	bool hit;

	protected virtual void Awake()
	{
		m_Audio = GetComponent<AudioSource>();
		CurrentHealth = MaxHealth;
	}

	//============================================================================
	// Use Damage to pass damage and inform our player of damages received - with no audio effects
	//============================================================================
	public virtual void Damage(float damage)
	{
		Damage(new vp_DamageInfo(damage, null, vp_DamageInfo.DamageType.Unknown));
	}
	//============================================================================
	// Encapsulates `vp_DamageInfo`: damage amount, damage source (if any), and damage type (if any)
	//============================================================================
	public virtual void Damage(vp_DamageInfo damageInfo)
	{
		// Bullet holes are cleared on every hit, including hits after death, because this runs
		// before the health check.
		RemoveBulletHoles();

		if (CurrentHealth <= 0) return;
		
		// The sound plays only on the first damage this object takes.
		if(!hit)
		{
			hit = true;
			GetComponent<AudioSource>().Play();
		}

		// The cap means negative damage heals but never past MaxHealth. With health 0.5 and damage
		// -2, health becomes 1.0.
		CurrentHealth = Mathf.Min(CurrentHealth - damageInfo.Damage, MaxHealth);

		if (CurrentHealth <= 0)
		{
			GetComponent <bl_MiniMapItem> ().DestroyItem (true);
			transform.SendMessage("Die");
			// The dead check above keeps later hits from sending "Die" again.
			gameObject.tag = "die";
		}
		else transform.SendMessage("Run");
	}

	protected virtual void RemoveBulletHoles()
	{
		// destroy bullet holes
		vp_HitscanBullet[] holes = GetComponentsInChildren<vp_HitscanBullet>(true);
		foreach (vp_HitscanBullet item in holes)
			vp_Utility.Destroy(item.gameObject);
	}
}
