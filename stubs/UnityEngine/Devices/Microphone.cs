// Stand-in for the device microphone: one device, whose recording is the WAV file (16-bit PCM) named by
// Microphone.WavFile (env MICROPHONE_WAV), or silence when there is none. The position runs with the time since
// Start by the game clock (Time.realtimeSinceStartup), and never behind the wall clock, as the device records on its
// own: a script that waits within one frame for the first samples (MikrofonEkranPrvaScena) still gets them.
using System;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
	public static class Microphone
	{
		public static string WavFile = Environment.GetEnvironmentVariable("MICROPHONE_WAV");
		static AudioClip snimak;
		static bool ukrug;
		static readonly Stopwatch sat = new Stopwatch();
		static float pocetak;

		static Microphone() { EngineHost.Resetting += () => End(null); }

		public static string[] devices => new[] { "Microphone" };

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			snimak = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
			if (!string.IsNullOrEmpty(WavFile))
				snimak.SetData(ProcitajWav(WavFile, frequency, snimak.samples), 0);
			ukrug = loop;
			pocetak = Time.realtimeSinceStartup;
			sat.Restart();
			return snimak;
		}

		public static int GetPosition(string deviceName)
		{
			if (snimak == null) return 0;
			long pozicija = (long)(Proteklo() * snimak.frequency);
			return (int)(ukrug ? pozicija % snimak.samples : Math.Min(pozicija, snimak.samples));
		}

		public static bool IsRecording(string deviceName) => snimak != null && (ukrug || Proteklo() < snimak.length);

		static double Proteklo() => Math.Max(Time.realtimeSinceStartup - pocetak, sat.Elapsed.TotalSeconds);

		public static void End(string deviceName)
		{
			snimak = null;
			sat.Reset();
		}

		// The file's samples mixed to mono and taken at the recording's frequency, at most `broj` of them.
		static float[] ProcitajWav(string putanja, int frekvencija, int broj)
		{
			byte[] b = File.ReadAllBytes(putanja);
			int kanala = 1, frekvencijaFajla = frekvencija, bitova = 16, pocetak = 0, duzina = 0;
			for (int i = 12; i + 8 <= b.Length; i += 8 + BitConverter.ToInt32(b, i + 4) + (BitConverter.ToInt32(b, i + 4) & 1))
			{
				string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
				if (id == "fmt ") { kanala = BitConverter.ToInt16(b, i + 10); frekvencijaFajla = BitConverter.ToInt32(b, i + 12); bitova = BitConverter.ToInt16(b, i + 22); }
				if (id == "data") { pocetak = i + 8; duzina = Math.Min(BitConverter.ToInt32(b, i + 4), b.Length - pocetak); break; }
			}
			if (bitova != 16) throw new NotSupportedException("The microphone reads 16-bit PCM WAV files: " + putanja);
			int uzoraka = duzina / (2 * kanala);
			float[] rezultat = new float[Math.Min(broj, (int)((long)uzoraka * frekvencija / frekvencijaFajla))];
			for (int i = 0; i < rezultat.Length; i++)
			{
				int u = (int)((long)i * frekvencijaFajla / frekvencija);
				float zbir = 0;
				for (int k = 0; k < kanala; k++)
					zbir += BitConverter.ToInt16(b, pocetak + (u * kanala + k) * 2) / 32768f;
				rezultat[i] = zbir / kanala;
			}
			return rezultat;
		}
	}
}
