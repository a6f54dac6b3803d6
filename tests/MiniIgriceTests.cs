using System.Text.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// The mini-games: the list in the main scene, Stack Jump (scene 11), Tower (scene 8), the Connect end screen
/// (scene 6), the pause menus, and the way back to the main scene.
public class MiniIgriceTests : IgraTest
{
	/// <summary>
	/// Counts loads of the scene passed to Scena, through the callback registered there; the
	/// Connect test expects 2: the initial load plus the restart.
	/// </summary>
	int ucitavanja;

	/// The mini-game's scene is loaded (the test's objects stay, as "Komunikacija" stays across scenes).
	void Scena(int broj)
	{
		// Keeps the test's root across the load, because SceneManager.LoadScene would otherwise
		// unload the objects built for the test.
		UnityEngine.Object.DontDestroyOnLoad(scena);
		EngineHost.RegisterScene(broj, () => ucitavanja++);
		SceneManager.LoadScene(broj);
		// A Unity scene load finishes on the following frame, so one frame is stepped before
		// anything reads the loaded level.
		Frames(1);
	}

	/// "Komunikacija" as scene 0 leaves it (its Start ran long ago), signed in to Google Play Games as a
	/// returning player, and the check of the other apps (none is installed).
	Komunikacija Kom()
	{
		PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
		GameObject g = Obj("Komunikacija");
		Komunikacija k = g.AddComponent<Komunikacija>();
		// Disabled so its Start and Update don't run here; SendMessage still reaches methods on a
		// disabled component, which the Stack Jump test relies on for the video message.
		k.enabled = false;
		k.gplaySkripta = g.AddComponent<GPlaySkripta>();
		g.AddComponent<CheckExternalApps>().extApps = Pocetak.Aplikacije();
		return k;
	}

	/// The best score Google Play Games keeps for a leaderboard.
	long Rezultat(string tabla)
	{
		using var doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "playgames.json")));
		// GetProperty throws KeyNotFoundException when the board has no score yet, so a missing
		// post fails the test instead of reading as 0.
		return doc.RootElement.GetProperty("Rezultati").GetProperty(tabla).GetInt64();
	}

	/// A tap where no button is (the game area).
	static void Klik(float x = 5, float y = 5)
	{
		// Press and release each get their own frame, so the game sees a button-down frame
		// followed by a button-up frame at the same point.
		Input.SetMouse(new Vector3(x, y, 0), true); Frames(1);
		Input.SetMouse(new Vector3(x, y, 0), false); Frames(1);
	}

	// Job 2: Stack Jump.
	[Fact]
	public void StackJump_SkociSleteliKrajDuplaZaVideo()
	{
		// The test root is kept and scene 11 loaded before any Stack Jump object is built or
		// started.
		Scena(11);
		Komunikacija kom = Kom();
		var kb = Napravi<KontrolaBlokova>();
		kb.name = "StackJumpHolder";
		kb.animatorModela.gameObject.AddComponent<Rigidbody2D>();
		kb.character.AddComponent<Rigidbody2D>();
		// The bottom trigger stands for a landing and the side trigger for a crash; the test
		// reports contacts through these two instead of simulating physics.
		GameObject dole = Obj("dole", kb.character), levo = Obj("levo", kb.character);
		dole.AddComponent<BoxCollider2D>().isTrigger = true;
		levo.AddComponent<BoxCollider2D>().isTrigger = true;
		// The block template gets physics, its mover and the ship graphics; clones of it appear as
		// children of kb.Container.
		GameObject blok = Prefab("Blok");
		blok.AddComponent<Rigidbody2D>(); blok.AddComponent<BoxCollider2D>(); blok.AddComponent<KretanjeBlokova>();
		// Sets the length used when Popuni fills the deloviBroda array of PodesiGrafikuZaBrod to
		// 3.
		duzine["deloviBroda"] = 3;
		Popuni(blok.AddComponent<PodesiGrafikuZaBrod>());
		kb.finalObjekat = blok;
		var kraj = Napravi<KrajIgriceStackJump>();
		kraj.gameObject.SetActive(false);
		kb.krajIgreObjekat = kraj.gameObject;
		kb.doubleCoinsObjekat.SetActive(false);
		kb.pausaObjekat.SetActive(false);
		// Starting from 100 coins makes the final 114 show exactly the 14 earned.
		PlayerPrefs.SetInt("brojKoina", 100);
		Pokreni();

		Assert.True(kb.TutorijalObjekat.activeSelf);
		Klik();
		Assert.False(kb.TutorijalObjekat.activeSelf);
		// Waits long enough for the first block to be spawned, so Container has a child 0.
		Seconds(2.1f);
		Transform prvi = kb.Container.GetChild(0);
		Klik();
		Assert.Equal(1, kb.animatorModela.animator.GetInteger("skokZvezdica"));
		// A landing on the first block pays 2 coins.
		EngineHost.ReportTrigger2D(prvi.gameObject, dole);
		Assert.Equal("2", kb.coinsScoreText.text);
		Seconds(1.5f);
		Transform drugi = kb.Container.GetChild(1);
		Klik();
		// Moves the second block to within 0.01 of the first block's x, so the landing counts as
		// aligned: the text goes from 2 to 7 (5 more) and the pin-point effect shows.
		drugi.localPosition = new Vector3(prvi.localPosition.x + 0.01f, drugi.localPosition.y, 0);
		EngineHost.ReportTrigger2D(drugi.gameObject, dole);
		Assert.Equal("7", kb.coinsScoreText.text);
		Assert.True(kb.efekatPinPoint.activeSelf);

		// The double-coins offer is only expected when a video ad is available.
		Konstante.imaVideoReklame = true;
		Seconds(1.5f);
		// The newest block touching the side trigger ends the run; after 0.6 s the double-coins
		// offer is up.
		EngineHost.ReportTrigger2D(kb.Container.GetChild(kb.Container.childCount - 1).gameObject, levo);
		Seconds(0.6f);
		Assert.True(kb.doubleCoinsObjekat.activeSelf);
		// Delivers the video-finished message with the "minigames" tag: the run's 7 coins double
		// to 14, so 100 + 14 = 114 saved, and 14 becomes the high score.
		GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
		Frames(2);
		Assert.False(kb.doubleCoinsObjekat.activeSelf);
		Assert.True(kraj.gameObject.activeSelf);
		Assert.Equal("+14", kraj.brojKoina.text);
		Assert.Equal(114, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(14, PlayerPrefs.GetInt("StackJumpHighScore"));
		Assert.Equal("14", kraj.highScore.text);
		// The leaderboard post is read only after one more frame.
		Frames(1);
		Assert.Equal(14, Rezultat("LEADERBOARD_ID_3"));
		NemaIzuzetaka();
	}

	/// A prefab (an asset, outside the scene): its clones come alive where they are put.
	GameObject Prefab(string ime)
	{
		GameObject prefabi = new GameObject("Prefabi");
		// An inactive parent keeps the template's scripts from running while the template itself
		// stays activeSelf, so copies made with Instantiate come out active wherever they are
		// placed.
		prefabi.SetActive(false);
		return Obj(ime, prefabi);
	}

	/// Scene 8: the tower and its block prefab.
	TowerHolder Toranj()
	{
		// The tower scene is loaded before the hook, the block template and TowerHolder are
		// created.
		Scena(8);
		Kom();
		GameObject kocka = Prefab("Kocka");
		kocka.AddComponent<Rigidbody2D>(); kocka.AddComponent<CollisionDetection>(); kocka.AddComponent<checkFalling>();
		var th = Napravi<TowerHolder>();
		th.kockaPrefab = kocka;
		return th;
	}

	// Job 3: Tower.
	[Fact]
	public void Tower_KockeNaToranjPaKrajSaDuplimNovcicima()
	{
		var th = Toranj();
		var ponuda = Napravi<DoubleCoinsScriptTower>();
		var ponuda2 = Napravi<DoubleCoins2Tower>();
		var kraj = Napravi<KrajIgriceTower>();
		th.doubleCoinsObjekat = ponuda.gameObject; th.doubleCoins2Objekat = ponuda2.gameObject; th.krajIgreObjekat = kraj.gameObject;
		ponuda.drugiEkranZaVideo = ponuda2.gameObject; ponuda.krajEkran = ponuda2.krajEkran = kraj.gameObject;
		// All three end screens start hidden and are opened by the game in order: the first offer,
		// then the second, then the end screen.
		foreach (var g in new[] { ponuda.gameObject, ponuda2.gameObject, kraj.gameObject }) g.SetActive(false);
		GameObject ne = Dugme("NoDugme", ponuda.hudKamera, parent: ponuda.gameObject);
		GameObject da = Dugme("YesDugme", ponuda2.hudCamera, parent: ponuda2.gameObject);
		GameObject pod = Obj("pod");
		PlayerPrefs.SetInt("brojKoina", 100);
		Konstante.imaVideoReklame = true;
		Pokreni();

		// Releases the block hanging on the hook with a tap; a released block has no parent any
		// more.
		GameObject Pusti()
		{
			GameObject k = th.kuka.GetChild(0).gameObject;
			Klik();
			Assert.Null(k.transform.parent);
			return k;
		}
		GameObject k1 = Pusti();
		// The first block rests on the floor and each later one on the block below it.
		EngineHost.ReportCollision2D(k1, pod);
		GameObject k2 = Pusti();
		EngineHost.ReportCollision2D(k2, k1);
		// When k2 lands on k1, the block underneath is renamed to "staro1".
		Assert.Equal("staro1", k1.name);
		GameObject k3 = Pusti();
		EngineHost.ReportCollision2D(k3, k2);
		// Two blocks stacked on the first one give a score of 2.
		Assert.Equal("2", th.gameScoreText.text);
		GameObject k4 = Pusti();
		// k4 hits k1 rather than the top block k3, which ends the game; the offer appears 0.6 s
		// later.
		EngineHost.ReportCollision2D(k4, k1);
		Seconds(0.6f);
		Assert.True(ponuda.gameObject.activeSelf);
		// Declining the first offer moves on to the second one, which offers a bonus of +4.
		Tap(ne, ponuda.hudKamera);
		Frames(1);
		Assert.True(ponuda2.gameObject.activeSelf);
		Assert.Equal("+4", ponuda2.brojKoinaBonus.text);
		// Accepting shows the end screen with +4 coins (100 + 4 = 104) and score 2; the best score
		// goes to leaderboard 2 a frame later.
		Tap(da, ponuda2.hudCamera);
		Frames(1);
		Assert.True(kraj.gameObject.activeSelf);
		Assert.False(ponuda2.gameObject.activeSelf);
		Assert.Equal("+4", kraj.brojKoina.text);
		Assert.Equal("2", kraj.score.text);
		Assert.Equal(104, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2, PlayerPrefs.GetInt("TowerHighScore"));
		Frames(1);
		Assert.Equal(2, Rezultat("LEADERBOARD_ID_2"));
		NemaIzuzetaka();
	}

	/// The main scene's parts that the mini-games list calls: the sounds, the pet's needs (awake, ticking off),
	/// the flow hub asleep with its screens and dialogs, the list with an own game (Stack Jump) and an outside
	/// one, and the too-tired dialog in its dialog slot.
	(MiniGamesScreenController lista, ToTiredDijalog umoran, KontrolaEnergija energije) Lista(bool nativeAd = false)
	{
		// 126 empty sound entries, enough for every index the list's code plays.
		Napravi<KontrolaZvuka>().sviZvuci = Enumerable.Range(0, 126).Select(_ => new KontrolaZvuka.Zvuci()).ToArray();
		Kom();
		var energije = Obj("Energija").AddComponent<KontrolaEnergija>();
		// Disabled so the needs don't tick down while the test runs, but it can still answer
		// energy queries.
		energije.enabled = false;
		energije.bubuljiceMat = new Material();
		var lista = Napravi<MiniGamesScreenController>();
		KontrolaProtokaKrozEkrane k = lista.kontrolaProtoka;
		// Array lengths Popuni uses for the hub's dialog list (40) and full-screen list (17).
		duzine["dijaloziSvi"] = 40;
		duzine["ekraniFullScreen"] = 17;
		// Fills every component under the hub except the hub itself, so calls into screens and
		// dialogs find filled fields.
		foreach (MonoBehaviour m in k.GetComponentsInChildren<MonoBehaviour>(true)) if (m != k) Popuni(m, 0);
		k.gameObject.SetActive(false);
		k.energije = energije;
		energije.levelKontroler = k.lvlKontroler;
		lista.sveIgre = new MiniGamesScreenController.SveIgrePodesavanjeFinal();
		// The first entry loads scene 11 and the second is an outside app named by its package;
		// the native-ad entry is added third only when asked for.
		lista.sveIgre.Add(new MiniGamesScreenController.SveIgrePodesavanje { imeIgre = "StackJump", kojaScena = 11, xmlBroj = -1 });
		lista.sveIgre.Add(new MiniGamesScreenController.SveIgrePodesavanje { imeIgre = "Emma", eksterna = true, paket = "com.app.Emma", xmlBroj = -1 });
		if (nativeAd) lista.sveIgre.Add(new MiniGamesScreenController.SveIgrePodesavanje { nativeAd = true, xmlBroj = -1 });
		// One field per game, with buttons at x = 200, 500 and 800 (y 900), so taps on different
		// games never overlap.
		for (int i = 0; i < lista.sveIgre.Length; i++)
		{
			var polje = Napravi<PoljeMiniGames>("Polje" + i, lista.contentContainer.gameObject);
			polje.gameObject.AddComponent<xmlParserUIText>().enabled = false;
			polje.dugmeHolder = Dugme("Polje" + i, lista.HudCamera, 200 + 300 * i, 900, polje.gameObject);
		}
		var umoran = Napravi<ToTiredDijalog>();
		umoran.name = "9.ToTiredDialog";
		umoran.energije = energije;
		umoran.gameObject.SetActive(false);
		// The too-tired dialog is reached through its konstDijalozi index in the hub's dialog
		// list.
		k.dijalozi.dijaloziSvi[konstDijalozi.TOO_TIRED] = umoran.gameObject;
		return (lista, umoran, energije);
	}

	// Job 1: a tired pet gets the too-tired dialog; a video gives sleep and starts the game.
	[Fact]
	public void ListaIgara_UmoranGledaVideoPaIgra()
	{
		// Sleep energy of 5 makes the pet count as tired once the game starts.
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 5);
		Konstante.imaVideoReklame = true;
		var (lista, umoran, energije) = Lista();
		Pokreni();
		Assert.True(Konstante.umoranJe);
		// The list renames each field's button after its index: "Polje0" becomes
		// "MiniGamesDugme0".
		Assert.Equal("MiniGamesDugme0", lista.sveIgre[0].polje.dugmeHolder.name);

		Tap(lista.sveIgre[0].polje.dugmeHolder, lista.HudCamera);
		Assert.True(umoran.gameObject.activeSelf);
		Assert.True(umoran.videoDugme.activeSelf);
		Frames(1);
		// A tired pet gets the dialog and no scene load.
		Assert.NotEqual(11, Application.loadedLevel);
		Seconds(2);
		// The watched video adds 50 sleep energy: 5 + 50 = 55, so the pet is no longer tired.
		Tap(Dugme("WatchDugme", umoran.HudCamera, 360, 200, umoran.videoDugme), umoran.HudCamera);
		Frames(1);
		Assert.Equal(55f, energije.VratiEnergijuSpavaca());
		Assert.False(Konstante.umoranJe);
		Assert.False(umoran.gameObject.activeSelf);
		Frames(1);
		// The mini-game's scene 11 is loaded one frame after the dialog closes.
		Assert.Equal(11, Application.loadedLevel);
		Assert.True(Konstante.izMiniIgrica);
		Assert.True(Konstante.odigraoMiniIgricu);
		// The start time is the game clock at launch, about 2.1 s, compared to one decimal place.
		Assert.Equal(2.1f, Konstante.vremePaljenjaMiniIgrice, 1);
		NemaIzuzetaka();
	}

	// Job 4: the Connect end screen.
	[Fact]
	public void Connect_KrajPrikazujeIObjavljujeRezultatRestartGaBrise()
	{
		Scena(6);
		Kom();
		// 12 coins were won and the final score is 340, above the stored best of 200.
		Obj("LevelManager").AddComponent<LevelManager>().CoinsWon = 12;
		LevelManager.GlobalScore = 340;
		PlayerPrefs.SetInt("ConnectHighScore", 200);
		var kraj = Napravi<KrajIgriceConnect>();
		GameObject restart = Dugme("RestartDugme", kraj.smashCamera, parent: kraj.gameObject);
		// Kept hidden through the first frame and then shown, so the end screen's OnEnable runs
		// with the game already started.
		kraj.gameObject.SetActive(false);
		Pokreni();
		Frames(1);
		kraj.gameObject.SetActive(true);

		Assert.Equal("+12", kraj.brojKoina.text);
		Assert.Equal("340", kraj.score.text);
		Assert.Equal("340", kraj.highScore.text);
		Assert.Equal(340, PlayerPrefs.GetInt("ConnectHighScore"));
		// The first cross-promotion tile shows on the end screen.
		Assert.True(kraj.games[0].activeSelf);
		Frames(1);
		Assert.Equal(340, Rezultat("LEADERBOARD_ID_1"));
		// Restart clears the global score and reloads scene 6, so the load counter reaches 2.
		Tap(restart, kraj.smashCamera);
		Assert.Equal(0, LevelManager.GlobalScore);
		Frames(1);
		Assert.Equal(2, ucitavanja);
		NemaIzuzetaka();
	}

	/// Stack Jump's controller with its pause menu (inactive), the sound button in it, and the pause button.
	(KontrolaBlokova kb, PauseScriptStackJump pauza, GameObject dugme) StackJumpSaPauzom()
	{
		Kom();
		var kb = Napravi<KontrolaBlokova>();
		kb.animatorModela.gameObject.AddComponent<Rigidbody2D>();
		var pauza = Napravi<PauseScriptStackJump>();
		kb.pausaObjekat = pauza.gameObject;
		pauza.gameObject.SetActive(false);
		// The sound button sits inside the pause menu; the test reaches it through its static
		// instance.
		Napravi<MiniGamesSoundButton>(parent: pauza.gameObject);
		// The pause button sits at (600, 1200), away from the menu's own buttons.
		return (kb, pauza, Dugme("PauseDugme", kb.HudCamera, 600, 1200));
	}

	// Job 5: pause, sound, the cross-promotion tile, resume.
	[Fact]
	public void Pauza_ZaustavljaVremeZvukPromoNastavak()
	{
		var (kb, pauza, dugme) = StackJumpSaPauzom();
		Pokreni();
		Tap(dugme, kb.HudCamera);
		Assert.True(pauza.gameObject.activeSelf);
		// An open pause menu stops game time.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pauza.games[0].activeSelf);

		var zvuk = MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>();
		// Turning sound off saves MuzikaOn as 2, mutes the AudioListener and swaps the on and off
		// icons.
		Tap(Dugme("SoundOnOffDugme", pauza.HudCamera, 100, 100, pauza.gameObject), pauza.HudCamera);
		Assert.False(Konstante.muzika);
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(zvuk.iskljucen.activeSelf);
		Assert.False(zvuk.ukljucen.activeSelf);

		Tap(Dugme("emmaDugme", pauza.HudCamera, 300, 100, pauza.games[0]), pauza.HudCamera);
		// The promo tile opens a store page, and it is the only URL opened.
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.OpenedUrls.Single());

		// Resume hides the menu, clears the Stack Jump pause flag and restores normal time.
		Tap(Dugme("ResumeDugme", pauza.HudCamera, 500, 100, pauza.gameObject), pauza.HudCamera);
		Assert.False(pauza.gameObject.activeSelf);
		Assert.False(KontrolaBlokova.pauseGameStackJump);
		Assert.Equal(1f, Time.timeScale);
		NemaIzuzetaka();
	}

	// Job 6: from a mini-game through the loaders back to the main scene, which reopens the list and counts
	// the play time in the pet's needs.
	[Fact]
	public void NazadUIgru_ListaSeOtvaraIPotrebeRacunajuVremeIgre()
	{
		// All three needs start at 50, so the changes from the play time are easy to read.
		PlayerPrefs.SetInt("EnergijaSobaIgra", 50);
		PlayerPrefs.SetInt("EnergijaKuhinja", 50);
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 50);
		// Scene 1 is the loader in between, built by Pocetak.Scena1.
		EngineHost.RegisterScene(1, "MedjuScena", Pocetak.Scena1);
		KontrolaProtokaKrozEkrane glavna = null;
		EngineHost.RegisterScene(2, "Glavna", () =>
		{
			var koren = new GameObject("Glavna");
			// The root stays inactive while it is built, so no part's Awake, OnEnable or Start
			// runs until everything is wired at the SetActive(true) below.
			koren.SetActive(false);
			Napravi<KontrolaZvuka>(parent: koren).sviZvuci = Enumerable.Range(0, 126).Select(_ => new KontrolaZvuka.Zvuci()).ToArray();
			var en = Obj("Energija", koren).AddComponent<KontrolaEnergija>();
			en.enabled = false;
			en.bubuljiceMat = new Material();
			duzine["ekraniFullScreen"] = 17;
			glavna = Napravi<KontrolaProtokaKrozEkrane>(parent: koren);
			var delovi = Obj("Delovi", koren);
			delovi.SetActive(false);
			// The filled parts are moved under the inactive "Delovi", so they remain call targets
			// but never run.
			foreach (MonoBehaviour m in glavna.GetComponentsInChildren<MonoBehaviour>(true)) if (m != glavna) { Popuni(m, 0); m.transform.SetParent(delovi.transform); }
			glavna.kontrolaDnagrada = null;
			glavna.energije = en;
			en.levelKontroler = glavna.lvlKontroler;
			koren.SetActive(true);
		});
		var (kb, pauza, dugme) = StackJumpSaPauzom();
		var loader = Napravi<LoaderMiniIgre>();
		loader.gameObject.SetActive(false);
		pauza.loader = loader.gameObject;
		// Sets the flags and the start time the way launching from the list sets them.
		Konstante.vremePaljenjaMiniIgrice = Time.time;
		Konstante.izMiniIgrica = Konstante.odigraoMiniIgricu = true;
		Pokreni();
		// 40 seconds of play pass before exiting.
		Seconds(40);
		Tap(dugme, kb.HudCamera);
		// Exit restores normal time, even though the pause had stopped it, and starts the way back
		// through the loader.
		Tap(Dugme("ExitDugme", pauza.HudCamera, 100, 100, pauza.gameObject), pauza.HudCamera);
		Assert.Equal(1f, Time.timeScale);
		// Five frames are enough to pass through scene 1 into scene 2.
		Frames(5);

		Assert.Equal(2, Application.loadedLevel);
		// Full-screen 4 is the mini-games list, reopened on return while the rooms stay hidden.
		Assert.True(glavna.fullscreenEkrani.ekraniFullScreen[4].activeSelf);
		Assert.False(glavna.ZajednickoZaSobe.activeSelf);
		Assert.False(Konstante.izMiniIgrica);
		Assert.False(Konstante.odigraoMiniIgricu);
		// After 40 s of play the living-room need rises 50 to 70, while kitchen and sleep drop 50
		// to 48.
		Assert.Equal(70, glavna.energije.VratiEnergijuDnevna());
		Assert.Equal(48, glavna.energije.VratiEnergijuKuhinja());
		Assert.Equal(48f, glavna.energije.VratiEnergijuSpavaca());
		NemaIzuzetaka();
	}

	[Fact]
	public void ListaIgara_DijamantiOtvarajuShopDijamanata()
	{
		var (lista, _, _) = Lista();
		Pokreni();
		// The diamonds counter opens the shop on its diamonds tab, which is full-screen 6.
		Tap(Dugme("DiamondsHolderDugme", lista.HudCamera, 600, 100), lista.HudCamera);
		Assert.True(Konstante.diamondsShop);
		Assert.False(Konstante.coinsShop);
		Assert.True(lista.kontrolaProtoka.fullscreenEkrani.ekraniFullScreen[6].activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void ListaIgara_SpoljnaIgraBezInstalacijeVodiUProdavnicu()
	{
		var (lista, _, _) = Lista();
		Pokreni();
		PoljeMiniGames emma = lista.sveIgre[1].polje;
		// An outside game that isn't installed shows Download instead of Play.
		Assert.True(emma.dugmeDownload.activeSelf);
		Assert.False(emma.dugmePlay.activeSelf);
		Tap(emma.dugmeHolder, lista.HudCamera);
		// Tapping it opens the store page for its package and loads no scene.
		Assert.Equal("https://play.google.com/store/apps/details?id=com.app.Emma", Application.OpenedUrls.Single());
		Assert.Equal(0, Application.loadedLevel);
		NemaIzuzetaka();
	}

	[Fact]
	public void ListaIgara_NativeAdPoljeDobijaSlikuListe()
	{
		Konstante.imaNativeAdLista = true;
		Konstante.adtitleLista = "Igra"; Konstante.adCalltoActionLista = "Instaliraj"; Konstante.adDescriptionLista = "Opis";
		Directory.CreateDirectory(Path.GetDirectoryName(Konstante.putanjaDoLogoaLista));
		// Writes a 2×3 PNG to the native-ad logo path; a sprite height of 3, which differs from
		// the width of 2, shows the image really came from that file.
		File.WriteAllBytes(Konstante.putanjaDoLogoaLista, new Texture2D(2, 3).EncodeToPNG());
		var (lista, _, _) = Lista(nativeAd: true);
		Pokreni();
		PoljeMiniGames polje = lista.sveIgre[2].polje;
		Assert.Equal(3, polje.ikonica.sprite.texture.height);
		Assert.Equal("Instaliraj", polje.installText.text);
		Assert.True(polje.dugmeInstal.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void UmoranDijalog_SpavacaSoba()
	{
		// Tired, and with no video ad, the dialog offers the ordinary button.
		PlayerPrefs.SetFloat("EnergijaSpavacaSoba", 5);
		var (lista, umoran, _) = Lista();
		Pokreni();
		Tap(lista.sveIgre[0].polje.dugmeHolder, lista.HudCamera);
		Assert.True(umoran.obicnoDugme.activeSelf);
		Frames(1);
		// Going to sleep selects room 3, the bedroom, and shows its 2D room without loading a
		// scene.
		Tap(Dugme("GoToSleepDugme", umoran.HudCamera, 360, 200, umoran.obicnoDugme), umoran.HudCamera);
		Assert.False(umoran.gameObject.activeSelf);
		Assert.Equal(3, Konstante.kojaSoba);
		Assert.True(lista.kontrolaProtoka.hudEkrani.sobe2D[3].activeSelf);
		Assert.Equal(0, Application.loadedLevel);
		NemaIzuzetaka();
	}

	[Fact]
	public void Tower_DrugaKockaNaPoduBezVideaDajeKraj()
	{
		var th = Toranj();
		// Hides the offer object Napravi filled in, so the test can check it stays closed.
		th.doubleCoinsObjekat.SetActive(false);
		Konstante.imaVideoReklame = true;
		var kraj = Napravi<KrajIgriceTower>();
		th.krajIgreObjekat = kraj.gameObject;
		kraj.gameObject.SetActive(false);
		GameObject pod = Obj("pod");
		Pokreni();
		GameObject k1 = th.kuka.GetChild(0).gameObject;
		Klik();
		EngineHost.ReportCollision2D(k1, pod);
		GameObject k2 = th.kuka.GetChild(0).gameObject;
		Klik();
		// A second block on the floor ends the game at score 0; the end screen comes straight up,
		// with no double-coins offer even though a video is available.
		EngineHost.ReportCollision2D(k2, pod);
		Seconds(0.6f);
		Assert.False(th.doubleCoinsObjekat.activeSelf);
		Assert.True(kraj.gameObject.activeSelf);
		Assert.Equal("0", kraj.score.text);
		Assert.Equal("+0", kraj.brojKoina.text);
		NemaIzuzetaka();
	}

	[Fact]
	public void Pauza_ZaustavljaVremeDokJeOtvorena()
	{
		var pauza = Napravi<PauseScript>();
		pauza.gameObject.SetActive(false);
		Pokreni();
		// Showing the pause screen stops time.
		pauza.gameObject.SetActive(true);
		Assert.Equal(0f, Time.timeScale);
		// Escape is pressed for one frame and released on the next; this closes the pause, brings
		// the HUD back and restores normal time.
		Input.SetKey(KeyCode.Escape, true); Frames(1);
		Input.SetKey(KeyCode.Escape, false); Frames(1);
		Assert.False(pauza.gameObject.activeSelf);
		Assert.True(pauza.HUD.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		NemaIzuzetaka();
	}
}
