using System.Reflection;
using UnityEngine;
using Xunit;

/// Decorating the four rooms: a room's decor screen (its logic on the room's 3D object, its interface on a HUD
/// screen) opened through the flow controller, browsed, bought and applied by taps.
public class DekorTests : IgraTest
{
	KontrolaProtokaKrozEkrane tok;
	dynamic logika, ui;
	Camera kam;
	GameObject[] lica;

	// The main scene around the decor screen of room `soba` (0 living room .. 3 bedroom): sounds, coins, the flow
	// controller with its rooms, screens and dialogs; the room's elements are (unlock level, coins, diamonds, timer s).
	void Dekor<L, U, T>(int soba, params (int lvl, int cena, int dij, float vreme)[] el) where L : Component where U : Component where T : Component
		=> Dekor<L, U, T>(soba, null, el);
	// Of the main scene's other scripts, only those in `drzi` run: the rest are built for their fields, not wired.
	void Dekor<L, U, T>(int soba, Type[] drzi, (int lvl, int cena, int dij, float vreme)[] el) where L : Component where U : Component where T : Component
	{
		var zvuk = Obj("KontrolaZvuka").AddComponent<KontrolaZvuka>();
		zvuk.sviZvuci = Enumerable.Range(0, 126).Select(i => new KontrolaZvuka.Zvuci { clip = Obj("zvuk" + i, zvuk.gameObject).AddComponent<AudioSource>() }).ToArray();
		duzine["sobe3D"] = duzine["sobe2D"] = 15; duzine["dijaloziSvi"] = 53; duzine["ekraniFullScreen"] = 17; duzine["lica"] = 11;
		// The flow controller with its screens, dialogs, coins and the avatar's animations; its other parts (energy,
		// levels, rewards, the model) are not this screen's: built for their fields, off (below).
		tok = Napravi<KontrolaProtokaKrozEkrane>(dubina: 1);
		(tok.kontrolaDnagrada, tok.kontrolaBubbles) = (null, null);
		logika = Napravi<L>();
		((Component)logika.roomFinished).transform.SetParent(scena.transform);
		((Component)logika.roomFinished).gameObject.AddComponent<Animator>();
		ui = Napravi<U>();
		foreach (Component c in new Component[] { tok.ekrani3d, tok.hudEkrani, tok.dijalozi, tok.fullscreenEkrani, tok.coinsKontroler, tok.animacije }) Popuni(c, 0);
		Kategorija((Component)logika, el);

		kam = ui.HUDCamera;
		string[] dugmad = { "btnLeft", "btnRight", "btnSelect", "btnExit", "btnshopZaCoins", "btnshopZaDiamonds" };
		for (int i = 0; i < dugmad.Length; i++) Set(ui, dugmad[i], Dugme(dugmad[i], kam, 60 + 120 * i, 300, (GameObject)ui.gameObject).transform);
		ui.ControlFlow = tok.transform;
		ui.ControlCoins = tok.coinsKontroler.transform;
		GameObject select = ui.btnSelect.gameObject;
		select.AddComponent<CapsuleCollider>().enabled = false;
		var sbi = select.AddComponent<SelectButtonInterface>();
		Popuni(sbi);
		lica = sbi.lica;
		Popuni(lica[(int)SelectButtonInterface.SelectButtonType.Timer].AddComponent<T>());
		foreach (GameObject l in lica) l.SetActive(false);

		tok.ekrani3d.sobe3D[soba] = logika.gameObject;
		tok.hudEkrani.sobe2D[4 + soba] = ui.gameObject;
		Dijalog<MenjacnicaDijalog>(konstDijalozi.MENJACNICA, soba);
		Dijalog<UnlockNow>(konstDijalozi.UNLOCK_NOW, soba);
		Dijalog<NotEnoughDiamondsDijalog>(konstDijalozi.NOT_ENOUGH_DIAMONDS, soba);
		var rade = new[] { typeof(KontrolaZvuka), typeof(KontrolaProtokaKrozEkrane), typeof(KontrolaEkrana3D), typeof(KontrolaEkranaHUD), typeof(KontrolaDijaloga),
			typeof(KontrolaFullScreenEkrana), typeof(CoinsKontroler), typeof(RoomFinished), typeof(SelectButtonInterface), typeof(xmlParserKojiVracaTekst),
			typeof(DressUpLocalization), typeof(L), typeof(U), typeof(T), typeof(MenjacnicaDijalog), typeof(UnlockNow), typeof(NotEnoughDiamondsDijalog) }.Concat(drzi ?? Type.EmptyTypes).ToList();
		foreach (MonoBehaviour m in scena.GetComponentsInChildren<MonoBehaviour>(true))
			if (m.GetType().Assembly == typeof(Komunikacija).Assembly && !m.GetComponents<MonoBehaviour>().Any(k => rade.Contains(k.GetType()))) m.gameObject.SetActive(false);
		foreach (GameObject g in tok.ekrani3d.sobe3D.Concat(tok.hudEkrani.sobe2D).Concat(tok.dijalozi.dijaloziSvi).Concat(tok.fullscreenEkrani.ekraniFullScreen)) g.SetActive(false);
		Pokreni();
		Bez();
	}

	// A dialog on its place in the dialog list; of the rooms it asks about, only this decor screen is its room.
	void Dijalog<D>(int mesto, int soba) where D : Component
	{
		D d = Napravi<D>();
		string[] sobe = { "dnevnaSoba", "kuhinjaSoba", "kupatiloSoba", "spavacaSoba", "dressUpSoba", "photoSesionSoba" };
		for (int i = 0; i < sobe.Length; i++)
			if (typeof(D).GetField(sobe[i]) is FieldInfo f) { ((GameObject)f.GetValue(d)).SetActive(false); if (i == soba) f.SetValue(d, (GameObject)ui.gameObject); }
		tok.dijalozi.dijaloziSvi[mesto] = d.gameObject;
	}

	bool Lice(SelectButtonInterface.SelectButtonType t) => lica[(int)t].activeSelf;
	void Klik(string dugme) => Tap(((Transform)ui.GetType().GetField(dugme).GetValue(ui)).gameObject, kam);
	string Ime => ((UnityEngine.UI.Text)ui.ElementName).text;
	bool[] Niz(string kljuc) => PlayerPrefsX.GetBoolArray(kljuc, false, 5);
	static void Bez() => Assert.True(EngineHost.Exceptions.Count == 0, string.Join("\n", EngineHost.Exceptions.Select(x => x.StackTrace.Split("\n")[0]).Distinct()));

	// Two free styles (the first applied), one of level 3 for 500 coins on a 20-minute timer, one of level 10
	// (1000 coins, 5 diamonds), one of level 12; the player is on level 3.
	static readonly (int, int, int, float)[] stilovi = { (1, 0, 0, 0), (1, 0, 0, 0), (3, 500, 0, 1200), (10, 1000, 5, 0), (12, 2000, 0, 0) };
	void Dnevna() { Konstante.level = 3; Dekor<DecorDnevna, DecorDnevnaInterfejs, timerDecorDnevna>(0, stilovi); tok.UpaliDecorSobuDnevnu(); Frames(1); }
	int Koini => PlayerPrefs.GetInt("brojKoina");
	int Dijamanti => PlayerPrefs.GetInt("brojDijamanata");
	GameObject Dijalog(int mesto) => tok.dijalozi.dijaloziSvi[mesto];
	// A tap on a dialog's button, named as the dialog finds it, in front of the dialog's camera.
	void Klik(int mesto, string dugme)
	{
		var cam = (Camera)Dijalog(mesto).GetComponents<MonoBehaviour>()[0].GetType().GetField("HudCamera").GetValue(Dijalog(mesto).GetComponents<MonoBehaviour>()[0]);
		Tap(Dugme(dugme, cam, 360, 640, Dijalog(mesto)), cam);
	}
	void Novac(int koini, int dijamanti) { PlayerPrefs.SetInt("brojKoina", koini); PlayerPrefs.SetInt("brojDijamanata", dijamanti); }

	[Fact]
	public void BiraIPrimenjujeStil()
	{
		Dnevna();
		// The first unseen style shows first, with its "new" mark, its name, price and textures.
		Assert.True(ui.newItemDugme.activeSelf);
		Assert.Equal("Item 2", Ime);
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Buy));
		Assert.Equal("500", lica[0].transform.parent.GetComponent<SelectButtonInterface>().buyPriceText.text);
		Assert.Equal("Zid2", logika.ZidoviMat.mainTexture.name);
		Klik("btnLeft");
		Assert.Equal("Item 1", Ime);
		Assert.False(ui.newItemDugme.activeSelf);
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Select));
		Klik("btnSelect");
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Selected));
		Assert.Equal(1, PlayerPrefs.GetInt("dnevnaActive0"));
		Assert.True(Konstante.promenioDecorSobe);
		Assert.Equal(("Pod1", new Vector2(2, 0)), (logika.PodMat.mainTexture.name, logika.PodMat.mainTextureScale));
		Assert.True(logika.catArray[0].elements[1].Objects[0].activeSelf);
		Assert.False(logika.catArray[0].elements[0].Objects[0].activeSelf);
		Klik("btnRight");
		Assert.Equal("Tep2", logika.TepihMat.mainTexture.name);
		Klik("btnExit");
		// The saved style shows again; the seen flags are saved; the room opens after half a second.
		Assert.Equal("Tep1", logika.TepihMat.mainTexture.name);
		Assert.Equal(new[] { false, true, true, false, false }, Niz("DnevnaSeen0"));
		Seconds(0.4f);
		Assert.True(ui.gameObject.activeSelf);
		Seconds(0.2f);
		Assert.False(ui.gameObject.activeSelf);
		Assert.True(tok.hudEkrani.sobe2D[0].activeSelf);
		Bez();
	}
	[Fact]
	public void KupatiloBojiStil()
	{
		Konstante.level = 3;
		Dekor<DecorKupatilo, DecorKupatiloInterfejs, timerDecorKupatilo>(2, stilovi);
		tok.UpaliDecorSobuKupatilo();
		Frames(1);
		Assert.Equal((Color.green, Color.green, "Pod2"), (logika.ZidoviMat.color, logika.TepihMat.color, logika.PodMat.mainTexture.name));
		Klik("btnLeft");
		Klik("btnSelect");
		Assert.Equal((Color.red, Color.red), (logika.ZidoviMat.color, logika.TepihMat.color));
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("bathActive0"), PlayerPrefs.GetInt("colorActiveBathC0E1")));
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Selected));
		// a chest style shows its star; back on the screen, the style shown has none
		logika.catArray[0].elements[3].tipOtklj = Konstante.DayType.Chest1;
		Klik("btnRight");
		Klik("btnRight");
		Assert.True(ui.zvezdica.activeSelf);
		Klik("btnExit");
		Seconds(0.6f);
		tok.UpaliDecorSobuKupatilo();
		Frames(1);
		Assert.Equal("Item 1", Ime);
		Assert.False(ui.zvezdica.activeSelf);
		Bez();
	}

	[Fact]
	public void KupujeZaKoineIPosleTajmera()
	{
		Novac(700, 20);
		Dnevna();
		Klik("btnSelect");
		Assert.Equal(200, Koini);
		Assert.True(PlayerPrefs.HasKey("TimeOfPurchaseDnevna2"));
		Assert.Equal(new[] { false, false, true, false, false }, Niz("tempboughtDnevna0"));
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Timer));
		var tajmer = lica[2].GetComponent<timerDecorDnevna>();
		Frames(1);
		Assert.Equal(("20min:00sec", "2"), (tajmer.tajmer.text, tajmer.priceDiamondsText.text));
		EngineHost.Frame(1201f);
		Frames(1);
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Select));
		Assert.Equal(new[] { false, false, true, false, false }, Niz("boughtDnevna0"));
		Klik("btnSelect");
		Assert.Equal(2, PlayerPrefs.GetInt("dnevnaActive0"));
		Assert.Equal(20, Dijamanti);
		Bez();
	}

	[Fact]
	public void TajmerSeZavrsavaUPozadini()
	{
		Novac(700, 20);
		Dnevna();
		Klik("btnSelect");
		Klik("btnExit");
		Seconds(0.6f);
		// Half an hour later on the clock the purchase is done: the notice shows and the room counts a new style.
		PlayerPrefs.SetString("TimeOfPurchaseDnevna2", DateTime.Now.AddSeconds(-1800).ToBinary().ToString());
		EngineHost.Frame(1210f);
		Frames(1);
		Assert.True(((Component)logika.roomFinished).GetComponent<Animator>().GetBool("prikaziPoruku"));
		Assert.True(logika.catArray[0].elements[2].bought);
		Assert.True(logika.MainDressUpBadge.activeSelf);
		Assert.Equal("1", logika.newElementsCountBadge.text);

		// back on the Decor screen, browsing to the style: its run-out timer face gives way to Select
		tok.UpaliDecorSobuDnevnu();
		Frames(1);
		Klik("btnRight");
		Klik("btnRight");
		Assert.Equal("Item 2", Ime);
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Select));
		Bez();
	}

	[Fact]
	public void MenjacnicaDajeKoineZaDijamante()
	{
		Konstante.level = 3;
		Novac(300, 10);
		Dekor<DecorKuhinja, DecorKuhinjaInterfejs, timerDecorKuhinja>(1, stilovi);
		tok.UpaliDecorSobuKuhinju();
		Frames(1);
		Assert.True(logika.catArray[0].elements[2].Objects[0].activeSelf);
		Klik("btnSelect");
		Assert.True(Dijalog(konstDijalozi.MENJACNICA).activeSelf);
		var menj = Dijalog(konstDijalozi.MENJACNICA).GetComponent<MenjacnicaDijalog>();
		Assert.Equal(("Need 200 coins", "2"), (menj.tradeText.text, menj.diamondsText.text));
		Klik(konstDijalozi.MENJACNICA, "BuyDugme");
		Assert.False(Dijalog(konstDijalozi.MENJACNICA).activeSelf);
		Assert.Equal((0, 8), (Koini, Dijamanti));
		Assert.True(PlayerPrefs.HasKey("TimeOfPurchaseKuhinja2"));
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Timer));
		Bez();
	}

	[Fact]
	public void Malo_DijamanataOtvaraNotEnoughDiamonds()
	{
		Novac(0, 4);
		Dnevna();
		Klik("btnSelect");
		Assert.True(Dijalog(konstDijalozi.NOT_ENOUGH_DIAMONDS).activeSelf);
		Assert.False(Dijalog(konstDijalozi.MENJACNICA).activeSelf);
		Assert.Equal((0, 4), (Koini, Dijamanti));
		Bez();
	}

	[Fact]
	public void TacnoDovoljnoDijamanataOtvaraMenjacnicu()
	{
		Novac(0, 5);
		Dnevna();
		Klik("btnSelect");
		Assert.True(Dijalog(konstDijalozi.MENJACNICA).activeSelf);
		Assert.Equal(5, Konstante.brojDijamantaZaTrade);
		Bez();
	}

	[Fact]
	public void OtkljucavaStilSaVisegNivoaOdmah()
	{
		Konstante.level = 3;
		Novac(0, 100);
		Dekor<DecorSpavaca, DecorSpavacaInterfejs, timerDecorSpavaca>(3, stilovi);
		tok.UpaliDecorSobuSpavacu();
		Frames(1);
		Klik("btnRight");
		Assert.Equal("Item 3", Ime);
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.LockedUntilLevel));
		Assert.Equal("10", lica[0].transform.parent.GetComponent<SelectButtonInterface>().unlockAtLevelText.text);
		Klik("btnSelect");
		Assert.Equal((15, 10), (Konstante.unlockNowCena, Konstante.unlockNowLevel));
		Assert.True(Dijalog(konstDijalozi.UNLOCK_NOW).activeSelf);
		Assert.Equal("15", Dijalog(konstDijalozi.UNLOCK_NOW).GetComponent<UnlockNow>().value.text);
		Klik(konstDijalozi.UNLOCK_NOW, "UnlockDugme");
		Assert.Equal(85, Dijamanti);
		Assert.Equal(3, PlayerPrefs.GetInt("spavacaActive0"));
		Assert.Equal(new[] { false, false, false, true, false }, Niz("boughtSpavaca0"));
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Selected));
		Assert.True(logika.catArray[0].elements[3].Objects[0].activeSelf);
		Bez();
	}

	[Fact]
	public void ProdavniceIzDekoraPamteSobu()
	{
		Konstante.level = 3;
		Dekor<DecorKuhinja, DecorKuhinjaInterfejs, timerDecorKuhinja>(1, stilovi);
		tok.UpaliDecorSobuKuhinju();
		Frames(1);
		Klik("btnshopZaDiamonds");
		Assert.True(Konstante.shopIzKuhinje && Konstante.diamondsShop);
		Assert.True(tok.fullscreenEkrani.ekraniFullScreen[6].activeSelf);
		Assert.False(ui.gameObject.activeSelf);
		Bez();
	}

	// ---------- 5. The rooms show their saved decor ----------
	KontrolaAnimacija an;
	bool Treperi => an.DecorDugme.GetComponent<Animator>().GetBool("povremenoTreperi");
	int Animacija => an.avatarAnimator.GetInteger("BrojAnimacije");
	// The energy controller is not run: the pet is full and each room opens with the "all full" animation (10).
	// Its state's ReturnToIdlePatch (entered here where the controller's transition would) returns it to idle.
	void UIdle() { an.avatarAnimator.Play("SvePuno"); Seconds(1.1f); }

	// The decor of room `soba` (as Dekor) under its HUD screen S (on the room's place in sobe2D), with the
	// avatar's animations (state i sets BrojAnimacije to i) and the room buttons; the other scripts it calls
	// are built for their fields, not run. The player has played, made up and done nails this session.
	void Soba<L, U, T, S>(int soba) where L : Component where U : Component where T : Component where S : Component
	{
		Konstante.level = 3;
		Dekor<L, U, T>(soba, new[] { typeof(KontrolaAnimacija) }, stilovi);
		an = tok.animacije;
		an.name = "AnimationKontroler";
		an.avatarAnimator.runtimeAnimatorController = new RuntimeAnimatorController { stateBehaviours = { ["SvePuno"] = new List<StateMachineBehaviour> { new ReturnToIdlePatch() } } };
		tok.hudEkrani.sobe2D[soba].SetActive(false);
		S s = Napravi<S>(parent: tok.hudEkrani.sobe2D[soba]);
		foreach (MonoBehaviour m in s.GetComponentsInChildren<MonoBehaviour>(true)) if (m != s) m.gameObject.SetActive(false);
		Popuni((Component)typeof(S).GetField("podModela").GetValue(s), 0);
		foreach (Component c in new Component[] { s, an })
			foreach (FieldInfo f in c.GetType().GetFields()) if (f.FieldType == typeof(L)) f.SetValue(c, logika);
		foreach (GameObject g in new[] { an.DnevnaSoba, an.KuhinjaSoba, an.KupatiloSoba, an.SpavacaSoba }) g.SetActive(false);
		Set(an, typeof(S).Name, s.gameObject);
		an.niz_animacija = new KontrolaAnimacija.ElementList();
		for (int i = 0; i < 52; i++) an.niz_animacija.Add(new KontrolaAnimacija.Animacija { brojka_animacije = i, blokirajKlik = false });
		an.magKontroler.notif = Obj("MagazinNotif");
		an.magKontroler.notif.SetActive(false);
		foreach (GameObject d in new[] { an.DugmeDnevnaSoba, an.DugmeKuhinjaSoba, an.DugmeKupatiloSoba, an.DugmeSpavacaSoba, an.DugmeFotoSoba, an.miniGamesDugme, an.sminkanjeDugme, an.noktiDugme, an.DressUpDugme, an.DecorDugme })
			d.AddComponent<Animator>();
		Popuni(an.logicDressUp, 0);
		an.logicDressUp.catArray = new[] { new DressCharacter.Category { elements = new DressCharacter.ElementList() } };
		Konstante.igraoMiniIgruUOvojSesiji = Konstante.bioUSminkanjuOvojSesiji = Konstante.bioUNailSalonuOvojSesiji = true;
	}

	[Fact]
	public void DnevnaSobaPokazujeDekorIDugmeDecorTreperi()
	{
		PlayerPrefs.SetInt("dnevnaActive0", 1);
		Soba<DecorDnevna, DecorDnevnaInterfejs, timerDecorDnevna, DnevnaSoba>(0);
		tok.UpaliSobuDnevnu();
		Frames(3);
		// The saved style shows; the level-3 style is new: the badge counts it; back in idle the Decor button blinks.
		Assert.Equal("Pod1", logika.PodMat.mainTexture.name);
		Assert.True(logika.catArray[0].elements[1].Objects[0].activeSelf);
		Assert.Equal((true, false, "1"), (logika.MainDressUpBadge.activeSelf, logika.timerBadge.activeSelf, logika.newElementsCountBadge.text));
		Assert.Equal(10, Animacija);
		Assert.False(Treperi);
		UIdle();
		Assert.Equal(0, Animacija);
		Assert.True(Treperi);
		// Seen on the decor screen: back in the room, no badge and no blinking.
		tok.UpaliDecorSobuDnevnu();
		Frames(1);
		Klik("btnExit");
		Seconds(0.6f);
		UIdle();
		Assert.True(tok.hudEkrani.sobe2D[0].activeSelf);
		Assert.False(logika.MainDressUpBadge.activeSelf);
		Assert.False(Treperi);
		Bez();
	}

	// The bathroom: its style's own colours; a style bought on a timer shows the timer badge instead of the "new" one.
	[Fact]
	public void KupatiloPokazujeBojuITajmer()
	{
		PlayerPrefs.SetInt("bathActive0", 1);
		Novac(700, 0);
		Soba<DecorKupatilo, DecorKupatiloInterfejs, timerDecorKupatilo, KupatiloSoba>(2);
		tok.UpaliSobuKupatilo();
		Frames(3);
		Assert.Equal(("Pod1", Color.red), (logika.PodMat.mainTexture.name, logika.ZidoviMat.color));
		Assert.Equal((true, false, "1"), (logika.MainDressUpBadge.activeSelf, logika.timerBadge.activeSelf, logika.newElementsCountBadge.text));
		UIdle();
		Assert.True(Treperi);
		tok.UpaliDecorSobuKupatilo();
		Frames(1);
		Klik("btnSelect");
		Klik("btnExit");
		Seconds(0.6f);
		UIdle();
		Assert.Equal((false, true), (logika.MainDressUpBadge.activeSelf, logika.timerBadge.activeSelf));
		Assert.False(Treperi);
		Bez();
	}

	[Fact]
	public void NivoZakljucavaStil()
	{
		Dnevna();
		Klik("btnRight");
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.LockedUntilLevel));
		Klik("btnExit");
		Seconds(0.6f);
		// At level 10 the same style is new and can be bought.
		Konstante.level = 10;
		tok.UpaliDecorSobuDnevnu();
		Frames(1);
		Assert.Equal("Item 3", Ime);
		Assert.True(ui.newItemDugme.activeSelf);
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Buy));
		Bez();
	}

	[Fact]
	public void TajmerNaplacujeDijamantZaSvakihZapocetihDesetMinuta()
	{
		Novac(700, 20);
		Dnevna();
		Klik("btnSelect");
		EngineHost.Frame(601f);
		Frames(1);
		Assert.Equal("1", lica[2].GetComponent<timerDecorDnevna>().priceDiamondsText.text);
		Klik("btnSelect");
		Assert.Equal(19, Dijamanti);
		Assert.Equal(new[] { false, false, true, false, false }, Niz("boughtDnevna0"));
		Assert.True(Lice(SelectButtonInterface.SelectButtonType.Selected));
		Bez();
	}

	[Fact]
	public void ListanjePreskaceNedostupanStil()
	{
		Dnevna();
		Klik("btnRight");
		Klik("btnRight");
		// The level-12 style, neither seen nor next to a seen one, is skipped: browsing wraps to the first.
		Assert.Equal("Item 0", Ime);
		Klik("btnLeft");
		Assert.Equal("Item 3", Ime);
		Bez();
	}
}
