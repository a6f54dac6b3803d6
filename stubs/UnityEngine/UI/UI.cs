// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems): nothing is drawn; the values set are kept.
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = Color.white;
	}

	public class MaskableGraphic : Graphic {}

	public class Text : MaskableGraphic {
		/// <summary>
		/// A Text made in this stub starts with null text, while Unity's Text starts with an empty
		/// string.
		/// </summary>
		public string text;
		public Font font;
	}

	public class Image : MaskableGraphic {
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Type type;
		Sprite zamena;
		float popunjeno = 1f;

		public Sprite overrideSprite { get { return zamena != null ? zamena : sprite; } set { zamena = value; } }
		public float fillAmount { get { return popunjeno; } set { popunjeno = Mathf.Clamp01(value); } }
	}

	public class RawImage : MaskableGraphic {
		public Texture texture;
	}

	public class InputField : Behaviour {
		public string text = "";

		public void ActivateInputField() { } // no keyboard is shown
	}

	public class ScrollRect : Behaviour {
		public RectTransform content;
		public bool horizontal = true;
	}

	public class GridLayoutGroup : Behaviour {
		public Vector2 cellSize = new Vector2(100f, 100f);
	}

	// Image and the other graphics hand their mesh to the effects on their object for changes.
	public abstract class BaseMeshEffect : Behaviour {
		public abstract void ModifyMesh(VertexHelper vh);
	}

	public class VertexHelper {
		List<UIVertex> temena = new List<UIVertex>();
		List<int> indeksi = new List<int>();

		public int currentVertCount { get { return temena.Count; } }

		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = temena[i]; }
		public void Clear() { temena.Clear(); indeksi.Clear(); }
		public void AddUIVertexStream(List<UIVertex> verts, List<int> indices) { temena.AddRange(verts); indeksi.AddRange(indices); }
	}
}

namespace UnityEngine {
	public struct UIVertex {
		public Vector3 position;
		public Color32 color;
		public Vector2 uv0;
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.EventSystems {
	public class EventSystem : Behaviour {}
}
