// Stand-in for Unity's renderers, materials, meshes and fonts: nothing is drawn; the values set are kept.
using System.Collections.Generic;

namespace UnityEngine {
	public class Material : Object {
		Dictionary<string, Texture> teksture = new Dictionary<string, Texture>();
		Dictionary<string, Color> boje = new Dictionary<string, Color>();
		public Vector2 mainTextureScale = new Vector2(1f, 1f);

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetTexture(string name, Texture value) { teksture[name] = value; }
		public Texture GetTexture(string name) { return teksture.TryGetValue(name, out Texture t) ? t : null; }
		public void SetColor(string name, Color value) { boje[name] = value; }
		public Color GetColor(string name) { return boje.TryGetValue(name, out Color c) ? c : Color.white; }
	}

	public class Renderer : Component {
		public Material sharedMaterial;
		/// <summary>
		/// Unlike Unity, where reading material gives this renderer its own copy of the shared
		/// material, this stub returns sharedMaterial itself, so a change made through it reaches
		/// every renderer that shares that material.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public class MeshRenderer : Renderer {}

	public class SkinnedMeshRenderer : Renderer {
		public Mesh sharedMesh;
		Dictionary<int, float> tezine = new Dictionary<int, float>();

		protected internal override void OnCloned(Component original) { tezine = new Dictionary<int, float>(tezine); }

		public float GetBlendShapeWeight(int index) { return tezine.TryGetValue(index, out float w) ? w : 0f; }
		public void SetBlendShapeWeight(int index, float value) { tezine[index] = value; }
		// The current pose is the mesh itself, as no bones move it here.
		public void BakeMesh(Mesh mesh) { mesh.vertices = sharedMesh == null ? new Vector3[0] : (Vector3[])sharedMesh.vertices.Clone(); }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
	}

	public class Font : Object {}

	public class TextMesh : Component {
		public string text;
		public Font font;
	}
}
