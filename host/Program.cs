// Does the engine's part to start the game: builds scene 0 as Unity would load it (the "Komunikacija" object
// with its loader), registers scene 1 (the between-scene loader), runs frames and prints what happened.
// Scenes 2 (the main scene) and 5 (the intro) are not written, so a run ends when one of them is loaded.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Pocetak
{
	public static void Main(string[] args)
	{
		string folder = args.Length > 0 ? args[0] : EngineHost.DataFolder;
		int scena = Pokreni(folder);
		foreach (string k in new[] { "Sesija", "TrenutniLevel", "MuzikaOn", "NotificationOn", "brojKoina", "brojDijamanata" })
			Console.WriteLine($"{k} = {PlayerPrefs.GetInt(k)}");
		foreach (string k in new[] { "OstavljenDaSpava", "jezik" })
			Console.WriteLine($"{k} = {PlayerPrefs.GetString(k)}");
		Console.WriteLine("Native calls: " + string.Join(", ", AndroidNative.Calls.Select(c => c.Name)));
		Console.WriteLine($"Scene {scena} was loaded; it is not written, so the run ends here.");
	}

	/// Starts the game on a data folder and runs it until scene 2 or 5 is loaded; returns that scene.
	public static int Pokreni(string folder)
	{
		EngineHost.Reset(folder);
		EngineHost.RegisterScene(0, "Ulaz", Scena0);
		EngineHost.RegisterScene(1, "MedjuScena", Scena1);
		SceneManager.sceneLoaded += (s, m) => Console.WriteLine($"[{Time.time:F2}s] scene {s.buildIndex} loaded");
		SceneManager.LoadScene(0);
		bool loaderUpaljen = false;
		for (int i = 0; i < 60 * 30 && Application.loadedLevel != 2 && Application.loadedLevel != 5; i++)
		{
			EngineHost.Frame();
			LoaderUlaz loader = UnityEngine.Object.FindObjectOfType<LoaderUlaz>();
			if (!loaderUpaljen && loader != null)
			{
				loaderUpaljen = true;
				Console.WriteLine($"[{Time.time:F2}s] loader switched on");
			}
		}
		EngineHost.ApplicationQuit();
		return Application.loadedLevel;
	}

	/// Scene 0: the object "Komunikacija" with the components that other scripts fetch from it (and the
	/// "GooglePlay" object they find by name), and its loader.
	public static void Scena0()
	{
		var kom = new GameObject("Komunikacija");
		kom.SetActive(false);
		var loader = new GameObject("loader");
		loader.transform.SetParent(kom.transform);
		loader.SetActive(false);
		var logo = new GameObject("logo").AddComponent<SpriteRenderer>();
		logo.transform.SetParent(loader.transform);
		loader.AddComponent<LoaderUlaz>().logo = logo;
		var k = kom.AddComponent<Komunikacija>();
		k.loader = loader;
		var gp = new GameObject("GooglePlay");
		gp.transform.SetParent(kom.transform);
		k.gplaySkripta = gp.AddComponent<GPlaySkripta>();
		k.gplaySkripta.kom = k;
		kom.AddComponent<SaveLoadControll>();
		kom.AddComponent<FirebaseSve>();
		kom.AddComponent<CheckExternalApps>().extApps = Aplikacije();
		kom.AddComponent<ForcedUpdateHelper>();
		kom.SetActive(true);
	}

	/// The other apps as scene 0 lists them: one entry for each appList name, in its order; a bundle only for the
	/// apps whose store pages the end screens and pauses open.
	public static CheckExternalApps.ExternalAppsFinal Aplikacije()
	{
		var paketi = new Dictionary<CheckExternalApps.appList, string> {
			{ CheckExternalApps.appList.Emma, "com.mycatemma.virtualpet" }, { CheckExternalApps.appList.Oscar, "com.oscarthecat.myvirtualpet" },
			{ CheckExternalApps.appList.Masha, "com.mashathedog.myvirtualpet" }, { CheckExternalApps.appList.LadyDog, "com.mytalkingladydog.virtualpet" } };
		var lista = new CheckExternalApps.ExternalAppsFinal();
		foreach (CheckExternalApps.appList a in Enum.GetValues(typeof(CheckExternalApps.appList)))
			lista.Add(new CheckExternalApps.ExternalApps { appName = a, appBundle = paketi.GetValueOrDefault(a) });
		return lista;
	}

	/// Scene 1: the between-scene loader, its splash, logo and progress bar.
	public static void Scena1()
	{
		var g = new GameObject("MedjuScenaLoader");
		g.SetActive(false);
		var m = g.AddComponent<MedjuScenaLoader>();
		m.splash = new GameObject("splash").AddComponent<SpriteRenderer>();
		m.logo = new GameObject("logo").AddComponent<SpriteRenderer>();
		m.fillImage = new GameObject("fill").AddComponent<Image>();
		m.stanjaObjekti = Enumerable.Range(0, 9).Select(i => new GameObject("stanje" + i)).ToArray();
		g.SetActive(true);
	}
}
