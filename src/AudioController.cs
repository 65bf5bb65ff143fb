using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns all game audio on or off. The choice is kept in the GameAudio preference, which defaults
/// to ON. Start applies the saved value, SwitchAudio flips it, and both also swap the optional
/// button texture.
/// </summary>
public class AudioController : MonoBehaviour {
	public RawImage AudioButton;
	public Texture AudioOnGUI, AudioOffGUI;

	void Start(){
		if (PlayerPrefs.GetString("GameAudio","ON") == "ON") {
			if (AudioButton) {
				AudioButton.texture = AudioOnGUI;
			}
			AudioListener.volume = 1;
		} else {
			if (AudioButton) {
				AudioButton.texture = AudioOffGUI;
			}
			AudioListener.volume = 0;
		}
	}

	/// <summary>
	/// The new state is saved, so the choice survives a restart.
	/// </summary>
	public void SwitchAudio(){
		if (PlayerPrefs.GetString("GameAudio","ON") == "ON")
		{
			if (AudioButton) {
				AudioButton.texture = AudioOffGUI;
			}
			AudioListener.volume = 0;
			PlayerPrefs.SetString("GameAudio","OFF");
		}
		else
		{
			if (AudioButton) {
				AudioButton.texture = AudioOnGUI;
			}
			AudioListener.volume = 1;
			PlayerPrefs.SetString("GameAudio","ON");
		}
	}
}
