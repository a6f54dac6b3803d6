using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

// The engine and the game's statics are global: tests run one at a time, each on a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// A fresh engine, its own data folder and the game's statics as a new start has them; and what a scene
/// would hold for the scripts under test, built the way the scene wires it.
public abstract class IgraTest : IDisposable
{
	/// The player's data folder, alone in a folder of the test's own (where the database replacement keeps its file).
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "igra-test-" + Guid.NewGuid().ToString("N"), "igrac");
	/// The scene's root: inactive while it is built, so that every Awake runs once the fields are set.
	protected readonly GameObject scena;
	readonly Dictionary<Type, Component> deljeni = new Dictionary<Type, Component>();
	/// Array fields get this many elements, or the number given here for that field's name.
	protected readonly Dictionary<string, int> duzine = new Dictionary<string, int>();
	int kamere;

	protected IgraTest()
	{
		EngineHost.EchoLog = false;
		EngineHost.Reset(folder);
		ResetStatics();
		UnityEngine.Random.InitState(7);
		scena = new GameObject("Scena");
		scena.SetActive(false);
	}

	public void Dispose()
	{
		try { Directory.Delete(Path.GetDirectoryName(folder), true); } catch (IOException) { }
	}

	/// Re-runs every static initializer of the game's scripts, as a new process would.
	public static void ResetStatics()
	{
		foreach (Type t in typeof(Komunikacija).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer == null) continue;
			// The runtime runs a type initializer only once; a call of its own runs it again.
			var dm = new DynamicMethod("cctor", null, Type.EmptyTypes, t.Module, true);
			ILGenerator il = dm.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			((Action)dm.CreateDelegate(typeof(Action)))();
		}
	}

	/// A plain scene object named `name` (under `parent`, or the scene's root).
	protected GameObject Obj(string name, GameObject parent = null)
	{
		var g = new GameObject(name);
		g.transform.SetParent((parent ?? scena).transform, false);
		return g;
	}

	/// An object with the script T, its public fields filled as a scene would fill them (see Popuni).
	protected T Napravi<T>(string name = null, GameObject parent = null, int dubina = 2) where T : Component =>
		(T)Komponenta(typeof(T), name ?? typeof(T).Name, parent ?? scena, dubina, false);

	Component Komponenta(Type t, string name, GameObject parent, int dubina, bool deli)
	{
		bool igra = t.Assembly == typeof(Komunikacija).Assembly;
		if (deli && igra && deljeni.TryGetValue(t, out Component postoji)) return postoji;
		GameObject g = Obj(igra ? t.Name : name, parent);
		if (t == typeof(Camera)) g.transform.position = new Vector3(100 * kamere++, 0, -10);
		Component c = g.AddComponent(t);
		if (igra) { deljeni.TryAdd(t, c); if (dubina > 0) Popuni(c, dubina - 1); }
		return c;
	}

	/// Fills each public field of c that holds nothing: an object for a GameObject, one object a script type
	/// (shared by every field of that type, as a scene wires its controllers), a new one an engine component,
	/// blank art, and arrays of those.
	protected void Popuni(Component c, int dubina = 1)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object v = f.GetValue(c);
			if (v is UnityEngine.Object o ? o != null : v is Array a ? a.Length > 0 : v != null) continue;
			Type t = f.FieldType;
			if (t.IsArray && Vrednost(t.GetElementType(), f.Name + 0, c.gameObject, dubina) != null)
			{
				Array niz = Array.CreateInstance(t.GetElementType(), duzine.TryGetValue(f.Name, out int n) ? n : 4);
				for (int i = 0; i < niz.Length; i++) niz.SetValue(Vrednost(t.GetElementType(), f.Name + i, c.gameObject, dubina, false), i);
				f.SetValue(c, niz);
			}
			else if (!t.IsArray && Vrednost(t, f.Name, c.gameObject, dubina) is object nova) f.SetValue(c, nova);
		}
	}

	object Vrednost(Type t, string name, GameObject parent, int dubina, bool deli = true)
	{
		if (parent == null) return null;
		if (t == typeof(GameObject)) return Obj(name, parent);
		if (t == typeof(Transform)) return Obj(name, parent).transform;
		if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) return Komponenta(t, name, parent, dubina, deli);
		if (t == typeof(Material)) return new Material { name = name };
		if (t == typeof(Texture2D) || t == typeof(Texture)) return new Texture2D(4, 4) { name = name };
		if (t == typeof(Sprite)) return Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
		if (t == typeof(Font)) return new Font();
		return null;
	}

	/// One decor category on a room's decor logic: its elements (unlock level, coins, diamonds, timer s), the first applied;
	/// in the living room each element with its curtain's four sprites.
	protected void Kategorija(Component l, (int lvl, int cena, int dij, float vreme)[] el)
	{
		dynamic logika = l;
		Type t = l.GetType();
		if (t.GetNestedType("ColoringPalette") is Type cp) { logika.palette = (dynamic)Activator.CreateInstance(cp); logika.palette.list = new[] { Color.white, Color.red, Color.green, Color.blue }; }
		dynamic kat = Activator.CreateInstance(t.GetNestedType("Category"));
		kat.elements = (dynamic)Activator.CreateInstance(t.GetNestedType("ElementList"));
		for (int i = 0; i < el.Length; i++)
		{
			dynamic e = Activator.CreateInstance(t.GetNestedType("Element"));
			(e.unlockAtLvl, e.price, e.diamonds, e.timeForUnlock, e.localizationIndex, e.active, e.current) = (el[i].lvl, el[i].cena, el[i].dij, el[i].vreme, i, i == 0, i == 0);
			e.Objects = new[] { Obj("predmet" + i, (GameObject)logika.gameObject) };
			FieldInfo mat = e.GetType().GetField("materialElements");
			Type mp = t.GetNestedType("MaterialProps");
			if (mat != null) mat.SetValue(e, mat.FieldType.IsArray ? Enumerable.Range(0, 3).Select(k => { dynamic m = Activator.CreateInstance(mp); m.xTiling = i + k; return m; }).ToArray().Cast(mp) : Activator.CreateInstance(mp));
			if (t.GetNestedType("ComplexSprites") is Type cs) { e.sprites = (dynamic)Activator.CreateInstance(cs); e.sprites.sprajt = Enumerable.Range(0, 4).Select(k => Obj("zavesa" + i + k, (GameObject)logika.gameObject).AddComponent<SpriteRenderer>().gameObject).ToArray(); }
			foreach (string ime in new[] { "ZidTextureName", "PodTextureName", "TepihTextureName" }) Set(e, ime, ime.Substring(0, 3) + i);
			foreach (string ime in new[] { "colorable", "indeksBojeZaZid", "indeksBojeZaTepih", "indeksBojeZaJorgan" }) Set(e, ime, ime == "colorable" ? true : (object)(i % 4));
			kat.elements.Add(e);
		}
		Array kategorije = Array.CreateInstance(kat.GetType(), 1);
		kategorije.SetValue(kat, 0);
		logika.catArray = (dynamic)kategorije;
	}

	protected static void Set(object o, string polje, object v) => o.GetType().GetField(polje)?.SetValue(o, v);

	/// A room button's need bar (DugmeSoba under the button `ime`).
	protected DugmeSoba DugmeSobe(string ime = "SobaDugme")
	{
		GameObject roditelj = Obj(ime);
		roditelj.AddComponent<Animator>();
		var d = Obj("Stanje", roditelj).AddComponent<DugmeSoba>();
		d.gradColor = new Gradient();
		d.progressGame = Obj("Progress", d.gameObject).transform;
		d.progressGame.gameObject.AddComponent<UnityEngine.UI.Image>();
		Popuni(d);
		return d;
	}

	/// Activates the scene: every Awake and OnEnable runs, Start on the next frame.
	protected void Pokreni() { scena.SetActive(true); Frames(1); }

	/// A box collider in front of the camera at screen point (x, y): what a button or a body part is for a raycast.
	protected GameObject Dugme(string name, Camera cam, float x = 360, float y = 640, GameObject parent = null)
	{
		GameObject g = Obj(name, parent);
		g.transform.position = cam.ScreenToWorldPoint(new Vector3(x, y, 10));
		g.AddComponent<BoxCollider>().size = new Vector3(1, 1, 1);
		return g;
	}

	/// Presses the mouse on the object's screen point for a frame, then releases it for a frame.
	protected static void Tap(GameObject target, Camera cam)
	{
		Vector3 p = cam.WorldToScreenPoint(target.transform.position);
		Input.SetMouse(p, true); Frames(1);
		Input.SetMouse(p, false); Frames(1);
	}

	protected static void Frames(int n = 1) => EngineHost.RunFrames(n);
	protected static void Seconds(float s) => EngineHost.RunFor(s);
	protected static void NemaIzuzetaka() => Assert.Empty(EngineHost.Exceptions);
}

static class NizPomoc
{
	public static Array Cast(this object[] niz, Type t) { Array a = Array.CreateInstance(t, niz.Length); Array.Copy(niz, a, niz.Length); return a; }
}
