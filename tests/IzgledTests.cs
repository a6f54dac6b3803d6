/*
 * Drives the game's appearance features through the engine host the way a player would: dress-up
 * and buying, the code chest shared between two players over one database file, manicure stickers,
 * make-up painting, the spa mask, the locked make-up and manicure buttons, and visits to friends.
 * Each test first builds its scene with the IgraTest helpers and the builders here (Zvuk, Protok,
 * Garderoba, KodScena, DressUp, Slikar) while the scene root is still inactive. It then calls
 * Pokreni, taps colliders through a camera's screen points, and asserts on PlayerPrefs, the
 * Konstante statics and which objects are active. Most tests end with NemaIzuzetaka, so an
 * exception the engine logged also fails them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// Dress-up, the code chest, make-up and spa, manicure, friends.
public class IzgledTests : IgraTest
{
	/// The sound controller the scene holds: every sound slot the scripts play by number.
	KontrolaZvuka Zvuk()
	{
		// Napravi registers this controller as the shared one, so any script field of type
		// KontrolaZvuka that is filled after this call gets this object.
		var z = Napravi<KontrolaZvuka>();
		AudioSource izvor = z.gameObject.AddComponent<AudioSource>();
		// The clip is one second long: 44100 samples at 44100 Hz on one channel.
		izvor.clip = AudioClip.Create("zvuk", 44100, 1, 44100, false);
		// Every one of the 130 slots points at the same AudioSource, so any index from 0 to 129
		// plays without going out of range.
		z.sviZvuci = Enumerable.Range(0, 130).Select(_ => new KontrolaZvuka.Zvuci { clip = izvor }).ToArray();
		return z;
	}

	/// The screens' flow hub as the main scene wires it, left asleep: only what a job calls on it runs.
	KontrolaProtokaKrozEkrane Protok(KontrolaProtokaKrozEkrane k)
	{
		// These lengths must be set before Popuni runs. Otherwise the arrays get the default 4
		// elements, and slots such as ekraniFullScreen[16] or the konstDijalozi indices would be
		// out of range.
		duzine["dijaloziSvi"] = 53;
		duzine["ekraniFullScreen"] = 20;
		// GetComponentsInChildren with true also reaches inactive children. Depth 0 fills each
		// script's empty fields, but the components created for them are left unfilled. The hub
		// itself is skipped because Napravi already filled it.
		foreach (MonoBehaviour m in k.GetComponentsInChildren<MonoBehaviour>(true)) if (m != k) Popuni(m, 0);
		// Deactivated, the hub's Awake, Start and Update never run when the scene starts, but
		// methods other scripts call on it directly still do.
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
		// The index k follows the tipovi order, so the tests rely on catArray[2] being Costumes,
		// [3] OutFits, [4] Glasses and [5] Hats.
		d.catArray = tipovi.Select((t, k) =>
		{
			var c = new DressCharacter.Category { categoryType = t, elements = new DressCharacter.ElementList() };
			for (int j = 0; j < 3; j++)
				c.elements.Add(new DressCharacter.Element { tipOtklj = Konstante.DayType.Level, active = j == 0, sortEl = j, localizationIndex = (k * 3 + j) % 10,
					partsOfCostumes = new[] { Obj("deo" + k + j, d.gameObject) } });
			return c;
		}).ToArray();
		d.palette = new DressCharacter.ColoringPalette { list = new[] { Color.white } };
		// maskaZaItem was filled by Napravi; its animated controller gets an Animator from the
		// same object.
		d.maskaZaItem.AddComponent<zavesaDressUpKontroler>().animator = d.maskaZaItem.AddComponent<Animator>();
		return d;
	}

	/// The code chest's three dialogs on one HUD camera, in the dialog slots the flow opens, and their buttons.
	(CodeShareIngZakljucan zakljucan, CodeSystemKontroler kod, Camera cam) KodScena()
	{
		// Ten numpad keys for the digits 0–9 and six code slots, matching the six-digit codes the
		// tests expect.
		duzine["numpad"] = 10;
		duzine["kodText"] = 6;
		Zvuk();
		// The Komunikacija component exists so lookups find it, but because it is disabled its
		// Start and Update don't run.
		Obj("Komunikacija").AddComponent<Komunikacija>().enabled = false;
		Napravi<FirebaseSve>();
		// Built before the code controllers, so their DressCharacter fields receive this shared
		// wardrobe with its eight categories instead of a blank one.
		Garderoba();
		Napravi<KontrolerSpecDugmici>();
		var zakljucan = Napravi<CodeShareIngZakljucan>();
		var kod = Napravi<CodeSystemKontroler>();
		// All three dialogs use the locked dialog's HUD camera, so one camera's screen points
		// reach every button built below.
		Camera cam = kod.myCodeDijalog.HudCamera = kod.enterCodeDijalog.HudCamera = zakljucan.HudCamera;
		// The dialogs are put into the flow hub's slots at the konstDijalozi indices, so opening a
		// dialog by its constant activates these objects.
		GameObject[] dijalozi = Protok(kod.kontrolaProtoka).dijalozi.dijaloziSvi;
		dijalozi[konstDijalozi.ZAKLJUCANA_KOLEKCIJA_KODOM] = zakljucan.gameObject;
		dijalozi[konstDijalozi.MOJ_KOD_DIALOG] = kod.myCodeDijalog.gameObject;
		dijalozi[konstDijalozi.UNESI_KOD_GAME] = kod.enterCodeDijalog.gameObject;
		kod.myCodeDijalog.gameObject.SetActive(false);
		kod.enterCodeDijalog.gameObject.SetActive(false);
		string[] dugmad = { "SeeMyCode_Dugme", "EnterCode_Dugme", "SendCodeDugme", "Enter_Green_Dugme" };
		// The four action buttons sit in a row at y=1000, at x = 80, 230, 380 and 530.
		for (int i = 0; i < 4; i++) Dugme(dugmad[i], cam, 80 + 150 * i, 1000);
		// Two rows of five: key i sits at x=80+140*(i%5) and y=300+150*(i/5). For example i=7 is
		// at (360, 450). The keys are named Numpad1 to Numpad10.
		for (int i = 0; i < 10; i++) Dugme("Numpad" + (i + 1), cam, 80 + 140 * (i % 5), 300 + 150 * (i / 5));
		return (zakljucan, kod, cam);
	}

	static void Upisi(string kod, Camera cam)
	{
		// Digit c taps Numpad(c+1), so '0' is Numpad1 and '9' is Numpad10; "999999" taps Numpad10
		// six times.
		foreach (char c in kod) Tap(GameObject.Find("Numpad" + (c - '0' + 1)), cam);
		Tap(GameObject.Find("Enter_Green_Dugme"), cam);
		// Half a second of engine time after Enter lets the entry finish before the caller
		// asserts.
		Seconds(0.5f);
	}

	/// A second player: another data folder beside the first, the same database.
	sealed class Drugi : IzgledTests { }

	/// <summary>
	/// Opens friend 101 from the list, likes and then dislikes, collects coins twice, and closes
	/// back to room 2.
	/// </summary>
	[Fact]
	public void PosetaPrijatelju()
	{
		Zvuk();
		var lista = Napravi<FacebookDijalogPrikazSvihPrijatelja>();
		var ekran = Napravi<FacebookEkranPrikazPrijatelja>();
		Camera cam = ekran.HudCamera = lista.HudCamera;
		KontrolaProtokaKrozEkrane kp = Protok(lista.kontrolaProtoka);
		// The friend screen is placed in full-screen slot 16 and starts inactive, so it becomes
		// active only when the list opens it.
		kp.fullscreenEkrani.ekraniFullScreen[16] = ekran.gameObject;
		ekran.gameObject.SetActive(false);
		// Room 2 is the room the asserts at the end expect to see reopened.
		Konstante.kojaSoba = 2;
		Konstante.listaSkorova.Add(new Konstante.PodaciSaFirebase { id = "101", level = "7", likes = "3", dislikes = "1" });
		Konstante.listaSkorova.Add(new Konstante.PodaciSaFirebase { id = "102", level = "2", likes = "0", dislikes = "0" });
		Pokreni();
		int koina = Konstante.brojKoina;

		// The tapped field's name ends in the friend id 101. The screen then shows that friend's
		// level "7", not the "2" of friend 102.
		Tap(Dugme("FacebookPolje101", cam, 100, 100), cam);
		Assert.True(ekran.gameObject.activeSelf);
		Assert.Equal("7", ekran.levelPrikazanog.text);
		Assert.False(ekran.neaktivniDugmiciPoz.activeSelf);
		Tap(Dugme("LikeDugme", cam, 200, 100), cam);
		Tap(Dugme("DislikeDugme", cam, 300, 100), cam);
		// Only the like counts: likes go from 3 to 4 and dislikes stay at 1. The stored entry and
		// the vote key named after the id change too, and the vote buttons are replaced by their
		// inactive versions.
		Assert.Equal("4", ekran.brojLajkovaText.text);
		Assert.Equal("1", ekran.brojDislajkovaText.text);
		Assert.Equal("4", Konstante.listaSkorova[0].likes);
		Assert.True(PlayerPrefs.HasKey("vremeZadnjeLajka101"));
		Assert.True(ekran.neaktivniDugmiciPoz.activeSelf);

		GameObject novcici = Dugme("PokupiNovciceDugme", cam, 400, 100);
		// The coin button is tapped twice, yet the total gain must stay between 5 and 14, the
		// saved coins must match, and the pile must be hidden afterwards.
		Tap(novcici, cam);
		Tap(novcici, cam);
		int dobio = Konstante.brojKoina - koina;
		Assert.InRange(dobio, 5, 14);
		Assert.Equal(Konstante.brojKoina, PlayerPrefs.GetInt("brojKoina"));
		Assert.False(ekran.novciciZaSakupljanje.activeSelf);

		// While the friend screen is open, the shared room UI and room 2's 3D view are hidden;
		// closing the screen brings them back together with room 2's HUD.
		Assert.False(kp.ZajednickoZaSobe.activeSelf || kp.ekrani3d.sobe3D[2].activeSelf);
		Tap(Dugme("CloseDuggme", cam, 500, 100), cam);
		Assert.False(ekran.gameObject.activeSelf);
		Assert.True(kp.ZajednickoZaSobe.activeSelf && kp.ekrani3d.sobe3D[2].activeSelf && kp.hudEkrani.sobe2D[2].activeSelf);
		NemaIzuzetaka();
	}

	/// <summary>
	/// A friend whose likes and dislikes are empty strings counts from zero, so one vote shows "1".
	/// </summary>
	[Fact]
	public void LajkPrijateljuBezBrojeva()
	{
		Zvuk();
		var ekran = Napravi<FacebookEkranPrikazPrijatelja>();
		Camera cam = ekran.HudCamera;
		Protok(ekran.kontrolaProtoka);
		Konstante.listaSkorova.Add(new Konstante.PodaciSaFirebase { id = "103", level = "1", likes = "", dislikes = "" });
		Konstante.listaSkorova.Add(new Konstante.PodaciSaFirebase { id = "104", level = "1", likes = "", dislikes = "" });
		// The screen is never opened from a list here; the shown friend id is set directly, before
		// Pokreni activates the screen.
		Konstante.idPrikazanogPrijatelja = "103";
		Pokreni();
		Tap(Dugme("LikeDugme", cam, 200, 100), cam);
		Assert.Equal("1", ekran.brojLajkovaText.text);

		// Turning the screen off and on again makes it load friend 104. Its dislike then goes from
		// empty to "1" in the stored list.
		ekran.gameObject.SetActive(false);
		Konstante.idPrikazanogPrijatelja = "104";
		ekran.gameObject.SetActive(true);
		Tap(Dugme("DislikeDugme", cam, 300, 100), cam);
		Assert.Equal("1", Konstante.listaSkorova[1].dislikes);
		NemaIzuzetaka();
	}

	/// <summary>
	/// Player one creates and shares a code; player two, with a data folder of their own, enters a
	/// wrong code and then the right one to unlock a chest outfit.
	/// </summary>
	[Fact]
	public void KovcegSaKodom()
	{
		string baza = Path.Combine(folder, "firebase-db.json");
		// The variable points the database at a file in this test's folder. It stays set until the
		// finally block, so the second player's engine reads the same file.
		Environment.SetEnvironmentVariable("FIREBASE_DB_FILE", baza);
		try
		{
			long sada = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			// This code was created two hours earlier (2*3600*1000 = 7,200,000 ms). Its absence
			// from the file after a new code is made shows that old codes get removed.
			Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("SifreKovceg/-stara").SetValueAsync(
				new Dictionary<string, object> { { "sifra", "111111" }, { "utcCreatedUnix", sada - 2 * 3600 * 1000 } });
			var (zakljucan, kod, cam) = KodScena();
			Pokreni();
			Tap(GameObject.Find("SeeMyCode_Dugme"), cam);
			Seconds(0.5f);
			string sifra = PlayerPrefs.GetString("ActiveShareCodeString");
			Assert.Matches("^[0-9]{6}$", sifra);
			// The displayed code maps each digit through numpadFigures, so digit 3 shows
			// numpadFigures[3].
			Assert.Equal(new string(sifra.Select(c => Konstante.numpadFigures[c - '0']).ToArray()), kod.myCodeDijalog.sifraText.text);
			// A freshly created code shows less than an hour left.
			Assert.StartsWith("0:59:", kod.myCodeDijalog.expiresInText.text);
			string json = File.ReadAllText(baza);
			Assert.Contains(sifra, json);
			Assert.DoesNotContain("111111", json);
			Tap(GameObject.Find("SendCodeDugme"), cam);
			// AndroidNative.Calls records native calls; the share call's first argument must
			// contain the displayed code.
			Assert.Contains(AndroidNative.Calls, c => c.Name == "ShareMyCode" && c.Args[0].ToString().Contains(kod.myCodeDijalog.sifraText.text));
			NemaIzuzetaka();

			// Constructing Drugi resets the engine and statics into another folder, and the local
			// sifra carries player one's code across. The using statement deletes that folder when
			// the test ends.
			using var drugi = new Drugi();
			var (zakljucan2, kod2, cam2) = drugi.KodScena();
			// Builders are called on drugi so that they use its scene root and its array lengths.
			var (soba, camD) = drugi.DressUp(kod2.dressLogic); // the chest's code button: a chest item in dress-up
			soba.ControlFlow = kod2.kontrolaProtoka.transform;
			kod2.dressUpSoba = soba.gameObject;
			zakljucan2.gameObject.SetActive(false);
			PlayerPrefs.SetString("PokupioNagradaZa7dana", "sss"); // the week's chest taken: chest items show
			drugi.Pokreni();
			// The third outfit is switched to unlocking by chest code only after Pokreni, so
			// selecting it opens the locked dialog rather than buying it.
			DressCharacter.Element kovceg = kod2.dressLogic.catArray[3].elements[2];
			kovceg.tipOtklj = Konstante.DayType.PremiumChestCode;
			Tap(soba.btn3_OutFiti.gameObject, camD);
			DoElementa(soba, camD, 3, 2);
			Assert.True(zakljucan2.gameObject.activeSelf);
			Tap(GameObject.Find("EnterCode_Dugme"), cam2);
			Upisi("999999", cam2);
			// A wrong code shows InvalidCode, which hides itself again within a second.
			Assert.True(kod2.enterCodeDijalog.InvalidCode.activeSelf);
			Seconds(1f);
			Assert.False(kod2.enterCodeDijalog.InvalidCode.activeSelf);
			Upisi(sifra, cam2);
			// The right code buys the item, closes the entry dialog, stores the reward key and the
			// bought flags [false, false, true] for outfits, and hides the special code button. It
			// also deletes the code from the file, so each code works once.
			Assert.True(kovceg.bought);
			Assert.False(kod2.enterCodeDijalog.gameObject.activeSelf); // back to the dress-up it came from
			Assert.True(PlayerPrefs.HasKey("PokupioNagradaZaChestCode"));
			Assert.Equal(new[] { false, false, true }, PlayerPrefsX.GetBoolArray("boughtCharacter3", false, 3));
			Assert.False(KontrolerSpecDugmici._instanca.codeSistemDugme.activeSelf);
			Assert.DoesNotContain(sifra, File.ReadAllText(baza));
			NemaIzuzetaka();
		}
		finally { Environment.SetEnvironmentVariable("FIREBASE_DB_FILE", null); }
	}

	/// <summary>
	/// Pages the polish slider while the manicure tutorial is on, then places, drags and deletes a
	/// sticker on the middle finger and finishes the sticker step.
	/// </summary>
	[Fact]
	public void Manikir()
	{
		duzine["meniji"] = 2;
		duzine["maskeZaNokte"] = duzine["maskeIspredZaNokte"] = 5;
		duzine["tackiceStanja"] = 3;
		var meni = Napravi<MainMenuManikir>();
		var stikeri = Napravi<KontrolaStikera>(parent: meni.gameObject);
		// The sticker control sits under the menu and stays inactive until the sticker step
		// activates it.
		stikeri.gameObject.SetActive(false);
		var slider = Napravi<SliderLakovi>();
		slider.rectScroll.content = Obj("Lakovi").AddComponent<RectTransform>();
		Camera cam = slider.MainCamera;
		cam.gameObject.tag = "MainCamera";
		// The five front nail masks are spread across the screen at x = 100, 230, 360, 490 and
		// 620, at y=640, ten units in front of the camera. The middle finger, index 2, is at
		// x=360.
		for (int i = 0; i < 5; i++) stikeri.maskeIspredZaNokte[i].transform.position = cam.ScreenToWorldPoint(new Vector3(100 + 130 * i, 640, 10));
		// a sticker put on the middle finger earlier, as the sticker prefab holds it
		GameObject stiker = Obj("2StickerManikirZaPrst0", stikeri.stickerHolder.gameObject);
		stiker.AddComponent<BoxCollider>();
		GameObject slika = Obj("Slika", Obj("Sprite", stiker));
		slika.AddComponent<SpriteRenderer>();
		slika.AddComponent<ProracunajSvojuPoziciju>().PodesiPrst(2);
		GameObject komande = Obj("Komande", stiker);
		// The four controls sit three units above the sticker, so a press on the sticker itself
		// doesn't hit them.
		foreach (string ime in new[] { "CloseButton0", "ScaleButton0", "Linije", "OkButton0" }) Obj(ime, komande).transform.localPosition = new Vector3(0, 3, 0);
		// Only the first child, CloseButton0, gets a collider; the tap below hits it, and Unity
		// then reports the destroyed sticker as null.
		komande.transform.GetChild(0).gameObject.AddComponent<BoxCollider>();
		var kontrola = stiker.AddComponent<StikerControlManikir>();
		kontrola.comandButtons = komande;
		Pokreni();
		Assert.True(MainMenuManikir.tutorijalManikirAktivan);
		Assert.False(slider.rectScroll.horizontal);

		// The page turn is sent as a message, as a button would send it. After two seconds the
		// content must rest at x=-975 with the second dot lit.
		slider.SendMessage("KlikNaDesno");
		Seconds(2);
		Assert.Equal(-975f, slider.rectScroll.content.localPosition.x, 1);
		Assert.True(slider.tackiceStanja[1].activeSelf);

		stikeri.gameObject.SetActive(true);
		// Activating the sticker control turns on the Stikeri menu of the parent menu.
		Assert.True(meni.meniji[(int)StanjaManikir.Stikeri].activeSelf);
		// Preparing finger 2 shows its front mask, hides its plain mask and shows the sticker.
		// After one frame the sticker's image follows mask 2's x position.
		stikeri.PodesiNoviStiker(2);
		Assert.True(stikeri.maskeIspredZaNokte[2].activeSelf);
		Assert.False(stikeri.maskeZaNokte[2].activeSelf);
		Assert.True(stiker.activeSelf);
		Frames(1);
		Assert.Equal(stikeri.maskeIspredZaNokte[2].transform.position.x, slika.transform.position.x, 3);

		Vector3 p = cam.WorldToScreenPoint(stiker.transform.position);
		// A press, a 64-pixel move right and a release: the controls appear and the sticker moves
		// 0.5 units in its holder's space.
		Input.SetMouse(p, true); Frames(1);
		Input.SetMouse(p + new Vector3(64, 0, 0), true); Frames(1);
		Input.SetMouse(p + new Vector3(64, 0, 0), false); Frames(1);
		Assert.True(komande.activeSelf);
		Assert.Equal(0.5f, stiker.transform.localPosition.x, 2);
		Tap(komande.transform.GetChild(0).gameObject, cam);
		Assert.True(stiker == null);

		// Finishing stickers opens the distant-view menu, ends the tutorial and stores its key.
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
		// Eight badges and eight active buttons, one for each wardrobe category.
		duzine["newItemBadges"] = duzine["activeButtons"] = 8;
		duzine["dijaloziSvi"] = 53;
		duzine["lica"] = 11;  // a face for each state of the select button
		var soba = Napravi<DressUpSoba>();
		// Each badge gets a background and a Text number child under it.
		foreach (GameObject b in soba.newItemBadges) { Obj("Pozadina", b); Obj("Broj", b).AddComponent<Text>(); }
		KontrolaAnimacija a = soba.animacije;
		// The animation controller is inactive and gets 30 empty animations. Every GameObject
		// field of it without an Animator gets one, so any Animator lookup on them finds one.
		a.gameObject.SetActive(false);
		a.niz_animacija = new KontrolaAnimacija.ElementList();
		for (int i = 0; i < 30; i++) a.niz_animacija.Add(new KontrolaAnimacija.Animacija());
		foreach (var f in typeof(KontrolaAnimacija).GetFields())
			if (f.GetValue(a) is GameObject g && g.GetComponent<Animator>() == null) g.AddComponent<Animator>();
		// The room gets its own flow hub, prepared by Protok and left inactive.
		soba.ControlFlow = Protok(Napravi<KontrolaProtokaKrozEkrane>()).transform;
		soba.ControlCoins = Napravi<CoinsKontroler>().transform;
		// The select button's script is added by hand and filled only one level deep.
		soba.btnSelect.gameObject.AddComponent<SelectButtonInterface>();
		Popuni(soba.btnSelect.GetComponent<SelectButtonInterface>(), 0);
		Camera cam = soba.HUDCamera;
		Transform[] dugmad = { soba.btn3_Kostimi, soba.btn3_OutFiti, soba.btnLeft, soba.btnRight, soba.btnSelect, soba.btnExit, soba.btn_Naocare,
			soba.btn3_KapeKose, soba.btnSminkanje, soba.btnManikir };
		// Ten buttons in two rows of five, starting at y=600. For example i=6 (btn_Naocare) lands
		// at (220, 750).
		for (int i = 0; i < dugmad.Length; i++)
		{
			dugmad[i].position = cam.ScreenToWorldPoint(new Vector3(80 + 140 * (i % 5), 600 + 150 * (i / 5), 10)); // clear of the dialogs' buttons
			dugmad[i].gameObject.AddComponent<BoxCollider>();
		}
		return (soba, cam);
	}

	/// <summary>
	/// Wears an owned outfit, switches to an owned costume and checks that the outfit comes off,
	/// turns the model by dragging, and exits.
	/// </summary>
	[Fact]
	public void Oblacenje()
	{
		var d = Garderoba();
		// Costume 1 and every outfit are already owned, so selecting them costs nothing.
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
		// Element e shows localization index (9+e)%10; e=1 gives "Item 0".
		Assert.Equal("Item " + (9 + e) % 10, soba.ElementName.text);
		Assert.True(d.catArray[3].elements[e].partsOfCostumes[0].activeSelf);
		Tap(soba.btnSelect.gameObject, cam);
		Assert.Equal(e, PlayerPrefs.GetInt("characterActive3"));

		Tap(soba.btn3_Kostimi.gameObject, cam);
		for (int i = 0; i < 3 && d.getCurrentElementIndex(2) != 1; i++) Tap(soba.btnRight.gameObject, cam);
		Tap(soba.btnSelect.gameObject, cam);
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive2"));
		// Choosing a costume resets the active outfit to 0 and hides outfit e's part.
		Assert.Equal(0, PlayerPrefs.GetInt("characterActive3"));
		Assert.True(d.catArray[2].elements[1].partsOfCostumes[0].activeSelf);
		Assert.False(d.catArray[3].elements[e].partsOfCostumes[0].activeSelf);

		// A drag 100 pixels left at y=900, outside the buttons, must turn the model to 100 degrees
		// around y.
		Input.SetMouse(new Vector3(360, 900), true); Frames(1);
		Input.SetMouse(new Vector3(260, 900), true); Frames(1);
		Input.SetMouse(new Vector3(260, 900), false); Frames(1);
		Assert.Equal(100f, model.rotationModel.localEulerAngles.y, 1);

		Tap(soba.btnExit.gameObject, cam);
		Seconds(0.5f);
		// Exiting marks the outfit as changed, saves the bought flags of costumes and marks outfit
		// e as seen.
		Assert.True(Konstante.promenioOutFit);
		Assert.Equal(new[] { false, true, false }, PlayerPrefsX.GetBoolArray("boughtCharacter2", false, 3));
		Assert.True(PlayerPrefsX.GetBoolArray("characterSeen3", false, 3)[e]);
		NemaIzuzetaka();
	}

	static void DoElementa(DressUpSoba soba, Camera cam, int kategorija, int element)
	{
		// Up to four right taps wrap through the three elements until the wanted one is current.
		// If it is never reached, whatever element is current gets selected.
		for (int i = 0; i < 4 && soba.logicScript.getCurrentElementIndex(kategorija) != element; i++) Tap(soba.btnRight.gameObject, cam);
		Tap(soba.btnSelect.gameObject, cam);
	}

	/// <summary>
	/// Buys with coins and with diamonds, is refused by the level lock and by too few coins, and
	/// unlocks an item through a rewarded video.
	/// </summary>
	[Fact]
	public void KupovinaOdece()
	{
		var d = Garderoba();
		d.catArray[3].elements[1].price = 100;
		d.catArray[3].elements[2].price = 5;
		d.catArray[3].elements[2].tipOtklj = Konstante.DayType.Diamonds;
		d.catArray[4].elements[1].price = 5000;
		d.catArray[4].elements[2].unlockAtLvl = 3;
		d.catArray[5].elements[1].tipOtklj = Konstante.DayType.Video;
		Obj("Komunikacija").AddComponent<Komunikacija>().enabled = false;
		// The starting funds are 701 coins and 60 diamonds.
		PlayerPrefs.SetInt("brojKoina", 701);
		PlayerPrefs.SetInt("brojDijamanata", 60);
		var (soba, cam) = DressUp(d);
		GameObject menjacnica = soba.ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().dijalozi.dijaloziSvi[konstDijalozi.MENJACNICA];
		menjacnica.SetActive(false);
		Pokreni();

		Tap(soba.btn3_OutFiti.gameObject, cam);
		DoElementa(soba, cam, 3, 1);
		// 701 − 100 = 601 coins left, and the bought outfit is worn.
		Assert.Equal(601, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(d.catArray[3].elements[1].bought);
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive3"));
		DoElementa(soba, cam, 3, 2);
		// 60 − 5 = 55 diamonds.
		Assert.Equal(55, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal(2, PlayerPrefs.GetInt("characterActive3"));

		Tap(soba.btn_Naocare.gameObject, cam);
		// Glasses element 2 unlocks at level 3, so selecting it buys nothing.
		DoElementa(soba, cam, 4, 2); // level-locked: only its sound
		Assert.False(d.catArray[4].elements[2].bought);
		DoElementa(soba, cam, 4, 1);
		Assert.False(d.catArray[4].elements[1].bought);
		Assert.True(menjacnica.activeSelf);
		// The price 5000 minus 601 coins leaves 4399 missing. The exchange dialog opens, and the
		// expected diamond amount for trading is 44.
		Assert.Equal(4399, Konstante.brojKoinaKojiFaleDoCene);
		Assert.Equal(44, Konstante.brojDijamantaZaTrade);

		// a video one: the rewarded video, watched on the native side, owns and wears it
		soba.gameObject.name = "10ChangeDressUp";
		menjacnica.SetActive(false);
		Tap(soba.btn3_KapeKose.gameObject, cam);
		DoElementa(soba, cam, 5, 1);
		Assert.False(d.catArray[5].elements[1].bought);
		// Two frames let the native video's result come back before ownership is checked.
		Frames(2);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "PustiVideoReklame" && (string)c.Args[0] == "dressup");
		Assert.True(d.catArray[5].elements[1].bought);
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive5"));
		NemaIzuzetaka();
	}
	/// Scene 4's painter over the face: the main camera looks at the face (a mesh collider, its UV the hit's
	/// textureCoord); brush entities come from the prefabs the build holds; the canvas is 4 pixels square.
	(TexturePainter painter, Camera cam) Slikar()
	{
		Zvuk();
		// Tagged MainCamera, this camera is what Camera.main finds. It is the first camera Napravi
		// places, so it looks at the face at the origin.
		Camera cam = Napravi<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";
		GameObject lice = Obj("Lice");
		// The face is four units square, with a mesh collider whose hits give texture coordinates.
		lice.transform.localScale = new Vector3(4, 4, 1);
		lice.AddComponent<MeshCollider>().sharedMesh = new Mesh();
		var p = Napravi<TexturePainter>();
		p.sceneCamera = cam;
		p.canvasCam.orthographicSize = 0.5f;
		p.textureSize = 4;
		p.canvasTexture = new RenderTexture(4, 4, 24);
		p.canvasTextureGlitter = new RenderTexture(4, 4, 24);
		p.ShareEkran.SetActive(false); p.makeUpDijalog1.SetActive(false); p.makeUpDijalog2.SetActive(false);
		// Both brush containers sit away from the face and from each other, so painted entities
		// never block rays aimed at the face.
		p.brushContainer.position = new Vector3(0, 0, 50); // the canvas, away from the face
		p.brushContainerGlitter.position = new Vector3(20, 0, 50);
		p.imaGlitterSenke = new bool[4];
		p.bojeCetkeSenka = new[] { Color.blue, Color.green, Color.red, Color.red };
		p.bojeCetkeTrepavica = new[] { Color.green };
		// Five brush prefabs are registered as resources under TexturePainter-Instances/, each
		// with a renderer, a collider and a Sprite child.
		foreach (string ime in new[] { "BrushEntity", "BrushEntityBrisanje", "BrushEntityBrisanjeGlitter", "BrushEntityTrepavice", "BrushEntityBrisanjeTrepavice" })
		{
			var prefab = new GameObject(ime);
			prefab.AddComponent<SpriteRenderer>();
			prefab.AddComponent<BoxCollider>();
			new GameObject("Sprite").AddComponent<SpriteRenderer>().transform.SetParent(prefab.transform);
			EngineHost.RegisterResource("TexturePainter-Instances/" + ime, prefab);
		}
		return (p, cam);
	}

	/// Presses on the object's screen point, drags it from screen point a to b in even steps (a frame each), releases.
	static void Vuci(Transform hvat, Camera cam, Vector3 a, Vector3 b, int koraka, Action tokom = null)
	{
		// The press starts on the held object's own screen point. Step i moves the mouse to a +
		// (b−a)*i/koraka, so the last step lands exactly on b.
		Input.SetMouse(cam.WorldToScreenPoint(hvat.position), true); Frames(1);
		for (int i = 1; i <= koraka; i++) { Input.SetMouse(Vector3.Lerp(a, b, (float)i / koraka), true); Frames(1); }
		// tokom runs while the mouse is still held, so it sees the strokes before the release.
		tokom?.Invoke();
		Input.SetMouse(b, false); Frames(1);
	}

	/// <summary>
	/// All 16 pixels of a 4×4 texture are red.
	/// </summary>
	static Texture2D Crvena() { var t = new Texture2D(4, 4); t.SetPixels(Enumerable.Repeat(Color.red, 16).ToArray()); return t; }

	[Fact]
	public void Sminkanje()
	{
		// Paints eye shadow with the second brush, removes make-up, leaves for scene 1, then
		// reloads the saved face and strips it back to the original.
		var (p, cam) = Slikar();
		p.novaTekstura = Crvena();
		var sredi = Napravi<SrediTekstureSminkanje>();
		sredi.teksturaZaSminku = p.novaTekstura;
		sredi.teksturaZaSminkuGlitter = p.novaTeksturaGlitter;
		var eksterne = Napravi<SacuvajEksterneTeksture>();
		eksterne.teksturaZaSminku = p.novaTekstura;
		eksterne.teksturaZaSminkuGlitter = p.novaTeksturaGlitter;
		eksterne.tekturaMaskaZaGlitter = null; // the make-up scene has no nail glitter mask
		// the eye-shadow carousel: two slots, two brushes, each brush's tip where it touches
		var senke = Obj("Senke").AddComponent<PodesiCetke>();
		senke.cetke = new CetkaSenka[2];
		for (int i = 0; i < 2; i++)
		{
			// The two brush slots are at x=−1 and x=1, three units below the face.
			Obj("Mesto" + i, senke.gameObject).transform.position = new Vector3(2 * i - 1, -3, -8);
			GameObject c = Obj("CetkaSenka" + (i + 1));
			c.AddComponent<BoxCollider>();
			(senke.cetke[i] = c.AddComponent<CetkaSenka>()).pozicije = senke.transform;
			p.vrhoviCetkeSenka[i] = Obj("Vrh", c).transform;
		}
		var cetke = Obj("Cetke").AddComponent<PomeranjeCetke>();
		// Each new camera sits another 100 units along x, so this HUD camera doesn't see the face.
		Camera hud = cetke.hudKamera = Napravi<Camera>("Hud");
		cetke.painter = p; cetke.podesiCetke = senke; cetke.zechicaAnimator = p.zechicaAnimator;
		GameObject skidanje = Obj("CetkaSkidanje");
		skidanje.transform.position = new Vector3(2, -4, -8);
		skidanje.AddComponent<BoxCollider>();
		p.vrhBrisanje = Obj("Vrh", skidanje).transform;
		var skini = Obj("Skidanje").AddComponent<PomeranjeSkidanje>();
		skini.painter = p; skini.zechicaAnimator = p.zechicaAnimator;
		p.Loader = Obj("Loader");
		p.Loader.SetActive(false);
		Popuni(p.Loader.AddComponent<LoaderMiniIgre>());
		bool scena1 = false;
		// Loading scene 1 only sets a flag the test checks after leaving.
		EngineHost.RegisterScene(1, () => scena1 = true);
		Pokreni();
		string folder = Path.Combine(Application.persistentDataPath, "OriginalSlikeSminka");
		// By the first frame the untouched face has been saved as the original.
		Assert.True(File.Exists(Path.Combine(folder, "teksturaZaSminkuOriginal.png")));

		Transform cetka1 = senke.cetke[0].transform;
		Assert.Equal("Mesto0", cetka1.parent.name);
		// The right arrow swaps the brushes: the first goes to Mesto1 and the second to Mesto0.
		Tap(Dugme("StrelicaSenkaDesno", hud, 650, 1200), hud);
		Assert.Equal("Mesto1", cetka1.parent.name);
		Assert.Equal("Mesto0", senke.cetke[1].transform.parent.name);

		// the second brush, now in the first slot, is drawn over the middle of the face
		Vector3 a = new Vector3(330, 620), b = new Vector3(390, 660);
		Vuci(senke.cetke[1].transform, cam, a, b, 20, () =>
		{
			Assert.True(p.brushContainer.childCount > 10);
			Transform potez = p.brushContainer.GetChild(p.brushContainer.childCount - 1);
			Assert.Equal(Color.green.g, potez.GetComponent<SpriteRenderer>().color.g);
			Assert.InRange(potez.localPosition.x, 0.15f, 0.25f); // UV about 0.7 of the face, less the canvas half
			Assert.Equal(p.brushContainer.childCount, p.brushContainerGlitter.childCount);
		});
		Frames(3);
		// After release the strokes are cleared from the canvas, and the brush returns to its slot
		// at (−1, −3, −8).
		Assert.Equal(0, p.brushContainer.childCount);
		Assert.Equal(new Vector3(-1, -3, -8), senke.cetke[1].transform.position);

		// the remover paints erasing entities while the make-up masks are off
		Vuci(skidanje.transform, cam, a, b, 10, () =>
		{
			Assert.StartsWith("BrushEntityBrisanje", p.brushContainer.GetChild(0).name);
			Assert.False(p.maskeSminka[0].activeSelf);
		});
		Frames(3);
		// After the remover is released, the make-up masks are shown again.
		Assert.True(p.maskeSminka[0].activeSelf);

		p.SendMessage("IzadjiIzSminkanja", "");
		Frames(3);
		// Leaving loads scene 1 and writes the painted face beside the original.
		Assert.True(scena1);
		Assert.True(File.Exists(Path.Combine(folder, "teksturaZaSminku.png")));

		// the next visit loads the saved face; the bath's full removal puts the original back
		var sledeca = new GameObject("Sminka");
		sledeca.SetActive(false);
		var sredi2 = sledeca.AddComponent<SrediTekstureSminkanje>();
		sredi2.tekstura = new Texture2D(4, 4);
		sredi2.teksturaZaSminku = Crvena();
		sredi2.teksturaZaSminkuGlitter = new Texture2D(4, 4);
		var eksterne2 = sledeca.AddComponent<SacuvajEksterneTeksture>();
		eksterne2.teksturaZaSminku = sredi2.teksturaZaSminku;
		eksterne2.teksturaZaSminkuGlitter = sredi2.teksturaZaSminkuGlitter;
		eksterne2.tekturaZaNokti = new Texture2D(4, 4);
		eksterne2.tekturaMaskaZaGlitter = new Texture2D(4, 4);
		sledeca.SetActive(true);
		Frames(1);
		// The saved face replaces the red texture, so its first pixel is transparent.
		Assert.Equal(new Color(0, 0, 0, 0), sredi2.teksturaZaSminku.GetPixels()[0]);
		eksterne2.SkiniSminkuSkroz();
		// Full removal puts the red original back.
		Assert.Equal(Color.red, sredi2.teksturaZaSminku.GetPixels()[0]);
		NemaIzuzetaka();
	}
	[Fact]
	public void SpaMaska()
	{
		duzine["vrhTrepavice"] = 5;
		var (p, cam) = Slikar();
		var spa = Napravi<PomeranjeTrepavice>();
		// The painter and the spa script share one material, whose alpha shows the pimples.
		p.bubuljiceMat = spa.bubuljiceMat;
		spa.bubuljiceMat.color = Color.white;
		// the painter's probes stand a unit before the canvas, each ray meets the mask painted there
		GameObject ravan = Obj("Ravan");
		ravan.transform.position = p.brushContainer.position - Vector3.forward;
		foreach (GameObject o in new[] { p.objekatZaRayCast, p.objekatZaRayCast2, p.objekatZaRayCastDesno, p.objekatZaRayCastLevo }) o.transform.SetParent(ravan.transform, false);
		Transform maska = spa.cetkaJedna;
		maska.name = "cetkica_spa";
		maska.position = new Vector3(1.5f, -3, -7.5f);
		maska.gameObject.AddComponent<BoxCollider>();
		p.vrhTrepavice[0] = Obj("Vrh", maska.gameObject).transform;
		Transform tus = spa.tusHolder;
		tus.name = "tus";
		tus.position = new Vector3(-1.5f, -3, -6);
		var drska = tus.gameObject.AddComponent<BoxCollider>();
		// The shower's small collider sits one unit nearer the camera than its centre, and its
		// four tips take the remaining tip slots.
		drska.center = new Vector3(0, 0, -1);
		drska.size = Vector3.one * 0.1f;
		for (int i = 1; i < 5; i++) p.vrhTrepavice[i] = Obj("Vrh" + i, tus.gameObject).transform;
		spa.krastavacLevo.name = "Krastavac";
		spa.krastavacDesno.name = "Krastavac2";
		spa.krastavacLevo.gameObject.AddComponent<BoxCollider>().size = spa.krastavacDesno.gameObject.AddComponent<BoxCollider>().size = Vector3.one * 0.05f;
		spa.DefaultParent.position = new Vector3(2, -2, -7);
		spa.OkoLevoParent.name = "HolderLevoOko";
		spa.OkoLevoParent.position = new Vector3(-0.5f, 0.8f, -10 + 3.0461f);
		spa.OkoDesnoParent.name = "HolderDesnoOko";
		// the main scene: the pimples dialog, open over a room; its OK loads scene 4, the one built above
		UnityEngine.Object.DontDestroyOnLoad(scena);
		var glavna = new GameObject("Glavna");
		glavna.SetActive(false);
		var dijalog = Napravi<BubuljiceDijalog>(parent: glavna);
		Protok(dijalog.kontrolaProtoka);
		EngineHost.RegisterScene(4, () => scena.SetActive(true));
		glavna.SetActive(true);
		Frames(1);
		Tap(Dugme("OkDugme", dijalog.HudCamera, parent: glavna), dijalog.HudCamera);
		Frames(2);
		Assert.Equal(4, TexturePainter.tipAktivneSminke);
		Assert.False(Konstante.spaSalonDirektno);
		int koina = Konstante.brojKoina;

		// the mask over the face: a line of mask entities on the canvas
		Vector3 a = new Vector3(320, 640), b = new Vector3(400, 640);
		// Sixty steps across 80 pixels leave more than 40 mask entities and partly fade the
		// pimples. A timestamp is stored, and no coins are paid yet.
		Vuci(maska, cam, a, b, 60);
		int maske = p.brushContainer.childCount;
		Assert.True(maske > 40);
		Assert.StartsWith("BrushEntityTrepavice", p.brushContainer.GetChild(0).name);
		Assert.InRange(spa.bubuljiceMat.color.a, 0.05f, 0.99f);
		Assert.True(PlayerPrefs.HasKey("StaroVremeBubuljice"));
		Assert.Equal(koina, Konstante.brojKoina);

		// a cucumber onto the left eye
		Vector3 oko = cam.WorldToScreenPoint(spa.OkoLevoParent.position);
		// With the start and end points the same, the cucumber is held over the left eye for two
		// frames and then dropped there, which turns that eye's collider off.
		Vuci(spa.krastavacLevo, cam, oko, oko, 2);
		Assert.Equal(spa.OkoLevoParent, spa.krastavacLevo.parent);
		Assert.False(spa.levoOkoKolajder.activeSelf);

		// the shower over the same line washes the mask off and clears the pimples: +10 coins
		Vector3 tusA = new Vector3(260, 640), tusB = new Vector3(460, 640);
		// Two hundred pixels in 120 steps. Before release, fewer than half the mask entities may
		// remain.
		Vuci(tus, cam, tusA, tusB, 120, () => Assert.True(p.brushContainer.childCount < maske / 2));
		Assert.Equal(0f, spa.bubuljiceMat.color.a);
		// The reward is 10 coins, both live and saved, with the coin effect shown and the back
		// button flashing.
		Assert.Equal(koina + 10, Konstante.brojKoina);
		Assert.Equal(koina + 10, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(spa.novcicEfekat.activeSelf);
		Assert.True(spa.dugmeBackAnimator.GetBool("treperiDugme"));

		// once only
		Vuci(maska, cam, a, b, 10);
		Vuci(tus, cam, tusA, tusB, 10);
		Assert.Equal(koina + 10, Konstante.brojKoina);

		// the left cucumber onto the right eye and off again frees the right eye
		spa.OkoDesnoParent.position = new Vector3(0.5f, 0.8f, -10 + 3.0461f);
		Vector3 desno = cam.WorldToScreenPoint(spa.OkoDesnoParent.position);
		Tap(spa.krastavacLevo.gameObject, cam);
		Vuci(spa.krastavacLevo, cam, desno, desno, 2);
		Assert.Same(spa.OkoDesnoParent, spa.krastavacLevo.parent);
		// Tapping a placed cucumber returns it to DefaultParent, and it can be placed on the right
		// eye again.
		Tap(spa.krastavacLevo.gameObject, cam);
		Assert.Same(spa.DefaultParent, spa.krastavacLevo.parent);
		Vuci(spa.krastavacLevo, cam, desno, desno, 2);
		Assert.Same(spa.OkoDesnoParent, spa.krastavacLevo.parent);
		NemaIzuzetaka();
	}
	[Fact]
	public void SminkanjeIManikirDugmad()
	{
		duzine["ekraniFullScreen"] = 20;
		var (soba, cam) = DressUp(Garderoba());
		var zakljucano = Napravi<ZakljucanoSminkanjeNoktiDijalog>();
		zakljucano.kontrolaProtoka = soba.ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>();
		GameObject frizider = zakljucano.kontrolaProtoka.fullscreenEkrani.ekraniFullScreen[9];
		frizider.SetActive(false);
		int scena = 0;
		EngineHost.RegisterScene(3, () => scena = 3);
		EngineHost.RegisterScene(4, () => scena = 4);
		// Make-up and manicure both need level 3, which the starting level is below.
		Konstante.moguceSminkanjeNivo = Konstante.mogucManikirNivo = 3;
		Pokreni();

		Tap(soba.btnSminkanje.gameObject, cam);
		Tap(soba.btnManikir.gameObject, cam);
		Frames(1);
		Assert.Equal(0, scena); // below the level: nothing opens
		Tap(Dugme("PotionDugme", zakljucano.HudCamera, 360, 1100), zakljucano.HudCamera);
		Assert.True(frizider.activeSelf);

		Konstante.level = 3;
		Tap(soba.btnSminkanje.gameObject, cam);
		Frames(1);
		Assert.Equal(4, scena);
		// Loading from dress-up sets both make-up flags.
		Assert.True(Konstante.sminkanjeIzDressUp);
		Assert.True(Konstante.bioUSminkanjuOvojSesiji);
		NemaIzuzetaka();
	}
	[Fact]
	public void KodSvojIIstekaoOdbijeni()
	{
		string baza = Path.Combine(folder, "firebase-db.json");
		Environment.SetEnvironmentVariable("FIREBASE_DB_FILE", baza);
		try
		{
			long sada = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			var sifre = Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("SifreKovceg");
			// 61 minutes old (3,660,000 ms), past the hour a code lasts.
			sifre.Child("-stara").SetValueAsync(new Dictionary<string, object> { { "sifra", "222222" }, { "utcCreatedUnix", sada - 61 * 60 * 1000 } });
			sifre.Child("-moja").SetValueAsync(new Dictionary<string, object> { { "sifra", "123456" }, { "utcCreatedUnix", sada } });
			sifre.Child("-tudja").SetValueAsync(new Dictionary<string, object> { { "sifra", "333333" }, { "utcCreatedUnix", sada } });
			// The player's own shared code is stored, so entering it must fail.
			PlayerPrefs.SetString("ActiveShareCodeString", "123456"); // the code this player shares
			var (_, kod, cam) = KodScena();
			Pokreni();
			Tap(GameObject.Find("EnterCode_Dugme"), cam);

			Upisi("123456", cam);
			Assert.True(kod.enterCodeDijalog.InvalidCode.activeSelf);
			// The own code is refused and stays in the database.
			Assert.Contains("123456", File.ReadAllText(baza)); // refused before the lookup: still there
			Seconds(1f);
			Upisi("222222", cam);
			Assert.True(kod.enterCodeDijalog.InvalidCode.activeSelf);
			// The expired code is refused and removed.
			Assert.DoesNotContain("222222", File.ReadAllText(baza));
			Seconds(1f);
			sifre.Child("-tudja").RemoveValueAsync(); // meanwhile taken by another player
			Upisi("333333", cam);
			Assert.True(kod.enterCodeDijalog.InvalidCode.activeSelf);
			// A code deleted before entry is refused, and no reward key is stored.
			Assert.False(PlayerPrefs.HasKey("PokupioNagradaZaChestCode"));
			NemaIzuzetaka();
		}
		finally { Environment.SetEnvironmentVariable("FIREBASE_DB_FILE", null); }
	}
}
