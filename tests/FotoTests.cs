/*
 * Drives the photo-room features through a built scene: the photo browser over PNGs in the game's
 * photo folder, the magazine shoot with its unlock timer and diamond price, buying a magazine's
 * look, screenshots and sharing, the live camera shoot, the camera-permission dialogs and the
 * magazine collection dialog. The constructor runs ScreenShotKontroler's private Start once so the
 * photo folder exists, and keeps its path. Helpers then assemble a room from components, seed
 * PlayerPrefs and files, and the tests call Pokreni before activating or opening anything. After
 * that the tests act by taps, touches and elapsed seconds, and read back PlayerPrefs, files,
 * object activity and the calls recorded by AndroidNative. Each test ends with NemaIzuzetaka.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// Photo shoots and magazines, screenshots and the photo browser, the camera photo.
public class FotoTests : IgraTest
{
	/// The game's photo folder, as ScreenShotKontroler's start makes it in the still empty data folder.
	readonly string Slike;

	public FotoTests()
	{
		var ss = new GameObject("ss").AddComponent<ScreenShotKontroler>();
		// Start is non-public, so it is looked up with the NonPublic and Instance flags and
		// invoked with no arguments; the object is then destroyed, leaving only the folder it
		// made.
		typeof(ScreenShotKontroler).GetMethod("Start", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(ss, null);
		UnityEngine.Object.DestroyImmediate(ss.gameObject);
		// Single throws unless the data folder holds exactly one directory at this point; the
		// trailing slash lets the tests build file paths by plain concatenation.
		Slike = Directory.GetDirectories(Application.persistentDataPath).Single() + "/";
	}

	/// <summary>
	/// Builds the sound controller with 200 entries that all use the same AudioSource, so any sound
	/// index from 0 to 199 finds an entry.
	/// </summary>
	KontrolaZvuka Zvuk()
	{
		var z = Napravi<KontrolaZvuka>();
		var izvor = z.gameObject.AddComponent<AudioSource>();
		z.sviZvuci = Enumerable.Range(0, 200).Select(_ => new KontrolaZvuka.Zvuci { clip = izvor }).ToArray();
		return z;
	}

	/// The native side's object: its calls are what the tests read (its start is the loader's job, not run here).
	static void Kom() => new GameObject("Komunikacija").AddComponent<Komunikacija>().enabled = false;

	/// <summary>
	/// Only public fields are read (GetFields with no flags); each one holding a GameObject without
	/// an Animator gets one, while arrays and other field types are skipped.
	/// </summary>
	static void Animatori(Component c)
	{
		foreach (var f in c.GetType().GetFields())
			if (f.GetValue(c) is GameObject g && g.GetComponent<Animator>() == null) g.AddComponent<Animator>();
	}

	/// <summary>
	/// Each number n becomes "Photo0&lt;n&gt;.png" with width 8 + n, so photos 1, 2 and 3 have
	/// widths 9, 10 and 11 and can be told apart on screen; "brojka" is set to the highest number
	/// given.
	/// </summary>
	void Fotografije(params int[] brojevi)
	{
		Directory.CreateDirectory(Slike);
		foreach (int n in brojevi) File.WriteAllBytes(Slike + "Photo0" + n + ".png", new Texture2D(8 + n, 8).EncodeToPNG());
		PlayerPrefs.SetInt("brojka", brojevi.Max());
	}

	/// The photo browser: its screen (inactive until opened) and the controller that closes it.
	ShareSlikeEkranDrugeScene Pregled()
	{
		Zvuk();
		var ekran = Napravi<ShareSlikeEkranDrugeScene>();
		ekran.slika1.gameObject.AddComponent<RawImage>();
		ekran.slika2.gameObject.AddComponent<RawImage>();
		// The browser's screenshot controller is pointed at this screen, which is the object it
		// deactivates when the screen is closed.
		ekran.screenShotKontorola.shareEkran = ekran.gameObject;
		// Kept inactive so that it opens only when a test activates it after Pokreni.
		ekran.gameObject.SetActive(false);
		return ekran;
	}

	/// <summary>
	/// Gives the widths of the two shown textures, with 0 for a RawImage that has none, so a test
	/// can name the shown photo by its width.
	/// </summary>
	static int[] Sirine(ShareSlikeEkranDrugeScene e) =>
		new[] { e.slika1, e.slika2 }.Select(s => s.GetComponent<RawImage>().texture?.width ?? 0).ToArray();

	[Fact]
	public void PregledSlikaLevoDesnoBrisanjeIDeljenje()
	{
		Kom();
		// Writes widths 9, 10 and 11 and sets "brojka" to 3.
		Fotografije(1, 2, 3);
		var ekran = Pregled();
		Camera cam = ekran.HudCamera;
		Pokreni();
		ekran.gameObject.SetActive(true);
		Assert.Contains(11, Sirine(ekran));  // the newest first
		// One step left from Photo03 shows Photo02, width 10.
		Tap(Dugme("StrelicaLevoDugme", cam, 100, 100), cam);
		Assert.Contains(10, Sirine(ekran));
		// From Photo02 a step right shows Photo03, and a second step shows width 9, Photo01.
		Tap(Dugme("StrelicaDesnoDugme", cam, 200, 100), cam);
		Tap(Dugme("StrelicaDesnoDugme", cam, 200, 100), cam);  // past the newest: round to the oldest
		Assert.Contains(9, Sirine(ekran));

		// Deleting while Photo01 is shown removes only its file, and the view moves on to width
		// 11, Photo03.
		Tap(Dugme("DeleteDugme", cam, 300, 100), cam);
		Assert.False(File.Exists(Slike + "Photo01.png"));
		Assert.True(File.Exists(Slike + "Photo03.png"));
		Assert.Contains(11, Sirine(ekran));

		// After a 0.6 second wait, the recorded Facebook share carries the full path of the photo
		// on screen.
		Tap(Dugme("FaceDugme", cam, 400, 100), cam);
		Seconds(0.6f);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "ShareSlikeFB" && (string)c.Args[0] == Slike + "Photo03.png");
		// Closing deactivates the browser's own object, because shareEkran points at it.
		Tap(Dugme("xDugmeShare", cam, 500, 100), cam);
		Assert.False(ekran.gameObject.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void BrisanjePoslednjeSlikeZatvaraPregled()
	{
		// A single photo: once it is deleted nothing is left to show, and the screen closes
		// itself.
		Fotografije(4);
		var ekran = Pregled();
		Camera cam = ekran.HudCamera;
		Pokreni();
		ekran.gameObject.SetActive(true);
		Tap(Dugme("DeleteDugme", cam, 300, 100), cam);
		Assert.False(File.Exists(Slike + "Photo04.png"));
		Assert.False(ekran.gameObject.activeSelf);
		NemaIzuzetaka();
	}

	/// Leaves in the scene only the game scripts of the job (the scene's other rooms are not under test).
	void Samo(params Type[] tipovi)
	{
		// Goes over active and inactive behaviours alike; only types from the game's assembly (the
		// one defining Komunikacija) whose exact type is not listed are destroyed, so engine and
		// test components stay.
		foreach (MonoBehaviour m in scena.GetComponentsInChildren<MonoBehaviour>(true))
			if (m.GetType().Assembly == typeof(Komunikacija).Assembly && !tipovi.Contains(m.GetType())) UnityEngine.Object.DestroyImmediate(m);
	}

	/// <summary>
	/// Each test magazine unlocks after 3600 seconds and has a discounted price of 30; its texture
	/// name equals its name, which is why KolekcijaMagazina registers "Magazini/Diva1" and
	/// "Magazini/Diva2".
	/// </summary>
	static MagazinesKontroler.PodesavanjaMagazina Magazin(string ime, MagazinesKontroler.VrstaMagazina vrsta) =>
		new MagazinesKontroler.PodesavanjaMagazina { imeMagazina = ime, imeTekstureMagazina = ime, vremeOtkljcuvanja = 3600, vrstaMag = vrsta, cenaSaPopustom = 30 };

	/// The photo room as the main scene holds it: the magazines (two of Diva, one of Elegance), the dress-up
	/// logic with eight categories of three items, the dialogs, the sound and the native side.
	PhotoSesionSoba FotoSoba()
	{
		// Keyed by the field name dijaloziSvi; the tests index that array at 32 and at the
		// konstDijalozi constants.
		duzine["dijaloziSvi"] = 45;
		Zvuk();
		Kom();
		var foto = Napravi<PhotoSesionSoba>(dubina: 3);
		var mag = foto.magKontroler;
		// Each controller gets its fields filled and is then moved under the scene root, keeping
		// its local transform.
		foreach (Component c in new Component[] { mag, mag.fotoSobaBar, mag.dressLogic, foto.animacije, foto.kontrolaProtoka, foto.kontrolaProtoka.dijalozi,
			foto.screenShootKontroler, foto.levelKontroler, foto.coinsKontroler, foto.podModela, foto.stanjeDugmeta })
		{
			Popuni(c);
			c.transform.SetParent(scena.transform, false);  // the controllers sit beside the room, not in it
		}
		foto.kontrolaProtoka.enabled = false;  // the main scene's start (which room, which dialog) is not this job
		// Index 0 and 1 are Diva and index 2 is Elegance; the tests' "OtkljucanMagazin<n>" and
		// "stanjeMagazina" entries follow this order.
		mag.podMagazina = new MagazinesKontroler.PodesavanjaMagazinaFinal();
		mag.podMagazina.Add(Magazin("Diva1", MagazinesKontroler.VrstaMagazina.Diva));
		mag.podMagazina.Add(Magazin("Diva2", MagazinesKontroler.VrstaMagazina.Diva));
		mag.podMagazina.Add(Magazin("Elegance1", MagazinesKontroler.VrstaMagazina.Elegance));
		// The unseen-magazines badge needs a Text child named "Broj", which KolekcijaMagazina
		// reads as "2".
		Obj("Broj", mag.notifNevidjeniMag).AddComponent<Text>();
		// Each of the eight look buttons gets three state objects, dugme[0..2] named Kupi, Video
		// and Dijamanti, plus one price text valuesTxt[0], and starts hidden; the tests read
		// dugme[1] for the video kind.
		foreach (GameObject d in new[] { mag.OciDuggme, mag.KrznaDuggme, mag.KostimiDuggme, mag.OutFitiDuggme, mag.NaocareDuggme, mag.KapeKoseDuggme, mag.CipeleDuggme, mag.BuyFullLookDuggme })
		{
			var st = d.AddComponent<stanjeDugmetaMagazin>();
			st.dugme = new[] { Obj("Kupi", d), Obj("Video", d), Obj("Dijamanti", d) };
			st.valuesTxt = new[] { Obj("Cena", d).AddComponent<Text>() };
			d.SetActive(false);
		}
		var bar = mag.fotoSobaBar;
		bar.transform.parent.gameObject.AddComponent<Animator>();
		bar.progressGame.gameObject.AddComponent<Image>();
		bar.gradColor = new Gradient();
		var dress = mag.dressLogic;
		dress.gameObject.SetActive(false);  // its wardrobe is loaded by the dress-up room, not here
		// Eight categories of three elements priced 100, 200 and 300. With ociIndex 1 the eyes map
		// to catArray[0].elements[1], at price 200, and with cipelaIndex 2 the shoes map to
		// catArray[7].elements[2].
		dress.catArray = Enumerable.Range(0, 8).Select(k => new DressCharacter.Category { elements = new DressCharacter.ElementList() }).ToArray();
		foreach (var k in dress.catArray)
			for (int e = 0; e < 3; e++) k.elements.Add(new DressCharacter.Element { price = 100 * (e + 1), partsOfCostumes = new GameObject[0] });
		var anim = foto.animacije;
		anim.niz_animacija = new KontrolaAnimacija.ElementList();
		// Fifty entries numbered 0 to 49, none blocking clicks; the shoot test later reads number
		// 43 from the avatar's Animator.
		for (int a = 0; a < 50; a++) anim.niz_animacija.Add(new KontrolaAnimacija.Animacija { brojka_animacije = a, blokirajKlik = false });
		Animatori(anim);
		Animatori(foto);
		foto.screenShootKontroler.slikaHolder.gameObject.AddComponent<RawImage>();
		// The moving holder gets a RectTransform to move and a separate "DugmeMagazina"
		// RectTransform as its target.
		var let = foto.holderZaAnim.AddComponent<KretanjeObjektaKaCiljuUI>();
		let.objekat = foto.holderZaAnim.AddComponent<RectTransform>();
		let.target = Obj("DugmeMagazina").AddComponent<RectTransform>();
		// Runs after all the wiring above, so only the listed game scripts are left in the scene.
		Samo(typeof(PhotoSesionSoba), typeof(MagazinesKontroler), typeof(DressCharacter), typeof(KontrolaAnimacija), typeof(KontrolaProtokaKrozEkrane),
			typeof(KontrolaDijaloga), typeof(ScreenShotKontroler), typeof(LevelKontroler), typeof(CoinsKontroler), typeof(PodesavanjeModela),
			typeof(DugmeSoba), typeof(KontrolaZvuka), typeof(stanjeDugmetaMagazin), typeof(KretanjeObjektaKaCiljuUI), typeof(KontrolaEkrana3D), typeof(KontrolaEkranaHUD),
			typeof(KontrolaFullScreenEkrana));
		// Every dialog starts hidden, so an active one after an action shows which dialog that
		// action opened.
		foreach (GameObject d in foto.kontrolaProtoka.dijalozi.dijaloziSvi) d.SetActive(false);
		foto.gameObject.SetActive(false);  // the room opens from the main room, after the scene has started
		return foto;
	}

	[Fact]
	public void SlikanjeZaMagazin()
	{
		var foto = FotoSoba();
		var mag = foto.magKontroler;
		// Magazine 0 is already unlocked and the first-session tutorial is marked as seen, so the
		// shoot button is shown at once and the timer is not.
		PlayerPrefs.SetString("OtkljucanMagazin0", "sss");
		PlayerPrefs.SetString("PrviPutFotoSesijaTut", "sss");
		Camera cam = foto.HudCamera;
		GameObject slikaj = Dugme("SlikajSeDuggme", cam, 100, 100);
		foto.slikajSeDugme = slikaj;
		slikaj.AddComponent<Animator>();
		GameObject[] dijalozi = foto.kontrolaProtoka.dijalozi.dijaloziSvi;
		// Dialog 32 gets the script that runs after tap-to-continue, wired to the HUD camera and
		// the flow controller.
		var posle = dijalozi[32].AddComponent<MagaziniPosleTapToContinue>();
		posle.HudCamera = cam;
		posle.kontrolaProtoka = foto.kontrolaProtoka;
		// Both magazine buttons, the decoy and the real one, get an animated child named "Slika"
		// and kontrolerAnimacijaDugmeta on the button itself.
		foreach (GameObject d in new[] { posle.prikazMagazinaDugmeLazno = foto.prikazMagazinaDugmeLazno, posle.prikazMagazinaDugmePravo = foto.prikazMagazinaDugme })
			Obj("Slika", d).AddComponent<Animator>().transform.parent.gameObject.AddComponent<kontrolerAnimacijaDugmeta>();
		Pokreni();
		foto.gameObject.SetActive(true);
		Assert.True(slikaj.activeSelf);
		Assert.False(foto.tajmer.activeSelf);

		// One tap runs the shoot: magazine level 0 becomes 1, 100 points are added and the avatar
		// plays animation 43.
		Tap(slikaj, cam);
		Assert.Equal(1, PlayerPrefs.GetInt("MagazinLevel"));
		Assert.True(PlayerPrefs.HasKey("SlikaoSeZaMagazin0"));
		Assert.Equal(100, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.Equal(43, foto.animacije.avatarAnimator.GetInteger("BrojAnimacije"));
		Assert.False(Konstante.omoguciSlikanjeZaMagazin);  // the next one waits for its timer
		Assert.True(mag.podMagazina[0].noviMagazin);
		Assert.True(mag.notifNevidjeniMag.activeSelf);
		// A flash shows by 2 seconds; by 6 seconds the magazine cover (texture Diva1) and
		// tap-to-continue are shown.
		Seconds(2f);
		Assert.True(foto.blicDesno.activeSelf || foto.blicLevo.activeSelf || foto.blic.activeSelf);
		Seconds(4f);
		Assert.True(foto.magazinAnim.activeSelf);
		Assert.True(foto.tapToContinue.activeSelf);
		Assert.Equal("Diva1", mag.magazinMat.texture?.name);

		// Continuing hides the cover within 1.5 seconds, and 3 seconds later the first-time prompt
		// opens and records its key.
		Tap(Dugme("tapToContinueMagazin", cam, 200, 100), cam);
		Seconds(1.5f);
		Assert.False(foto.magazinAnim.activeSelf);
		Assert.False(foto.tapToContinue.activeSelf);
		Seconds(3f);
		Assert.True(dijalozi[32].activeSelf);  // the first time: the prompt to the magazines
		Assert.True(PlayerPrefs.HasKey("PosleTapToConutuePrviPut"));
		// The prompt's button swaps it for the magazines dialog.
		Tap(Dugme("PrikaziMagazineDuggme", cam, 300, 100), cam);
		Assert.True(dijalozi[konstDijalozi.MAGAZINE_DIJALOG].activeSelf);
		Assert.False(dijalozi[32].activeSelf);
		NemaIzuzetaka();
	}

	/// Puts a scene object where the camera sees it at (x, y), with a collider for the raycast.
	static GameObject Na(GameObject g, Camera cam, float x, float y = 600)
	{
		// Depth 10 puts the object in front of the camera; the unit collider is added only once,
		// so a second call on the same object just moves it.
		g.transform.position = cam.ScreenToWorldPoint(new Vector3(x, y, 10));
		if (g.GetComponent<BoxCollider>() == null) g.AddComponent<BoxCollider>().size = Vector3.one;
		return g;
	}

	[Fact]
	public void TajmerMagazinaIOtkljucavanjeDijamantima()
	{
		// With 150 diamonds and magazine 0 still locked, opening the room starts its 3600 second
		// timer.
		PlayerPrefs.SetString("PrviPutFotoSesijaTut", "sss");
		PlayerPrefs.SetInt("brojDijamanata", 150);
		var foto = FotoSoba();
		var mag = foto.magKontroler;
		Camera cam = foto.HudCamera;
		Na(foto.slikajSeDugme, cam, 100).AddComponent<Animator>();
		Pokreni();
		foto.gameObject.SetActive(true);
		Seconds(10.5f);
		Assert.True(foto.tajmer.activeSelf);
		Assert.False(foto.slikajSeDugme.activeSelf);
		// 3600 seconds minus 10.5 elapsed leaves 3589.5, which the timer shows as 59:50.
		Assert.Equal("59:50", mag.tajmerTXT.text);
		// That is about 59.8 minutes left, so six ten-minute blocks have begun.
		Assert.Equal("6", mag.priceDiamondsText.text);  // a diamond for each 10 minutes begun
		Assert.Equal(6, mag.trenutnaCenaMagazina());

		// Buying spends the price, 150 - 6 = 144, unlocks the magazine, brings back the shoot
		// button and hides the timer.
		Tap(Na(Obj("KupiSkupljeDugme"), cam, 200), cam);
		Assert.Equal(144, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(PlayerPrefs.HasKey("OtkljucanMagazin0"));
		Assert.True(foto.slikajSeDugme.activeSelf);
		Assert.False(foto.tajmer.activeSelf);
		Assert.True(mag.notif.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void MaloDijamanataPaIstekVremena()
	{
		PlayerPrefs.SetString("PrviPutFotoSesijaTut", "sss");
		// No diamonds and a 5 second timer: the buy attempt only opens the not-enough dialog, and
		// after 7 seconds the timer unlocks the magazine without spending anything.
		PlayerPrefs.SetInt("brojDijamanata", 0);
		var foto = FotoSoba();
		foto.magKontroler.podMagazina[0].vremeOtkljcuvanja = 5;
		Camera cam = foto.HudCamera;
		Na(foto.slikajSeDugme, cam, 100).AddComponent<Animator>();
		Pokreni();
		foto.gameObject.SetActive(true);
		Tap(Na(Obj("KupiSkupljeDugme"), cam, 200), cam);
		Assert.True(foto.kontrolaProtoka.dijalozi.dijaloziSvi[konstDijalozi.NOT_ENOUGH_DIAMONDS].activeSelf);
		Assert.False(PlayerPrefs.HasKey("OtkljucanMagazin0"));
		Seconds(7f);
		Assert.True(PlayerPrefs.HasKey("OtkljucanMagazin0"));
		Assert.True(Konstante.omoguciSlikanjeZaMagazin);
		Assert.Equal(0, PlayerPrefs.GetInt("brojDijamanata"));
		NemaIzuzetaka();
	}

	[Fact]
	public void VremeVanIgreSeRacuna()
	{
		// The exit time is stored as DateTime.ToBinary text two hours back; 7200 seconds is more
		// than the 3600 second unlock, so the magazine is already unlocked when the scene starts,
		// before the room is ever opened.
		PlayerPrefs.SetString("StaroVremeIzlazMagazini", System.DateTime.Now.AddHours(-2).ToBinary().ToString());
		var foto = FotoSoba();
		Pokreni();
		Assert.True(PlayerPrefs.HasKey("OtkljucanMagazin0"));
		Assert.True(Konstante.omoguciSlikanjeZaMagazin);
		Assert.True(foto.magKontroler.rukaMagazin.activeSelf);  // the hand, the first time only
		NemaIzuzetaka();
	}

	/// The room after a magazine's shoot (the first by default), its look: the eyes (1, coins) and the shoes (2, a video).
	PhotoSesionSoba PosleSlikanja(int koina, int magazin = 0)
	{
		// Sets the magazine level to the given index, unlocks that magazine and marks both
		// tutorials as seen, so the shoot below goes straight to the look buttons.
		PlayerPrefs.SetString("PrviPutFotoSesijaTut", "sss");
		PlayerPrefs.SetInt("MagazinLevel", magazin);
		PlayerPrefs.SetString("OtkljucanMagazin" + magazin, "sss");
		PlayerPrefs.SetString("PosleTapToConutuePrviPut", "sss");
		PlayerPrefs.SetInt("brojKoina", koina);
		PlayerPrefs.SetInt("brojDijamanata", 100);
		var foto = FotoSoba();
		foto.gameObject.name = "14.Photo Sesija Soba";
		var m = foto.magKontroler.podMagazina[magazin];
		// The look is the eyes at index 1 (category 0, price 200) and the shoes at index 2
		// (category 7).
		m.dobijaOci = true; m.ociIndex = 1;
		m.dobijaCipele = true; m.cipelaIndex = 2;
		// The shoes are made the video kind, so their button offers the Video state.
		foto.magKontroler.dressLogic.catArray[7].elements[2].tipOtklj = Konstante.DayType.Video;
		Camera cam = foto.HudCamera;
		Na(foto.slikajSeDugme, cam, 100).AddComponent<Animator>();
		foto.slikajSeDugme.name = "SlikajSeDuggme";
		var mag = foto.magKontroler;
		// Shoot, eyes, shoes and full-look buttons sit at x = 100, 300, 400 and 500, so each tap
		// reaches only one collider.
		Na(mag.OciDuggme, cam, 300); Na(mag.CipeleDuggme, cam, 400); Na(mag.BuyFullLookDuggme, cam, 500);
		Pokreni();
		foto.gameObject.SetActive(true);
		Tap(foto.slikajSeDugme, cam);
		// The same waits as in SlikanjeZaMagazin: 6 seconds until tap-to-continue, then 3 seconds
		// after it.
		Seconds(6f);
		Tap(Na(Obj("tapToContinueMagazin"), cam, 200), cam);
		Seconds(3f);
		return foto;
	}

	[Fact]
	public void KupovinaIzgledaSaMagazina()
	{
		// 250 coins is enough for the eyes, which cost 200.
		var foto = PosleSlikanja(250);
		var mag = foto.magKontroler;
		var dress = mag.dressLogic;
		Camera cam = foto.HudCamera;
		// Video ads are reported as available, so the shoes' video path can run.
		Konstante.imaVideoReklame = true;
		Assert.True(mag.OciDuggme.activeSelf);
		Assert.True(mag.CipeleDuggme.activeSelf);
		Assert.True(mag.BuyFullLookDuggme.activeSelf);
		Assert.Equal("200", mag.OciDuggme.GetComponent<stanjeDugmetaMagazin>().valuesTxt[0].text);
		Assert.True(mag.CipeleDuggme.GetComponent<stanjeDugmetaMagazin>().dugme[1].activeSelf);  // the video kind

		// Eyes bought with coins: 250 - 200 = 50, and category 0's active element becomes 1.
		Tap(mag.OciDuggme, cam);
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(dress.catArray[0].elements[1].bought);
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive0"));
		Assert.False(mag.OciDuggme.activeSelf);
		Assert.True(mag.BuyFullLookDuggme.activeSelf);  // the shoes are still to buy

		// The shoes go through a video ad; after two frames the element is bought, category 7's
		// active element becomes 2, and the full look is hidden because nothing is left to buy.
		Tap(mag.CipeleDuggme, cam);
		Frames(2);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "PustiVideoReklame" && (string)c.Args[0] == "odeca");
		Assert.True(dress.catArray[7].elements[2].bought);
		Assert.Equal(2, PlayerPrefs.GetInt("characterActive7"));
		Assert.False(mag.CipeleDuggme.activeSelf);
		Assert.False(mag.BuyFullLookDuggme.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void PoslednjiMagazinNudiSvojIzgled()
	{
		// Index 2 is the last of the three magazines: the no-more-magazines flag is set and its
		// look is still offered.
		var mag = PosleSlikanja(250, 2).magKontroler;
		Assert.True(Konstante.nemaViseMagazina);
		Assert.True(mag.OciDuggme.activeSelf && mag.CipeleDuggme.activeSelf && mag.BuyFullLookDuggme.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void PunIzgledBezFrizure()
	{
		var foto = PosleSlikanja(250);
		var mag = foto.magKontroler;
		mag.podMagazina[0].frizuraIndex = -100;  // the look has no hair
		// The full look costs the discounted 30 diamonds, so 100 - 30 = 70; both items are bought
		// and all three buttons are hidden.
		Tap(mag.BuyFullLookDuggme, foto.HudCamera);
		Assert.Equal(70, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(mag.dressLogic.catArray[0].elements[1].bought && mag.dressLogic.catArray[7].elements[2].bought);
		Assert.False(mag.BuyFullLookDuggme.activeSelf || mag.OciDuggme.activeSelf || mag.CipeleDuggme.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void MaloKoinaVodiUMenjacnicu()
	{
		// 50 coins against the eyes' 200 leaves a shortfall of 150, so the tap opens the exchange
		// dialog instead of buying.
		var foto = PosleSlikanja(50);
		var mag = foto.magKontroler;
		Camera cam = foto.HudCamera;
		var menjacnica = foto.kontrolaProtoka.dijalozi.dijaloziSvi[konstDijalozi.MENJACNICA].AddComponent<MenjacnicaDijalog>();
		Popuni(menjacnica, 0);
		menjacnica.HudCamera = cam;
		menjacnica.kontrolaProtoka = foto.kontrolaProtoka;
		menjacnica.photoSesionSoba = foto.gameObject;
		foreach (GameObject soba in new[] { menjacnica.dressUpSoba, menjacnica.dnevnaSoba, menjacnica.kuhinjaSoba, menjacnica.kupatiloSoba, menjacnica.spavacaSoba })
			soba.SetActive(false);  // the other rooms are closed while the photo room is shown
		// The exchange dialog's text comes from this parser component on the same object.
		menjacnica.xmlParser = menjacnica.gameObject.AddComponent<xmlParserKojiVracaTekst>();

		Tap(mag.OciDuggme, cam);
		Assert.True(menjacnica.gameObject.activeSelf);
		Assert.Equal("2", menjacnica.diamondsText.text);  // 150 coins short: two diamonds
		Assert.Contains("150", menjacnica.tradeText.text);
		// The trade turns 2 diamonds into the missing 150 coins and completes the purchase: 50 +
		// 150 - 200 = 0 coins and 100 - 2 = 98 diamonds, after which the dialog closes.
		Tap(Na(Obj("BuyDugme"), cam, 600), cam);
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(98, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(mag.dressLogic.catArray[0].elements[1].bought);
		Assert.False(menjacnica.gameObject.activeSelf);

		// The count is set in both PlayerPrefs and Konstante so neither still holds 98; 10 is less
		// than the 30 needed.
		PlayerPrefs.SetInt("brojDijamanata", 10);
		Konstante.brojDijamanata = 10;
		Tap(mag.BuyFullLookDuggme, cam);  // the full look costs 30 diamonds
		Assert.True(foto.kontrolaProtoka.dijalozi.dijaloziSvi[konstDijalozi.NOT_ENOUGH_DIAMONDS].activeSelf);
		Assert.False(mag.dressLogic.catArray[7].elements[2].bought);
		NemaIzuzetaka();
	}

	[Fact]
	public void SnimakEkranaIDeljenje()
	{
		PlayerPrefs.SetString("PrviPutFotoSesijaTut", "sss");
		var foto = FotoSoba();
		Camera cam = foto.HudCamera;
		var sks = foto.screenShootKontroler;
		GameObject share = foto.kontrolaProtoka.dijalozi.dijaloziSvi[konstDijalozi.SHARE_SLIKE];
		var ekran = share.AddComponent<ShareSlikeEkranDrugeScene>();
		// The share dialog object itself gets the browser script, so closing it deactivates that
		// dialog.
		Popuni(ekran, 1);
		ekran.HudCamera = cam;
		ekran.screenShotKontorola.shareEkran = share;
		foreach (var r in new[] { ekran.slika1, ekran.slika2 }) r.gameObject.AddComponent<RawImage>();
		Pokreni();
		foto.gameObject.SetActive(true);

		GameObject dugme = Na(Obj("ScreenshotDugme"), cam, 100);
		// While the capture runs, the room's buttons are hidden; after a second they are back and
		// the file is saved.
		Tap(dugme, cam);
		Assert.All(sks.DugmiciFotoSobaZagasenje, d => Assert.False(d.activeSelf));  // hidden for the capture
		Seconds(1f);
		Assert.All(sks.DugmiciFotoSobaZagasenje, d => Assert.True(d.activeSelf));
		// The first capture takes the number after "brojka" (which was unset), names the file
		// Photo01, refreshes the gallery with its path and shows it in the 720-wide holder.
		string put = Slike + "Photo01.png";
		Assert.True(File.Exists(put));
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.Contains(AndroidNative.Calls, c => c.Name == "OsveziGaleriju" && (string)c.Args[0] == put);
		Assert.Equal(720, sks.slikaHolder.GetComponent<RawImage>().texture.width);
		Assert.True(share.activeSelf);

		Tap(Na(Obj("TwitterDugme"), cam, 300), cam);
		Seconds(0.6f);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "ShareSlikeTW" && (string)c.Args[0] == put);
		Tap(Na(Obj("xDugmeShare"), cam, 400), cam);
		Assert.False(share.activeSelf);

		// A second capture raises the counter to 2 and writes Photo02.
		Tap(dugme, cam);
		Seconds(1f);
		Assert.True(File.Exists(Slike + "Photo02.png"));
		Assert.Equal(2, PlayerPrefs.GetInt("brojka"));
		NemaIzuzetaka();
	}

	static void Prsti(params (float x, float y, TouchPhase faza)[] prsti)
	{
		// Finger ids follow the order of the arguments. The first finger is mirrored to a pressed
		// mouse at the same point, and one frame is run. An empty call clears the touches but
		// leaves the mouse as it was.
		Input.SetTouches(prsti.Select((p, i) => new Touch { fingerId = i, position = new Vector2(p.x, p.y), phase = p.faza }).ToArray());
		if (prsti.Length > 0) Input.SetMouse(new Vector3(prsti[0].x, prsti[0].y, 0), true);
		Frames(1);
	}

	[Fact]
	public void SlikanjeKamerom()
	{
		var foto = FotoSoba();
		var sks = foto.screenShootKontroler;
		var soba = Obj("8.SlikanjeKamerom");
		soba.SetActive(false);
		var kamera = soba.AddComponent<SlikanjeKamerom>();
		Popuni(kamera, 0);
		kamera.HudCamera = foto.HudCamera;
		(kamera.podModela, kamera.screenShootKontroler, kamera.kontrolaProtoka, kamera.animacije) = (foto.podModela, sks, foto.kontrolaProtoka, foto.animacije);
		kamera.SlikaMaterial = Obj("Slika", soba).AddComponent<RawImage>();
		var model = soba.AddComponent<KontrolaModelaSlikanje>();
		Popuni(model, 0);
		Camera cam3d = model.kamera;
		// The model sits at the screen centre (360, 640) of the 3D camera, where the first touch
		// lands.
		Na(Obj("3DModel", soba), cam3d, 360, 640);
		Pokreni();
		soba.SetActive(true);
		Seconds(0.5f);
		Assert.True(Konstante.fullScreenActive);
		// Opening the camera room starts a WebCamTexture on the shown image.
		Assert.True(Assert.IsType<WebCamTexture>(kamera.SlikaMaterial.texture).isPlaying);
		Assert.True(kamera.SlikaHolder.activeSelf);
		Assert.Equal(new Vector3(-37.333336f, -21f, 1f), kamera.SlikaHolder.transform.localScale);
		Assert.False(kamera.switchCameraDugme.activeSelf);  // one camera: nothing to switch to

		Vector3 pre = model.Avatar.position;
		// One finger starts on the model and moves 64 pixels right, and the pet follows.
		Prsti((360, 640, TouchPhase.Began));
		Prsti((424, 640, TouchPhase.Moved));
		Assert.True(model.Avatar.position.x > pre.x);  // one finger moves the pet
		// A second finger joins while the first holds still; its sideways move turns the pet.
		Prsti((424, 640, TouchPhase.Stationary), (424, 700, TouchPhase.Began));
		Prsti((424, 640, TouchPhase.Stationary), (500, 640, TouchPhase.Moved));
		Assert.NotEqual(0f, model.Avatar.rotation.eulerAngles.x);  // two fingers turn it
		// Moving the second finger up to y = 1200 scales the pet, and the scale stops at 1.5.
		Prsti((424, 640, TouchPhase.Stationary), (424, 1200, TouchPhase.Moved));
		Assert.Equal(1.5f, model.AvatarDete.localScale.x);  // and scale it, up to one and a half
		Vector3 sad = model.Avatar.position;
		Prsti((424, 1200, TouchPhase.Stationary));
		Assert.Equal(sad, model.Avatar.position);  // the first finger lifted: the pet stays where it is
		// Touches are cleared and the mouse is released before the Done tap, so that tap is not
		// mixed with a held touch.
		Prsti();
		Input.SetMouse(Vector3.zero, false);
		Frames(1);

		// Done hides the camera-room buttons for the capture; after a second Photo01 exists, the
		// share dialog is open and the camera-screenshot flag is off.
		Tap(Na(Obj("DonePhotoDugme"), foto.HudCamera, 100), foto.HudCamera);
		Assert.All(sks.DugmiciSlikajSeKameromZagasenje, d => Assert.False(d.activeSelf));
		Seconds(1f);
		Assert.True(File.Exists(Slike + "Photo01.png"));
		Assert.True(foto.kontrolaProtoka.dijalozi.dijaloziSvi[konstDijalozi.SHARE_SLIKE].activeSelf);
		Assert.False(Konstante.screenShootEkranIzSlikanjaSaKamerom);
		NemaIzuzetaka();
	}

	[Fact]
	public void DozvolaZaKameru()
	{
		var foto = FotoSoba();
		var dijalozi = foto.kontrolaProtoka.dijalozi;
		dijalozi.sve3D.SetActive(false);
		Camera cam = foto.HudCamera;
		var d1 = dijalozi.dijaloziSvi[konstDijalozi.DA_LI_DOZVOLJAVATE_KAMERU].AddComponent<kamerijaPermisija1>();
		var d2 = dijalozi.dijaloziSvi[konstDijalozi.DA_LI_DOZVOLJAVATE_KAMERU_2].AddComponent<kamerijaPermisija2>();
		(d1.HudCamera, d1.kontrolaProtoka, d2.HudCamera, d2.kontrolaProtoka) = (cam, foto.kontrolaProtoka, cam, foto.kontrolaProtoka);
		Pokreni();
		// The flow method opens the first permission dialog and sets the dialog-active flag; OK
		// closes it and clears the flag.
		foto.kontrolaProtoka.KameraPermisijaDijalog1();
		Assert.True(d1.gameObject.activeSelf);
		Assert.True(Konstante.dialogActive);
		Tap(Na(Obj("OkDugme"), cam, 100), cam);
		Assert.False(d1.gameObject.activeSelf);
		Assert.False(Konstante.dialogActive);
		// The second dialog closes with its x button.
		foto.kontrolaProtoka.KameraPermisijaDijalog2();
		Assert.True(d2.gameObject.activeSelf);
		Tap(Na(Obj("xDugme"), cam, 200), cam);
		Assert.False(d2.gameObject.activeSelf);
		NemaIzuzetaka();
	}

	/// The magazines dialog over the photo room: a page a collection (its frames "RamSlika<n>", then the reward),
	/// paged by ScrollSnapRect (the pages lie on one another here, so that a tap finds each); the dialogs over it.
	SviMagaziniDijalog Magazini(PhotoSesionSoba foto)
	{
		var mag = foto.magKontroler;
		Camera cam = foto.HudCamera;
		GameObject[] dijalozi = foto.kontrolaProtoka.dijalozi.dijaloziSvi;
		var svi = dijalozi[konstDijalozi.MAGAZINE_DIJALOG].AddComponent<SviMagaziniDijalog>();
		svi.gameObject.AddComponent<Animator>();
		var sadrzaj = Obj("Sadrzaj", svi.gameObject).AddComponent<RectTransform>();
		var skrol = Obj("Skrol", svi.gameObject);
		skrol.AddComponent<ScrollRect>().content = sadrzaj;
		svi.scrollSkripta = skrol.AddComponent<ScrollSnapRect>();
		svi.scrollSkripta.scrollRect = skrol.GetComponent<ScrollRect>();
		Popuni(svi, 0);
		(svi.HudCamera, svi.kontrolaProtoka, svi.magKontroler) = (cam, foto.kontrolaProtoka, mag);
		// Frames are numbered across all collections rather than per page: Diva's two magazines
		// get RamSlika0 and RamSlika1, and Elegance's one gets RamSlika2, at x = 100 + 130 ×
		// number.
		int ram = 0;
		var holderi = new[] { mag.magazinHolderDiva, mag.magazinHolderElegance, mag.magazinHolderParis, mag.magazinHolderSummer, mag.magazinHolderSpring,
			mag.magazinHolderParty, mag.magazinHolderRomance, mag.magazinHolderRedCarpet, mag.magazinHolderBeatyCat };
		for (int k = 0; k < 9; k++)
		{
			GameObject strana = Obj("Strana" + k, sadrzaj.gameObject);
			holderi[k].SetParent(strana.transform, false);
			// Page k collects the magazines whose kind casts to k, so Diva's fill page 0 and
			// Elegance's page 1.
			for (int i = 0; i < mag.podMagazina.Length; i++)
				if ((int)mag.podMagazina[i].vrstaMag == k)
				{
					GameObject r = Na(Obj("RamSlika" + ram, holderi[k].gameObject), cam, 100 + 130 * ram++, 300);
					Obj("Slika", r).AddComponent<RawImage>();
					// Each frame has Ram1 to Ram3 hidden beside its Slika image.
					for (int t = 1; t < 4; t++) Obj("Ram" + t, r).SetActive(false);
				}
			// The reward is added after the frames. Diva's holder therefore holds frame, frame,
			// reward at children 0, 1 and 2, while Elegance's holds frame, reward at children 0
			// and 1. Each page's reward sits at its own height, 130 pixels apart.
			GameObject nagrada = Na(Obj("Reward", holderi[k].gameObject), cam, 680, 100 + 130 * k);
			Obj("Ram", nagrada);
			Obj("Dijamanti", Obj("Sija", nagrada).AddComponent<Animator>().gameObject).AddComponent<Text>();
		}
		// Both dialog types have fields named HudCamera and kontrolaProtoka, so they are set by
		// reflection in one loop.
		foreach (var (tip, broj) in new[] { (typeof(OtkljucanaCelaKolekcijaTut), konstDijalozi.OTKLJUCANA_KOLEKCIJA), (typeof(CompleteThisToGet), konstDijalozi.COMPLETE_THIS) })
		{
			var d = dijalozi[broj].AddComponent(tip);
			tip.GetField("HudCamera").SetValue(d, cam);
			tip.GetField("kontrolaProtoka").SetValue(d, foto.kontrolaProtoka);
		}
		return svi;
	}

	[Fact]
	public void KolekcijaMagazina()
	{
		// Each cover is registered under its magazine's texture name, so a frame's texture can be
		// checked by name.
		foreach (string ime in new[] { "Diva1", "Diva2" }) EngineHost.RegisterResource("Magazini/" + ime, new Texture2D(500, 600) { name = ime });
		PlayerPrefs.SetInt("MagazinLevel", 2);  // both of Diva shot, Elegance's waiting
		// Both Diva magazines are shot and Elegance's is not, so two magazines count as new and
		// the Diva collection is complete.
		PlayerPrefsX.SetBoolArray("stanjeMagazina", new[] { true, true, false });
		PlayerPrefs.SetString("PrviPutFotoSesijaTut", "sss");
		PlayerPrefs.SetString("PosleTapToConutuePrviPut", "sss");
		PlayerPrefs.SetInt("brojDijamanata", 100);
		Kom();
		var foto = FotoSoba();
		var mag = foto.magKontroler;
		var svi = Magazini(foto);
		Camera cam = foto.HudCamera;
		GameObject[] dijalozi = foto.kontrolaProtoka.dijalozi.dijaloziSvi;
		GameObject dugme = Na(foto.prikazMagazinaDugme, cam, 100, 1000);
		dugme.name = "PrikaziMagazineDuggme";
		Pokreni();
		foto.gameObject.SetActive(true);
		Assert.Equal("2", mag.notifNevidjeniMag.GetComponentInChildren<Text>().text);  // two magazines not seen

		// Opening the dialog shows the hand and page 0, clears both new flags and opens the
		// completed-collection dialog; child 0's image is cover Diva1.
		Tap(dugme, cam);
		Assert.True(svi.gameObject.activeSelf);
		Assert.True(svi.rukaTut.activeSelf);
		Assert.Equal(0, svi.scrollSkripta.ReturnPageIndex());
		Assert.False(mag.podMagazina[0].noviMagazin || mag.podMagazina[1].noviMagazin);
		Assert.True(dijalozi[konstDijalozi.OTKLJUCANA_KOLEKCIJA].activeSelf);  // Diva is whole
		Assert.Equal("Diva1", mag.magazinHolderDiva.GetChild(0).GetChild(0).GetComponent<RawImage>().texture.name);

		Tap(Na(Obj("OkDugme"), cam, 60, 1220), cam);
		Assert.False(dijalozi[konstDijalozi.OTKLJUCANA_KOLEKCIJA].activeSelf);
		Assert.True(svi.gameObject.activeSelf);
		Assert.False(mag.notifNevidjeniMag.activeSelf);  // all seen now

		// Tapping Diva's second frame zooms to 2 and shows Diva2 with the share buttons.
		Tap(mag.magazinHolderDiva.GetChild(1).gameObject, cam);
		Seconds(0.2f);
		Assert.Equal(2, svi.GetComponent<Animator>().GetInteger("zoomAnim"));
		Assert.Equal("Diva2", svi.magazinImage.texture.name);
		Assert.True(svi.dugmiciZaShare.activeSelf);
		// Saving writes one jpg in the Magazines subfolder and refreshes the gallery with that
		// path.
		Tap(Na(Obj("SaveImageDugme"), cam, 190, 1220), cam);
		Frames(2);
		string jpg = Assert.Single(Directory.GetFiles(Slike + "Magazines", "*.jpg"));
		Assert.Contains(AndroidNative.Calls, c => c.Name == "OsveziGaleriju" && (string)c.Args[0] == jpg);
		Tap(Na(Obj("InstagramDugme"), cam, 320, 1220), cam);
		Frames(2);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "ShareSlikeIN");
		GameObject zatvori = Na(Obj("CloseDuggme"), cam, 450, 1220);
		Tap(zatvori, cam);  // while zoomed it only un-zooms
		Assert.Equal(0, svi.GetComponent<Animator>().GetInteger("zoomAnim"));
		Assert.True(svi.gameObject.activeSelf);

		// Child 2 is Diva's reward: 100 + 50 = 150 diamonds, the key is recorded, and the reward
		// is hidden after 1.5 seconds.
		Tap(mag.magazinHolderDiva.GetChild(2).gameObject, cam);
		Assert.Equal(150, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(PlayerPrefs.HasKey("PokupioNagraduDiva"));
		Seconds(1.5f);
		Assert.False(mag.magazinHolderDiva.GetChild(2).gameObject.activeSelf);  // once

		// The right arrow moves to page 1, Elegance.
		Tap(Na(Obj("StrelicaDesnoDuggme"), cam, 60, 1090), cam);
		Assert.Equal(1, svi.scrollSkripta.ReturnPageIndex());
		// Child 1 of Elegance is its reward; the collection is incomplete, so the dialog shows
		// "+60" and no diamonds are given.
		Tap(mag.magazinHolderElegance.GetChild(1).gameObject, cam);
		Assert.True(dijalozi[konstDijalozi.COMPLETE_THIS].activeSelf);  // Elegance is not whole
		Assert.Equal("+60", foto.kontrolaProtoka.completeDialogValue.text);
		Assert.Equal(150, PlayerPrefs.GetInt("brojDijamanata"));
		Tap(Na(Obj("xDugme"), cam, 190, 1090), cam);
		Assert.False(dijalozi[konstDijalozi.COMPLETE_THIS].activeSelf);
		// No longer zoomed, the same close button now closes the dialog.
		Tap(zatvori, cam);
		Assert.False(svi.gameObject.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void OtvaraKolekcijuPrvogNovogMagazina()
	{
		// Level 3 with only Elegance unseen, so the dialog opens on Elegance's page.
		PlayerPrefs.SetInt("MagazinLevel", 3);
		PlayerPrefsX.SetBoolArray("stanjeMagazina", new[] { false, false, true });
		var foto = FotoSoba();
		var svi = Magazini(foto);
		Pokreni();
		// The flow method opens the dialog directly; the unseen magazine's flag is cleared, the
		// completed-collection dialog opens and the first-complete key is recorded for Elegance
		// only.
		foto.kontrolaProtoka.UpaliMagazineDijalog();
		Assert.Equal(1, svi.scrollSkripta.ReturnPageIndex());  // Elegance
		Assert.False(foto.magKontroler.podMagazina[2].noviMagazin);
		Assert.True(foto.kontrolaProtoka.dijalozi.dijaloziSvi[konstDijalozi.OTKLJUCANA_KOLEKCIJA].activeSelf);
		Assert.True(PlayerPrefs.HasKey("PrviPutIspunjenaElegance"));
		Assert.False(PlayerPrefs.HasKey("PrviPutIspunjenaDiva"));  // not shown: not seen now
		NemaIzuzetaka();
	}
}
