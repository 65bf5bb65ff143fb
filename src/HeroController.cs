using UnityEngine;

public class HeroController : MonoBehaviour
{
	public GameObject Crosshair;
	public GameObject LevelFail;
	bool crosshairDisabled;

	// The weapon is the first child of the hero's camera, as PauseController finds it.
	void NoWeapon()
	{
		transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
	}

	void HideCrosshair()
	{
		Crosshair.SetActive(false);
	}

	void ShowCrosshair()
	{
		if (!crosshairDisabled)
			Crosshair.SetActive(true);
	}

	void DisableCrosshair()
	{
		crosshairDisabled = true;
		HideCrosshair();
	}

	// Sent by the hero's health when it reaches zero.
	void Die()
	{
		NoWeapon();
		DisableCrosshair();
		LevelFail.SetActive(true);
	}
}
