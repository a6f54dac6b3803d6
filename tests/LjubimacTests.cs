/*
 * Runs the pet game's rooms inside a simulated engine host and checks their behaviour: the pet's
 * needs, petting and tapping, feeding and the fridge shop, shower, teeth, sleep and the pet
 * repeating a recorded voice. Each test follows the same order: seed PlayerPrefs, build the room
 * with Napravi, wire the animation and needs controllers through Pripremi, place colliders with
 * Dugme, start with Pokreni or Udji, then drive input with Input.SetMouse, Tap, Frames and
 * Seconds. Its asserts read PlayerPrefs, animator integers, playing sounds and recorded native
 * calls. The zivi list is the state the helpers share: a room helper adds its types before Pokreni
 * so those objects stay awake. Every test ends with NemaIzuzetaka.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// The pet's needs, petting, feeding and the fridge shop, shower, teeth, sleep and talking back.
public class LjubimacTests : IgraTest
{
	/// <summary>
	/// Set by Pripremi. The Animacija property reads its avatar animator, so Pripremi must run
	/// before any assert on Animacija.
	/// </summary>
	KontrolaAnimacija animacije;
	/// <summary>
	/// Set by Pripremi. Pokreni copies its four room buttons into the rooms, so Pokreni after a
	/// missing Pripremi would dereference null.
	/// </summary>
	KontrolaEnergija energije;

	/// <summary>
	/// Raises the lengths used for arrays of these field names. Frizider writes slot 9 of
	/// ekraniFullScreen and the tests index dialogs by konstDijalozi constants, so both arrays must
	/// reach those indices.
	/// </summary>
	public LjubimacTests() { duzine["ekraniFullScreen"] = 20; duzine["dijaloziSvi"] = 60; }

	/// The sound list as the scene holds it (each sound an AudioSource with a one-second clip); made first.
	void Zvuci()
	{
		// Built before any room so rooms that look up KontrolaZvuka.kontrolaZvuka find a full
		// list.
		var z = Napravi<KontrolaZvuka>();
		// There are 130 entries, 0 to 129. The highest index these tests play is 114 (the refusal
		// sound), so every Svira lookup lands in range.
		z.sviZvuci = Enumerable.Range(0, 130).Select(i =>
		{
			var izvor = Obj("Zvuk" + i, z.gameObject).AddComponent<AudioSource>();
			// 44100 samples at 44100 Hz, mono, gives a one-second clip. Svira reads isPlaying on
			// the AudioSource stored in the entry's clip field.
			izvor.clip = AudioClip.Create("Zvuk" + i, 44100, 1, 44100, false);
			return new KontrolaZvuka.Zvuci { clip = izvor };
		}).ToArray();
	}

	/// What runs beside the job: the flow hub with its helpers, the pet, its needs and the sounds; each job adds its own.
	readonly List<Type> zivi = new List<Type> { typeof(KontrolaProtokaKrozEkrane), typeof(KontrolaEkrana3D), typeof(KontrolaEkranaHUD),
		typeof(KontrolaFullScreenEkrana), typeof(KontrolaDijaloga), typeof(KontrolaAnimacija), typeof(KontrolaEnergija), typeof(KontrolaZvuka),
		typeof(KontrolaNotifikacija), typeof(CoinsKontroler), typeof(Komunikacija) };

	/// The scene starts with the job and what runs beside it awake; the other rooms, screens and dialogs that the
	/// fields were filled with sleep, as the scene holds them. The rooms' decor holds one free style each, the wardrobe
	/// its categories, the model's placement its parts; each room has its entry of the button bar, the bedroom its
	/// video button.
	new void Pokreni()
	{
		// Only objects named exactly as their type and coming from the game's assembly are
		// considered. Of those, the ones that are neither a live type nor hold a live component
		// somewhere below them are switched off. This keeps a parent awake when a room it contains
		// is in zivi.
		foreach (MonoBehaviour m in scena.GetComponentsInChildren<MonoBehaviour>(true))
			if (m.name == m.GetType().Name && m.GetType().Assembly == typeof(Komunikacija).Assembly && !zivi.Contains(m.GetType())
				&& !m.GetComponentsInChildren<MonoBehaviour>(true).Any(d => zivi.Contains(d.GetType())))
				m.gameObject.SetActive(false);
		// The four decor types share only the field name catArray, so it is read through dynamic.
		// A non-null catArray means the decor already has data, and it is left as it is.
		foreach (MonoBehaviour l in scena.GetComponentsInChildren<MonoBehaviour>(true).Where(m => m is DecorDnevna || m is DecorKuhinja || m is DecorKupatilo || m is DecorSpavaca))
			if (((dynamic)l).catArray == null) { Popuni(l); Kategorija(l, stil); }
		// A wardrobe without categories gets the eight empty ones from Odeca. One that a helper
		// such as Tus already filled is skipped.
		foreach (DressCharacter d in scena.GetComponentsInChildren<DressCharacter>(true)) if (d.catArray == null) Odeca(d);
		foreach (PodesavanjeModela m in scena.GetComponentsInChildren<PodesavanjeModela>(true)) Popuni(m);
		// Each room points at the same DugmeSoba object the needs controller updates. Popunjeno
		// therefore sees the fill whichever of the two writes it.
		foreach (DnevnaSoba r in scena.GetComponentsInChildren<DnevnaSoba>(true)) r.stanjeDugmeta = energije.dnevnaDugme;
		foreach (KuhinjaSoba r in scena.GetComponentsInChildren<KuhinjaSoba>(true)) r.stanjeDugmeta = energije.kuhinjaDugme;
		foreach (SpavacaSoba r in scena.GetComponentsInChildren<SpavacaSoba>(true))
		{
			r.stanjeDugmeta = energije.spavacaDugme;
			// Only the bedroom gets the video-button component, filled before the scene starts.
			Popuni(r.gameObject.AddComponent<podesavajDugmeZaVideo>());
		}
		// The base start runs last, after the deactivation, the decor and wardrobe data and the
		// button wiring above.
		base.Pokreni();
	}

	/// The pet's animation list (state i sets BrojAnimacije to i), the room buttons, and the screens and
	/// dialogs the flow control switches.
	void Pripremi(KontrolaAnimacija a, KontrolaEnergija e)
	{
		// Stored here for Animacija and for Pokreni's button wiring.
		animacije = a; energije = e;
		Popuni(a); Popuni(e); Popuni(e.kontrolaProtoka);
		// Moved under the scene root so Pokreni's GetComponentsInChildren on scena reaches them
		// and their children.
		a.transform.SetParent(scena.transform); e.transform.SetParent(scena.transform);
		a.niz_animacija = new KontrolaAnimacija.ElementList();
		// Entry i carries brojka_animacije i for 52 states, 0 to 51, with blokirajKlik false on
		// every entry. An assert such as Animacija == 28 therefore checks that state 28 was
		// chosen.
		for (int i = 0; i < 52; i++) a.niz_animacija.Add(new KontrolaAnimacija.Animacija { brojka_animacije = i, blokirajKlik = false });
		a.magKontroler.notif = Obj("MagazinNotif");
		// Each of the ten menu buttons gets its own Animator component.
		foreach (GameObject d in new[] { a.DugmeDnevnaSoba, a.DugmeKuhinjaSoba, a.DugmeKupatiloSoba, a.DugmeSpavacaSoba, a.DugmeFotoSoba, a.miniGamesDugme, a.sminkanjeDugme, a.noktiDugme, a.DressUpDugme, a.DecorDugme })
			d.AddComponent<Animator>();
		// These four button objects are the ones Pokreni hands to the rooms and Popunjeno reads
		// the fill of.
		e.dnevnaDugme = DugmeSobe("DnevnaSobaDugme");
		e.kuhinjaDugme = DugmeSobe("KuhinjaSobaDugme");
		e.kupatiloDugme = DugmeSobe("KupatiloSobaDugme");
		e.spavacaDugme = DugmeSobe("SpavacaSobaDugme");
		KontrolaProtokaKrozEkrane p = e.kontrolaProtoka;
		// The flow hub's screen, HUD, full-screen, bubble and dialog holders are filled here. The
		// sizes come from duzine, so full-screen slot 9 and the dialog indices exist.
		Popuni(p.ekrani3d); Popuni(p.hudEkrani); Popuni(p.fullscreenEkrani); Popuni(p.kontrolaBubbles); Popuni(p.dijalozi);
		p.animacije = a;
		p.kontrolaDnagrada = null;
		Popuni(p.coinsKontroler);
		// The Emojis component goes on the notification controller's object.
		e.kontrolaNotif.gameObject.AddComponent<Emojis>();
	}


	/// A room's decor: one free style, applied.
	static readonly (int, int, int, float)[] stil = { (1, 0, 0, 0) };

	/// The dress-up data the rooms switch (eight empty categories).
	void Odeca(DressCharacter d)
	{
		Popuni(d);
		// Each of the eight categories, 0 to 7, has a list but no items. Code that indexes a
		// category finds it, and any loop over its elements does nothing.
		d.catArray = Enumerable.Range(0, 8).Select(_ => new DressCharacter.Category { elements = new DressCharacter.ElementList() }).ToArray();
	}

	/// The native bridge's receiver (its start is the loader's, not run here).
	GameObject Komunikacija()
	{
		GameObject k = Obj("Komunikacija");
		// The object is returned so a caller can add more components to it, as the dirty-shower
		// test does with SacuvajEksterneTeksture.
		k.AddComponent<Komunikacija>().enabled = false;
		return k;
	}

	/// <summary>
	/// Because of the list built in Pripremi, this value equals the chosen state index.
	/// </summary>
	int Animacija => animacije.avatarAnimator.GetInteger("BrojAnimacije");
	/// <summary>
	/// This is the 0 to 1 fill of the room button's progress image. Fun 30 of 100 shows as 0.3.
	/// </summary>
	static float Popunjeno(DugmeSoba d) => d.progressGame.GetComponent<Image>().fillAmount;
	/// <summary>
	/// The default is 1 when no points are stored yet.
	/// </summary>
	static int Poeni => PlayerPrefs.GetInt("TrenutniPoeni", 1);
	static bool Svira(int zvuk) => KontrolaZvuka.kontrolaZvuka.sviZvuci[zvuk].clip.isPlaying;
	/// <summary>
	/// Matches the recorded native analytics calls by their first argument, the event name.
	/// </summary>
	static bool Analitika(string dogadjaj) => AndroidNative.Calls.Any(c => c.Name == "LogujFlurryDogadjaj" && (string)c.Args[0] == dogadjaj);

	/// A time saved `pre` ago (a returning player: the first-start time is set already).
	static void Sacuvano(string kljuc, TimeSpan pre)
	{
		PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
		// The time is stored as a DateTime.ToBinary string. For an hour's absence this is now
		// minus 60 minutes.
		PlayerPrefs.SetString(kljuc, DateTime.Now.Subtract(pre).ToBinary().ToString());
	}

	/// A press at p, the pointer held and moved to each point for `frames` frames, then released.
	static void Vuci(Vector3 p, Vector3 cilj, int frames)
	{
		// The press lasts one frame. Each following frame moves the pointer by 0 or 1 pixel in x
		// so it counts as moving. The release comes at the target on the last frame, frames + 2
		// frames in all.
		Input.SetMouse(p, true); Frames(1);
		for (int i = 0; i < frames; i++) { Input.SetMouse(cilj + new Vector3(i % 2, 0, 0), true); Frames(1); }
		Input.SetMouse(cilj, false); Frames(1);
	}

	// ---------- 1. The needs over time ----------

	KontrolaEnergija Potrebe()
	{
		Zvuci();
		// Builds the pet's animation controller and uses the needs controller it refers to.
		var a = Napravi<KontrolaAnimacija>();
		Pripremi(a, a.energije);
		return a.energije;
	}

	[Fact]
	public void PotrebeOpadajuSaVremenomIPosleOdsustva()
	{
		PlayerPrefs.SetInt("EnergijaSobaIgra", 50);
		PlayerPrefs.SetInt("EnergijaKuhinja", 50);
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 50);
		Sacuvano("StaroVremeIzlaz", TimeSpan.FromHours(1));
		Sacuvano("StaroVremeBubuljice", TimeSpan.FromHours(5));
		KontrolaEnergija e = Potrebe();
		// At 360 s per unit, the hour away (3600 s) costs 3600 / 360 = 10 units, taking each need
		// from 50 to 40.
		e.sekundeZaSmanjenjeDnevna = e.sekundeZaSmanjenjeKuhinja = e.sekundeZaSmanjenjeSpavaca = 360;
		Pokreni();

		// An hour away: 10 units each; the pimples show after more than 3 hours.
		Assert.Equal(40, e.VratiEnergijuDnevna());
		Assert.Equal(40, e.VratiEnergijuKuhinja());
		Assert.Equal(40f, e.VratiEnergijuSpavaca());
		Assert.Equal(1f, e.bubuljiceMat.color.a);

		// Game time: one unit per 2 s, shown on the room buttons.
		e.sekundeZaSmanjenjeDnevna = e.sekundeZaSmanjenjeKuhinja = e.sekundeZaSmanjenjeSpavaca = 2;
		// At 2 s per unit, 20.5 s gives ten ticks, 40 → 30. The extra half second lets the tenth
		// tick land. The button then shows 30 / 100 = 0.3 to two decimals.
		Seconds(20.5f);
		Assert.Equal(30, e.VratiEnergijuDnevna());
		Assert.Equal(30, e.VratiEnergijuKuhinja());
		Assert.Equal(30f, e.VratiEnergijuSpavaca());
		Assert.Equal(0.3f, Popunjeno(e.dnevnaDugme), 2);

		// Saved on pause; two hours away; back: the time away is taken.
		EngineHost.ApplicationPause(true);
		Assert.Equal(30, PlayerPrefs.GetInt("EnergijaSobaIgra"));
		// Fun now loses a unit per 720 s, so two hours (7200 s) cost 10 units, 30 → 20. Hunger
		// keeps 2 s per unit, so 3600 units are owed and it stops at 0.
		e.sekundeZaSmanjenjeDnevna = 720;
		Sacuvano("StaroVremeIzlaz", TimeSpan.FromHours(2));
		EngineHost.ApplicationPause(false);
		Assert.Equal(20, e.VratiEnergijuDnevna());
		Assert.Equal(0, e.VratiEnergijuKuhinja());
		NemaIzuzetaka();
	}

	[Fact]
	public void SpavanjeRasteAMiniIgraZabavljaUGranicama()
	{
		PlayerPrefs.SetInt("EnergijaSobaIgra", 60);
		PlayerPrefs.SetInt("EnergijaKuhinja", 5);
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 90);
		// Marks the pet as left asleep, so the two hours away count toward sleep.
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		Sacuvano("StaroVremeIzlaz", TimeSpan.FromHours(2));
		Sacuvano("StaroVremeBubuljice", TimeSpan.FromHours(2));
		Konstante.odigraoMiniIgricu = true;
		// Together with the flag above, this marks a mini-game as played, started at time −300.
		Konstante.vremePaljenjaMiniIgrice = -300;
		KontrolaEnergija e = Potrebe();
		// The bedroom must stay awake for the pet to be back in it at start.
		zivi.Add(typeof(SpavacaSoba));   // back in the bedroom
		Pokreni();

		// 300 s of play: fun +150 up to 100; hunger −15 and the hours away down to 0; asleep, sleep rises to 100.
		Assert.Equal(100, e.VratiEnergijuDnevna());
		Assert.Equal(0, e.VratiEnergijuKuhinja());
		Assert.Equal(100f, e.VratiEnergijuSpavaca());
		Assert.False(Konstante.spavaAvatar);   // full: woken
		// Two hours: no pimples yet.
		Assert.Equal(0f, e.bubuljiceMat.color.a);
		NemaIzuzetaka();
	}

	// ---------- 2. and 3. Petting and tapping the pet (living room) ----------

	DnevnaSoba Dnevna()
	{
		Zvuci();
		var s = Napravi<DnevnaSoba>();
		// The living room stays awake, so its collider handling runs.
		zivi.Add(typeof(DnevnaSoba));
		Pripremi(s.animacije, s.energije);
		return s;
	}

	[Fact]
	public void MazenjeStomaka8Sekundi()
	{
		PlayerPrefs.SetInt("EnergijaSobaIgra", 50);
		DnevnaSoba s = Dnevna();
		// The belly collider is placed at screen point (360, 500) under the main camera.
		GameObject stomak = Dugme("StomakKol", s.MainCamera, 360, 500);
		// Fun rises by a unit every 3 s of petting at this setting.
		s.energije.sekundeZaPovecanjeDnevna = 3;
		Pokreni();
		int poeni = Poeni;

		Vector3 p = s.MainCamera.WorldToScreenPoint(stomak.transform.position);
		Input.SetMouse(p, true); Frames(1);
		// 540 frames (9 × 60) of holding. The x offset i % 7 keeps the pointer moving so each
		// frame counts as petting.
		for (int i = 0; i < 9 * 60; i++) { Input.SetMouse(p + new Vector3(i % 7, 0, 0), true); Frames(1); }
		Assert.True(Konstante.mazisAvatara);
		Assert.Equal(8, Animacija);
		Assert.InRange(s.energije.VratiEnergijuDnevna(), 74, 80);   // +3 a second
		Assert.True(Poeni > poeni);

		// Letting go after the hold above gives state 9. The early release in the next test gives
		// state 0 instead.
		Input.SetMouse(p, false); Frames(2);
		Assert.False(Konstante.mazisAvatara);
		Assert.Equal(9, Animacija);   // ZavrshioMazenjePosle8sek
		NemaIzuzetaka();
	}

	[Fact]
	public void MazenjePustenoRanoSePrekida()
	{
		PlayerPrefs.SetInt("EnergijaSobaIgra", 50);
		DnevnaSoba s = Dnevna();
		GameObject glava = Dugme("GlavaKol", s.MainCamera, 360, 900);
		Pokreni();

		Vector3 p = s.MainCamera.WorldToScreenPoint(glava.transform.position);
		Input.SetMouse(p, true); Frames(1);
		// 180 frames, a third of the hold above, then release.
		for (int i = 0; i < 3 * 60; i++) { Input.SetMouse(p + new Vector3(i % 7, 0, 0), true); Frames(1); }
		Assert.Equal(8, Animacija);
		Input.SetMouse(p, false); Frames(2);
		Assert.False(Konstante.mazisAvatara);
		Assert.Equal(0, Animacija);   // PrekinuoMazenje: back to idle
		int zabava = s.energije.VratiEnergijuDnevna();
		// Three more seconds leave fun where the release left it: petting stopped adding once the
		// pointer was up.
		Seconds(3);
		Assert.Equal(zabava, s.energije.VratiEnergijuDnevna());
		NemaIzuzetaka();
	}

	[Fact]
	public void DodirGlaveRepaINoge()
	{
		DnevnaSoba s = Dnevna();
		// The native bridge's receiver exists before the taps that report analytics events.
		Komunikacija();
		GameObject glava = Dugme("GlavaKol", s.MainCamera, 360, 900);
		GameObject rep = Dugme("RepKol", s.MainCamera, 600, 300);
		GameObject noga = Dugme("LevaNogaKol", s.MainCamera, 200, 200);
		Pokreni();

		Tap(glava, s.MainCamera);
		Assert.Equal(28, Animacija);
		Seconds(0.2f);
		// After 0.2 s, any of the three head sounds, 63 to 65, is accepted.
		Assert.True(Svira(63) || Svira(64) || Svira(65));
		Assert.True(Analitika("headpunch"));

		Tap(rep, s.MainCamera);
		Assert.Equal(35, Animacija);
		Assert.True(Analitika("tap_on_the_tail"));

		Tap(noga, s.MainCamera);
		Assert.Equal(31, Animacija);
		Seconds(0.3f);
		// Either leg sound, 72 or 73, is accepted after 0.3 s.
		Assert.True(Svira(72) || Svira(73));
		Assert.True(Analitika("tap_on_the_leg"));
		NemaIzuzetaka();
	}

	// ---------- 4. and 5. Feeding, the fridge shop ----------

	static readonly string[] tipovi = { "Drinks", "Fruits", "Veggies", "Meals", "FastFood", "Sweets" };

	/// The fridge's six screens (FoodShop's order), two foods each: the first for coins (price 10), the
	/// second for a video; food k of type t gives 10 + 5t + k energy.
	void Frizider(FoodShop shop)
	{
		// The fridge object gets the name the scene uses for it.
		shop.gameObject.name = "9ShopFrizideriSviEkran";
		// Each of the six types holds eight foods, matching the eight-slot stock arrays Zaliha
		// reads. Food index 1 unlocks by video; every other index costs 10 coins. Energy is 10 +
		// 5t + k: Drinks 0 gives 10, Fruits 2 gives 10 + 5 + 2 = 17.
		shop.tipHrane = Enumerable.Range(0, 6).Select(t => new FoodShop.TipHrane
		{
			vrstaHrane = tipovi[t],
			ekraniSaHranama = Obj("Ekran" + tipovi[t], shop.gameObject),
			holderButtons = Zaglavlje(tipovi[t], shop.gameObject),
			notifZakljucanaHrana = Obj("Zakljucano" + tipovi[t], shop.gameObject),
			xmlIndexImenaKategorije = 1,
			podHrane = Enumerable.Range(0, 8).Select(k => new FoodShop.PodesavanjaHrane
			{
				tipOtkljucavanja = k == 1 ? FoodShop.TipKupovineHrane.Video : FoodShop.TipKupovineHrane.Novcic,
				cenaHrane = 10, energijaHrane = 10 + 5 * t + k,
				holderPoljaHrane = PoljeHrane(shop.gameObject),
				pozicijaZaIskakanje = Obj("Hrana" + k, shop.gameObject).transform,
			}).ToArray(),
		}).ToArray();
		shop.xmlParser = shop.gameObject.AddComponent<xmlParserKojiVracaTekst>();
		// Slot 9 exists because of the ekraniFullScreen length set in the constructor.
		shop.kontrolaProtoka.fullscreenEkrani.ekraniFullScreen[9] = shop.gameObject;
	}

	Transform Zaglavlje(string ime, GameObject roditelj)
	{
		var h = Obj(ime + "Zaglavlje", roditelj).AddComponent<SetUpHeaderButton>();
		Popuni(h);
		return h.transform;
	}

	Transform PoljeHrane(GameObject roditelj)
	{
		var polje = Obj("Polje", roditelj).AddComponent<SetUpFoodButton>();
		Popuni(polje);
		// The plus/minus holder gets three Image children, 0 to 2.
		for (int i = 0; i < 3; i++) Obj("PlusMinus" + i, polje.plusminus).AddComponent<Image>();
		return polje.transform;
	}

	/// A food on the kitchen's plates (child 1 is its shadow), found by name, under the foods' holder.
	void Hrane(KontrolaHraneNova k, Camera hud, params string[] imena)
	{
		foreach (string ime in imena)
		{
			// Each named food gets a 0.5 × 0.5 collider so a press can grab it.
			GameObject h = Obj(ime, k.holderHrane.gameObject);
			h.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
			// The creation order makes Slika child 0 and Senka child 1.
			Obj("Slika", h); Obj("Senka", h);
		}
		for (int t = 0; t < k.tanjiri.Length; t++)
		{
			// Plates sit 140 px apart along y = 300 at depth 10: plate 0 at x 150, plate 1 at 290,
			// plate 2 at 430.
			k.tanjiri[t].position = hud.ScreenToWorldPoint(new Vector3(150 + 140 * t, 300, 10));
			k.prazniTanjiri[t].name = "Prazno" + t;
			// Each empty plate shares its plate's position and has its own collider, so a tap on
			// an empty slot hits it.
			k.prazniTanjiri[t].transform.position = k.tanjiri[t].position;
			k.prazniTanjiri[t].AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
		}
	}

	KuhinjaSoba Kuhinja()
	{
		Zvuci();
		var s = Napravi<KuhinjaSoba>();
		// The food controller lives on its own object, so it is kept awake as well.
		zivi.AddRange(new[] { typeof(KuhinjaSoba), typeof(KontrolaHraneNova) });
		Pripremi(s.animacije, s.energije);
		Frizider(s.frizideri);
		// The fridge starts hidden, so a tap on an empty plate can be seen opening it.
		s.frizideri.gameObject.SetActive(false);
		// The mouth, the drop target for foods, is at screen point (360, 900).
		s.pozicijaUsta.position = s.HudCamera.ScreenToWorldPoint(new Vector3(360, 900, 10));
		Hrane(s.kontrolaHrane, s.HudCamera, "HranaDrinks0", "HranaDrinks1", "HranaFruits0", "HranaFruits2");
		return s;
	}

	/// <summary>
	/// Reads eight stock counts for one food type, 0 where no value is stored.
	/// </summary>
	static int[] Zaliha(string kljuc) => PlayerPrefsX.GetIntArray(kljuc, 0, 8);
	static Vector3 Ekran(Camera c, GameObject g) => c.WorldToScreenPoint(g.transform.position);

	[Fact]
	public void HranjenjeDveVrsteHrane()
	{
		PlayerPrefs.SetInt("EnergijaKuhinja", 50);
		PlayerPrefs.SetInt("trenutnaVrednostCistoce", 40);
		PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 40);
		// Stock is two of drink 0 and one of fruit 2.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks", new[] { 2, 0, 0, 0, 0, 0, 0, 0 });
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits", new[] { 0, 0, 1, 0, 0, 0, 0, 0 });
		KuhinjaSoba s = Kuhinja();
		Pokreni();
		GameObject pice = GameObject.Find("HranaDrinks0"), voce = GameObject.Find("HranaFruits2");
		Assert.True(voce.activeSelf);
		Assert.True(GameObject.Find("Prazno1").activeSelf);   // no fast food: an empty plate
		Vector3 usta = s.HudCamera.WorldToScreenPoint(s.pozicijaUsta.position);
		int poeni = Poeni;

		// Dropping the drink gives hunger 50 + 10 = 60 and stock 2 → 1. Teeth cleanliness falls 40
		// → 37, cleanliness 40 → 39, and points rise by 10.
		Vuci(Ekran(s.HudCamera, pice), usta, 10);
		Assert.Equal(60, s.energije.VratiEnergijuKuhinja());   // Drinks 0: 10
		Assert.Equal(1, Zaliha("kolicinaNamirnicaDrinks")[0]);
		Assert.Equal(37, s.energije.VratiEnergijuCistoceZuba());
		Assert.Equal(39, s.energije.VratiEnergijuCistoce());
		Assert.Equal(poeni + 10, Poeni);

		// The last fruit 2 gives 60 + 17 = 77 and stock 1 → 0, so its plate switches to the empty
		// one.
		Vuci(Ekran(s.HudCamera, voce), usta, 10);
		Assert.Equal(77, s.energije.VratiEnergijuKuhinja());   // Fruits 2: 17
		Assert.Equal(0, Zaliha("kolicinaNamirnicaFruits")[2]);
		Assert.False(voce.activeSelf);
		Assert.True(GameObject.Find("Prazno2").activeSelf);
		Frames(2);
		Assert.Equal(16, Animacija);   // a bite
		NemaIzuzetaka();
	}

	[Fact]
	public void SitLjubimacOdbijaAPraznTanjirOtvaraFrizider()
	{
		// At the full value of 100, a dropped drink is refused.
		PlayerPrefs.SetInt("EnergijaKuhinja", 100);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks", new[] { 1, 0, 0, 0, 0, 0, 0, 0 });
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits", new[] { 1, 0, 0, 0, 0, 0, 0, 0 });
		KuhinjaSoba s = Kuhinja();
		GameObject desno = Dugme("StrelicaDesnoDugme", s.HudCamera, 650, 300);
		Pokreni();
		GameObject pice = GameObject.Find("HranaDrinks0");
		Vector3 usta = s.HudCamera.WorldToScreenPoint(s.pozicijaUsta.position);

		// Refused: sound 114 plays, stock stays 1, and the drink goes back to plate 0's position.
		Vuci(Ekran(s.HudCamera, pice), usta, 20);
		Assert.True(Svira(114));
		Assert.Equal(1, Zaliha("kolicinaNamirnicaDrinks")[0]);
		Assert.Equal(s.kontrolaHrane.tanjiri[0].position, pice.transform.position);

		// The arrow pages the plates: fruits move from the third plate to the second.
		Tap(desno, s.HudCamera);
		Assert.Equal(s.kontrolaHrane.tanjiri[1].position, GameObject.Find("HranaFruits0").transform.position);

		// After paging, plate 0 shows an empty slot. Tapping it opens the fridge.
		Tap(GameObject.Find("Prazno0"), s.HudCamera);
		Assert.True(s.frizideri.gameObject.activeSelf);
		NemaIzuzetaka();
	}

	FoodShop Prodavnica(int koini)
	{
		// The coin count is stored before the shop is built.
		PlayerPrefs.SetInt("brojKoina", koini);
		Zvuci();
		var shop = Napravi<FoodShop>();
		Pripremi(shop.kontrolaProtoka.animacije, shop.kontrolaProtoka.energije);
		Frizider(shop);
		return shop;
	}

	/// <summary>
	/// Shop buttons sit along y = 200 of the HUD camera.
	/// </summary>
	GameObject Dugme(FoodShop shop, string ime, float x) => Dugme(ime, shop.HudCamera, x, 200);

	[Fact]
	public void KupovinaVocaZaNovcice()
	{
		FoodShop shop = Prodavnica(100);
		GameObject voce = Dugme(shop, "FruitsDugme", 100), plus = Dugme(shop, "PlusDugme0", 250),
			minus = Dugme(shop, "MinusDugme0", 400), kupi = Dugme(shop, "KupiHranuDugme0", 550), x = Dugme(shop, "xDugmeFoodShop", 700);
		var kuhinja = Napravi<KontrolaHraneNova>();
		zivi.Add(typeof(KontrolaHraneNova));
		Hrane(kuhinja, shop.HudCamera, "HranaFruits0");
		// The kitchen stays off while the shop is open. It is switched on at the end to show the
		// bought fruit.
		kuhinja.gameObject.SetActive(false);
		Pokreni();
		shop.kontrolaProtoka.UpaliFrizider();   // opened from the kitchen
		var polje = shop.tipHrane[1].podHrane[0].holderPoljaHrane.GetComponent<SetUpFoodButton>();

		Tap(voce, shop.HudCamera);
		Assert.True(shop.tipHrane[1].ekraniSaHranama.activeSelf);
		Assert.False(shop.tipHrane[0].ekraniSaHranama.activeSelf);
		// Two plus taps and one minus leave quantity 2, at 10 each for 20 coins.
		Tap(plus, shop.HudCamera); Tap(plus, shop.HudCamera); Tap(minus, shop.HudCamera);
		Assert.Equal("2", polje.kolicina.text);
		Assert.Equal("20", polje.cene.text);

		Tap(kupi, shop.HudCamera);
		// Coins go 100 − 20 = 80.
		Assert.Equal(80, Konstante.brojKoina);
		Seconds(0.3f);
		// 0.3 s is enough for two items to appear under the basket holder.
		Assert.Equal(2, shop.holderZaKupljenuHranu.childCount);   // two fall into the basket

		Tap(x, shop.HudCamera);
		// One second after closing, the shop is off and fruit 0's stock is 2.
		Seconds(1);
		Assert.False(shop.gameObject.activeSelf);
		Assert.Equal(2, Zaliha("kolicinaNamirnicaFruits")[0]);
		kuhinja.gameObject.SetActive(true);
		Assert.True(GameObject.Find("HranaFruits0").activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void ProdavnicaMaloNovcaVideoIZakljucano()
	{
		// Five coins is below the price of 10.
		FoodShop shop = Prodavnica(5);
		Komunikacija();
		Konstante.imaVideoReklame = true;
		GameObject kupi = Dugme(shop, "KupiHranuDugme0", 100), video = Dugme(shop, "KupiHranuDugme1", 250), slatko = Dugme(shop, "SweetsDugme", 400);
		// Sweets, type 5, stay locked until level 5. The category label then ends in " 5".
		shop.tipHrane[5].zakljucanaHranaDoNivoa = 5;
		Pokreni();
		shop.kontrolaProtoka.UpaliFrizider();

		// The purchase is refused: coins stay 5 and the not-enough-coins dialog opens.
		Tap(kupi, shop.HudCamera);
		Assert.Equal(5, Konstante.brojKoina);
		Assert.True(shop.kontrolaProtoka.dijalozi.dijaloziSvi[konstDijalozi.NOT_ENOUGH_COINS].activeSelf);

		Tap(video, shop.HudCamera);
		// Two frames let the video request and its analytics event be recorded.
		Frames(2);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "PustiVideoReklame" && (string)c.Args[0] == "hrana");
		Assert.True(Analitika("odgledao_video_za_hranu"));

		Tap(slatko, shop.HudCamera);
		Assert.True(shop.tipHrane[5].notifZakljucanaHrana.activeSelf);
		Assert.EndsWith(" 5", shop.imeKategorije.text);
		Tap(kupi, shop.HudCamera);
		// Buying inside a locked type plays sound 1.
		Assert.True(Svira(1));

		// Stock is read after the shop is switched off.
		shop.gameObject.SetActive(false);
		Assert.Equal(1, Zaliha("kolicinaNamirnicaDrinks")[1]);   // the video gave one
		Assert.Equal(0, Zaliha("kolicinaNamirnicaSweets")[0]);
		NemaIzuzetaka();
	}

	// ---------- 6. Shower ----------

	TusiranjeSoba Tus(int cistoca)
	{
		// Cleanliness is stored before the room is built.
		PlayerPrefs.SetInt("trenutnaVrednostCistoce", cistoca);
		Zvuci();
		var s = Napravi<TusiranjeSoba>();
		zivi.Add(typeof(TusiranjeSoba));
		Pripremi(s.animacije, s.energije);
		Odeca(s.logicScript);
		// The foam area is around (-0.06, 0.195), the middle of the screen.
		s.MainCamera.transform.position = new Vector3(-0.06f, 0.195f, -10);
		s.HudCamera.transform.position = new Vector3(500, 0, -10);
		// The soap gets a child named Sundjer.
		Obj("Sundjer", s.SapunCeoTransform.gameObject);
		foreach (GameObject pena in s.penaPrefab)
		{
			// Each foam prefab gets a bubble child, a collision checker and an Animation
			// component.
			Obj("Mehur", pena);
			pena.AddComponent<proveraKolizijePena>();
			pena.AddComponent<Animation>();
		}
		return s;
	}

	/// The scene starts; then the room is entered (the needs are loaded by then).
	void Udji(Component soba)
	{
		// The room's activation, and what it does on enable, comes after the base start.
		soba.gameObject.SetActive(false);
		Pokreni();
		soba.gameObject.SetActive(true);
	}

	/// Soaps the middle of the screen for `frames` frames (a foam piece each 10th frame).
	static void Sapunjaj(TusiranjeSoba s, GameObject sapun, int frames) =>
		Vuci(Ekran(s.MainCamera, sapun), new Vector3(360, 640, 0), frames);

	[Fact]
	public void TusiranjePrljavogLjubimca()
	{
		TusiranjeSoba s = Tus(5);
		GameObject k = Komunikacija();
		k.AddComponent<SacuvajEksterneTeksture>();
		PlayerPrefs.SetString("stavioSminku", "da");
		GameObject sapun = Dugme("Sapunce", s.MainCamera, 600, 200), tus = Dugme("TUSSS", s.MainCamera, 100, 200);
		Udji(s);
		int poeni = Poeni;

		// 230 frames leave 23 foam pieces, one per 10 frames.
		Sapunjaj(s, sapun, 230);
		Assert.Equal(23, s.drzacPene.childCount);
		// Coins start at 701 in these rooms (the clean shower keeps 701), so 711 is +10 for
		// soaping.
		Assert.Equal(711, Konstante.brojKoina);   // more than 20 foam pieces on a dirty pet
		Assert.Equal(23, Animacija);   // soap put back: the shower pose

		// Rinse: the water's particles hit each foam piece (ten hits wash it off).
		Vector3 t = Ekran(s.MainCamera, tus);
		Input.SetMouse(t, true); Frames(1);
		Assert.True(s.vodaTus.activeSelf);
		// The children are copied first because washing removes foam from the holder during the
		// loop.
		foreach (Transform pena in s.drzacPene.Cast<Transform>().ToList())
			for (int i = 0; i < 10; i++) pena.gameObject.SendMessage("OnParticleCollision", s.vodaTus);
		Seconds(0.2f);
		Assert.Equal(0, s.drzacPene.childCount);
		// The rinse adds 10 more, 711 → 721.
		Assert.Equal(721, Konstante.brojKoina);   // the full rinse
		Input.SetMouse(t, false); Frames(1);

		// Once clean, cleanliness is 50 and points rise by 50. The make-up key is gone.
		Assert.Equal(50, s.energije.VratiEnergijuCistoce());
		Assert.Equal(poeni + 50, Poeni);
		Assert.Equal(22, Animacija);   // KadSeOkupa
		Assert.False(PlayerPrefs.HasKey("stavioSminku"));
		Assert.False(s.logicScript.kupaciKostim[1].activeSelf);
		// The towel is on after 1.6 s.
		Seconds(1.6f);
		Assert.True(s.logicScript.kupaciKostim[1].activeSelf);   // the towel
		Seconds(7.5f);
		Assert.False(s.dugmeBackAnimator.GetBool("treperiDugme"));   // one blink cycle, the last start's: still resting
		NemaIzuzetaka();
	}

	[Fact]
	public void TusPrekinutPreNegoStoJeCistCistocaOpetOpada()
	{
		TusiranjeSoba s = Tus(40);
		GameObject sapun = Dugme("Sapunce", s.MainCamera, 600, 200), tus = Dugme("TUSSS", s.MainCamera, 100, 200);
		// Cleanliness now drops a unit every second.
		s.energije.sekundeZaSmanjenjeKupatilo = 1;
		Udji(s);

		Sapunjaj(s, sapun, 30);
		Vector3 t = Ekran(s.MainCamera, tus);
		Input.SetMouse(t, true); Frames(1);
		Input.SetMouse(t, false); Frames(1);   // let go with the foam still on
		// 30 frames of soaping leave 3 foam pieces, which stay on when the shower is released.
		Assert.Equal(3, s.drzacPene.childCount);
		int cistoca = s.energije.VratiEnergijuCistoce();
		Seconds(5);
		Assert.True(s.energije.VratiEnergijuCistoce() < cistoca);
		Assert.Equal(701, Konstante.brojKoina);   // not dirty: no coins
		NemaIzuzetaka();
	}

	// ---------- 7. Teeth ----------

	[Fact]
	public void PranjeZubaSisaljkomPaCetkicom()
	{
		// Teeth cleanliness starts at 5.
		PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 5);
		Zvuci();
		var s = Napravi<KontrolaPranjaZuba>();
		zivi.AddRange(new[] { typeof(KontrolaPranjaZuba), typeof(KontrolaStrokeNaZubima), typeof(zalepiLevoCasa), typeof(ZalepiDesnoCasa) });
		Pripremi(s.animacijePranjeZuba, s.energije);
		var stroka = Napravi<KontrolaStrokeNaZubima>();
		// Each cup helper is linked to its own tool: the left cup to the brush, the right to the
		// suction.
		Napravi<zalepiLevoCasa>().cetkica = s.CetkicaCelaTransform;
		Napravi<ZalepiDesnoCasa>().cetkica = s.SisaljkaCelaTransform;
		Camera hud = s.HudCamera;
		foreach (Transform alat in new[] { s.CetkicaCelaTransform, s.SisaljkaCelaTransform }) { Obj("Model", alat.gameObject); alat.gameObject.AddComponent<Animator>(); }
		// Both tips keep their local positions under their tools.
		s.vrhCetkice.SetParent(s.CetkicaCelaTransform, false);
		s.vrhSisaljke.SetParent(s.SisaljkaCelaTransform, false);
		// The mouth, and the plaque on the teeth before it.
		GameObject usta = Dugme("UstaKol", hud, 360, 640);
		// The mouth is offset 5 in z. The plaque pieces get 3.
		usta.transform.position += new Vector3(0, 0, 5);
		GameObject cilj = Obj("Cilj");
		cilj.transform.position = usta.transform.position + new Vector3(0, 0.3f, 0);
		stroka.komadiciHrane = new[] { "Crveni", "Plavi" }.Select(ime =>
		{
			GameObject g = Dugme(ime, hud, 360, 640, stroka.gameObject);
			g.transform.position += new Vector3(0, 0, 3);
			// Each plaque piece shrinks toward a target 0.3 above the mouth.
			g.AddComponent<SmanjiStrokuNaZubu>().targetTrans = cilj.transform;
			return g;
		}).ToArray();
		GameObject cetkica = Dugme("Cetkica", hud, 100, 200), sisaljka = Dugme("Sisaljka", hud, 600, 200);
		Udji(s);
		int poeni = Poeni;
		Vector3 sredina = new Vector3(360, 640, 0);

		// 30 frames of suction clear the plaque and add 10 coins, 701 → 711.
		Vuci(Ekran(hud, sisaljka), sredina, 30);
		Assert.True(stroka.ZavrsioPranje());
		Assert.Equal(711, Konstante.brojKoina);   // dirty teeth: +10 for the suction

		Vuci(Ekran(hud, cetkica), sredina, 60);
		Assert.Equal(5, s.energije.VratiEnergijuCistoceZuba());   // 5 + 2·12 = 29: not yet
		// Thirty more frames of brushing reach 50 and +50 points. The brush adds another 10 coins,
		// the plaque material turns clear, and the back button blinks.
		Vuci(Ekran(hud, cetkica), sredina, 30);
		Assert.Equal(50, s.energije.VratiEnergijuCistoceZuba());
		Assert.Equal(poeni + 50, Poeni);
		Assert.Equal(721, Konstante.brojKoina);   // +10 for the brush
		Assert.Equal(0f, s.strokaMaterijal.GetColor("_Color").a);
		Assert.True(s.dugmeBackAnimator.GetBool("treperiDugme"));
		// The room left while the suction is held: its loop stops, and back in, the suction is not held.
		Vector3 mirna = s.SisaljkaCelaTransform.position;
		Input.SetMouse(Ekran(hud, sisaljka), true); Frames(1);
		// Sound 19 plays while the suction is held.
		Assert.True(Svira(19));
		s.gameObject.SetActive(false);
		Assert.False(Svira(19));
		Input.SetMouse(sredina, false); Frames(1);
		s.gameObject.SetActive(true); Frames(1);
		Assert.Equal(mirna, s.SisaljkaCelaTransform.position);
		NemaIzuzetaka();
	}

	// ---------- 8. Sleep ----------

	SpavacaSoba Spavaca()
	{
		Zvuci();
		var s = Napravi<SpavacaSoba>();
		zivi.AddRange(new[] { typeof(SpavacaSoba), typeof(CheckExternalApps) });
		Pripremi(s.animacije, s.energije);
		// The bedroom object gets the name the scene uses for it.
		s.gameObject.name = "3SobaSpavaca";
		// Links the needs controller back to the bedroom.
		s.energije.spavacaSoba = s;
		var apps = Napravi<CheckExternalApps>();
		// The external-apps list is empty.
		apps.extApps = new CheckExternalApps.ExternalAppsFinal();
		return s;
	}

	[Fact]
	public void LampaUspavljujeDokSeNeNaspava()
	{
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 90);
		SpavacaSoba s = Spavaca();
		// Sleep rises one unit per second. From 90, ten units reach 100.
		s.energije.sekundeZaPovecanjeSpavaca = 1;
		GameObject lampa = Dugme("LampaKol", s.MainCamera, 600, 900);
		Pokreni();

		Tap(lampa, s.MainCamera);
		Assert.True(Konstante.spavaAvatar);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(26, Animacija);
		// 3.1 s after the tap, the first sleep has opened the rating dialog.
		Seconds(3.1f);
		Assert.True(s.kontrolaProtoka.dijalozi.dijaloziSvi[konstDijalozi.FAREWELL_DIJALOG_TUTORIAL].activeSelf);   // the first sleep: rate us

		// A total of 3.1 + 8 = 11.1 s passes the ten seconds needed. The pet wakes at 100 and the
		// flag is set back to "ne".
		Seconds(8);
		Assert.Equal(100f, s.energije.VratiEnergijuSpavaca());
		Assert.False(Konstante.spavaAvatar);
		Assert.Equal(27, Animacija);   // NaspavaoSe
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.All(s.dugmiciZaGasenjeKadSpava, d => Assert.True(d.activeSelf));   // awake: the room's buttons back
		NemaIzuzetaka();
	}

	[Fact]
	public void LampaBudiIPreskakanjeSpavanja()
	{
		// Sleep 30, five diamonds, and a stored rating-dialog key.
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 30);
		PlayerPrefs.SetString("NajNovijiRateDijalog", "sss");
		PlayerPrefs.SetInt("brojDijamanata", 5);
		SpavacaSoba s = Spavaca();
		Komunikacija();
		GameObject lampa = Dugme("LampaKol", s.MainCamera, 600, 900);
		GameObject dijamanti = Dugme("SkipSleepDugmeDijamanti", s.HudCamera, 100, 200), video = Dugme("SkipSleepDugmeVideo", s.HudCamera, 600, 200);
		Pokreni();

		Tap(lampa, s.MainCamera); Seconds(3.1f);
		// A second tap on the lamp wakes the pet before it is rested.
		Tap(lampa, s.MainCamera);
		Assert.False(Konstante.spavaAvatar);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));

		// The diamond skip fills sleep to 100 and leaves 1 of 5 diamonds, a cost of 4.
		Tap(dijamanti, s.HudCamera);
		Assert.Equal(1, Konstante.brojDijamanata);
		Assert.Equal(100f, s.energije.VratiEnergijuSpavaca());
		// Sleep drops 100 → 50 so the next skip has something to fill.
		s.energije.SmanjiEnergijuSpavanje(50);
		Tap(dijamanti, s.HudCamera);   // 1 diamond: refused
		Assert.Equal(50f, s.energije.VratiEnergijuSpavaca());

		// The video skip fills sleep again and logs the success event.
		Tap(video, s.HudCamera); Frames(2);
		Assert.Equal(100f, s.energije.VratiEnergijuSpavaca());
		Assert.True(Analitika("skip_sleep_spavacasoba_uspesno"));
		NemaIzuzetaka();
	}

	// ---------- 9. Talking back ----------

	/// A voiced sound: `sekundi` of a 150 Hz voice with its harmonics, then silence, as 16-bit PCM.
	string Glas(float sekundi)
	{
		// The sample rate is 22050 Hz, and each sample is 2 bytes.
		const int f = 22050;
		string put = Path.Combine(folder, "glas.wav");
		// The buffer holds the voice plus half a second. The loop writes only the voice, leaving
		// the last 0.5 s as zeros. For 1.2 s that is about 37,485 samples.
		short[] s = new short[(int)(f * (sekundi + 0.5f))];
		for (int i = 0; i < f * sekundi; i++)
		{
			double t = (double)i / f, v = 0;
			// Harmonics 1 to 5 have amplitude 1/h. Their sum stays under about 2.29, so 6000 × v
			// stays inside the 16-bit range.
			for (int h = 1; h <= 5; h++) v += Math.Sin(2 * Math.PI * 150 * h * t) / h;
			// The sine envelope rises from 0 and returns to 0 at the end of the voice.
			s[i] = (short)(6000 * v * Math.Sin(Math.PI * t / sekundi));
		}
		using var w = new BinaryWriter(File.Create(put));
		// This writes a standard 44-byte RIFF/WAVE header: the chunk size is 36 plus the data
		// bytes, and the fmt chunk is 16 bytes.
		w.Write("RIFF"u8); w.Write(36 + s.Length * 2); w.Write("WAVEfmt "u8);
		// PCM format 1, one channel, the rate, a byte rate of rate × 2, block align 2, and 16
		// bits.
		w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(f); w.Write(f * 2); w.Write((short)2); w.Write((short)16);
		w.Write("data"u8); w.Write(s.Length * 2);
		foreach (short x in s) w.Write(x);
		return put;
	}

	slusanjeIsmaranje Slusanje(string wav)
	{
		// Static, so each test that sets it clears it in finally. A null value gives silence.
		Microphone.WavFile = wav;
		Zvuci();
		var s = Napravi<slusanjeIsmaranje>();
		zivi.AddRange(new[] { typeof(slusanjeIsmaranje), typeof(MicControlC) });
		Pripremi(s.animacije, s.animacije.energije);
		// The listener object is linked to the animation controller.
		s.animacije.objekatZaSlushanje = s.gameObject;
		s.animacije.transform.SetParent(scena.transform);
		// The microphone script gets an AudioSource to play the recording back.
		s.MikrofonSkripta.gameObject.AddComponent<AudioSource>();
		return s;
	}

	/// The scene starts; the idle clip's event comes twice, as the animator sends it: the second idle listens.
	void Slusaj(slusanjeIsmaranje s)
	{
		Pokreni();
		// Sends the idle event twice, since only the second idle starts listening.
		for (int i = 0; i < 2; i++) s.animacije.SendMessage("PustiIdle", "idle");
	}

	[Fact]
	public void GlasSeSlusaPaPonavlja()
	{
		try
		{
			slusanjeIsmaranje s = Slusanje(Glas(1.2f));
			Slusaj(s);
			Frames(5);
			Assert.Equal(36, Animacija);   // listening
			Assert.True(slusanjeIsmaranje.snima);

			float pocetak = 0;
			// Polls up to 300 frames for reply state 37 or 38 and notes when it started.
			for (int i = 0; i < 300 && pocetak == 0; i++) { Frames(1); if (Animacija == 37 || Animacija == 38) pocetak = Time.time; }
			Assert.True(pocetak > 2f);   // the voice, then a second of silence
			AudioSource izvor = s.MikrofonSkripta.GetComponent<AudioSource>();
			Assert.True(izvor.isPlaying);
			// Playback is at pitch 1.5, so a clip of about 1.2 s plays in about 0.8 s.
			Assert.Equal(1.5f, izvor.pitch);
			Assert.InRange(izvor.clip.length, 1.1f, 1.3f);

			// Stopping 0.1 s before the end keeps the reply running. The next 0.2 s ends it: idle
			// state 0, and the listener is off.
			Seconds(izvor.clip.length / 1.5f - 0.1f);
			Assert.True(Animacija == 37 || Animacija == 38);
			Seconds(0.2f);
			Assert.Equal(0, Animacija);
			Assert.False(s.gameObject.activeSelf);
		}
		finally { Microphone.WavFile = null; }
		NemaIzuzetaka();
	}

	[Fact]
	public void TisinaNePonavlja()
	{
		slusanjeIsmaranje s = Slusanje(null);
		Slusaj(s);
		// Silence keeps the listener on for 4 s. By 5.5 s it is off, not recording, and no
		// listening or reply state was set.
		Seconds(4);
		Assert.True(s.gameObject.activeSelf);
		Seconds(1.5f);
		Assert.False(s.gameObject.activeSelf);
		Assert.False(slusanjeIsmaranje.snima);
		Assert.DoesNotContain(Animacija, new[] { 36, 37, 38 });
		NemaIzuzetaka();
	}

	[Fact]
	public void GlasUSceniSminkanja()
	{
		try
		{
			// A 0.6 s voice is used for the make-up scene.
			Microphone.WavFile = Glas(0.6f);
			Zvuci();
			var s = Napravi<slusanjeIsmaranjeSminkanje>();
			zivi.AddRange(new[] { typeof(slusanjeIsmaranjeSminkanje), typeof(MicControlCSminkanje), typeof(TexturePainter) });
			s.MikrofonSkripta.gameObject.AddComponent<AudioSource>();
			// The make-up scene's listening object starts off.
			s.MikrofonSkripta.slusanje.gameObject.SetActive(false);
			Pokreni();
			Frames(5);
			// The head-part value is 67 shortly after start and 66 two seconds later. One more
			// second switches the scene off and sets the other animator's value to 4.
			Assert.Equal(67, s.AvatarAnimator.GetInteger("brojkaDeoGlave"));
			Seconds(2);
			Assert.Equal(66, s.AvatarAnimator.GetInteger("brojkaDeoGlave"));
			Seconds(1);
			Assert.False(s.gameObject.activeSelf);
			Assert.Equal(4, s.animacijeMakeUp.zechicaAnimator.GetInteger("brojkaDeoGlave"));
		}
		finally { Microphone.WavFile = null; }
		NemaIzuzetaka();
	}
}
