// Stand-in for Unity's AudioClip: the sample data of a sound (interleaved floats), as the microphone fills it.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		float[] podaci = new float[0];
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length => frequency == 0 ? 0 : (float)samples / frequency;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, podaci = new float[lengthSamples * channels] };
		}

		// Reads from offsetSamples on, wrapping round the end of the clip.
		public bool GetData(float[] data, int offsetSamples)
		{
			if (podaci.Length == 0) return false;
			for (int i = 0; i < data.Length; i++)
				data[i] = podaci[(offsetSamples * channels + i) % podaci.Length];
			return true;
		}

		public bool SetData(float[] data, int offsetSamples)
		{
			if (podaci.Length == 0) return false;
			for (int i = 0; i < data.Length; i++)
				podaci[(offsetSamples * channels + i) % podaci.Length] = data[i];
			return true;
		}
	}
}
