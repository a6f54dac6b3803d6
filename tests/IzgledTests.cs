using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// Dress-up, the code chest, make-up and spa, manicure, friends.
public class IzgledTests : IgraTest
{
	/// The sound controller the scene holds: every sound slot the scripts play by number.
	KontrolaZvuka Zvuk()
	{
		var z = Napravi<KontrolaZvuka>();
		AudioSource izvor = z.gameObject.AddComponent<AudioSource>();
		z.sviZvuci = Enumerable.Range(0, 130).Select(_ => new KontrolaZvuka.Zvuci { clip = izvor }).ToArray();
		return z;
	}

	/// The screens' flow hub as the main scene wires it, left asleep: only what a job calls on it runs.
	KontrolaProtokaKrozEkrane Protok(KontrolaProtokaKrozEkrane k)
	{
		duzine["dijaloziSvi"] = 53;
		duzine["ekraniFullScreen"] = 20;
		foreach (MonoBehaviour m in k.GetComponentsInChildren<MonoBehaviour>(true)) if (m != k) Popuni(m, 0);
		k.gameObject.SetActive(false);
		return k;
	}


	/// The wardrobe as the dress-up scene holds it: eight categories in the order the code indexes them,
	/// three elements each, every element one part on the model; the tests set prices and unlock kinds.
	DressCharacter Garderoba()
	{
		var d = Napravi<DressCharacter>();
		var tipovi = new[] { DressCharacter.Category.Type.EyeColor, DressCharacter.Category.Type.Furs, DressCharacter.Category.Type.Costumes,
			DressCharacter.Category.Type.OutFits, DressCharacter.Category.Type.Glasses, DressCharacter.Category.Type.Hats,
			DressCharacter.Category.Type.Ogrlice, DressCharacter.Category.Type.Cipele };
		d.catArray = tipovi.Select((t, k) =>
		{
			var c = new DressCharacter.Category { categoryType = t, elements = new DressCharacter.ElementList() };
			for (int j = 0; j < 3; j++)
				c.elements.Add(new DressCharacter.Element { tipOtklj = Konstante.DayType.Level, active = j == 0, sortEl = j, localizationIndex = (k * 3 + j) % 10,
					partsOfCostumes = new[] { Obj("deo" + k + j, d.gameObject) } });
			return c;
		}).ToArray();
		d.palette = new DressCharacter.ColoringPalette { list = new[] { Color.white } };
		d.maskaZaItem.AddComponent<zavesaDressUpKontroler>().animator = d.maskaZaItem.AddComponent<Animator>();
		return d;
	}

	/// The code chest's three dialogs on one HUD camera, in the dialog slots the flow opens, and their buttons.
	(CodeShareIngZakljucan zakljucan, CodeSystemKontroler kod, Camera cam) KodScena()
	{
		duzine["numpad"] = 10;
		duzine["kodText"] = 6;
		Zvuk();
		Obj("Komunikacija").AddComponent<Komunikacija>().enabled = false;
		Napravi<FirebaseSve>();
		Garderoba();
		Napravi<KontrolerSpecDugmici>();
		var zakljucan = Napravi<CodeShareIngZakljucan>();
		var kod = Napravi<CodeSystemKontroler>();
		Camera cam = kod.myCodeDijalog.HudCamera = kod.enterCodeDijalog.HudCamera = zakljucan.HudCamera;
		GameObject[] dijalozi = Protok(kod.kontrolaProtoka).dijalozi.dijaloziSvi;
		dijalozi[konstDijalozi.ZAKLJUCANA_KOLEKCIJA_KODOM] = zakljucan.gameObject;
		dijalozi[konstDijalozi.MOJ_KOD_DIALOG] = kod.myCodeDijalog.gameObject;
		dijalozi[konstDijalozi.UNESI_KOD_GAME] = kod.enterCodeDijalog.gameObject;
		kod.myCodeDijalog.gameObject.SetActive(false);
		kod.enterCodeDijalog.gameObject.SetActive(false);
		string[] dugmad = { "SeeMyCode_Dugme", "EnterCode_Dugme", "SendCodeDugme", "Enter_Green_Dugme" };
		for (int i = 0; i < 4; i++) Dugme(dugmad[i], cam, 80 + 150 * i, 1000);
		for (int i = 0; i < 10; i++) Dugme("Numpad" + (i + 1), cam, 80 + 140 * (i % 5), 300 + 150 * (i / 5));
		return (zakljucan, kod, cam);
	}

	static void Upisi(string kod, Camera cam)
	{
		foreach (char c in kod) Tap(GameObject.Find("Numpad" + (c - '0' + 1)), cam);
		Tap(GameObject.Find("Enter_Green_Dugme"), cam);
		Seconds(0.5f);
	}

	/// A second player: another data folder beside the first, the same database.
	sealed class Drugi : IzgledTests { }

	[Fact]
	public void PosetaPrijatelju()
	{
		Zvuk();
		var lista = Napravi<FacebookDijalogPrikazSvihPrijatelja>();
		var ekran = Napravi<FacebookEkranPrikazPrijatelja>();
		Camera cam = ekran.HudCamera = lista.HudCamera;
		Protok(lista.kontrolaProtoka).fullscreenEkrani.ekraniFullScreen[16] = ekran.gameObject;
		ekran.gameObject.SetActive(false);
		Konstante.listaSkorova.Add(new Konstante.PodaciSaFirebase { id = "101", level = "7", likes = "3", dislikes = "1" });
		Konstante.listaSkorova.Add(new Konstante.PodaciSaFirebase { id = "102", level = "2", likes = "0", dislikes = "0" });
		Pokreni();
		int koina = Konstante.brojKoina;

		Tap(Dugme("FacebookPolje101", cam, 100, 100), cam);
		Assert.True(ekran.gameObject.activeSelf);
		Assert.Equal("7", ekran.levelPrikazanog.text);
		Assert.False(ekran.neaktivniDugmiciPoz.activeSelf);
		Tap(Dugme("LikeDugme", cam, 200, 100), cam);
		Tap(Dugme("DislikeDugme", cam, 300, 100), cam);
		Assert.Equal("4", ekran.brojLajkovaText.text);
		Assert.Equal("1", ekran.brojDislajkovaText.text);
		Assert.Equal("4", Konstante.listaSkorova[0].likes);
		Assert.True(PlayerPrefs.HasKey("vremeZadnjeLajka101"));
		Assert.True(ekran.neaktivniDugmiciPoz.activeSelf);

		GameObject novcici = Dugme("PokupiNovciceDugme", cam, 400, 100);
		Tap(novcici, cam);
		Tap(novcici, cam);
		int dobio = Konstante.brojKoina - koina;
		Assert.InRange(dobio, 5, 14);
		Assert.Equal(Konstante.brojKoina, PlayerPrefs.GetInt("brojKoina"));
		Assert.False(ekran.novciciZaSakupljanje.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void KovcegSaKodom()
	{
		string baza = Path.Combine(folder, "firebase-db.json");
		Environment.SetEnvironmentVariable("FIREBASE_DB_FILE", baza);
		try
		{
			long sada = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("SifreKovceg/-stara").SetValueAsync(
				new Dictionary<string, object> { { "sifra", "111111" }, { "utcCreatedUnix", sada - 2 * 3600 * 1000 } });
			var (zakljucan, kod, cam) = KodScena();
			Pokreni();
			Tap(GameObject.Find("SeeMyCode_Dugme"), cam);
			Seconds(0.5f);
			string sifra = PlayerPrefs.GetString("ActiveShareCodeString");
			Assert.Matches("^[0-9]{6}$", sifra);
			Assert.Equal(new string(sifra.Select(c => Konstante.numpadFigures[c - '0']).ToArray()), kod.myCodeDijalog.sifraText.text);
			Assert.StartsWith("0:59:", kod.myCodeDijalog.expiresInText.text);
			string json = File.ReadAllText(baza);
			Assert.Contains(sifra, json);
			Assert.DoesNotContain("111111", json);
			Tap(GameObject.Find("SendCodeDugme"), cam);
			Assert.Contains(AndroidNative.Calls, c => c.Name == "ShareMyCode" && c.Args[0].ToString().Contains(kod.myCodeDijalog.sifraText.text));
			Upisi(sifra, cam); // its own code, typed in its own numpad, is refused
			NemaIzuzetaka();

			using var drugi = new Drugi();
			var (_, kod2, cam2) = drugi.KodScena();
			drugi.Pokreni();
			DressCharacter.Element kovceg = kod2.dressLogic.catArray[3].elements[2];
			kovceg.tipOtklj = Konstante.DayType.PremiumChestCode;
			Tap(GameObject.Find("EnterCode_Dugme"), cam2);
			Upisi("999999", cam2);
			Assert.True(kod2.enterCodeDijalog.InvalidCode.activeSelf);
			Seconds(1f);
			Assert.False(kod2.enterCodeDijalog.InvalidCode.activeSelf);
			Upisi(sifra, cam2);
			Assert.True(kovceg.bought);
			Assert.True(PlayerPrefs.HasKey("PokupioNagradaZaChestCode"));
			Assert.Equal(new[] { false, false, true }, PlayerPrefsX.GetBoolArray("boughtCharacter3", false, 3));
			Assert.False(KontrolerSpecDugmici._instanca.codeSistemDugme.activeSelf);
			Assert.DoesNotContain(sifra, File.ReadAllText(baza));
			NemaIzuzetaka();
		}
		finally { Environment.SetEnvironmentVariable("FIREBASE_DB_FILE", null); }
	}

	[Fact]
	public void Manikir()
	{
		duzine["meniji"] = 2;
		duzine["maskeZaNokte"] = duzine["maskeIspredZaNokte"] = 5;
		duzine["tackiceStanja"] = 3;
		var meni = Napravi<MainMenuManikir>();
		var stikeri = Napravi<KontrolaStikera>(parent: meni.gameObject);
		stikeri.gameObject.SetActive(false);
		var slider = Napravi<SliderLakovi>();
		slider.rectScroll.content = Obj("Lakovi").AddComponent<RectTransform>();
		Camera cam = slider.MainCamera;
		cam.gameObject.tag = "MainCamera";
		for (int i = 0; i < 5; i++) stikeri.maskeIspredZaNokte[i].transform.position = cam.ScreenToWorldPoint(new Vector3(100 + 130 * i, 640, 10));
		// a sticker put on the middle finger earlier, as the sticker prefab holds it
		GameObject stiker = Obj("2StickerManikirZaPrst0", stikeri.stickerHolder.gameObject);
		stiker.AddComponent<BoxCollider>();
		GameObject slika = Obj("Slika", Obj("Sprite", stiker));
		slika.AddComponent<SpriteRenderer>();
		slika.AddComponent<ProracunajSvojuPoziciju>().PodesiPrst(2);
		GameObject komande = Obj("Komande", stiker);
		foreach (string ime in new[] { "CloseButton0", "ScaleButton0", "Linije", "OkButton0" }) Obj(ime, komande).transform.localPosition = new Vector3(0, 3, 0);
		komande.transform.GetChild(0).gameObject.AddComponent<BoxCollider>();
		var kontrola = stiker.AddComponent<StikerControlManikir>();
		kontrola.comandButtons = komande;
		Pokreni();
		Assert.True(MainMenuManikir.tutorijalManikirAktivan);
		Assert.False(slider.rectScroll.horizontal);

		slider.SendMessage("KlikNaDesno");
		Seconds(2);
		Assert.Equal(-975f, slider.rectScroll.content.localPosition.x, 1);
		Assert.True(slider.tackiceStanja[1].activeSelf);

		stikeri.gameObject.SetActive(true);
		Assert.True(meni.meniji[(int)StanjaManikir.Stikeri].activeSelf);
		stikeri.PodesiNoviStiker(2);
		Assert.True(stikeri.maskeIspredZaNokte[2].activeSelf);
		Assert.False(stikeri.maskeZaNokte[2].activeSelf);
		Assert.True(stiker.activeSelf);
		Frames(1);
		Assert.Equal(stikeri.maskeIspredZaNokte[2].transform.position.x, slika.transform.position.x, 3);

		Vector3 p = cam.WorldToScreenPoint(stiker.transform.position);
		Input.SetMouse(p, true); Frames(1);
		Input.SetMouse(p + new Vector3(64, 0, 0), true); Frames(1);
		Input.SetMouse(p + new Vector3(64, 0, 0), false); Frames(1);
		Assert.True(komande.activeSelf);
		Assert.Equal(0.5f, stiker.transform.localPosition.x, 2);
		Tap(komande.transform.GetChild(0).gameObject, cam);
		Assert.True(stiker == null);

		stikeri.ZavrshiSaStikerima();
		Assert.True(meni.meniji[(int)StanjaManikir.StikeriOdaljeno].activeSelf);
		Assert.False(MainMenuManikir.tutorijalManikirAktivan);
		Assert.True(PlayerPrefs.HasKey("tutorijalManikir"));
		NemaIzuzetaka();
	}

	/// The dress-up room on its HUD camera, its buttons where a tap finds them, over the given wardrobe.
	(DressUpSoba soba, Camera cam) DressUp(DressCharacter d)
	{
		Zvuk();
		duzine["newItemBadges"] = duzine["activeButtons"] = 8;
		duzine["dijaloziSvi"] = 53;
		var soba = Napravi<DressUpSoba>();
		foreach (GameObject b in soba.newItemBadges) { Obj("Pozadina", b); Obj("Broj", b).AddComponent<Text>(); }
		KontrolaAnimacija a = soba.animacije;
		a.gameObject.SetActive(false);
		a.niz_animacija = new KontrolaAnimacija.ElementList();
		for (int i = 0; i < 30; i++) a.niz_animacija.Add(new KontrolaAnimacija.Animacija());
		foreach (var f in typeof(KontrolaAnimacija).GetFields())
			if (f.GetValue(a) is GameObject g && g.GetComponent<Animator>() == null) g.AddComponent<Animator>();
		soba.ControlFlow = Protok(Napravi<KontrolaProtokaKrozEkrane>()).transform;
		soba.ControlCoins = Napravi<CoinsKontroler>().transform;
		soba.btnSelect.gameObject.AddComponent<SelectButtonInterface>();
		Popuni(soba.btnSelect.GetComponent<SelectButtonInterface>(), 0);
		Camera cam = soba.HUDCamera;
		Transform[] dugmad = { soba.btn3_Kostimi, soba.btn3_OutFiti, soba.btnLeft, soba.btnRight, soba.btnSelect, soba.btnExit, soba.btn_Naocare };
		for (int i = 0; i < dugmad.Length; i++)
		{
			dugmad[i].position = cam.ScreenToWorldPoint(new Vector3(80 + 140 * (i % 5), 200 + 200 * (i / 5), 10));
			dugmad[i].gameObject.AddComponent<BoxCollider>();
		}
		return (soba, cam);
	}

	[Fact]
	public void Oblacenje()
	{
		var d = Garderoba();
		d.catArray[2].elements[1].bought = true;
		foreach (var el in d.catArray[3].elements.Array) el.bought = true;
		var (soba, cam) = DressUp(d);
		var model = Napravi<DressUpRotationModel>();
		model.HudCamera = cam;
		Pokreni();
		Assert.Equal("Item 0", soba.ElementName.text);

		Tap(soba.btn3_OutFiti.gameObject, cam);
		int prvi = d.getCurrentElementIndex(3);
		Tap(soba.btnRight.gameObject, cam);
		int e = d.getCurrentElementIndex(3);
		Assert.NotEqual(prvi, e);
		Assert.Equal("Item " + (9 + e) % 10, soba.ElementName.text);
		Assert.True(d.catArray[3].elements[e].partsOfCostumes[0].activeSelf);
		Tap(soba.btnSelect.gameObject, cam);
		Assert.Equal(e, PlayerPrefs.GetInt("characterActive3"));

		Tap(soba.btn3_Kostimi.gameObject, cam);
		for (int i = 0; i < 3 && d.getCurrentElementIndex(2) != 1; i++) Tap(soba.btnRight.gameObject, cam);
		Tap(soba.btnSelect.gameObject, cam);
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive2"));
		Assert.Equal(0, PlayerPrefs.GetInt("characterActive3"));
		Assert.True(d.catArray[2].elements[1].partsOfCostumes[0].activeSelf);
		Assert.False(d.catArray[3].elements[e].partsOfCostumes[0].activeSelf);

		Input.SetMouse(new Vector3(360, 900), true); Frames(1);
		Input.SetMouse(new Vector3(260, 900), true); Frames(1);
		Input.SetMouse(new Vector3(260, 900), false); Frames(1);
		Assert.Equal(100f, model.rotationModel.localEulerAngles.y, 1);

		Tap(soba.btnExit.gameObject, cam);
		Seconds(0.5f);
		Assert.True(Konstante.promenioOutFit);
		Assert.Equal(new[] { false, true, false }, PlayerPrefsX.GetBoolArray("boughtCharacter2", false, 3));
		Assert.True(PlayerPrefsX.GetBoolArray("characterSeen3", false, 3)[e]);
		NemaIzuzetaka();
	}

	static void DoElementa(DressUpSoba soba, Camera cam, int kategorija, int element)
	{
		for (int i = 0; i < 4 && soba.logicScript.getCurrentElementIndex(kategorija) != element; i++) Tap(soba.btnRight.gameObject, cam);
		Tap(soba.btnSelect.gameObject, cam);
	}

	[Fact]
	public void KupovinaOdece()
	{
		var d = Garderoba();
		d.catArray[3].elements[1].price = 100;
		d.catArray[3].elements[2].price = 5;
		d.catArray[3].elements[2].tipOtklj = Konstante.DayType.Diamonds;
		d.catArray[4].elements[1].price = 5000;
		d.catArray[4].elements[2].unlockAtLvl = 3;
		PlayerPrefs.SetInt("brojKoina", 701);
		PlayerPrefs.SetInt("brojDijamanata", 60);
		var (soba, cam) = DressUp(d);
		GameObject menjacnica = soba.ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().dijalozi.dijaloziSvi[konstDijalozi.MENJACNICA];
		menjacnica.SetActive(false);
		Pokreni();

		Tap(soba.btn3_OutFiti.gameObject, cam);
		DoElementa(soba, cam, 3, 1);
		Assert.Equal(601, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(d.catArray[3].elements[1].bought);
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive3"));
		DoElementa(soba, cam, 3, 2);
		Assert.Equal(55, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal(2, PlayerPrefs.GetInt("characterActive3"));

		Tap(soba.btn_Naocare.gameObject, cam);
		DoElementa(soba, cam, 4, 2); // level-locked: only its sound
		Assert.False(d.catArray[4].elements[2].bought);
		DoElementa(soba, cam, 4, 1);
		Assert.False(d.catArray[4].elements[1].bought);
		Assert.True(menjacnica.activeSelf);
		Assert.Equal(4399, Konstante.brojKoinaKojiFaleDoCene);
		Assert.Equal(44, Konstante.brojDijamantaZaTrade);
		NemaIzuzetaka();
	}
}
