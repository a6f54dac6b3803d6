/*
 * Tests the coin and diamond flows of the main scene: level-up, daily reward, lucky wheel, gift
 * box, shop, purchases, share and follow offers, the special offer and the 7-day reward. Glavna
 * builds the shared flow controller and sets the kp, dij, coins and hud fields; Kom optionally
 * adds Komunikacija. Every scene helper and Dijalog need those fields, so Glavna runs first. Pusti
 * comes last: it fills every game component, deactivates the controllers not named for the test,
 * then starts the game. Tests then act through the controller's methods or taps, and check
 * Konstante, PlayerPrefs, dialog visibility and the recorded native calls.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// Coins and diamonds: level-up, daily reward, lucky wheel, shop, purchases, exchange, share and follow offers,
/// special offer, 7-day reward, gift box, and the dialogs on their paths.
public class NovacTests : IgraTest
{
	/// <summary>
	/// Set by Glavna and shared by every helper and test: the flow controller, its dialog list, the
	/// coin counter and the HUD camera taps go through.
	/// </summary>
	KontrolaProtokaKrozEkrane kp;
	KontrolaDijaloga dij;
	CoinsKontroler coins;
	Camera hud;

	/// The main scene's flow controller, its dialog list, the coin counter and the HUD camera.
	void Glavna()
	{
		// Defaults of 3000 coins and 150 diamonds apply only when a test hasn't stored its own
		// balance first.
		if (!PlayerPrefs.HasKey("brojKoina")) { PlayerPrefs.SetInt("brojKoina", 3000); PlayerPrefs.SetInt("brojDijamanata", 150); }
		duzine["dijaloziSvi"] = 53;
		duzine["ekraniFullScreen"] = 20;
		var zvuk = Napravi<KontrolaZvuka>();
		// 200 sound entries, each backed by an AudioSource on the sound object, so any sound index
		// the code plays exists and can play.
		zvuk.sviZvuci = Enumerable.Range(0, 200).Select(i => new KontrolaZvuka.Zvuci { clip = zvuk.gameObject.AddComponent<AudioSource>() }).ToArray();
		kp = Napravi<KontrolaProtokaKrozEkrane>();
		kp.gameObject.name = "KontrolaProtokaKrozEkrane";
		// No daily-reward controller, unless DnevneScena sets one.
		kp.kontrolaDnagrada = null;
		dij = kp.dijalozi;
		kp.animacije.niz_animacija = new KontrolaAnimacija.ElementList();
		// 300 animation entries are created before Popuni fills the rest of KontrolaAnimacija.
		for (int i = 0; i < 300; i++) kp.animacije.niz_animacija.Add(new KontrolaAnimacija.Animacija());
		Popuni(kp.animacije, 0);
		// Every public field whose name starts or ends with "Dugme" gets an Animator; the cast
		// expects each of these fields to hold a GameObject.
		foreach (FieldInfo f in typeof(KontrolaAnimacija).GetFields().Where(f => f.Name.StartsWith("Dugme") || f.Name.EndsWith("Dugme")))
			((GameObject)f.GetValue(kp.animacije)).AddComponent<Animator>();
		coins = kp.coinsKontroler;
		coins.gameObject.name = "CoinsControler";
		hud = Napravi<Camera>("HudCamera");
	}

	/// <summary>
	/// Null unless Kom was called; Pusti then lists the HUD camera in its place.
	/// </summary>
	Komunikacija kom;

	/// Komunikacija as scene 0 leaves it: started there already, so here it only takes calls and messages.
	void Kom()
	{
		kom = Napravi<Komunikacija>();
		kom.enabled = false;
	}

	/// A dialog: its object (named as the scene names it) is hidden and sits in the dialog list under its number.
	T Dijalog<T>(int broj, string ime = null) where T : Component
	{
		return Registruj(Napravi<T>(), broj, ime);
	}

	T Registruj<T>(T d, int broj, string ime = null) where T : Component
	{
		// The object starts hidden and always has an Animator; the HUD camera is set by reflection
		// only on dialog types that have a public HudCamera field.
		if (ime != null) d.gameObject.name = ime;
		d.gameObject.SetActive(false);
		if (d.GetComponent<Animator>() == null) d.gameObject.AddComponent<Animator>();
		dij.dijaloziSvi[broj] = d.gameObject;
		d.GetType().GetField("HudCamera")?.SetValue(d, hud);
		return d;
	}

	/// Starts the scene with only these objects (and the flow controller, coins, sound and dialogs) running: the
	/// other controllers the fields were filled with stay as targets of calls, as parts of the scene not under test.
	void Pusti(params Component[] rade)
	{
		// Transforms that must keep running: the components passed in, the flow controller with
		// its animations, the coin counter, Komunikacija or the HUD camera, the sound controller,
		// and every registered dialog.
		var ostaju = rade.Select(c => c.transform).Concat(new[] { kp.transform, kp.animacije.transform, coins.transform, kom?.transform ?? hud.transform, KontrolaZvuka.kontrolaZvuka.transform, hud.transform })
			.Concat(dij.dijaloziSvi.Where(d => d != null).Select(d => d.transform)).ToList();
		// Popuni can create objects that carry more game components, so filling repeats until a
		// pass no longer changes the count. The condition reads the old n before assigning the new
		// count.
		for (int n = 0; n != (n = Igrine().Count);)
			foreach (MonoBehaviour m in Igrine()) Popuni(m, 0);
		// Objects still named after their component's type are deactivated, unless one of the kept
		// transforms is that object or lies beneath it.
		foreach (MonoBehaviour m in Igrine())
			if (m.name == m.GetType().Name && !ostaju.Any(t => t.IsChildOf(m.transform)))
				m.gameObject.SetActive(false);
		base.Pokreni();
	}

	/// <summary>
	/// Every component, active or not, from the assembly that holds Komunikacija, so only game
	/// scripts are counted and filled.
	/// </summary>
	List<MonoBehaviour> Igrine() => scena.GetComponentsInChildren<MonoBehaviour>(true).Where(m => m.GetType().Assembly == typeof(Komunikacija).Assembly).ToList();

	static void Prazno(Component c, string polje)
	{
		// Replaces a public array field with an empty array of its element type, so the room
		// controllers have no categories to walk.
		FieldInfo f = c.GetType().GetField(polje);
		f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
	}

	LevelKontroler lk;
	LevelUpEkran lu;

	void LevelScena()
	{
		Glavna();
		Kom();
		lk = Napravi<LevelKontroler>();
		lu = Dijalog<LevelUpEkran>(konstDijalozi.LEVEL_UP, "33.LevelUpDijalog");
		lu.levelKontrola = lk;
		Dijalog<RewardDijalogController>(konstDijalozi.REWARD_DIJALOG);
		ItemsControllScript items = lu.itemsControll;
		// The five room controllers get empty category arrays, leaving only the food shop with
		// anything to unlock.
		foreach (Component d in new Component[] { items.livingControll, items.kitchenControll, items.bathroomControll, items.bedroomControll, items.characterControll })
			Prazno(d, "catArray");
		foreach (GameObject g in items.levelUpItem) Popuni(g.AddComponent<ElementsToUnlockInterface>());
		// One food type is locked until level 2, so reaching level 2 shows exactly one unlock
		// item.
		items.foodShopControll.tipHrane = new[] { new FoodShop.TipHrane { zakljucanaHranaDoNivoa = 2, xmlIndexImenaKategorije = 1 } };
		Pusti(lk);
	}

	[Fact]
	public void LevelUpSa1Na2PaVideo()
	{
		LevelScena();
		Konstante.imaVideoReklame = true;
		int koina = Konstante.brojKoina, dijamanata = Konstante.brojDijamanata;

		// 110 points are saved at once; the level-up itself shows up only after the wait.
		lk.PovecajPoene(110);
		Assert.Equal(110, PlayerPrefs.GetInt("TrenutniPoeni"));
		Seconds(6);

		Assert.Equal(2, Konstante.level);
		Assert.Equal(2, PlayerPrefs.GetInt("TrenutniLevel"));
		// Level 2 is reached with 0 points left over.
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.True(lu.gameObject.activeSelf);
		// The level-up pays 50 coins and 2 diamonds.
		Assert.Equal(koina + 50, Konstante.brojKoina);
		Assert.Equal(dijamanata + 2, Konstante.brojDijamanata);
		Assert.Equal("+ 50", lu.itemsControll.brojKoina1LevelUp.text);
		Assert.True(lu.itemsControll.levelUpItem[0].activeSelf);
		Assert.False(lu.itemsControll.levelUpItem[1].activeSelf);

		Seconds(5);
		// After 5 more seconds the watch-video button is tapped; it asks the native side to play
		// the "levelUP" video.
		Tap(Dugme("WatchVideoButton", hud), hud);
		Seconds(1);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "PustiVideoReklame" && (string)c.Args[0] == "levelUP");
		// The video adds another 50 coins, 100 in all, shown as "+100" in the reward dialog, which
		// replaces the level-up screen.
		Assert.Equal(koina + 100, Konstante.brojKoina);
		Assert.True(dij.dijaloziSvi[konstDijalozi.REWARD_DIJALOG].activeSelf);
		Assert.False(lu.gameObject.activeSelf);
		Assert.Equal("+100", kp.rewardText.text);
		NemaIzuzetaka();
	}

	[Fact]
	public void LevelUpCekaDokJeDijalogOtvoren()
	{
		LevelScena();
		// While another dialog is marked active, the level-up waits: after 6 s the level is still
		// 1.
		Konstante.dialogActive = true;
		lk.PovecajPoene(110);
		Seconds(6);
		Assert.Equal(1, Konstante.level);
		Assert.False(lu.gameObject.activeSelf);

		Konstante.dialogActive = false;
		Seconds(6);
		Assert.Equal(2, Konstante.level);

		// no video offered: the dialog closes itself, and the next level-up still comes
		Seconds(6);
		Assert.False(lu.gameObject.activeSelf);
		// 160 more points take level 2 to level 3.
		lk.PovecajPoene(160);
		Seconds(6);
		Assert.Equal(3, Konstante.level);
		NemaIzuzetaka();
	}

	[Fact]
	public void LevelUpPosleTabele()
	{
		LevelScena();
		// Starting at level 29, 1250 points reach level 30.
		Konstante.level = 29;
		lk.PovecajPoene(1250);
		Seconds(6);
		Assert.Equal(30, Konstante.level);
		NemaIzuzetaka();
	}

	// ---- Daily reward ----

	DialyRewardEkran dnevne;

	void DnevneScena()
	{
		Glavna();
		// Session 2 makes the daily reward open on start.
		PlayerPrefs.SetInt("Sesija", 2);
		dnevne = Dijalog<DialyRewardEkran>(konstDijalozi.DNEVNE_NAGRADE);
		kp.kontrolaDnagrada = dnevne.kontrolaDnevnihNagrada;
		kp.kontrolaDnagrada.dialyRewardEkran = dnevne;
		dnevne.svaPolja = new PodesiPoljaDnevniBonus[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject polje = Obj("Polje" + i, dnevne.holderZaPolja.gameObject);
			polje.AddComponent<Animator>();
			var p = dnevne.svaPolja[i] = polje.AddComponent<PodesiPoljaDnevniBonus>();
			// Active buttons sit at x = 100, 180, … 500 on one row, so each day's tap hits its own
			// field.
			p.aktivnoStanje = Dugme("AktivnoStanje", hud, 100 + 80 * i, 300, polje);
			p.pokupljenoStanje = Obj("Pokupljeno", polje);
		}
		dnevne.kovceg.AddComponent<Animator>();
		foreach (Transform h in new[] { dnevne.holderNovcici, dnevne.holderDijamanti })
			for (int i = 0; i < 3; i++) Obj("Komad" + i, h.gameObject).AddComponent<Animator>().enabled = false;
		GameObject prvi = Obj("PrviBonus");
		prvi.SetActive(false);
		// A hidden dialog in the first-daily-bonus slot, so the test can see whether it gets
		// opened.
		dij.dijaloziSvi[konstDijalozi.DIJALOG_PRVI_DNEVNI_BONUS] = prvi;
		Pusti();
	}

	/// <summary>
	/// Stores the time sati hours ago in DateTime.ToBinary form, e.g. 25 for a visit a day and an
	/// hour back.
	/// </summary>
	static void PreSati(string kljuc, double sati) =>
		PlayerPrefs.SetString(kljuc, DateTime.Now.AddHours(-sati).ToBinary().ToString());

	[Fact]
	public void DnevnaNagradaPrviDanPaIstiDan()
	{
		DnevneScena();
		Assert.True(dnevne.gameObject.activeSelf);
		// On the first run the day index is 0 and field 0 is the active one.
		Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
		Assert.True(dnevne.svaPolja[0].JesteAktivnoPolje());
		int koina = Konstante.brojKoina;

		Tap(dnevne.svaPolja[0].aktivnoStanje, hud);
		// The tap plays the field's "nagrada" animation; the coins arrive later.
		Assert.True(dnevne.holderZaPolja.GetChild(0).GetComponent<Animator>().GetBool("nagrada"));
		Seconds(3);
		// Day one pays 50 coins, marks field 0 collected and closes the dialog.
		Assert.Equal(koina + 50, Konstante.brojKoina);
		Assert.True(dnevne.svaPolja[0].pokupljenoStanje.activeSelf);
		Assert.False(dnevne.gameObject.activeSelf);

		// Resuming on the same day neither reopens the dialog nor moves the day index.
		kp.OnResume();
		Frames(2);
		Assert.False(dnevne.gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
		NemaIzuzetaka();
	}

	[Fact]
	public void DnevnaNagradaSestiDanKovceg()
	{
		// Day index 4, with the last visit 25 h ago and the first-run time already set, should
		// advance to index 5, the sixth day.
		PlayerPrefs.SetInt("kojiDanUsao", 4);
		PreSati("StaroVremeDnevniZadatak", 25);
		PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
		DnevneScena();
		Assert.Equal(5, PlayerPrefs.GetInt("kojiDanUsao"));
		// Field 4, the previous day, shows as collected.
		Assert.True(dnevne.svaPolja[4].pokupljenoStanje.activeSelf);
		int koina = Konstante.brojKoina, dijamanata = Konstante.brojDijamanata;

		Tap(dnevne.svaPolja[5].aktivnoStanje, hud);
		Seconds(4);
		// The sixth day pays 300 coins and keeps the dialog open for the chest.
		Assert.Equal(koina + 300, Konstante.brojKoina);
		Assert.True(dnevne.gameObject.activeSelf);
		// dobijaNovciceDnevneNagrade decides whether the chest pays coins or diamonds, so the test
		// follows whichever holder it chose.
		Transform holder = Konstante.dobijaNovciceDnevneNagrade ? dnevne.holderNovcici : dnevne.holderDijamanti;
		Assert.True(holder.gameObject.activeSelf);

		Tap(Dugme("SakupiNagraduDugme", hud, 600, 900), hud);
		Seconds(2);
		// The chest adds 500 more coins, 300 + 500 = 800, or 10 diamonds.
		if (Konstante.dobijaNovciceDnevneNagrade) Assert.Equal(koina + 800, Konstante.brojKoina);
		else Assert.Equal(dijamanata + 10, Konstante.brojDijamanata);
		Assert.True(holder.GetChild(2).GetComponent<Animator>().enabled);
		Assert.False(dnevne.gameObject.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void DnevnaNagradaDrugiDanPaPropustenDan()
	{
		PlayerPrefs.SetInt("kojiDanUsao", 0);
		// 23 hours since the last visit is not a new day yet, so the dialog stays closed.
		PreSati("StaroVremeDnevniZadatak", 23);
		PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
		DnevneScena();
		Assert.False(dnevne.gameObject.activeSelf);

		// After 25 hours, a resume opens day index 1.
		PreSati("StaroVremeDnevniZadatak", 25);
		kp.OnResume();
		Assert.True(dnevne.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("kojiDanUsao"));
		Tap(dnevne.svaPolja[1].aktivnoStanje, hud);
		Seconds(3);
		// Collecting on the second day opens the first-daily-bonus dialog.
		Assert.True(dij.dijaloziSvi[konstDijalozi.DIJALOG_PRVI_DNEVNI_BONUS].activeSelf);

		// After 49 hours a day was skipped: the streak falls back to index 0 and field 1 loses its
		// collected mark.
		PreSati("StaroVremeDnevniZadatak", 49);
		kp.OnResume();
		Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
		Assert.True(dnevne.svaPolja[0].JesteAktivnoPolje());
		Assert.False(dnevne.svaPolja[1].pokupljenoStanje.activeSelf);
		NemaIzuzetaka();
	}

	// ---- Lucky wheel, gift box ----

	tocakSreceEkran tocak;

	void TocakScena(params Component[] rade)
	{
		// Uses the wheel screen the flow controller already holds and registers it under the
		// wheel's dialog number.
		tocak = Registruj(kp.tocakSreceEkran, konstDijalozi.TOCAK_SRECE);
		duzine["polja"] = 8;
		// Cleared so Popuni fills the field array again with the 8 set just above.
		tocak.polja = null;
		Popuni(tocak, 0);
		foreach (Transform t in tocak.polja) Popuni(t.gameObject.AddComponent<PodesavanjePoljaNaTocku>(), 0);
		tocak.tocak.animTocka = tocak.tocak.gameObject.AddComponent<Animator>();
		tocak.tocak.HudCamera = hud;
		// The wheel itself keeps running, together with whatever the caller passes.
		Pusti(rade.Append(tocak.tocak).ToArray());
	}

	/// Stops the spinning wheel on the first field that pays in diamonds (or coins) and collects it.
	PodesavanjePoljaNaTocku ZaustaviNa(bool dijamanti)
	{
		// Takes the lowest index whose field pays in the requested currency.
		int k = Enumerable.Range(0, 8).First(i => tocak.polja[i].GetComponent<PodesavanjePoljaNaTocku>().DobijaDijamante == dijamanti);
		Seconds(1);
		// Each of the 8 fields covers 45 degrees, and 45k + 20 lands 20 degrees into field k: k =
		// 3 gives 155, between 135 and 180.
		tocak.tocak.transform.localEulerAngles = new Vector3(0, 0, 45 * k + 20);
		Tap(Dugme("StopDugme", hud, 50, 50), hud);
		Seconds(2);
		// The result text must match the field the wheel was stopped on.
		Assert.Equal("+" + tocak.polja[k].GetComponent<PodesavanjePoljaNaTocku>().dobitakZaPolje, tocak.dobitakTxt.text);
		Tap(Dugme("CollectDugme", hud, 50, 150), hud);
		return tocak.polja[k].GetComponent<PodesavanjePoljaNaTocku>();
	}

	[Fact]
	public void TocakSreceIzShopaNovciciPaDijamanti()
	{
		Glavna();
		Kom();
		ShopCoinsEkran shop = Shop();
		TocakScena(shop);
		Konstante.imaVideoReklame = true;
		kp.UpaliShopZaCoins();
		Frames(2);
		Assert.True(shop.shopOffers[0].item.activeSelf);
		// The shop's video item opens the lucky wheel.
		Tap(Dugme("DugmeShopItemWatch", hud, 300, 700), hud);
		Frames(2);
		Assert.True(tocak.gameObject.activeSelf);

		int koina = Konstante.brojKoina;
		PodesavanjePoljaNaTocku polje = ZaustaviNa(false);
		// Coin fields pay between 100 and 299, and the payout is added to the balance.
		Assert.InRange(polje.dobitakZaPolje, 100, 299);
		Assert.Equal(koina + polje.dobitakZaPolje, Konstante.brojKoina);

		Frames(2);
		Assert.True(tocak.watchVideoDugme.activeSelf);
		// A second video respins the wheel, this time stopped on a diamond field.
		Tap(Dugme("WatchDugme", hud, 50, 250), hud);
		Frames(2);
		int dijamanata = Konstante.brojDijamanata;
		polje = ZaustaviNa(true);
		Assert.InRange(polje.dobitakZaPolje, 2, 11);
		Assert.Equal(dijamanata + polje.dobitakZaPolje, Konstante.brojDijamanata);
		// Two videos were played: one from the shop and one from the wheel.
		Assert.Equal(2, AndroidNative.Calls.Count(c => c.Name == "PustiVideoReklame"));
		NemaIzuzetaka();
	}

	[Fact]
	public void PoklonKutijaIDedaMraz()
	{
		Glavna();
		Kom();
		var kutije = Napravi<NoveVideoReklame>();
		// The box is tapped through the main camera, not the HUD camera.
		Camera glavna = kutije.mainCam;
		kutije.kutija.gameObject.AddComponent<Animator>();
		var santa = Napravi<AnimacijaSanta>();
		TocakScena(kutije, kutije.kutija, santa);
		Seconds(1.2f);
		Assert.True(kutije.kovcegModel.activeSelf);

		Animator anim = kutije.kutija.GetComponent<Animator>();
		// Santa dropping a gift plays box animation 1, which resets to 0 after 1.5 s.
		santa.SendMessage("PaoPoklon");
		Assert.Equal(1, anim.GetInteger("BrojAnimacijeKutija"));
		Seconds(1.5f);
		Assert.Equal(0, anim.GetInteger("BrojAnimacijeKutija"));

		// Tapping the box plays animation 5; 1.5 s later the "kutija" video is played and the
		// wheel opens.
		Tap(Dugme("Box_animacija", glavna), glavna);
		Assert.Equal(5, anim.GetInteger("BrojAnimacijeKutija"));
		Seconds(1.5f);
		Assert.True(Konstante.pustenVideoNaKutiju);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "PustiVideoReklame" && (string)c.Args[0] == "kutija");
		Assert.True(tocak.gameObject.activeSelf);
		NemaIzuzetaka();
	}

	// ---- Shop ----

	ShopCoinsEkran Shop()
	{
		var shop = Napravi<ShopCoinsEkran>();
		shop.HudCamera = hud;
		shop.gameObject.SetActive(false);
		// The shop sits at full-screen 6, where the controller's shop calls open it.
		kp.fullscreenEkrani.ekraniFullScreen[6] = shop.gameObject;
		shop.shopOffers = new ShopCoinsEkran.Shop();
		// Three rows: a video item, a 50-diamond coin pack and the special offer.
		foreach (var (tip, cena) in new[] { (ShopCoinsEkran.ItemType.video, 0), (ShopCoinsEkran.ItemType.handfull, 50), (ShopCoinsEkran.ItemType.specialOffer, 0) })
		{
			GameObject red = Obj(tip.ToString(), shop.gameObject);
			shop.shopOffers.Add(new ShopCoinsEkran.ShopItems { itemType = tip, cenaCoinaZaDijamante = cena, item = red, coin = Obj("c", red), diamond = Obj("d", red),
				iconDiamond = Obj("i", red), priceText = Obj("p", red).AddComponent<UnityEngine.UI.Text>(), valueText = Obj("v", red).AddComponent<UnityEngine.UI.Text>() });
		}
		// Empty share and follow lists, so the shop has no offers to sort.
		shop.sharePonude.sorter = new SharePonudeDijalog.SorterFinal();
		shop.followPonude.sorter = new ShareFollowPonude.SorterFinal();
		return shop;
	}

	[Fact]
	public void KoiniZaDijamanteUShopu()
	{
		// 60 diamonds and 100 coins: enough for one 50-diamond pack but not two.
		PlayerPrefs.SetInt("brojDijamanata", 60);
		PlayerPrefs.SetInt("brojKoina", 100);
		Glavna();
		Kom();
		ShopCoinsEkran shop = Shop();
		var nema = Dijalog<NotEnoughDiamondsDijalog>(konstDijalozi.NOT_ENOUGH_DIAMONDS);
		foreach (GameObject soba in new[] { nema.dressUpSoba, nema.dnevnaSoba, nema.kuhinjaSoba, nema.kupatiloSoba, nema.spavacaSoba }) soba.SetActive(false);
		nema.shop = shop.gameObject;
		Pusti(shop);
		kp.UpaliShopZaCoins();
		Frames(1);
		Assert.Equal("50", shop.shopOffers[1].priceText.text);
		// The pack costs 50 diamonds and gives 5000 coins.
		Assert.Equal("5000", shop.shopOffers[1].valueText.text);
		GameObject dugme = Dugme("DugmeShopItemHandfull", hud);

		Tap(dugme, hud);
		// 60 − 50 = 10 diamonds and 100 + 5000 = 5100 coins, saved to PlayerPrefs at once.
		Assert.Equal(10, Konstante.brojDijamanata);
		Assert.Equal(5100, Konstante.brojKoina);
		Assert.Equal(5100, PlayerPrefs.GetInt("brojKoina"));

		// 10 diamonds are fewer than 50, so the tap buys nothing and opens the not-enough-diamonds
		// dialog.
		Tap(dugme, hud);
		Assert.Equal(10, Konstante.brojDijamanata);
		Assert.True(nema.gameObject.activeSelf);
		// Go switches the shop to its diamonds tab.
		Tap(Dugme("GoDugme", hud, 100, 100), hud);
		Assert.False(nema.gameObject.activeSelf);
		Assert.True(Konstante.diamondsShop);
		Assert.True(shop.diamondsActiveTab.activeSelf);
		Assert.False(shop.coinsActiveTab.activeSelf);

		Tap(Dugme("CloseDuggme", hud, 620, 1200), hud);
		Assert.False(shop.gameObject.activeSelf);
		// With no network the tap buys nothing: the diamond count stays 10 and a no-network toast
		// is asked for.
		EngineHost.Reachability = NetworkReachability.NotReachable;
		PlayerPrefs.SetInt("brojDijamanata", 500);
		kp.UpaliShopZaCoins();
		Frames(1);
		Tap(dugme, hud);
		Assert.False(Konstante.ImaNet);
		Assert.Equal(10, Konstante.brojDijamanata);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "RazneFunkcije" && (string)c.Args[0] == "NemaNetToast");
		NemaIzuzetaka();
	}

	SpecialOfferDijalogNovo SpecijalnaScena(out SpecialOfferKontroler kontroler)
	{
		Glavna();
		Kom();
		// The reward dialog is registered so a paid offer has somewhere to show its reward.
		Dijalog<RewardDijalogController>(konstDijalozi.REWARD_DIJALOG);
		var ponuda = Dijalog<SpecialOfferDijalogNovo>(konstDijalozi.SPECIAL_OFFER);
		kontroler = Napravi<SpecialOfferKontroler>();
		kontroler.kontrolaDijaloga = dij;
		Pusti(kontroler);
		kp.UpaliSpecialOfferDijalog();
		Frames(1);
		return ponuda;
	}

	[Fact]
	public void KupovinaBezPlacanjaNistaNeDaje()
	{
		SpecialOfferDijalogNovo ponuda = SpecijalnaScena(out SpecialOfferKontroler kontroler);
		kontroler.dugmeSpecialOffer.SetActive(true);
		int dijamanata = Konstante.brojDijamanata;
		// Collect sends the purchase request for SpecialOfferDijamanti; with no payment, no
		// diamonds, saved keys or hidden button follow.
		Tap(Dugme("CollectDugme", hud), hud);
		Frames(3);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "KupiConsumableInApp" && (string)c.Args[0] == "SpecialOfferDijamanti");
		Assert.Equal(dijamanata, Konstante.brojDijamanata);
		Assert.False(PlayerPrefs.HasKey("BlokirajReklame"));
		Assert.False(PlayerPrefs.HasKey("KupioSpecialOfferDijamanti"));
		Assert.True(kontroler.dugmeSpecialOffer.activeSelf);
		Assert.True(ponuda.gameObject.activeSelf);
		NemaIzuzetaka();
	}

	[Fact]
	public void PlacenaSpecijalnaPonuda()
	{
		SpecialOfferDijalogNovo ponuda = SpecijalnaScena(out SpecialOfferKontroler kontroler);
		kontroler.dugmeSpecialOffer.SetActive(true);
		// With the payment going through, the offer grants 1000 diamonds, saves the ad-block and
		// purchase-time keys, hides the offer button and shows "+1000".
		AndroidNative.Paid = true;
		int dijamanata = Konstante.brojDijamanata;
		Tap(Dugme("CollectDugme", hud), hud);
		Frames(3);
		Assert.Equal(dijamanata + 1000, Konstante.brojDijamanata);
		Assert.Equal(dijamanata + 1000, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.True(PlayerPrefs.HasKey("BlokirajReklame"));
		Assert.True(PlayerPrefs.HasKey("KupioSpecialOfferDijamanti"));
		Assert.False(kontroler.dugmeSpecialOffer.activeSelf);
		Assert.True(dij.dijaloziSvi[konstDijalozi.REWARD_DIJALOG].activeSelf);
		Assert.Equal("+1000", kp.rewardText.text);

		// The reward dialog's x button closes it.
		Tap(Dugme("xDugmeRewardDijalog", hud, 100, 100), hud);
		Assert.False(dij.dijaloziSvi[konstDijalozi.REWARD_DIJALOG].activeSelf);
		NemaIzuzetaka();
	}

	// ---- Special offer window ----

	static bool Vikend => DateTime.Now.DayOfWeek is DayOfWeek.Friday or DayOfWeek.Saturday or DayOfWeek.Sunday;

	/// <summary>
	/// Two days after a purchase the offer stays closed; after seven days it may show again.
	/// </summary>
	[Theory]
	[InlineData(2, false)]
	[InlineData(7, true)]
	public void SpecijalnaPonudaProzor(int danaOdKupovine, bool mozeOpet)
	{
		PlayerPrefs.SetInt("Sesija", 2);
		// Records the purchase as made that many days ago.
		PreSati("KupioSpecialOfferDijamanti", 24 * danaOdKupovine);
		Glavna();
		var kontroler = Napravi<SpecialOfferKontroler>();
		kontroler.kontrolaDijaloga = dij;
		kontroler.dugmeSpecialOffer.SetActive(true);
		Pusti(kontroler);
		// Even after seven days, the offer and its button appear only from Friday to Sunday.
		Assert.Equal(mozeOpet && Vikend, Konstante.prikaziSpecial);
		Assert.Equal(mozeOpet && Vikend, kontroler.dugmeSpecialOffer.activeSelf);
		// Past seven days the purchase key is deleted; before that it stays.
		Assert.Equal(!mozeOpet, PlayerPrefs.HasKey("KupioSpecialOfferDijamanti"));
		NemaIzuzetaka();
	}

	[Fact]
	public void SpecijalnaPonudaOdbrojavaDoNedelje()
	{
		PlayerPrefs.SetInt("Sesija", 2);
		SpecialOfferDijalogNovo ponuda = SpecijalnaScena(out _);
		Frames(2);
		// Days until Sunday, wrapped to 0–6: on a Wednesday (3), (0 − 3 + 7) % 7 = 4. The
		// countdown then runs to 23:59:59 that Sunday.
		DateTime nedelja = DateTime.Today.AddDays(((int)DayOfWeek.Sunday - (int)DateTime.Today.DayOfWeek + 7) % 7).AddHours(23).AddMinutes(59).AddSeconds(59);
		TimeSpan ostalo = nedelja - DateTime.Now;
		// "158h:59m:10s", or "59m:10s" in the last hour: whole seconds on the game clock, within a few of the wall clock
		int sekundi = ponuda.tajmerTXT.text.Split(':').Reverse().Select((d, i) => int.Parse(d[..^1]) * (int)Math.Pow(60, i)).Sum();
		Assert.InRange(sekundi, ostalo.TotalSeconds - 3, ostalo.TotalSeconds + 3);
		// The smaller prize text reads 500.
		Assert.Equal("500", ponuda.manjiDobitakTXT.text);
		NemaIzuzetaka();
	}

	// ---- Share and follow ----

	[Fact]
	public void SharePonudaJednomPaSkriva()
	{
		Glavna();
		Kom();
		var apps = Napravi<CheckExternalApps>();
		// Both share targets are treated as installed through defaultHas.
		apps.extApps = new CheckExternalApps.ExternalAppsFinal();
		apps.extApps.Add(new CheckExternalApps.ExternalApps { appName = CheckExternalApps.appList.Facebook, defaultHas = true });
		apps.extApps.Add(new CheckExternalApps.ExternalApps { appName = CheckExternalApps.appList.DefaultShare, defaultHas = true });
		Dijalog<RewardDijalogController>(konstDijalozi.REWARD_DIJALOG);
		var share = Dijalog<SharePonudeDijalog>(konstDijalozi.SHARE_PONUDA, "2.SharePonude");
		share.sorter = new SharePonudeDijalog.SorterFinal();
		// The Facebook share has order number 0 and pays 150 coins or 3 diamonds; the default
		// share has number 3 and pays 50 or 1.
		share.sorter.Add(new SharePonudeDijalog.Sorter { ime_Elementa = "FBShare", tip = CheckExternalApps.appList.Facebook, RedniBroj = 0, vrednostNovcici = 150, vrednostDijmanti = 3,
			vrednostTXT = Obj("t").AddComponent<UnityEngine.UI.Text>(), icoCoin = Obj("c"), icoDijamant = Obj("d"), dugmeHolder = Dugme("Polje2", hud) });
		share.sorter.Add(new SharePonudeDijalog.Sorter { ime_Elementa = "DefaultShare", tip = CheckExternalApps.appList.DefaultShare, RedniBroj = 3, vrednostNovcici = 50, vrednostDijmanti = 1,
			vrednostTXT = Obj("t").AddComponent<UnityEngine.UI.Text>(), icoCoin = Obj("c"), icoDijamant = Obj("d"), dugmeHolder = Dugme("Polje5", hud, 100, 100) });
		Pusti(apps);
		// With the coin shop open, the offers show their coin values.
		Konstante.coinsShop = true;
		kp.UpaliSharePonude();
		Frames(2);
		Assert.True(share.sorter[0].dugmeHolder.activeSelf);
		Assert.Equal("+150", share.sorter[0].vrednostTXT.text);
		int koina = Konstante.brojKoina;

		Tap(share.sorter[0].dugmeHolder, hud);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "RazneFunkcije" && (string)c.Args[0] == "ShareSlikeFBIzShopa");
		// Leaving the app and coming back is what pays the share: +150, the key named by order
		// number 0 saved, the offer hidden, the next one shown and the reward dialog opened.
		EngineHost.ApplicationPause(true);
		EngineHost.ApplicationPause(false);
		Frames(1);
		Assert.Equal(koina + 150, Konstante.brojKoina);
		Assert.True(PlayerPrefs.HasKey("ponudaShare0"));
		Assert.False(share.sorter[0].dugmeHolder.activeSelf);
		Assert.True(share.sorter[1].dugmeHolder.activeSelf);
		Assert.True(dij.dijaloziSvi[konstDijalozi.REWARD_DIJALOG].activeSelf);

		// A resume without a new share pays nothing.
		EngineHost.ApplicationPause(false);
		Frames(1);
		Assert.Equal(koina + 150, Konstante.brojKoina);

		// the last offer hides its button too, so it can't be shared again for a second reward
		kp.UpaliSharePonude();
		Frames(1);
		// The last offer pays 50 more, 200 in all.
		Tap(share.sorter[1].dugmeHolder, hud);
		EngineHost.ApplicationPause(true);
		EngineHost.ApplicationPause(false);
		Frames(1);
		Assert.Equal(koina + 200, Konstante.brojKoina);
		Assert.False(share.sorter[1].dugmeHolder.activeSelf);
		// A SendMessage that no component receives would log "no receiver"; none must appear.
		Assert.DoesNotContain(EngineHost.Log, l => l.Contains("no receiver"));
		NemaIzuzetaka();
	}

	[Fact]
	public void FollowPonudaPoRednomBroju()
	{
		// Follow offer number 3, Twitter, counts as already done.
		PlayerPrefs.SetString("ponudaFollow3", "sss");
		Glavna();
		Kom();
		var apps = Napravi<CheckExternalApps>();
		apps.extApps = new CheckExternalApps.ExternalAppsFinal();
		apps.extApps.Add(new CheckExternalApps.ExternalApps { appName = CheckExternalApps.appList.Youtube, defaultHas = true });
		apps.extApps.Add(new CheckExternalApps.ExternalApps { appName = CheckExternalApps.appList.Twitter, defaultHas = true });
		apps.extApps.Add(new CheckExternalApps.ExternalApps { appName = CheckExternalApps.appList.Line, defaultHas = true });
		Dijalog<RewardDijalogController>(konstDijalozi.REWARD_DIJALOG);
		var follow = Dijalog<ShareFollowPonude>(konstDijalozi.FOLLOW_PONUDA);
		follow.sorter = new ShareFollowPonude.SorterFinal();
		// The list as the inspector may order it: Twitter (3) first, then YouTube (2), then Line (6).
		foreach (var (ime, tip, broj, polje) in new[] { ("TWFollow", CheckExternalApps.appList.Twitter, 3, "Polje4"), ("YTSubscribe", CheckExternalApps.appList.Youtube, 2, "Polje3"),
			("LineFollow", CheckExternalApps.appList.Line, 6, "Polje7") })
			follow.sorter.Add(new ShareFollowPonude.Sorter { ime_Elementa = ime, tip = tip, RedniBroj = broj, vrednostNovcici = 100, vrednostDijmanti = 5,
				vrednostTXT = Obj("t").AddComponent<UnityEngine.UI.Text>(), icoCoin = Obj("c"), icoDiamonds = Obj("d"), dugmeHolder = Dugme(polje, hud, 100 * broj, 500) });
		Pusti(apps);
		Konstante.coinsShop = false;
		// With the diamond shop open, each follow pays 5 diamonds.
		Konstante.diamondsShop = true;
		kp.UpaliFollowPonude();
		Frames(2);
		// Twitter, done before, stays hidden; YouTube is shown.
		Assert.False(follow.sorter[0].dugmeHolder.activeSelf);
		Assert.True(follow.sorter[1].dugmeHolder.activeSelf);
		int dijamanata = Konstante.brojDijamanata;

		Tap(follow.sorter[1].dugmeHolder, hud);
		Assert.Contains(AndroidNative.Calls, c => c.Name == "RazneFunkcije" && (string)c.Args[0] == "CallSubscribeYoutube");
		// The reward is paid on resume after a short wait: +5, and the key named by order number 2
		// is saved.
		EngineHost.ApplicationPause(false);
		Seconds(2.5f);
		Assert.Equal(dijamanata + 5, Konstante.brojDijamanata);
		Assert.True(PlayerPrefs.HasKey("ponudaFollow2"));
		Assert.False(follow.sorter[1].dugmeHolder.activeSelf);
		Assert.True(follow.sorter[2].dugmeHolder.activeSelf);

		// the last offer hides its button too
		kp.UpaliFollowPonude();
		Frames(1);
		Tap(follow.sorter[2].dugmeHolder, hud);
		EngineHost.ApplicationPause(false);
		Seconds(2.5f);
		// Line pays 5 more, 10 in all, and its button hides as well.
		Assert.Equal(dijamanata + 10, Konstante.brojDijamanata);
		Assert.False(follow.sorter[2].dugmeHolder.activeSelf);
		Assert.DoesNotContain(EngineHost.Log, l => l.Contains("no receiver"));
		NemaIzuzetaka();
	}

	// ---- 7-day reward ----

	[Fact]
	public void SedamDanaOdbrojavanjePaNagrada()
	{
		string strana = Path.Combine(folder, "strana.html");
		Directory.CreateDirectory(folder);
		File.WriteAllText(strana, "ok");
		// Answers the web request for that address with a local page.
		WWW.UrlMap["https://google.com"] = strana;
		// Session 1 starts the 7-day countdown.
		PlayerPrefs.SetInt("Sesija", 1);
		Glavna();
		var spec = Napravi<KontrolerSpecDugmici>();
		var dijalog = Dijalog<NijeProslo7DanaDijalog>(konstDijalozi.NIJE_PROSLO_7_DANA);
		DressCharacter dress = spec.dressLogic;
		// One dress-up category: element 0 is ordinary and element 1 is unlocked by the 7-day
		// premium chest.
		dress.catArray = new[] { new DressCharacter.Category { elements = new DressCharacter.ElementList() } };
		dress.catArray[0].elements.Add(new DressCharacter.Element());
		dress.catArray[0].elements.Add(new DressCharacter.Element { tipOtklj = Konstante.DayType.PremiumChes7Days });
		spec.dressUpSoba.SetActive(false);
		Pusti(spec);
		Seconds(3);
		Assert.True(spec.sedamDanaDugme.activeSelf);
		Assert.True(spec.dugmeSaTajmerom.activeSelf);
		// A just-started countdown reads "6d:23h…".
		Assert.StartsWith("6d:23h", spec.tajmerTXT.text);

		kp.NijeProslo7DanaDijalog();
		Frames(2);
		Assert.True(dijalog.gameObject.activeSelf);
		Assert.StartsWith("6d:23h", dijalog.tajmerTXT.text);
		Tap(Dugme("OkDugme", hud), hud);
		Assert.False(dijalog.gameObject.activeSelf);

		// Moves the end of the seven days to one second ago (UTC), so it counts as passed.
		PlayerPrefs.SetString("Vreme7DanaUnapred", DateTime.UtcNow.AddSeconds(-1).ToBinary().ToString());
		Assert.True(spec.DaLiJeProslo7Dana());
		spec.PokupioNagraduPosle7Dana();
		Assert.False(spec.sedamDanaDugme.activeSelf);
		// Collecting unlocks element 1 of category 0 and leaves element 0 locked.
		Assert.Equal(new[] { false, true }, PlayerPrefsX.GetBoolArray("boughtCharacter0", false, 2));

		// On a later session, re-enabling the controller saves that the reward was taken and shows
		// the code button in place of the 7-day one.
		PlayerPrefs.SetInt("Sesija", 2);
		spec.gameObject.SetActive(false);
		spec.gameObject.SetActive(true);
		Seconds(3);
		Assert.True(PlayerPrefs.HasKey("PokupioNagradaZa7dana"));
		Assert.True(spec.codeSistemDugme.activeSelf);
		Assert.False(spec.sedamDanaDugme.activeSelf);
		NemaIzuzetaka();
	}

	// ---- Rules ----

	[Fact]
	public void CoinsKontrolerGraniceIOdbijanje()
	{
		// Near the cap on purpose: 99999990 + 100 stops at 99999999.
		PlayerPrefs.SetInt("brojKoina", 99999990);
		PlayerPrefs.SetInt("brojDijamanata", 5);
		Glavna();
		Pusti();
		coins.PovecajBrojKoina(100);
		Assert.Equal(99999999, Konstante.brojKoina);
		coins.SmanjiBrojDijamanata(8);
		// Taking 8 from 5 diamonds floors at 0, and 0 is saved.
		Assert.Equal(0, Konstante.brojDijamanata);
		Assert.Equal(0, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.False(coins.ProveriDaLiImaDovoljnoDijamanataIKupi(1));
		// Spending the exact balance succeeds and leaves 0, so even a single coin is refused
		// afterwards.
		Assert.True(coins.ProveriDaLiImaDovoljnoKoinaIKupi(99999999));
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
		Assert.False(coins.ProveriDaLiImaDovoljnoKoinaIKupi(1));
		NemaIzuzetaka();
	}

	[Fact]
	public void NemaDovoljnoKoinaVodiUShopIPamtiSobu()
	{
		Glavna();
		var nema = Dijalog<NotEnoughCoinsDijalog>(konstDijalozi.NOT_ENOUGH_COINS);
		foreach (GameObject soba in new[] { nema.dressUpSoba, nema.dnevnaSoba, nema.kupatiloSoba, nema.spavacaSoba }) soba.SetActive(false);
		// Only the kitchen is open, so the dialog remembers that the shop was opened from the
		// kitchen.
		nema.kuhinjaSoba = Obj("DecorKuhinja");
		var shop = Shop();
		Pusti(shop);
		kp.UpaliNotEnoughCoinsDijalog();
		Tap(Dugme("GoDugme", hud), hud);
		Assert.True(Konstante.shopIzKuhinje);
		Assert.True(Konstante.coinsShop);
		Assert.True(shop.gameObject.activeSelf);
		Assert.False(nema.gameObject.activeSelf);
		NemaIzuzetaka();
	}
}
