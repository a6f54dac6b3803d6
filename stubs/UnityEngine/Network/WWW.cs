// Stand-in for Unity's WWW download: it fetches for real, but only from this machine. Each address the scripts name
// is pointed by WWW.UrlMap (env WWW_URL_MAP, "address=local-file-or-loopback-url;...") at a local file or a loopback
// http server; an address not in the map fails as an unknown host, and with EngineHost.Reachability NotReachable
// every download fails as offline. The download finishes in the constructor, so `yield return www` goes on at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		public static Dictionary<string, string> UrlMap = Procitaj(Environment.GetEnvironmentVariable("WWW_URL_MAP"));
		static readonly HttpClient klijent = new HttpClient();

		byte[] bytes = new byte[0];
		public string error { get; private set; }
		public string text => Encoding.UTF8.GetString(bytes);
		public override bool keepWaiting => false;

		public WWW(string url)
		{
			if (EngineHost.Reachability == NetworkReachability.NotReachable)
				error = "Cannot connect to destination host";
			else if (!UrlMap.TryGetValue(url, out string cilj))
				error = "Cannot resolve destination host (" + url + " is not in WWW_URL_MAP)";
			else if (!Uri.TryCreate(cilj, UriKind.Absolute, out Uri uri) || uri.IsFile)
			{
				if (File.Exists(uri?.LocalPath ?? cilj)) bytes = File.ReadAllBytes(uri?.LocalPath ?? cilj);
				else error = "404 Not Found";
			}
			else if (!uri.IsLoopback)
				error = "Cannot resolve destination host (" + cilj + " is not on this machine)";
			else
			{
				try
				{
					HttpResponseMessage odgovor = null;
					bytes = Task.Run(async () => await (odgovor = await klijent.GetAsync(uri)).Content.ReadAsByteArrayAsync()).GetAwaiter().GetResult();
					if (!odgovor.IsSuccessStatusCode) error = (int)odgovor.StatusCode + " " + odgovor.ReasonPhrase;
				}
				catch (HttpRequestException e)
				{
					error = e.Message;
				}
			}
		}

		public void Dispose()
		{
			bytes = new byte[0];
		}

		static Dictionary<string, string> Procitaj(string mapa)
		{
			var rezultat = new Dictionary<string, string>();
			foreach (string par in (mapa ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int i = par.IndexOf('=');
				if (i > 0) rezultat[par.Substring(0, i).Trim()] = par.Substring(i + 1).Trim();
			}
			return rezultat;
		}
	}
}
