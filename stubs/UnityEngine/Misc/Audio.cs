// Stand-in for Unity's sound output (AudioSource, AudioListener): nothing is heard; what plays, and for how long, is kept.
using System;

namespace UnityEngine {
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public float pitch = 1f;
		public bool loop;
		bool pusten;
		float pocetak;

		public void Play() { pusten = clip != null; pocetak = Time.time; }
		public void Stop() { pusten = false; }
		// A clip that does not loop stops by itself at its end.
		public bool isPlaying { get { return pusten && (loop || Time.time - pocetak < clip.length / pitch); } }
	}

	public class AudioListener : Behaviour {
		public static float volume = 1f;

		static AudioListener() { EngineHost.Resetting += () => volume = 1f; }

		// Nothing sounds, so the spectrum heard is silence.
		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
	}

	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }
}
