/*
 * These tests check saving and loading the game to local slots and to the cloud, plus leaderboards
 * and the rate dialogs, by driving the main scene's flow hub and its dialogs. Osnova must run
 * first, because it sets up cam, the dialog array, kom and the scene builders that Dijalog,
 * GooglePlay and the tests use. Each test then calls Pokreni, opens a screen through the hub, taps
 * buttons by name through the HUD camera and advances frames. Results are read from PlayerPrefs,
 * the slot files, the cloud state file and the list of loaded scenes, where a full load appears as
 * 9, 1, 2.
 */
using System.Text.Json.Nodes;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// Saving and loading the game (slots and cloud), leaderboards, rating.
public class SnimanjeTests : IgraTest
{
	/// <summary>
	/// Every dialog gets this as its HudCamera, and every tap goes through it.
	/// </summary>
	Camera cam;
	KontrolaProtokaKrozEkrane protok;
	/// <summary>
	/// This is the same array as the hub's dijaloziSvi, so Otvoren reads the hub's own slots.
	/// </summary>
	GameObject[] dijalozi;
	Komunikacija kom;
	/// <summary>
	/// One build index is added for each sceneLoaded event, in load order.
	/// </summary>
	readonly List<int> scene = new List<int>();
	/// <summary>
	/// This is only set once scene 9 has been built.
	/// </summary>
	SaveLoadScenaSplashLogo splashLogo;

	/// The main scene's parts the dialogs call (the sounds, the flow hub found by name with its helpers idle, one
	/// HUD camera), scene 0's "Komunikacija" with the save controller, and the loading scene (9) and scene 1.
	void Osnova()
	{
		var kObj = new GameObject("Komunikacija");
		kom = kObj.AddComponent<Komunikacija>();
		// The component's own updates stay off; tests reach it through direct calls and
		// SendMessage.
		kom.enabled = false;
		// SaveLoadControll.control, used directly in UcitavaSlotIVracaSacuvanoStanje, lives on
		// this same object.
		kObj.AddComponent<SaveLoadControll>();
		var z = Napravi<KontrolaZvuka>();
		// These 130 empty entries give any sound index from 0 to 129 something to find.
		z.sviZvuci = Enumerable.Range(0, 130).Select(_ => new KontrolaZvuka.Zvuci()).ToArray();
		protok = Napravi<KontrolaProtokaKrozEkrane>(dubina: 1);
		// GetComponentsInChildren also returns the hub itself, so the hub and all its helpers are
		// off and run only when a test calls them. The fields filled below are what those calls
		// read.
		foreach (MonoBehaviour m in protok.GetComponentsInChildren<MonoBehaviour>(true)) m.enabled = false;
		protok.animacije.objekatZaSlushanje = Obj("Slusanje");
		protok.kontrolaBubbles.bubbles = new GameObject[0];
		protok.energije.bubuljiceMat = new Material();
		protok.lvlKontroler.levelNumberText = Obj("Nivo").AddComponent<UnityEngine.UI.Text>();
		protok.lvlKontroler.kontrolaProtoka = protok;
		protok.lvlKontroler.progressFillImage = Obj("Napredak").AddComponent<UnityEngine.UI.Image>();
		// There are 53 slots, so every konstDijalozi index a test uses must be below 53.
		protok.dijalozi.dijaloziSvi = dijalozi = new GameObject[53];
		protok.dijalozi.sve3D = Obj("Sve3D");
		protok.dijalozi.sve3D.SetActive(false);
		cam = Napravi<Camera>("HudCamera");
		// The object stays inactive while its references are set, so that the component sees
		// splash and logo once it is activated.
		EngineHost.RegisterScene(9, "UcitavanjeSnimka", () =>
		{
			var g = new GameObject("SaveLoadScena");
			g.SetActive(false);
			splashLogo = g.AddComponent<SaveLoadScenaSplashLogo>();
			splashLogo.splash = new GameObject("splash").AddComponent<SpriteRenderer>();
			splashLogo.logo = new GameObject("logo").AddComponent<SpriteRenderer>();
			g.SetActive(true);
		});
		EngineHost.RegisterScene(1, "MedjuScena", Pocetak.Scena1);
		// The handler is never removed, so it keeps recording every load for the rest of the test.
		SceneManager.sceneLoaded += (s, m) => scene.Add(s.buildIndex);
	}

	/// A dialog in its slot of the flow hub, shut, on the HUD camera.
	T Dijalog<T>(int broj, string ime = null) where T : MonoBehaviour
	{
		// The dialog is built with a depth of 1, the same depth the hub is built with.
		T d = Napravi<T>(dubina: 1);
		// What else the dialog holds is left asleep: only the dialog's own code runs.
		foreach (MonoBehaviour m in d.GetComponentsInChildren<MonoBehaviour>(true)) if (m != d) m.gameObject.SetActive(false);
		if (ime != null) d.gameObject.name = ime;
		// This uses reflection, so a T without a public HudCamera field makes GetField return null
		// and this line throw.
		typeof(T).GetField("HudCamera").SetValue(d, cam);
		d.gameObject.SetActive(false);
		// This replaces any object already in that slot, so the dialog registered last for an
		// index wins.
		dijalozi[broj] = d.gameObject;
		return d;
	}

	/// Ten slots as a slot screen holds them: a full face with its buttons and labels, an empty face with its own.
	GameObject[] Slotovi(string dugme, string prazno)
	{
		// Slot i is placed five to a row, 140 apart starting at x 80, with rows 150 apart starting
		// at y 200. For example, i = 7 gives x = 80 + 140 × 1 = 220 and y = 200 + 150 × 1 = 350.
		return Enumerable.Range(1, 10).Select(i =>
		{
			var s = Obj("Slot" + i).AddComponent<poljeSlot>();
			Popuni(s);
			float x = 80 + 140 * ((i - 1) % 5), y = 200 + 150 * ((i - 1) / 5);
			Dugme(dugme + i, cam, x, y, s.punPolje);
			// The empty face's button shares its full face's point; a null prazno leaves slots
			// with only a full-face button.
			if (prazno != null) Dugme(prazno + i, cam, x, y, s.praznoPolje);
			return s.gameObject;
		}).ToArray();
	}

	GPlaySkripta GooglePlay()
	{
		// The Google Play script and kom are linked in both directions.
		var gp = new GameObject("GooglePlay").AddComponent<GPlaySkripta>();
		gp.kom = kom;
		kom.gplaySkripta = gp;
		return gp;
	}

	/// <summary>
	/// This throws if nothing has written the cloud file yet;
	/// LeaderboardSeOtvaraPosleLogovanjaIDrziNajboljiSkor checks that absence with File.Exists
	/// instead.
	/// </summary>
	static JsonNode Oblak() => JsonNode.Parse(File.ReadAllText(Path.Combine(EngineHost.DataFolder, "playgames.json")));
	/// <summary>
	/// This is the local slot file that the asserts check for slot n, for example playerInfo2.dat
	/// for slot 2.
	/// </summary>
	static string Slot(int n) => Path.Combine(Application.persistentDataPath, "playerInfo" + n + ".dat");
	/// <summary>
	/// This throws for an index no dialog has been put into.
	/// </summary>
	bool Otvoren(int broj) => dijalozi[broj].activeSelf;

	[Fact]
	public void SnimaUSlotISlotPokazujeNivoNovcicePaPrepisuje()
	{
		Osnova();
		PlayerPrefs.SetInt("brojKoina", 1234);
		PlayerPrefs.SetInt("brojDijamanata", 56);
		var ekran = Dijalog<SaveGameEkran>(konstDijalozi.SAVE_GAME_DIJALOG_SA_CLOUDOM, "40.SaveGameEkran");
		ekran.Slotovi = Slotovi("Dugme", "EmptyDugme");
		Dijalog<OverWriteDijalog>(konstDijalozi.OVERWRITE_DIALOG);
		Dugme("YesDugme", cam, 360, 1000);
		Pokreni();
		// This level is what the saved slot must show as "4".
		Konstante.level = 4;

		// Opened, the screen keeps the autosave in slot 1; slot 2 is free.
		protok.UpaliSaveGameEkran();
		Frames(1);
		// Opening the screen alone writes slot 1 as the autosave.
		Assert.True(File.Exists(Slot(1)));
		poljeSlot drugi = ekran.Slotovi[1].GetComponent<poljeSlot>();
		Assert.True(drugi.praznoPolje.activeSelf);

		Tap(GameObject.Find("EmptyDugme2"), cam);
		Assert.True(File.Exists(Slot(2)));
		Assert.True(drugi.punPolje.activeSelf);
		Assert.Equal("4", drugi.levelTxt.text);
		Assert.Equal("1234", drugi.coinsTxt.text);
		Assert.Equal("56", drugi.diamondsTxt.text);
		Assert.Equal(SystemInfo.deviceName, drugi.deviceName.text);
		Assert.Contains(DateTime.Now.Year + " @ ", drugi.dateTxt.text);
		Assert.False(ekran.Slotovi[2].GetComponent<poljeSlot>().punPolje.activeSelf);

		// A full slot asks first; yes writes it again and the screen comes back with the new details.
		Konstante.brojKoina = 2000;
		Tap(GameObject.Find("Dugme2"), cam);
		Assert.True(Otvoren(konstDijalozi.OVERWRITE_DIALOG));
		Tap(GameObject.Find("YesDugme"), cam);
		Assert.True(ekran.gameObject.activeSelf);
		Assert.Equal("2000", drugi.coinsTxt.text);
		// The overwrite reused slot 2's file rather than taking the next one.
		Assert.False(File.Exists(Slot(3)));
		NemaIzuzetaka();
	}

	[Fact]
	public void UcitavaSlotIVracaSacuvanoStanje()
	{
		Osnova();
		var ekran = Dijalog<LoadGameEkran>(konstDijalozi.LOAD_GAME_DIJALOG_SA_CLOUDOM);
		// A null here leaves load slots with only their full face.
		ekran.Slotovi = Slotovi("Dugme", null);
		Dijalog<AreYouSureToLoad>(konstDijalozi.ARE_YOU_SURE_OVERWRITE);
		var snimanje = Dijalog<SaveGameEkran>(konstDijalozi.SAVE_GAME_DIJALOG_SA_CLOUDOM, "40.SaveGameEkran");
		snimanje.Slotovi = Slotovi("Snimi", null);
		Dugme("YesDugme", cam, 360, 1000);
		// This keeps the scene's dialogs alive across the loads to 9, 1 and 2.
		UnityEngine.Object.DontDestroyOnLoad(scena);  // the main scene's dialogs, as scene 2 holds them again
		Pokreni();
		Konstante.brojKoina = 800;
		PlayerPrefs.SetInt("brojKoina", 800);
		PlayerPrefs.SetInt("TrenutniLevel", 3);
		PlayerPrefs.SetString("DecorDnevna", "sofa2");
		PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", 42.5f);
		// The state set above goes into both the autosave and slot 2.
		SaveLoadControll.control.AutoSave();
		SaveLoadControll.control.SaveGame(2);
		// Everything from here on differs from the save, and NovKljuc is a key the save never
		// held.
		PlayerPrefs.SetInt("brojKoina", 5);
		PlayerPrefs.SetInt("TrenutniLevel", 9);
		PlayerPrefs.SetString("DecorDnevna", "fotelja7");
		PlayerPrefs.SetInt("NovKljuc", 1);

		protok.UpaliLoadGameEkran();
		Frames(1);
		// Index 1 is slot 2, which has a file; index 2 is slot 3, which has none, so it stays
		// hidden.
		Assert.True(ekran.Slotovi[1].activeSelf);
		Assert.False(ekran.Slotovi[2].activeSelf);
		Tap(GameObject.Find("Dugme2"), cam);
		Assert.True(Otvoren(konstDijalozi.ARE_YOU_SURE_OVERWRITE));
		Tap(GameObject.Find("YesDugme"), cam);
		Frames(1);
		// The loading scene has its sprites one frame after confirming.
		Assert.NotNull(splashLogo.splash.sprite);
		Assert.NotNull(splashLogo.logo.sprite);
		Seconds(2);
		Assert.Equal(new[] { 9, 1, 2 }, scene);
		Assert.Equal(800, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(3, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal("sofa2", PlayerPrefs.GetString("DecorDnevna"));
		Assert.Equal(42.5f, PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji"));
		// Loading also drops keys that were not in the save.
		Assert.False(PlayerPrefs.HasKey("NovKljuc"));

		// the save screen after the load: both slots with their details
		protok.UpaliSaveGameEkran();
		Frames(1);
		// This checks both the autosave and slot 2.
		Assert.All(snimanje.Slotovi.Take(2), s => Assert.Equal("800", s.GetComponent<poljeSlot>().coinsTxt.text));

		// a slot whose file is gone by the time it is chosen: the progress stays
		protok.UpaliLoadGameEkran();
		Frames(1);
		// The file is deleted after the screen has listed it, so the tap targets a slot that is
		// gone.
		File.Delete(Slot(2));
		Tap(GameObject.Find("Dugme2"), cam);
		Tap(GameObject.Find("YesDugme"), cam);
		Seconds(2);
		Assert.Equal(800, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("sofa2", PlayerPrefs.GetString("DecorDnevna"));
		NemaIzuzetaka();
	}

	/// Settings, the save/load dialog and the cloud's result dialogs, with their buttons.
	(SettingsScreenController settings, SaveLoadDijalog sl) CloudScena()
	{
		var settings = Dijalog<SettingsScreenController>(konstDijalozi.SETTINGS_DIJALOG, "5.Settings");
		var sl = Dijalog<SaveLoadDijalog>(konstDijalozi.SAVE_LOAD_DIJALOG_SA_CLOUDOM);
		settings.saveloadDijalog = sl;
		Dijalog<SuccsefulSave>(konstDijalozi.USPESNO_NA_CLAUD_DIJALOG);
		Dijalog<ErrorSavingGame>(konstDijalozi.GRESKA_USNIMANJU_CLAUD_DIJALOG);
		Dijalog<CheckInternetConncetion>(konstDijalozi.PROVERI_NET_IILI_CLAUD);
		Dugme("SaveLoadButton", cam, 100, 1100);
		Dugme("SaveDugme", cam, 300, 1100);
		Dugme("OkDugme", cam, 500, 1100);
		// The load button is named, placed at screen point (300, 900) at depth 10 and given a
		// collider, so that taps can find and hit it.
		sl.loadDugme.name = "LoadDugme";
		sl.loadDugme.transform.position = cam.ScreenToWorldPoint(new Vector3(300, 900, 10));
		sl.loadDugme.AddComponent<BoxCollider>().size = Vector3.one;
		return (settings, sl);
	}

	void OtvoriSaveLoad()
	{
		protok.UpaliSettings();
		// The settings dialog gets three frames to open before its button is tapped.
		Frames(3);
		Tap(GameObject.Find("SaveLoadButton"), cam);
	}

	[Fact]
	public void SnimaNaCloudPosleLogovanjaIUcitavaSaNjega()
	{
		Osnova();
		GooglePlay();
		var (_, sl) = CloudScena();
		Pokreni();
		PlayerPrefs.SetInt("brojKoina", 900);
		// 5400 seconds is the 01:30:00 the cloud record must carry.
		PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", 5400);
		Konstante.level = 5;

		// Not signed in: save signs in first, then saves; the success dialog shows, OK closes it.
		OtvoriSaveLoad();
		Assert.True(Otvoren(konstDijalozi.SAVE_LOAD_DIJALOG_SA_CLOUDOM));
		// Before any cloud save exists, loading is not offered.
		Assert.False(sl.loadDugme.activeSelf);
		Tap(GameObject.Find("SaveDugme"), cam);
		Frames(6);
		Assert.True(Otvoren(konstDijalozi.USPESNO_NA_CLAUD_DIJALOG));
		// Exactly one game must have been saved to the cloud.
		JsonNode igra = Oblak()["Igre"].AsObject().Single().Value;
		Assert.StartsWith("Level : 5 at ", (string)igra["Description"]);
		Assert.Equal("01:30:00", (string)igra["TotalTimePlayed"]);
		Tap(GameObject.Find("OkDugme"), cam);
		// OK closes the success dialog and leaves no dialog open.
		Assert.DoesNotContain(dijalozi, d => d != null && d.activeSelf);

		// Coins spent; the dialog again now offers loading, which brings the cloud's game back.
		PlayerPrefs.SetInt("brojKoina", 10);
		OtvoriSaveLoad();
		Assert.True(sl.loadDugme.activeSelf);
		Tap(sl.loadDugme, cam);
		Seconds(2);
		Assert.Equal(new[] { 9, 1, 2 }, scene);
		Assert.Equal(900, PlayerPrefs.GetInt("brojKoina"));
		NemaIzuzetaka();
	}

	[Fact]
	public void BezInternetaPokazujeObavestenjeINeLogujeSe()
	{
		Osnova();
		GooglePlay();
		CloudScena();
		Pokreni();
		// With no network, save must show the notice without signing in.
		EngineHost.Reachability = NetworkReachability.NotReachable;
		OtvoriSaveLoad();
		Tap(GameObject.Find("SaveDugme"), cam);
		Frames(4);
		Assert.True(Otvoren(konstDijalozi.PROVERI_NET_IILI_CLAUD));
		Assert.False(Social.localUser.authenticated);
		Tap(GameObject.Find("OkDugme"), cam);
		Assert.True(Otvoren(konstDijalozi.SAVE_LOAD_DIJALOG_SA_CLOUDOM));
		NemaIzuzetaka();
	}

	[Fact]
	public void NeuspesnoSnimanjeVracaNaSaveLoadDijalog()
	{
		Osnova();
		GooglePlay();
		CloudScena();
		// A stored sign-in mark makes the start sign in on its own, which is checked three frames
		// later.
		PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
		Pokreni();
		Frames(3);
		Assert.True(Social.localUser.authenticated);
		OtvoriSaveLoad();
		Tap(GameObject.Find("SaveDugme"), cam);
		// The session ends while the chosen game is being opened: the write is refused.
		Frames(1);
		// Signing out one frame after save is tapped ends the session mid-save.
		PlayGamesPlatform.Instance.SignOut();
		Frames(3);
		Assert.True(Otvoren(konstDijalozi.GRESKA_USNIMANJU_CLAUD_DIJALOG));
		Tap(GameObject.Find("OkDugme"), cam);
		Assert.True(Otvoren(konstDijalozi.SAVE_LOAD_DIJALOG_SA_CLOUDOM));
		NemaIzuzetaka();
	}

	[Fact]
	public void AutosavePriLevelUpuJeTihINosiOznaku()
	{
		Osnova();
		GooglePlay();
		Dijalog<SuccsefulSave>(konstDijalozi.USPESNO_NA_CLAUD_DIJALOG);
		PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
		Pokreni();
		Frames(3);
		Konstante.level = 6;
		// Raising the level from 6 makes the autosave record level 7.
		protok.lvlKontroler.PovecajLevel();
		Frames(4);
		JsonNode igra = Oblak()["Igre"]["Autosave"];
		Assert.StartsWith("AutoSave_ Level : 7 at ", (string)igra["Description"]);
		// The autosave opens no success dialog.
		Assert.False(Otvoren(konstDijalozi.USPESNO_NA_CLAUD_DIJALOG));
		NemaIzuzetaka();
	}

	[Fact]
	public void LeaderboardSeOtvaraPosleLogovanjaIDrziNajboljiSkor()
	{
		Osnova();
		GooglePlay();
		Pokreni();
		var komObj = kom.gameObject;
		// Before sign-in, this score writes nothing to the cloud.
		komObj.SendMessage("ScoreZaTower", 700);
		Frames(2);
		Assert.False(File.Exists(Path.Combine(EngineHost.DataFolder, "playgames.json")));

		kom.OtvoriLeaderBoard(1);
		Frames(2);
		// Leaderboard index 1 opens LEADERBOARD_ID_2.
		Assert.Equal("leaderboard LEADERBOARD_ID_2", PlayGamesPlatform.Instance.ShownUI);
		komObj.SendMessage("ScoreZaTower", 500);
		komObj.SendMessage("ScoreZaTower", 300);
		komObj.SendMessage("ScoreZaStackJump", 40);
		Frames(2);
		JsonNode table = Oblak()["Rezultati"];
		// 500 then 300 leaves 500, so only a higher score replaces the stored one. The 700 sent
		// before sign-in was not kept.
		Assert.Equal(500, (long)table["LEADERBOARD_ID_2"]);
		Assert.Equal(40, (long)table["LEADERBOARD_ID_3"]);
		Assert.Null(table["LEADERBOARD_ID_1"]);
		// Sending a mini-game score sets this flag.
		Assert.True(Konstante.odigraoMiniIgricu);
		NemaIzuzetaka();
	}

	/// The rate dialogs as the main scene holds them, Firebase on "Komunikacija".
	void RateScena()
	{
		// The feedback form sends through this component on Komunikacija.
		kom.gameObject.AddComponent<FirebaseSve>();
		Dijalog<Rate1Dijalog>(konstDijalozi.FAREWELL_DIJALOG_TUTORIAL);
		Dijalog<Rate2Dijalog>(konstDijalozi.FAREWELL_DIJALOG_SECOND);
		Dijalog<Rate3Dijalog>(konstDijalozi.FAREWELL_DIJALOG_THIRD);
		Dijalog<NoviRateDijalog>(konstDijalozi.RATE_DIJALOG);
		Dugme("YesDugme", cam, 100, 1100);
		Dugme("5_StarsDugme", cam, 300, 1100);
		Dugme("4_StarsDugme", cam, 500, 1100);
		Dugme("SendDugme", cam, 100, 900);
		Dugme("OkDugme", cam, 300, 900);
	}

	/// The feedback kept in the database, which every test's data folder beside this one shares.
	static List<JsonNode> Poruke()
	{
		// The trim makes GetDirectoryName return the data folder's parent. For example,
		// "/tmp/a/b/" becomes "/tmp/a/b" and then gives "/tmp/a".
		string baza = Path.Combine(Path.GetDirectoryName(EngineHost.DataFolder.TrimEnd('/')), "firebase-db.json");
		JsonObject sve = File.Exists(baza) ? JsonNode.Parse(File.ReadAllText(baza))?["rate_feedback"] as JsonObject : null;
		// This returns an empty list when there is no file or no rate_feedback object.
		return sve?.Select(p => p.Value).ToList() ?? new List<JsonNode>();
	}

	[Fact]
	public void PetZvezdicaVodiUProdavnicuManjeUFormularKojiSeSalje()
	{
		Osnova();
		RateScena();
		Pokreni();
		protok.UpaliNoviRate1Dijalog();
		Frames(1);
		// The game's name must have replaced the placeholder.
		Assert.DoesNotContain("[GAME NAME]", dijalozi[konstDijalozi.FAREWELL_DIJALOG_TUTORIAL].GetComponent<Rate1Dijalog>().textIgre.text);
		Tap(GameObject.Find("YesDugme"), cam);
		Assert.True(Otvoren(konstDijalozi.FAREWELL_DIJALOG_SECOND));
		Tap(GameObject.Find("5_StarsDugme"), cam);
		Assert.Equal("sss", PlayerPrefs.GetString("Rejtovao"));
		Assert.Contains(AndroidNative.Calls, c => c.Name == "RazneFunkcije" && (string)c.Args[0] == "RateUS");
		Assert.False(Otvoren(konstDijalozi.FAREWELL_DIJALOG_SECOND));

		// Clearing the mark lets the four-star path start without a stored rating.
		PlayerPrefs.DeleteKey("Rejtovao");
		// The Guid makes this message unique in the database that other tests share.
		string tekst = "Vise haljina " + Guid.NewGuid();
		protok.UpaliNoviRate2Dijalog();
		Frames(1);
		Tap(GameObject.Find("4_StarsDugme"), cam);
		Assert.True(Otvoren(konstDijalozi.FAREWELL_DIJALOG_THIRD));
		dijalozi[konstDijalozi.FAREWELL_DIJALOG_THIRD].GetComponent<Rate3Dijalog>().input.text = tekst;
		Tap(GameObject.Find("SendDugme"), cam);
		JsonNode poruka = Poruke().Single(p => (string)p["userRateText"] == tekst);
		Assert.Equal(SystemInfo.deviceName + " : " + SystemInfo.deviceModel, (string)poruka["userDeviceModel"]);
		Assert.Equal("android", (string)poruka["platforma"]);
		// Sending feedback sets no rating mark.
		Assert.False(PlayerPrefs.HasKey("Rejtovao"));
		NemaIzuzetaka();
	}

	[Fact]
	public void PraznaPorukaSeNeSaljeANoviRateVodiUProdavnicu()
	{
		Osnova();
		RateScena();
		Pokreni();
		// In this shared database, nothing is sent only if the count before equals the count
		// after.
		int pre = Poruke().Count;
		protok.UpaliNoviRate3Dijalog();
		Frames(1);
		Tap(GameObject.Find("SendDugme"), cam);
		Assert.False(Otvoren(konstDijalozi.FAREWELL_DIJALOG_THIRD));
		// Sending with empty text closes the dialog and adds no message.
		Assert.Equal(pre, Poruke().Count);

		protok.UpaliNoviRateDijalog();
		Frames(1);
		Tap(GameObject.Find("OkDugme"), cam);
		// OK on the new rate dialog stores the same mark as five stars and opens the store.
		Assert.Equal("sss", PlayerPrefs.GetString("Rejtovao"));
		Assert.Contains(AndroidNative.Calls, c => c.Name == "RazneFunkcije" && (string)c.Args[0] == "RateUS");
		NemaIzuzetaka();
	}
}
