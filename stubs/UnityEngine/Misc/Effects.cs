// Stand-in for Unity's scene look and effects (RenderSettings, Light, ParticleSystem, Gradient) and for JsonUtility.
using System.Text.Json;

namespace UnityEngine {
	public static class RenderSettings {
		public static Color ambientLight;

		static RenderSettings() { EngineHost.Resetting += () => ambientLight = default; }
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	// Nothing is drawn; the system counts as alive for its duration from when it was made.
	public class ParticleSystem : Component {
		public float duration = 5f;
		float pocetak = Time.time;

		public bool IsAlive(bool withChildren) { return Time.time - pocetak < duration; }
	}

	public class Gradient {
		public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };

		public Color Evaluate(float time) {
			GradientColorKey[] k = colorKeys;
			if (time <= k[0].time) return k[0].color;
			for (int i = 1; i < k.Length; i++)
				if (time <= k[i].time) return Color.Lerp(k[i - 1].color, k[i].color, (time - k[i - 1].time) / (k[i].time - k[i - 1].time));
			return k[k.Length - 1].color;
		}
	}

	public struct GradientColorKey {
		public Color color;
		public float time;
		public GradientColorKey(Color col, float time) { color = col; this.time = time; }
	}

	// Serialises public fields, as Unity's does, through System.Text.Json.
	public static class JsonUtility {
		static readonly JsonSerializerOptions opcije = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), opcije); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, opcije); }
	}
}
