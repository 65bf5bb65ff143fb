// Stands in for the FPS asset's classes that the game uses: damage info, the bullet hole and the hero's health.
using UnityEngine;

public class vp_DamageInfo
{
	public enum DamageType { Unknown }

	public float Damage;
	public Transform Source;
	public DamageType Type;

	public vp_DamageInfo(float damage, Transform source, DamageType type)
	{
		Damage = damage;
		Source = source;
		Type = type;
	}
}

// The bullet hole that a shot leaves in what it hit.
public class vp_HitscanBullet : MonoBehaviour { }

public static class vp_Utility
{
	public static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}
}

// The hero's health: at zero it sends "Die" to its object, once.
public class vp_FPPlayerDamageHandler : MonoBehaviour
{
	public float MaxHealth = 100f;
	public float CurrentHealth;

	void Awake()
	{
		CurrentHealth = MaxHealth;
	}

	public void Damage(float damage)
	{
		if (CurrentHealth <= 0)
			return;
		CurrentHealth -= damage;
		if (CurrentHealth <= 0)
			SendMessage("Die");
	}
}
