// Stand-in for the Firebase Realtime Database client: a working database of its own, one JSON tree kept in a file
// that every player (data folder) of a run shares: env FIREBASE_DB_FILE, else firebase-db.json in the parent folder
// of EngineHost.DataFolder. Nothing goes to a network; tasks come back completed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
	public class FirebaseApp
	{
		public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();
		internal string DatabaseUrl;
	}
}

namespace Firebase.Unity.Editor
{
	public static class FirebaseEditorExtensions
	{
		public static void SetEditorDatabaseUrl(this FirebaseApp app, string url) { app.DatabaseUrl = url; }
	}
}

namespace Firebase.Database
{
	public class FirebaseDatabase
	{
		public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();
		public DatabaseReference RootReference => new DatabaseReference(new string[0]);
		public DatabaseReference GetReference(string path) => RootReference.Child(path);

		static readonly object zakljucaj = new object();

		internal static string Putanja => Environment.GetEnvironmentVariable("FIREBASE_DB_FILE")
			?? Path.Combine(Path.GetFullPath(Path.Combine(EngineHost.DataFolder, "..")), "firebase-db.json");

		internal static JsonNode Procitaj(string[] putanja)
		{
			lock (zakljucaj)
			{
				JsonNode cvor = Ucitaj();
				foreach (string deo in putanja)
					cvor = (cvor as JsonObject)?[deo];
				return cvor;
			}
		}

		// Sets (or with null removes) the node at the path and drops the parents left empty, as Firebase keeps no empty nodes.
		internal static void Upisi(string[] putanja, JsonNode vrednost)
		{
			lock (zakljucaj)
			{
				JsonObject koren = Ucitaj() as JsonObject ?? new JsonObject();
				if (putanja.Length == 0)
					koren = vrednost as JsonObject ?? new JsonObject();
				else
				{
					var roditelji = new List<JsonObject> { koren };
					for (int i = 0; i < putanja.Length - 1; i++)
					{
						if (!(roditelji[i][putanja[i]] is JsonObject sledeci))
						{
							if (vrednost == null) break;
							roditelji[i][putanja[i]] = sledeci = new JsonObject();
						}
						roditelji.Add(sledeci);
					}
					if (roditelji.Count == putanja.Length)
					{
						if (vrednost == null) roditelji[putanja.Length - 1].Remove(putanja[putanja.Length - 1]);
						else roditelji[putanja.Length - 1][putanja[putanja.Length - 1]] = vrednost;
						for (int i = roditelji.Count - 1; i > 0 && roditelji[i].Count == 0; i--)
							roditelji[i - 1].Remove(putanja[i - 1]);
					}
				}
				Directory.CreateDirectory(Path.GetDirectoryName(Putanja));
				File.WriteAllText(Putanja, koren.ToJsonString());
			}
		}

		static JsonNode Ucitaj() => File.Exists(Putanja) ? JsonNode.Parse(File.ReadAllText(Putanja)) : null;

		// Turns what the scripts pass (strings, numbers, bools, dictionaries, ServerValue.Timestamp) into a tree node.
		internal static JsonNode UCvor(object vrednost)
		{
			if (vrednost == null) return null;
			if (vrednost is IDictionary<string, object> recnik)
			{
				if (recnik.TryGetValue(".sv", out object sv) && (sv as string) == "timestamp")
					return JsonValue.Create(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
				var objekat = new JsonObject();
				foreach (var par in recnik)
				{
					JsonNode dete = UCvor(par.Value);
					if (dete != null) objekat[par.Key] = dete;
				}
				return objekat.Count == 0 ? null : objekat;
			}
			return JsonSerializer.SerializeToNode(vrednost);
		}

		// Turns a tree node into the value a DataSnapshot gives: Dictionary<string, object>, long, double, string or bool.
		internal static object IzCvora(JsonNode cvor)
		{
			switch (cvor)
			{
				case null: return null;
				case JsonObject objekat: return objekat.ToDictionary(p => p.Key, p => IzCvora(p.Value));
				case JsonArray niz: return niz.Select(IzCvora).ToList();
			}
			JsonElement e = JsonSerializer.SerializeToElement(cvor);
			switch (e.ValueKind)
			{
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				case JsonValueKind.Number: if (e.TryGetInt64(out long l)) return l; return e.GetDouble();
			}
			return null;
		}
	}

	public static class ServerValue
	{
		public static readonly object Timestamp = new Dictionary<string, object> { { ".sv", "timestamp" } };
	}

	public class DatabaseReference
	{
		readonly string[] putanja;
		static long poslednjiKljuc;
		static readonly object zakljucaj = new object();

		internal DatabaseReference(string[] putanja) { this.putanja = putanja; }

		public string Key => putanja.Length == 0 ? null : putanja[putanja.Length - 1];

		public DatabaseReference Child(string path) =>
			new DatabaseReference(putanja.Concat(path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)).ToArray());

		// A unique child key; keys made later sort after earlier ones (time in ticks, then a random tail for other processes).
		public DatabaseReference Push()
		{
			long t;
			lock (zakljucaj)
				poslednjiKljuc = t = Math.Max(DateTime.UtcNow.Ticks, poslednjiKljuc + 1);
			return Child("-" + t.ToString("D19") + Guid.NewGuid().ToString("N").Substring(0, 6));
		}

		public Task SetValueAsync(object value)
		{
			FirebaseDatabase.Upisi(putanja, FirebaseDatabase.UCvor(value));
			return Task.CompletedTask;
		}

		// The priority is taken as the client takes it; nothing in this database orders by priority.
		public Task SetRawJsonValueAsync(string jsonValue, object priority)
		{
			FirebaseDatabase.Upisi(putanja, JsonNode.Parse(jsonValue));
			return Task.CompletedTask;
		}

		public Task UpdateChildrenAsync(IDictionary<string, object> update)
		{
			foreach (var par in update)
				Child(par.Key).SetValueAsync(par.Value);
			return Task.CompletedTask;
		}

		public Task RemoveValueAsync() => SetValueAsync(null);

		public Task<DataSnapshot> GetValueAsync() => Task.FromResult(new DataSnapshot(Key, FirebaseDatabase.Procitaj(putanja)));
	}

	public class DataSnapshot
	{
		readonly JsonNode cvor;
		internal DataSnapshot(string key, JsonNode cvor) { Key = key; this.cvor = cvor; }

		public string Key { get; }
		public object Value => FirebaseDatabase.IzCvora(cvor);
		public bool Exists => cvor != null;
		public long ChildrenCount => (cvor as JsonObject)?.Count ?? 0;
		public IEnumerable<DataSnapshot> Children => (cvor as JsonObject)?.OrderBy(p => p.Key, StringComparer.Ordinal)
			.Select(p => new DataSnapshot(p.Key, p.Value)).ToList() ?? new List<DataSnapshot>();
		public string GetRawJsonValue() => cvor?.ToJsonString();
	}
}
