/*
 * Runs the daily reward dialog. Each time it opens, it reads the day index from PlayerPrefs, shows
 * a closed chest and shows the hint hand only on the very first opening. Update casts a ray
 * through HudCamera on press and on release, and a click counts only when both hit the same object
 * name. Clicking a day field starts UgasiEkran, which collects the reward, fills the chest and
 * then checks repeatedly whether the dialog may close. The collect button starts the coin or
 * diamond animation instead. The blokirajKlik flag ignores further clicks while either coroutine
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DialyRewardEkran : MonoBehaviour
{
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on press; the release handler compares it with the object hit on
	/// release.
	/// </summary>
	private string rez2dKamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDnevnihNagrada kontrolaDnevnihNagrada;
	public KontrolaEnergija energije;
	/// <summary>
	/// Day index read on every enable, or -1 when the key is missing; it picks which child of
	/// holderZaPolja gets the reward animation.
	/// </summary>
	private int kojiDanUsao;
	/// <summary>
	/// Set when a reward sequence starts and cleared when it ends; while it is true, every click is
	/// logged and ignored.
	/// </summary>
	private bool blokirajKlik;
	public GameObject closeDugme;
	public GameObject kovceg;
	public GameObject kovcegPoklopacOtvoren;
	public GameObject kovcegPoklopacZatvoren;
	public Transform holderNovcici;
	public Transform holderDijamanti;
	public GameObject ruka;
	public Transform holderZaPolja;
	public PodesiPoljaDnevniBonus[] svaPolja;
	public Text logText;
	/// <summary>
	/// Changed from outside only through OmoguciSakupljanjeNagrade, and cleared as soon as the
	/// collect animation starts.
	/// </summary>
	private bool mozeDaUzmeNagradu;
	/// <summary>
	/// Keeps the pressed object's name so that release clears that same button's animation even if
	/// the pointer has moved.
	/// </summary>
	private string pom = string.Empty;

	void OnEnable(){
		Konstante.dialogActive = true;
		blokirajKlik = false;
		closeDugme.SetActive(false);
		kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao", -1);
		kovcegPoklopacOtvoren.SetActive(false);
		kovcegPoklopacZatvoren.SetActive(true);
		// Reads mozeDaUzmeNagradu as it is now, so OmoguciSakupljanjeNagrade must run before the
		// screen is enabled for the chest to appear full.
		PodesiAnimacijuKovcega();
		// The key is written straight away, so the hand appears only on the first opening ever.
		if(!PlayerPrefs.HasKey("RukaBonusPrviPut")){
			PlayerPrefs.SetString("RukaBonusPrviPut", "sss");
			ruka.SetActive(true);
		}else{
			ruka.SetActive(false);
		}
	}

	void OnDisable(){
		Konstante.dialogActive = false;
		// Turns off every field's reward animation so the next opening starts with no field
		// animating.
		for(int i = 0; i < holderZaPolja.childCount; i++){
			holderZaPolja.GetChild(i).GetComponent<PodesiPoljaDnevniBonus>().UgasiAnimacijuZaNagradu();
		}
		StopCoroutine("UgasiAnimaciju");
		StopCoroutine("UgasiEkran");
	}

	/// <summary>
	/// Checks every field without stopping early; returns false when the array is empty.
	/// </summary>
	private bool VratiJelImaAktivnoPolje(){
		bool da = false;
		for(int i = 0; i < svaPolja.Length; i++){
			if(svaPolja[i].JesteAktivnoPolje()){
				da = true;
			}
		}
		return da;
	}

	void Start(){
	}

	void Update (){
		if(Input.GetKeyUp(KeyCode.Escape) && Konstante.Chartboost){
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}
		// Example: pressing SakupiNagraduDugme and releasing over empty space fires no click, but
		// the button's pressed animation is still reset.
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rez1 = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez1){
				KlikNa2DObjekat(rez1);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	public void TestToast(string arg){
		logText.text += arg + "\n";
	}

	void KlikNa2DObjekat(string imeObjekta){
		if(blokirajKlik){
			TestToast("Klik je blokiran DailyRewardEkran");
			return;
		}
		// This is a substring match, so any object whose name contains this text counts as a day
		// field.
		if(imeObjekta.Contains("AktivnoStanje")){
			TestToast("Klik je na AktivnoStanje");
			blokirajKlik = true;
			PustiAnimacijuZaDan();
			StartCoroutine("UgasiEkran");
			ruka.SetActive(false);
		}else if(imeObjekta == "SakupiNagraduDugme"){
			// Even when collection has not been enabled, the reward can still be collected once no
			// day field is active.
			if(mozeDaUzmeNagradu){
				Debug.Log("Klik je na SakupiNagraduDugme mozeDaUzmeNagradu");
				blokirajKlik = true;
				kontrolaDnevnihNagrada.PokupiNagraduNaKrajuDilayBonusa();
				StartCoroutine("AnimirajNoviciceIliDijamante");
			}else{
				TestToast("Klik je na SakupiNagraduDugme else");
				if(!VratiJelImaAktivnoPolje()){
					TestToast("Klik je na SakupiNagraduDugme nema aktivno dugme");
					blokirajKlik = true;
					kontrolaDnevnihNagrada.PokupiNagraduNaKrajuDilayBonusa();
					StartCoroutine("AnimirajNoviciceIliDijamante");
				}
			}
		}else if(imeObjekta == "CloseDugmeDnevneNagrade"){
			TestToast("Klik je na CloseDugmeDnevneNagrade");
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			// The bubbles dialog takes priority until the BubuljiceDijalog key exists.
			if(energije.PrikaziBubljice() && !PlayerPrefs.HasKey("BubuljiceDijalog")){
				kontrolaProtoka.UpaliBubuljiceDijalog();
			}else{
				kontrolaProtoka.UgasiSveDijaloge();
			}
		}else{
			return;
		}
	}

	/// <summary>
	/// Collects the day's reward, waits 0.3 s, then plays the chest fill animation for 2 s before
	/// showing the close button and accepting clicks again.
	/// </summary>
	IEnumerator UgasiEkran(){
		kontrolaDnevnihNagrada.PokupiNagradu();
		yield return new WaitForSeconds(0.3f);
		kovceg.GetComponent<Animator>().SetBool("puniSeDijamantima", true);
		yield return new WaitForSeconds(2);
		kovceg.GetComponent<Animator>().SetBool("puniSeDijamantima", false);
		closeDugme.SetActive(true);
		blokirajKlik = false;
		// Six exit checks follow, at about 2.3, 2.5, 2.7, 2.9, 3.2 and 4.2 s after the start; each
		// one leaves the dialog if DaLiMozeDaIzadjeIzDijaloga allows it.
		if(kontrolaDnevnihNagrada.DaLiMozeDaIzadjeIzDijaloga()){
			IzadjiIzEkrana();
		}
		yield return new WaitForSeconds(.2f);
		if(kontrolaDnevnihNagrada.DaLiMozeDaIzadjeIzDijaloga()){
			IzadjiIzEkrana();
		}
		yield return new WaitForSeconds(.2f);
		if(kontrolaDnevnihNagrada.DaLiMozeDaIzadjeIzDijaloga()){
			IzadjiIzEkrana();
		}
		yield return new WaitForSeconds(.2f);
		if(kontrolaDnevnihNagrada.DaLiMozeDaIzadjeIzDijaloga()){
			IzadjiIzEkrana();
		}
		yield return new WaitForSeconds(.3f);
		if(kontrolaDnevnihNagrada.DaLiMozeDaIzadjeIzDijaloga()){
			IzadjiIzEkrana();
		}
		yield return new WaitForSeconds(1f);
		if(kontrolaDnevnihNagrada.DaLiMozeDaIzadjeIzDijaloga()){
			IzadjiIzEkrana();
		}
	}

	private void IzadjiIzEkrana(){
		// Reads the day from PlayerPrefs again here rather than using kojiDanUsao.
		int kojiDanUsaoProvera = PlayerPrefs.GetInt("kojiDanUsao", -1);
		Debug.Log("Izlazim iz dnevnog bonusa, dan: " + kojiDanUsaoProvera);
		if(energije.PrikaziBubljice() && !PlayerPrefs.HasKey("BubuljiceDijalog")){
			kontrolaProtoka.UpaliBubuljiceDijalog();
		}else if(kojiDanUsaoProvera == 1 && !PlayerPrefs.HasKey("UpaliPoslePrvogDnevnogBonusaDijalog")){
			PlayerPrefs.SetString("UpaliPoslePrvogDnevnogBonusaDijalog", "sss");
			kontrolaProtoka.UpaliPoslePrvogDnevnogBonusaDijalog();
		}else{
			kontrolaProtoka.UgasiSveDijaloge();
		}
	}

	IEnumerator AnimirajNoviciceIliDijamante(){
		// Cleared first so that PodesiAnimacijuKovcega below sets PunKovceg to false.
		mozeDaUzmeNagradu = false;
		PodesiAnimacijuKovcega();
		kovcegPoklopacOtvoren.SetActive(true);
		kovcegPoklopacZatvoren.SetActive(false);
		if(Konstante.dobijaNovciceDnevneNagrade){
			holderNovcici.gameObject.SetActive(true);
			// Enables one child animator every 0.1 s, each with a sound. For example, 5 coins take
			// 0.5 s, followed by another 0.5 s before the close button appears.
			for(int i = 0; i < holderNovcici.childCount; i++){
				holderNovcici.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;
				yield return new WaitForSeconds(0.1f);
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(7);
			}
		}else{
			holderDijamanti.gameObject.SetActive(true);
			for(int i = 0; i < holderDijamanti.childCount; i++){
				holderDijamanti.GetChild(i).gameObject.GetComponent<Animator>().enabled = true;
				yield return new WaitForSeconds(0.1f);
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(103);
			}
		}
		yield return new WaitForSeconds(0.5f);
		closeDugme.SetActive(true);
		blokirajKlik = false;
		kontrolaProtoka.UgasiSveDijaloge();
	}

	private void PustiAnimacijuZaDan(){
		// Days 0 to 5 map to children of holderZaPolja; any index above 5 plays no animation.
		if(kojiDanUsao > 5){
			return;
		}
		holderZaPolja.GetChild(kojiDanUsao).GetComponent<PodesiPoljaDnevniBonus>().UpaliAnimacijuZaNagradu();
	}

	/// <summary>
	/// When enabling, it shows only the coin holder or only the diamond holder, depending on
	/// Konstante.dobijaNovciceDnevneNagrade; when disabling, it hides both.
	/// </summary>
	public void OmoguciSakupljanjeNagrade(bool stanje){
		mozeDaUzmeNagradu = stanje;
		if(stanje){
			if(Konstante.dobijaNovciceDnevneNagrade){
				holderNovcici.gameObject.SetActive(true);
				holderDijamanti.gameObject.SetActive(false);
			}else{
				holderDijamanti.gameObject.SetActive(true);
				holderNovcici.gameObject.SetActive(false);
			}
		}else{
			holderDijamanti.gameObject.SetActive(false);
			holderNovcici.gameObject.SetActive(false);
		}
	}

	private void PodesiAnimacijuKovcega(){
		if(mozeDaUzmeNagradu){
			kovceg.GetComponent<Animator>().SetBool("PunKovceg", true);
		}else{
			kovceg.GetComponent<Animator>().SetBool("PunKovceg", false);
		}
	}

	/// <summary>
	/// An on value of 0 means press; any other value releases the button stored in pom.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null){
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
				}
			}
		}else{
			if(GameObject.Find(pom) != null){
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
				}
			}
		}
	}

	/// <summary>
	/// Uses a 3D physics raycast up to 50 units, so buttons need 3D colliders; returns the hit
	/// object's name, or an empty string.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray , out hit, 50)){
			return hit.transform.name;
		}
		return string.Empty;
	}
}
