// Stand-in for the Google Play Games plugin: sign-in is not rebuilt (Authenticate succeeds as a local player on
// the next frame); leaderboards keep each board's best score and saved games are a small store of their own, both
// in playgames.json under EngineHost.DataFolder. The select-saved-game picker is not shown: it chooses a new game
// when it offers to create one (saving), else the last modified existing game (loading).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;
		static PlayGamesPlatform instanca;
		static PlayGamesClientConfiguration podesavanja;
		internal static bool prijavljen;

		static PlayGamesPlatform()
		{
			EngineHost.Resetting += () => { instanca = null; podesavanja = null; prijavljen = false; };
		}

		public static PlayGamesPlatform Instance => instanca ??= new PlayGamesPlatform();
		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { podesavanja = configuration; }
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get; } = new LokalniIgrac();
		readonly SavedGameClient klijent = new SavedGameClient();
		// Only a configuration with saved games enabled gives the saved-game client.
		public SavedGameClient SavedGame => podesavanja != null && podesavanja.savedGames ? klijent : null;
		// The platform screen last opened ("achievements" or "leaderboard <id>").
		public string ShownUI { get; private set; }

		public void SignOut() { prijavljen = false; }
		public void ShowAchievementsUI() { ShownUI = "achievements"; }
		public void ShowLeaderboardUI(string leaderboardId) { ShownUI = "leaderboard " + leaderboardId; }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool uspeh = prijavljen;
			if (uspeh)
			{
				Skladiste s = Skladiste.Ucitaj();
				if (!s.Rezultati.TryGetValue(board, out long najbolji) || score > najbolji)
				{
					s.Rezultati[board] = score;
					s.Sacuvaj();
				}
			}
			EngineHost.Post(() => callback?.Invoke(uspeh));
		}

		class LokalniIgrac : ILocalUser
		{
			public bool authenticated => prijavljen;
			public void Authenticate(Action<bool> callback)
			{
				EngineHost.Post(() => { prijavljen = true; callback?.Invoke(true); });
			}
		}
	}

	// The player's data kept by the platform: best score per leaderboard and the saved games by name.
	internal class Skladiste
	{
		public Dictionary<string, long> Rezultati { get; set; } = new Dictionary<string, long>();
		public Dictionary<string, SacuvanaIgra> Igre { get; set; } = new Dictionary<string, SacuvanaIgra>();

		static string Putanja => Path.Combine(EngineHost.DataFolder, "playgames.json");
		public static Skladiste Ucitaj() => File.Exists(Putanja) ? JsonSerializer.Deserialize<Skladiste>(File.ReadAllText(Putanja)) : new Skladiste();
		public void Sacuvaj()
		{
			Directory.CreateDirectory(EngineHost.DataFolder);
			File.WriteAllText(Putanja, JsonSerializer.Serialize(this));
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		internal bool savedGames;

		public class Builder
		{
			bool savedGames;
			public Builder EnableSavedGames() { savedGames = true; return this; }
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration { savedGames = savedGames };
		}
	}

	public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success, AuthenticationError, BadInputError }
	public enum SelectUIStatus { SavedGameSelected, UserClosedUI, AuthenticationError }
	public enum ConflictResolutionStrategy { UseLongestPlaytime }

	public interface ISavedGameMetadata
	{
		string Filename { get; }
		string Description { get; }
	}

	public class SacuvanaIgra : ISavedGameMetadata
	{
		public string Filename { get; set; }
		public string Description { get; set; }
		public TimeSpan TotalTimePlayed { get; set; }
		public DateTime LastModifiedTimestamp { get; set; }
		public byte[] Data { get; set; }
		public byte[] CoverImage { get; set; }
		public override string ToString() => Filename + " (" + Description + ")";
	}

	public class SavedGameMetadataUpdate
	{
		internal string opis;
		internal TimeSpan? vreme;
		internal byte[] slika;

		public class Builder
		{
			readonly SavedGameMetadataUpdate izmena = new SavedGameMetadataUpdate();
			public Builder WithUpdatedDescription(string description) { izmena.opis = description; return this; }
			public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime) { izmena.vreme = newPlayedTime; return this; }
			public Builder WithUpdatedPngCoverImage(byte[] newPngCoverImage) { izmena.slika = newPngCoverImage; return this; }
			public SavedGameMetadataUpdate Build() => izmena;
		}
	}

	// The saved games of the signed-in player; every answer comes on the next frame, as the plugin's do.
	public class SavedGameClient
	{
		static void Kasnije(Action a) { EngineHost.Post(a); }

		public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback)
		{
			if (!PlayGamesPlatform.prijavljen) { Kasnije(() => callback(SavedGameRequestStatus.AuthenticationError, new List<ISavedGameMetadata>())); return; }
			List<ISavedGameMetadata> igre = Skladiste.Ucitaj().Igre.Values.Cast<ISavedGameMetadata>().ToList();
			Kasnije(() => callback(SavedGameRequestStatus.Success, igre));
		}

		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
			Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			if (!PlayGamesPlatform.prijavljen) { Kasnije(() => callback(SelectUIStatus.AuthenticationError, null)); return; }
			SacuvanaIgra izbor = showCreateSaveUI ? new SacuvanaIgra { Filename = "" }
				: Skladiste.Ucitaj().Igre.Values.OrderByDescending(g => g.LastModifiedTimestamp).FirstOrDefault();
			Kasnije(() => callback(izbor != null ? SelectUIStatus.SavedGameSelected : SelectUIStatus.UserClosedUI, izbor));
		}

		// One store holds one version of each game, so there is never a conflict to resolve.
		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!PlayGamesPlatform.prijavljen) { Kasnije(() => callback(SavedGameRequestStatus.AuthenticationError, null)); return; }
			if (string.IsNullOrEmpty(filename)) { Kasnije(() => callback(SavedGameRequestStatus.BadInputError, null)); return; }
			// A new name is a new game, which is kept once CommitUpdate writes it.
			if (!Skladiste.Ucitaj().Igre.TryGetValue(filename, out SacuvanaIgra igra))
				igra = new SacuvanaIgra { Filename = filename, Description = "" };
			Kasnije(() => callback(SavedGameRequestStatus.Success, igra));
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!PlayGamesPlatform.prijavljen) { Kasnije(() => callback(SavedGameRequestStatus.AuthenticationError, null)); return; }
			Skladiste s = Skladiste.Ucitaj();
			if (!s.Igre.TryGetValue(metadata.Filename, out SacuvanaIgra igra))
				s.Igre[metadata.Filename] = igra = new SacuvanaIgra { Filename = metadata.Filename };
			if (updateForMetadata.opis != null) igra.Description = updateForMetadata.opis;
			if (updateForMetadata.vreme.HasValue) igra.TotalTimePlayed = updateForMetadata.vreme.Value;
			if (updateForMetadata.slika != null) igra.CoverImage = updateForMetadata.slika;
			igra.Data = updatedBinaryData;
			igra.LastModifiedTimestamp = DateTime.UtcNow;
			s.Sacuvaj();
			Kasnije(() => callback(SavedGameRequestStatus.Success, igra));
		}

		// A game not written yet gives null bytes.
		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> callback)
		{
			if (!PlayGamesPlatform.prijavljen) { Kasnije(() => callback(SavedGameRequestStatus.AuthenticationError, null)); return; }
			Skladiste.Ucitaj().Igre.TryGetValue(metadata.Filename, out SacuvanaIgra igra);
			Kasnije(() => callback(SavedGameRequestStatus.Success, igra?.Data));
		}
	}
}
