/*
 * Wraps a tutorial speech bubble: the animator bool "stanjeNotif" moves it up (true) or down
 * (false), and PodesiTekst fills its Text from xmlParser by numeric id.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiStanjeNotifikacijeTut : MonoBehaviour {
	public RuntimeAnimatorController obicanAnimator;
	public RuntimeAnimatorController iphoneXAnimator;

	public Animator anim;
	public Text text;

	public xmlParserKojiVracaTekst xmlParser;

	void Awake() {
	}

	public void StanjeAnimacijeGore() {
		anim.SetBool ("stanjeNotif", true);
	}

	public void StanjeAnimacijeDole() {
		anim.SetBool ("stanjeNotif", false);
	}

	public void PodesiTekst(int arg) {
		text.text = xmlParser.VratiMiTekstInterfejs (arg);
	}
}
