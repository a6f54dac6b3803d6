/*
 * The sound button of a mini-game's pause menu. soundButtonInstance is the button's object, for the
 * pause scripts. SoundButtonClicked turns the game's sound off or on as the settings do
 * (Konstante.muzika, "MuzikaOn" 1 on / 2 off, AudioListener.volume) and shows ukljucen or
 * iskljucen to match.
 */
using UnityEngine;

public class MiniGamesSoundButton : MonoBehaviour
{
	public static GameObject soundButtonInstance;

	public GameObject ukljucen;
	public GameObject iskljucen;

	void Awake()
	{
		soundButtonInstance = gameObject;
	}

	void OnEnable()
	{
		PodesiIkonicu();
	}

	public void SoundButtonClicked()
	{
		Konstante.muzika = !Konstante.muzika;
		PlayerPrefs.SetInt("MuzikaOn", Konstante.muzika ? 1 : 2);
		AudioListener.volume = Konstante.muzika ? 1 : 0;
		PodesiIkonicu();
	}

	void PodesiIkonicu()
	{
		ukljucen.SetActive(Konstante.muzika);
		iskljucen.SetActive(!Konstante.muzika);
	}
}
