/*
 * Drives the main scene, the tutorial and the pet-name screen through simulated taps, Escape
 * presses, pauses and waits. Each test then checks saved PlayerPrefs keys, static Konstante flags,
 * which rooms and dialogs are active, and which native calls were recorded. Most tests build the
 * scene in a fixed order: the returning-player keys with Igrao, the Komunikacija object with Kom,
 * the flow controller with Glavna, and the dialog scripts with Dijalog. After that, Samo puts
 * every other game script to sleep, and only then does Pokreni start the scene. The kp field is
 * shared by these helpers, so Glavna must run before Dijalog, Sobe or OtvorenDijalog.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// The main scene's flow, settings, language, notifications, quit, about and the update check.
public class GlavnaScenaTests : IgraTest
{
	/// The sound list the scene holds: every slot the scripts play by number.
	void Zvuk()
	{
		var z = Napravi<KontrolaZvuka>();
		// Fills 130 empty sound entries, so any slot number from 0 to 129 that a script plays has
		// an entry to index.
		z.sviZvuci = Enumerable.Range(0, 130).Select(_ => new KontrolaZvuka.Zvuci()).ToArray();
	}

	/// The object "Komunikacija" as scene 0 holds it, with its loader and the update helper.
	Komunikacija Kom(bool vecRadi = false)
	{
		// ProveraNoveVerzije passes true, and then only waits, with no Pokreni, before it checks
		// the version that Komunikacija fetched.
		GameObject g = vecRadi ? new GameObject("Komunikacija") : Obj("Komunikacija");
		GameObject loader = Obj("loader", g);
		loader.SetActive(false);
		var k = g.AddComponent<Komunikacija>();
		k.loader = loader;
		k.gplaySkripta = g.AddComponent<GPlaySkripta>();
		g.AddComponent<ForcedUpdateHelper>();
		return k;
	}

	/// <summary>
	/// Glavna sets this field, and Dijalog, OtvorenDijalog, Samo and Sobe read it. It stays null in
	/// tests that never call Glavna, and then Samo keeps awake only the types it is given.
	/// </summary>
	KontrolaProtokaKrozEkrane kp;

	/// The main scene's flow controller with what it switches: 3D rooms, HUD rooms, full screens and dialogs,
	/// the pet's animations and needs, the bubbles, the level and the coins.
	KontrolaProtokaKrozEkrane Glavna()
	{
		// The keys are the names of the arrays built next. With 15 rooms, index 14 (the room the
		// first photo dialog leads to) is the last, and full screen 4 and the dialog constants
		// must fall below these counts.
		duzine["dijaloziSvi"] = 53; duzine["sobe3D"] = 15; duzine["sobe2D"] = 15; duzine["ekraniFullScreen"] = 17;
		Zvuk();
		kp = Napravi<KontrolaProtokaKrozEkrane>();
		kp.kontrolaDnagrada = null;
		kp.animacije.niz_animacija = new KontrolaAnimacija.ElementList();
		// Gives 52 animation entries, each numbered by its own index and none blocking clicks, so
		// any animation number below 52 can be played.
		for (int i = 0; i < 52; i++) kp.animacije.niz_animacija.Add(new KontrolaAnimacija.Animacija { brojka_animacije = i, blokirajKlik = false });
		var en = kp.energije;
		// The energy controller updates four room buttons, each a fresh DugmeSobe. Sobe later
		// hands these same four, in this order, to the room scripts as stanjeDugmeta.
		en.dnevnaDugme = DugmeSobe(); en.kuhinjaDugme = DugmeSobe(); en.kupatiloDugme = DugmeSobe(); en.spavacaDugme = DugmeSobe();
		en.kontrolaNotif.gameObject.AddComponent<Emojis>();
		// Everything starts inactive, so whatever is active after Pokreni was switched on by the
		// controller itself.
		foreach (GameObject g in kp.dijalozi.dijaloziSvi.Concat(kp.ekrani3d.sobe3D).Concat(kp.hudEkrani.sobe2D).Concat(kp.fullscreenEkrani.ekraniFullScreen)) g.SetActive(false);
		foreach (Component c in new Component[] { en.kontrolaNotif, kp.coinsKontroler, kp.lvlKontroler, kp.kontrolaBubbles, kp.animacije }) Popuni(c, 0);
		// Every GameObject field of KontrolaAnimacija whose name contains "Dugme" gets an
		// Animator.
		foreach (FieldInfo f in typeof(KontrolaAnimacija).GetFields())
			if (f.Name.Contains("Dugme") && f.GetValue(kp.animacije) is GameObject dugme) dugme.AddComponent<Animator>();
		return kp;
	}

	/// The script T on dialog number i, its fields filled as the scene fills them.
	T Dijalog<T>(int i) where T : Component
	{
		// Index i must be below the 53 dialogs set in Glavna.
		T d = kp.dijalozi.dijaloziSvi[i].AddComponent<T>();
		Popuni(d, 0);
		return d;
	}

	/// <summary>
	/// Returns null when no dialog is active. SingleOrDefault throws if two are active, so each
	/// check through this property also asserts that at most one dialog is open.
	/// </summary>
	GameObject OtvorenDijalog => kp.dijalozi.dijaloziSvi.SingleOrDefault(d => d.activeSelf);

	/// Leaves awake only the scripts of these types (and what holds them): the rest of the scene sleeps.
	void Samo(params Type[] zivi)
	{
		// When the main controller exists, its own controllers are added to the kept types, so the
		// flow keeps working around the scripts under test.
		if (kp != null) zivi = zivi.Concat(new[] { typeof(KontrolaProtokaKrozEkrane), typeof(KontrolaEkrana3D), typeof(KontrolaEkranaHUD),
			typeof(KontrolaFullScreenEkrana), typeof(KontrolaDijaloga), typeof(KontrolaAnimacija), typeof(KontrolaEnergija),
			typeof(KontrolaZvuka), typeof(KontrolaNotifikacija), typeof(CoinsKontroler), typeof(KontrolaBubbles), typeof(Komunikacija) }).ToArray();
		// A game script's object is deactivated unless its type is kept or some script on that
		// object or below it is kept. This spares the parents of kept scripts. Scripts from other
		// assemblies are never switched off.
		foreach (var m in scena.GetComponentsInChildren<MonoBehaviour>(true))
			if (m.GetType().Assembly == typeof(Komunikacija).Assembly && !zivi.Contains(m.GetType())
				&& !m.GetComponentsInChildren<MonoBehaviour>(true).Any(d => zivi.Contains(d.GetType())))
				m.gameObject.SetActive(false);
		// A script with a public catArray field that is still null gets an empty array of the
		// field's element type. Code that loops over it then sees zero categories instead of null.
		foreach (var m in scena.GetComponentsInChildren<MonoBehaviour>(true))
			if (m.GetType().GetField("catArray") is FieldInfo f && f.GetValue(m) == null)
				f.SetValue(m, Array.CreateInstance(f.FieldType.GetElementType(), 0));
	}

	/// A player who has played before: the first start's keys are saved.
	static void Igrao()
	{
		// brojKoina 3000 is the baseline that OtvaranjeGlavneScene compares coins against.
		// OstavljenDaSpava "ne" starts the pet as not left asleep.
		PlayerPrefs.SetInt("Sesija", 2);
		PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
		PlayerPrefs.SetString("PrviPut", "sad");
		PlayerPrefs.SetString("PrviPhotoShooting", "sss");
		PlayerPrefs.SetInt("brojKoina", 3000);
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
	}

	static void Escape()
	{
		// The key is held for one frame and released on the next, so a single key-down is seen.
		Input.SetKey(KeyCode.Escape, true); Frames(1);
		Input.SetKey(KeyCode.Escape, false); Frames(1);
	}

	/// <summary>
	/// When no arg is given, any call with that name counts. Otherwise the arg must be among the
	/// call's arguments.
	/// </summary>
	static bool Pozvan(string ime, object arg = null) =>
		AndroidNative.Calls.Any(c => c.Name == ime && (arg == null || c.Args.Contains(arg)));

	[Fact]
	public void ImeLjubimca()
	{
		Zvuk();
		PlayerPrefs.SetString("imeAvatara", "Rex");
		var ime = Napravi<NameYourPat>();
		// The loader starts hidden, so seeing it active later shows that OK, and separately
		// Escape, moved on.
		ime.loader.SetActive(false);
		Pokreni();
		// The field starts with the saved name.
		Assert.Equal("Rex", ime.inputField.text);
		ime.inputField.text = "Bobi";
		Tap(Dugme("OkDugme", ime.HudCamera), ime.HudCamera);
		Seconds(0.2f);
		Assert.Equal("Bobi", PlayerPrefs.GetString("imeAvatara"));
		Assert.True(Konstante.posleTutorijaFlag);
		Assert.True(ime.loader.activeSelf);

		ime.loader.SetActive(false);
		Escape();
		Assert.True(ime.loader.activeSelf);
		NemaIzuzetaka();
	}

	[Theory]
	[InlineData("druga", 0, -1)]
	[InlineData("spava", 3, -1)]
	[InlineData("izNotifikacije", 1, -1)]
	[InlineData("posle8Dana", 0, konstDijalozi.REWARD_DIJALOG)]
	[InlineData("prva", 0, konstDijalozi.DIJALOG_PRVI_PUT_POSLE_FOTO_SHOOTING)]
	[InlineData("volume", 0, konstDijalozi.VOLUME_IZBORNIK)]
	[InlineData("izMiniIgrica", 0, -1)]
	public void OtvaranjeGlavneScene(string slucaj, int soba, int dijalog)
	{
		// Only "prva" skips the saved keys, so the scene sees a first start and opens the
		// first-photo dialog.
		if (slucaj != "prva") Igrao();
		if (slucaj == "spava") PlayerPrefs.SetString("OstavljenDaSpava", "da");
		if (slucaj == "posle8Dana")
		{
			PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
			// An exit time 8 days back, stored as a DateTime.ToBinary string, leads to the reward
			// dialog and 200 extra coins: 3000 becomes 3200.
			PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddDays(-8).ToBinary().ToString());
		}
		Konstante.izMiniIgrica = slucaj == "izMiniIgrica";
		Kom();
		Glavna();
		var prvi = Dijalog<PrviFotoShootingDijalog>(konstDijalozi.DIJALOG_PRVI_PUT_POSLE_FOTO_SHOOTING);
		Dijalog<VolumeAndoridDijalog>(konstDijalozi.VOLUME_IZBORNIK);
		Samo(typeof(PrviFotoShootingDijalog), typeof(VolumeAndoridDijalog));
		// This is sent before Pokreni, so the startup picks the kitchen, room 1, instead of the
		// living room.
		if (slucaj == "izNotifikacije") EngineHost.SendMessageTo("Komunikacija", "PodesiKojuSobuUpaliti", "kuhinjaSoba");
		// With this message sent before start, the volume dialog opens and PrikazaoVolumeDijalog
		// is saved.
		if (slucaj == "volume") EngineHost.SendMessageTo("Komunikacija", "UpaliIgru", "pali");
		Pokreni();
		Frames(1);

		// Expected rooms by case: "spava" gives the bedroom (3), a notification gives the kitchen
		// (1), and every other case gives the living room (0). Coming from the mini-games shows
		// full screen 4 instead of a 3D room.
		Assert.Equal(soba, Konstante.kojaSoba);
		Assert.Equal(slucaj != "izMiniIgrica", kp.ekrani3d.sobe3D[soba].activeSelf);
		Assert.Equal(slucaj == "izMiniIgrica", kp.fullscreenEkrani.ekraniFullScreen[4].activeSelf);
		Assert.Equal(slucaj == "spava", Konstante.spavaAvatar);
		Assert.Equal(dijalog < 0 ? null : kp.dijalozi.dijaloziSvi[dijalog], OtvorenDijalog);
		Assert.Equal(slucaj == "posle8Dana" ? 3200 : 3000, PlayerPrefs.GetInt("brojKoina"));
		if (slucaj == "posle8Dana") Assert.Equal("+200", kp.rewardText.text);
		if (slucaj == "volume") Assert.True(PlayerPrefs.HasKey("PrikazaoVolumeDijalog"));
		if (slucaj == "prva")
		{
			// OK on the first-photo dialog moves to room 14, the last of the 15 rooms.
			Tap(Dugme("OkDugme", prvi.HudCamera), prvi.HudCamera);
			Assert.Equal(14, Konstante.kojaSoba);
		}
		NemaIzuzetaka();
	}

	[Fact]
	public void IzlazIzIgre()
	{
		Igrao();
		Kom();
		Glavna();
		var quit = Dijalog<QuitDijalog>(konstDijalozi.QUIT_GAME);
		Samo(typeof(QuitDijalog));
		Pokreni();
		Camera cam = quit.HudCamera;
		GameObject ne = Dugme("NoDugme", cam, 100), x = Dugme("xDugme", cam, 200), da = Dugme("YesDugme", cam, 300);

		// No and x each close the quit dialog without asking to quit. Each tap needs the dialog
		// reopened first.
		kp.UpaliQuitDijalog();
		Tap(ne, cam);
		Assert.Null(OtvorenDijalog);
		kp.UpaliQuitDijalog();
		Tap(x, cam);
		Assert.Null(OtvorenDijalog);
		Assert.False(Application.QuitRequested);

		// The pet is asleep and the living-room energy is lowered before Yes. Quitting must save
		// the sleep flag, that energy, the exit time, and schedule a standard notification.
		Konstante.spavaAvatar = true;
		kp.energije.SmanjiEnergijuDnevna(30);
		kp.UpaliQuitDijalog();
		Tap(da, cam);
		Assert.True(Application.QuitRequested);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(kp.energije.VratiEnergijuDnevna(), PlayerPrefs.GetInt("EnergijaSobaIgra"));
		Assert.True(PlayerPrefs.HasKey("StaroVremeIzlaz"));
		Assert.True(Pozvan("NotifikacijaStandardna"));
		NemaIzuzetaka();
	}

	[Fact]
	public void Podesavanja()
	{
		Igrao();
		Kom();
		Glavna();
		var set = Dijalog<SettingsScreenController>(konstDijalozi.SETTINGS_DIJALOG);
		Samo(typeof(SettingsScreenController));
		Pokreni();
		Camera cam = set.HudCamera;
		GameObject zvuk = Dugme("SoundButton", cam, 100), notif = Dugme("NotificationButton", cam, 200), ok = Dugme("OKSettingsDugme", cam, 300);

		// Music starts on, so its check mark is shown.
		kp.UpaliSettings();
		Assert.True(set.checkMuzika.activeSelf);
		Tap(zvuk, cam);
		// A value of 2 in MuzikaOn means off: the listener volume drops to 0 and the music flag
		// clears. NotificationOn works the same way.
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Konstante.muzika);
		Assert.False(set.checkMuzika.activeSelf);
		Tap(notif, cam);
		Assert.Equal(2, PlayerPrefs.GetInt("NotificationOn"));
		Assert.False(Konstante.notifDozvojene);
		set.input.text = "Luna";
		Tap(ok, cam);
		Assert.Equal("Luna", PlayerPrefs.GetString("imeAvatara"));
		Assert.Null(OtvorenDijalog);

		// Open again: notifications are off, so they are cancelled; sound back on; the language dialog.
		AndroidNative.Calls.Clear();
		kp.UpaliSettings();
		Assert.True(Pozvan("BrisiSveNotifikacije"));
		// The name field is reloaded from the saved "Luna".
		Assert.Equal("Luna", set.input.text);
		Tap(zvuk, cam);
		Assert.Equal(1f, AudioListener.volume);
		Tap(Dugme("LanguageButton", cam, 400), cam);
		Assert.Same(kp.dijalozi.dijaloziSvi[konstDijalozi.PROMENA_JEZIKA], OtvorenDijalog);
		NemaIzuzetaka();
	}

	static string Tekst(string jezik, int i)
	{
		var xml = new System.Xml.XmlDocument();
		xml.Load(Path.Combine(EngineHost.ResourcesFolder, "Lokalizacija/Interfejs/" + jezik + ".xml"));
		// Returns the inner text of child i under the document's first node in that language's
		// interface file, so checks compare against the file itself.
		return xml.FirstChild.ChildNodes[i].InnerText;
	}

	[Fact]
	public void PromenaJezika()
	{
		// 26 flag entries.
		duzine["zastaveDrzava"] = 26;
		Igrao();
		Glavna();
		var jezik = Dijalog<JezikDijalog>(konstDijalozi.PROMENA_JEZIKA);
		var tekstovi = jezik.gameObject.AddComponent<xmlParserUIText>();
		Popuni(tekstovi, 0);
		Text naslov = Obj("Naslov", jezik.gameObject).AddComponent<Text>();
		// Binds the title to text 208, so the shown title can be compared with each language
		// file's entry 208.
		tekstovi.texts = new[] { new xmlParserUIText.Texts { textTransform = naslov.transform, xmlIndex = 208 } };
		Samo(typeof(JezikDijalog), typeof(xmlParserUIText));
		Pokreni();
		Camera cam = jezik.HudCamera;

		kp.PromenaJezikaDijalog();
		Assert.Equal(Tekst("Engleski", 208), naslov.text);
		// Button 6 picks Arapski and keeps the standard font. The dialog then hands back to
		// settings.
		Tap(Dugme("JezikDugme6", cam, 100), cam);
		Assert.Equal("Arapski", PlayerPrefs.GetString("jezik"));
		Assert.Equal(Tekst("Arapski", 208), naslov.text);
		Assert.NotEqual(Tekst("Engleski", 208), naslov.text);
		Assert.Same(tekstovi.StandardFont, naslov.font);
		Assert.Same(kp.dijalozi.dijaloziSvi[konstDijalozi.SETTINGS_DIJALOG], OtvorenDijalog);

		kp.PromenaJezikaDijalog();
		// Button 1 picks Francuski, which switches the title to the special font.
		Tap(Dugme("JezikDugme1", cam, 200), cam);
		Assert.Equal("Francuski", PlayerPrefs.GetString("jezik"));
		Assert.Equal(Tekst("Francuski", 208), naslov.text);
		Assert.Same(tekstovi.specijalniFont, naslov.font);
		NemaIzuzetaka();
	}

	[Fact]
	public void ODeveloperuIPravnoIPodrska()
	{
		Igrao();
		Kom();
		Glavna();
		var about = Dijalog<AboutDeveloper>(konstDijalozi.ABOUT_DEVELOPER_EKRAN);
		var legal = Dijalog<LegalAndSuppportDijalog>(konstDijalozi.LEGAL_SUPPORT_DIALOG_POZADI);
		Samo(typeof(AboutDeveloper), typeof(LegalAndSuppportDijalog));
		Pokreni();
		Camera cam = about.HudCamera, lcam = legal.HudCamera;

		// The legal dialog's privacy button calls the native RazneFunkcije with "PrivacyPolicy",
		// and About opens the about dialog.
		kp.LegalSupportDijalog();
		Tap(Dugme("PrivacyDugme", lcam, 100), lcam);
		Assert.True(Pozvan("RazneFunkcije", "PrivacyPolicy"));
		Tap(Dugme("AboutDugme", lcam, 200), lcam);
		Assert.Same(kp.dijalozi.dijaloziSvi[konstDijalozi.ABOUT_DEVELOPER_EKRAN], OtvorenDijalog);
		Assert.True(about.rateUsDugme.activeSelf);
		// No update was found in this test, so the "not available" update button is the one shown.
		Assert.True(about.updateDugmeNeDostupno.activeSelf);

		Tap(Dugme("WebDugme", cam, 100), cam);
		Assert.Contains("https://www.taldevo.example/", Application.OpenedUrls);
		Tap(Dugme("MailDugme", cam, 200), cam);
		Assert.True(Pozvan("RazneFunkcije", "ContactUs"));
		Tap(Dugme("RateUsDugme", cam, 300), cam);
		Assert.True(Pozvan("RazneFunkcije", "RateUS"));
		// Rating saves Rejtovao. Reopening About after that hides the rate-us button.
		Assert.True(PlayerPrefs.HasKey("Rejtovao"));
		Tap(Dugme("CloseDuggme", cam, 400), cam);
		Assert.Same(kp.dijalozi.dijaloziSvi[konstDijalozi.LEGAL_SUPPORT_DIALOG_POZADI], OtvorenDijalog);

		kp.UpaliAboutDeveloper();
		Assert.False(about.rateUsDugme.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void PodsetniciNaPauzi()
	{
		Igrao();
		// The daily bonus comes back at about 03:xx tomorrow; the special offer is due on Friday at 23:59.
		int sati = 24 - (int)(DateTime.Today.AddDays(1).AddHours(3.5) - DateTime.Now).TotalHours;
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.AddHours(-sati).AddMinutes(-1).ToBinary().ToString());
		Kom();
		Glavna();
		Samo();
		Pokreni();
		AndroidNative.Calls.Clear();
		// Notification delays are counted from this moment, so Kad adds each call's seconds to it.
		DateTime pauza = DateTime.Now;
		EngineHost.ApplicationPause(true);

		var notif = AndroidNative.Calls.Where(c => c.Name == "NotifikacijaStandardna").ToList();
		// The game sends whole seconds, cut down: a time is at most a second past what this gives.
		DateTime Kad(AndroidNative.Poziv c) => pauza.AddSeconds((int)c.Args[2]);
		// The two calls are picked out by their second argument. Exactly one of each must exist.
		AndroidNative.Poziv ponuda = notif.Single(c => (int)c.Args[1] == 107), bonus = notif.Single(c => (int)c.Args[1] == 121);
		DateTime petak = DateTime.Today;
		while (petak.DayOfWeek != DayOfWeek.Friday) petak = petak.AddDays(1);
		// Petak is today when today is Friday. Both reminders fall in the quiet hours and are
		// expected the next morning at 9: Saturday for the offer and tomorrow for the bonus.
		Assert.Equal((petak.AddDays(1), 9), (Kad(ponuda).Date, Kad(ponuda).Hour));
		Assert.Equal((DateTime.Today.AddDays(1), 9), (Kad(bonus).Date, Kad(bonus).Hour));
		Assert.StartsWith("💎 ", (string)ponuda.Args[0]);
		Assert.EndsWith(" 🎉", (string)ponuda.Args[0]);
		Assert.Contains("offer", (string)ponuda.Args[0]);
		// Those kept out of the quiet hours (the reminders after 10, 14 and 30 days are not).
		Assert.All(notif.Where(c => (int)c.Args[1] > 103), c => Assert.InRange(Kad(c).TimeOfDay, new TimeSpan(8, 59, 59), new TimeSpan(22, 0, 0)));
		// A pause also cancels all earlier notifications.
		Assert.True(Pozvan("BrisiSveNotifikacije"));
		NemaIzuzetaka();
	}

	[Fact]
	public void BezPodsetnikaKadSuIskljuceni()
	{
		Igrao();
		// A value of 2 means notifications are off. The pause then only cancels and schedules
		// nothing.
		PlayerPrefs.SetInt("NotificationOn", 2);
		Kom();
		Glavna();
		Samo();
		Pokreni();
		EngineHost.ApplicationPause(true);
		Assert.True(Pozvan("BrisiSveNotifikacije"));
		Assert.False(Pozvan("NotifikacijaStandardna"));
		NemaIzuzetaka();
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(1, false)]
	public void ProveraNoveVerzije(int verzija, bool imaUpdate)
	{
		string json = Path.Combine(folder, "app_version.json");
		Directory.CreateDirectory(folder);
		File.WriteAllText(json, "{\"app_version_goole_play\": " + verzija + "}");
		// The address is mapped to the local file so the version request reads it. The finally
		// block removes the mapping so no later test sees it.
		const string adresa = "https://updates.example/forcedUpdateJson/app_version.json";
		WWW.UrlMap[adresa] = json;
		try
		{
			Igrao();
			Kom(true);
			Seconds(0.5f);
			// The installed version is 1. A published 5 means an update, and a published 1 does
			// not.
			Assert.Equal(1, Konstante.trenutnaVerzijaIgre);
			Assert.Equal(imaUpdate, Konstante.imaUpdate);

			Glavna();
			var dijalog = Dijalog<SoftwareCheck>(konstDijalozi.OBAVESTENJE_O_UPDATE_TU);
			Samo(typeof(SoftwareCheck));
			Pokreni();
			Frames(1);
			// The update dialog opens at start only when an update was found.
			Assert.Equal(imaUpdate ? dijalog.gameObject : null, OtvorenDijalog);
			if (!imaUpdate) return;
			Tap(Dugme("DugmeUpdateGame", dijalog.HudCamera), dijalog.HudCamera);
			// The update button opens the store through the same native RateUS call. The dialog
			// has closed after 1.1 s.
			Assert.True(Pozvan("RazneFunkcije", "RateUS"));
			Seconds(1.1f);
			Assert.Null(OtvorenDijalog);
			NemaIzuzetaka();
		}
		finally { WWW.UrlMap.Remove(adresa); }
	}

	/// The four rooms' scripts on their HUD screens (returns their HUD cameras); each room's decor has two free styles.
	Camera[] Sobe()
	{
		Camera Soba<S>(int i) where S : Component
		{
			// The scene's one room script: the one other scripts point at (Napravi made it bare), else a new one.
			S s = scena.GetComponentInChildren<S>(true) ?? Napravi<S>(parent: kp.hudEkrani.sobe2D[i]);
			s.transform.SetParent(kp.hudEkrani.sobe2D[i].transform, false);
			// Room i gets the i-th energy button from Glavna, in the order living room, kitchen,
			// bathroom, bedroom.
			Set(s, "stanjeDugmeta", new[] { kp.energije.dnevnaDugme, kp.energije.kuhinjaDugme, kp.energije.kupatiloDugme, kp.energije.spavacaDugme }[i]);
			Popuni(s, 1);
			foreach (FieldInfo f in typeof(S).GetFields())
				if (f.FieldType.Name.StartsWith("Decor") && f.GetValue(s) is Component l) { Popuni(l, 0); Kategorija(l, new[] { (1, 0, 0, 0f), (1, 0, 0, 0f) }); }
			// The HUD camera is read by reflection, because S is only known to be a Component.
			return (Camera)typeof(S).GetField("HudCamera").GetValue(s);
		}
		var kamere = new[] { Soba<DnevnaSoba>(0), Soba<KuhinjaSoba>(1), Soba<KupatiloSoba>(2), Soba<SpavacaSoba>(3) };
		// The bedroom also carries the video button script.
		var video = kp.hudEkrani.sobe2D[3].GetComponentInChildren<SpavacaSoba>(true).gameObject.AddComponent<podesavajDugmeZaVideo>();
		Popuni(video, 0);
		Popuni(kp.animacije.logicDressUp, 0);
		// Dress-up gets one category with an empty element list.
		kp.animacije.logicDressUp.catArray = new[] { new DressCharacter.Category { elements = new DressCharacter.ElementList() } };
		// Keeps the rooms, their decor, settings and quit awake. Calling this again after an
		// earlier Samo keeps the same scripts.
		Samo(typeof(DnevnaSoba), typeof(KuhinjaSoba), typeof(KupatiloSoba), typeof(SpavacaSoba), typeof(DecorDnevna), typeof(DecorKuhinja),
			typeof(DecorKupatilo), typeof(DecorSpavaca), typeof(SettingsScreenController), typeof(QuitDijalog));
		return kamere;
	}

	[Fact]
	public void KrozSobeIEkrane()
	{
		Igrao();
		Kom();
		Glavna();
		var set = Dijalog<SettingsScreenController>(konstDijalozi.SETTINGS_DIJALOG);
		Camera[] k = Sobe();
		Pokreni();
		GameObject[] hud = kp.hudEkrani.sobe2D, sobe = kp.ekrani3d.sobe3D;
		int n = 0;
		// Each click raises n, so the buttons get 50, 110, 170 and so on as their third argument,
		// all at 100.
		void Klik(int soba, string dugme) => Tap(Dugme(dugme, k[soba], 50 + 60 * n++, 100), k[soba]);

		// The room buttons: living room → kitchen → bathroom → bedroom → back.
		Klik(0, "KuhinjaSobaDugme");
		Assert.Equal((1, 0), (Konstante.kojaSoba, Konstante.prethodnaSoba));
		Klik(1, "KupatiloSobaDugme");
		Assert.Equal((2, 1), (Konstante.kojaSoba, Konstante.prethodnaSoba));
		Klik(2, "SpavacaSobaDugme");
		Assert.Equal((3, 2), (Konstante.kojaSoba, Konstante.prethodnaSoba));
		Assert.True(hud[3].activeSelf && sobe[3].activeSelf && kp.ekrani3d.sve3D.activeSelf && kp.ZajednickoZaSobe.activeSelf);
		// Switching rooms leaves exactly one HUD room and one 3D room active.
		Assert.Single(hud, h => h.activeSelf);
		Assert.Single(sobe, h => h.activeSelf);
		Klik(3, "DnevnaSobaDugme");
		Assert.Equal((0, 3), (Konstante.kojaSoba, Konstante.prethodnaSoba));
		Assert.True(hud[0].activeSelf && sobe[0].activeSelf && !hud[3].activeSelf);

		// Settings: while the dialog is open the room's buttons do nothing; its OK closes it.
		Klik(0, "SettingsDugme");
		Assert.Same(kp.dijalozi.dijaloziSvi[konstDijalozi.SETTINGS_DIJALOG], OtvorenDijalog);
		// An open dialog sets dialogActive, and the room button tapped next is ignored: the room
		// stays 0.
		Assert.True(Konstante.dialogActive);
		Klik(0, "KupatiloSobaDugme");
		Assert.Equal(0, Konstante.kojaSoba);
		Tap(Dugme("OKSettingsDugme", set.HudCamera), set.HudCamera);
		Assert.Null(OtvorenDijalog);
		Klik(0, "KupatiloSobaDugme");
		Assert.Equal(2, Konstante.kojaSoba);

		// A full screen: the mini-games list hides the rooms and their HUD.
		Klik(2, "MiniGamesDugme");
		Assert.True(kp.fullscreenEkrani.ekraniFullScreen[4].activeSelf);
		// Full screen 4 hides the shared 3D parent, the shared room parent and every HUD room.
		Assert.False(kp.ekrani3d.sve3D.activeSelf || kp.ZajednickoZaSobe.activeSelf || hud.Any(h => h.activeSelf));
		NemaIzuzetaka();
	}

	[Fact]
	public void TasterNazadUSobi()
	{
		Igrao();
		Kom();
		Glavna();
		Camera cam = Dijalog<QuitDijalog>(konstDijalozi.QUIT_GAME).HudCamera;
		Sobe();
		Pokreni();

		// In a room Back asks whether to quit.
		kp.UpaliSobuKuhinju();
		// In the kitchen, Escape opens the quit dialog rather than quitting.
		Escape();
		Assert.Same(kp.dijalozi.dijaloziSvi[konstDijalozi.QUIT_GAME], OtvorenDijalog);
		Tap(Dugme("NoDugme", cam), cam);
		Assert.Null(OtvorenDijalog);
		Assert.False(Application.QuitRequested);
		// With the pet asleep in the bedroom, Back leaves the game safely at once.
		kp.UpaliSobuSpavacu();
		Konstante.spavaAvatar = true;
		// In the bedroom with the pet asleep, Escape quits with no dialog and saves "da" for
		// OstavljenDaSpava.
		Escape();
		Assert.Null(OtvorenDijalog);
		Assert.True(Application.QuitRequested);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		NemaIzuzetaka();
	}

	[Fact]
	public void TasterNazadUDijalogu()
	{
		Igrao();
		Kom();
		Glavna();
		Dijalog<QuitDijalog>(konstDijalozi.QUIT_GAME);
		Dijalog<SettingsScreenController>(konstDijalozi.SETTINGS_DIJALOG).input.text = "Mrvica";
		Dijalog<JezikDijalog>(konstDijalozi.PROMENA_JEZIKA);
		Samo(typeof(QuitDijalog), typeof(SettingsScreenController), typeof(JezikDijalog));
		Pokreni();

		// With an interstitial shown, Back only asks the native side to hide it.
		Konstante.Chartboost = true;
		kp.UpaliQuitDijalog();
		// Clearing after opening leaves only what Escape itself calls.
		AndroidNative.Calls.Clear();
		Escape();
		Assert.True(Pozvan("SkloniChartboost"));
		Assert.Same(kp.dijalozi.dijaloziSvi[konstDijalozi.QUIT_GAME], OtvorenDijalog);

		Konstante.Chartboost = false;
		// With the interstitial gone, Escape closes the quit dialog.
		Escape();
		Assert.Null(OtvorenDijalog);
		// The language dialog goes back to settings, settings closes.
		kp.PromenaJezikaDijalog();
		// Escape in the language dialog reopens settings. A second Escape closes settings without
		// quitting.
		Escape();
		Assert.Same(kp.dijalozi.dijaloziSvi[konstDijalozi.SETTINGS_DIJALOG], OtvorenDijalog);
		Escape();
		Assert.Null(OtvorenDijalog);
		Assert.False(Application.QuitRequested);
		NemaIzuzetaka();
	}

	[Fact]
	public void Tutorijal()
	{
		// The tutorial uses five rooms. Index 4 is the teeth room, on both the HUD and 3D sides.
		duzine["sobe3D"] = 5; duzine["sobe2D"] = 5;
		Zvuk();
		var tut = Napravi<KontrolaProtokaKrozEkraneTut>();
		tut.lodaer.SetActive(false);
		foreach (GameObject g in tut.ekrani3d.sobe3D.Concat(tut.hudEkrani.sobe2D)) g.SetActive(false);
		tut.animacije.niz_animacija = new KontrolaAnimacija.ElementList();
		for (int i = 0; i < 52; i++) tut.animacije.niz_animacija.Add(new KontrolaAnimacija.Animacija { brojka_animacije = i, blokirajKlik = false });
		Popuni(tut.animacije, 0);
		foreach (FieldInfo f in typeof(KontrolaAnimacija).GetFields())
			if (f.Name.Contains("Dugme") && f.GetValue(tut.animacije) is GameObject dugme) dugme.AddComponent<Animator>();
		var dnevna = tut.hudEkrani.sobe2D[0].AddComponent<DnevnaSobaTut>();
		Popuni(dnevna, 1);
		Popuni(dnevna.porukaMaziMe, 0);
		var en = dnevna.energije;
		en.dnevnaDugme = DugmeSobe(); en.kuhinjaDugme = DugmeSobe(); en.kupatiloDugme = DugmeSobe(); en.spavacaDugme = DugmeSobe();
		// The tutorial's energy controller is renamed and moved to the scene root.
		en.name = "KontrolaEnergija";
		en.transform.SetParent(scena.transform);
		// The kitchen, the bathroom, and the teeth room (its HUD, and the brushing on its 3D room).
		T Na<T>(GameObject g) where T : Component { T c = g.AddComponent<T>(); Popuni(c, 1); return c; }
		var kuhinja = Na<KuhinjaSobaTut>(tut.hudEkrani.sobe2D[1]);
		var kupatilo = Na<KupatiloSobaTut>(tut.hudEkrani.sobe2D[2]);
		var pranje = Na<PranjeZubaSobaTut>(tut.hudEkrani.sobe2D[4]);
		var zubi = Na<KontrolaPranjaZubaTut>(tut.ekrani3d.sobe3D[4]);
		Napravi<KontrolaStrokeNaZubima>();
		// The two glass helpers point at the brush and the straw.
		Napravi<zalepiLevoCasa>(parent: zubi.gameObject).cetkica = zubi.CetkicaCelaTransform;
		Napravi<ZalepiDesnoCasa>(parent: zubi.gameObject).cetkica = zubi.SisaljkaCelaTransform;
		// Each tool gets a "Model" child and an Animator.
		foreach (Transform alat in new[] { zubi.CetkicaCelaTransform, zubi.SisaljkaCelaTransform }) { Obj("Model", alat.gameObject); alat.gameObject.AddComponent<Animator>(); }
		zubi.vrhCetkice.SetParent(zubi.CetkicaCelaTransform, false);
		Camera zc = zubi.HudCamera;
		// The mouth sits at screen point 360,640, where the brushing strokes below are aimed, and
		// is moved 5 units deeper along z.
		GameObject usta = Dugme("UstaKol", zc, 360, 640);
		usta.transform.position += new Vector3(0, 0, 5);
		Samo(typeof(KontrolaProtokaKrozEkraneTut), typeof(KontrolaEkrana3DTut), typeof(KontrolaEkranaHUDTut), typeof(DnevnaSobaTut),
			typeof(KontrolaEnergijaTut), typeof(PodesiStanjeNotifikacijeTut), typeof(xmlParserKojiVracaTekst), typeof(PodesavanjeModela),
			typeof(KontrolaAnimacija), typeof(KontrolaZvuka), typeof(DugmeSoba), typeof(KuhinjaSobaTut), typeof(KupatiloSobaTut),
			typeof(PranjeZubaSobaTut), typeof(KontrolaPranjaZubaTut), typeof(KontrolaStrokeNaZubima), typeof(zalepiLevoCasa), typeof(ZalepiDesnoCasa));
		Pokreni();
		Assert.True(tut.hudEkrani.sobe2D[0].activeSelf);

		// Pet the belly: the fun bar fills, the hand goes, then the kitchen button comes with its hand.
		GameObject stomak = Dugme("StomakKol", dnevna.MainCamera);
		Vector3 p = dnevna.MainCamera.WorldToScreenPoint(stomak.transform.position);
		// The belly is held down. After 1.1 s the fun bar is between 50 and 99 and the petting
		// hand is gone. After 2.5 s more it is full at 100.
		Input.SetMouse(p, true); Frames(1);
		Seconds(1.1f);
		Assert.InRange(dnevna.energije.VratiEnergijuDnevna(), 50f, 99f);
		Assert.False(dnevna.rukaMazenje.activeSelf);
		Seconds(2.5f);
		Assert.Equal(100f, dnevna.energije.VratiEnergijuDnevna());
		Input.SetMouse(p, false); Frames(1);
		// Releasing the belly shows the kitchen hand and the kitchen part of the shared room
		// objects.
		Assert.True(tut.rukaKuhinja.activeSelf && tut.ZajednickoZaSobe[1].activeSelf);

		// The kitchen: the food dragged to the mouth is eaten; the kitchen fills, then the bathroom button comes.
		Tap(Dugme("KuhinjaSobaDugme", dnevna.HudCamera, 100, 100), dnevna.HudCamera);
		Assert.True(tut.hudEkrani.sobe2D[1].activeSelf && !tut.rukaKuhinja.activeSelf);
		Camera kc = kuhinja.HudCamera;
		GameObject hrana = Dugme("Hrana0", kc, 200, 300);
		// The mouth is placed at screen point 500,900 at depth 10. A drag that ends on that same
		// screen point then reaches it.
		kuhinja.pozicijaUsta.position = kc.ScreenToWorldPoint(new Vector3(500, 900, 10));
		// Press on the food, move to the mouth, then release: one frame each. The food is eaten
		// and hidden.
		Input.SetMouse(kc.WorldToScreenPoint(hrana.transform.position), true); Frames(1);
		Input.SetMouse(new Vector3(500, 900), true); Frames(1);
		Input.SetMouse(new Vector3(500, 900), false); Frames(1);
		Assert.False(hrana.activeSelf);
		// After 6.1 s the teeth are dirty and the bathroom hand shows.
		Seconds(6.1f);
		Assert.True(Konstante.prljaviZubi && tut.rukaKupatilo.activeSelf && tut.ZajednickoZaSobe[2].activeSelf);

		// The bathroom: the sink opens the teeth room; brushing cleans the teeth; Close comes back.
		Tap(Dugme("KupatiloSobaDugme", kc, 100, 100), kc);
		Assert.True(tut.hudEkrani.sobe2D[2].activeSelf && !tut.rukaKupatilo.activeSelf);
		Frames(1);
		Assert.True(kupatilo.rukaLavabo.activeSelf);
		Tap(Dugme("Lavabo", kupatilo.MainCamera), kupatilo.MainCamera);
		Assert.True(tut.hudEkrani.sobe2D[4].activeSelf && tut.ekrani3d.sobe3D[4].activeSelf && !kupatilo.rukaLavabo.activeSelf);
		// The press starts on the toothbrush.
		Input.SetMouse(zc.WorldToScreenPoint(Dugme("Cetkica", zc, 100, 200).transform.position), true); Frames(1);
		// 95 frames of moving between x 360 and 361 over the mouth count as brushing. The teeth
		// end clean, the pet tired, and the stroke material fully transparent.
		for (int i = 0; i < 95; i++) { Input.SetMouse(new Vector3(360 + i % 2, 640), true); Frames(1); }
		Input.SetMouse(new Vector3(360, 640), false); Frames(1);
		Assert.False(Konstante.prljaviZubi);
		Assert.True(Konstante.umoranJe);
		Assert.Equal(0f, zubi.strokaMaterijal.GetColor("_Color").a);
		// Close leaves the teeth room for the bathroom and shows the bedroom hand.
		Tap(Dugme("CloseDugme", pranje.HudCamera), pranje.HudCamera);
		Assert.True(tut.hudEkrani.sobe2D[2].activeSelf && !tut.hudEkrani.sobe2D[4].activeSelf);
		Assert.True(tut.rukaSpavaca.activeSelf && tut.ZajednickoZaSobe[3].activeSelf);

		// Skip saves the after-tutorial keys, sets the flag and shows the loader.
		Tap(Dugme("SkipDugme", kupatilo.HudCamera), kupatilo.HudCamera);
		Assert.True(PlayerPrefs.HasKey("NameYourPet") && PlayerPrefs.HasKey("PosleTutorijalaPrviPut"));
		Assert.True(Konstante.posleTutorijaFlag);
		Assert.True(tut.lodaer.activeSelf);
		NemaIzuzetaka();
	}
}
