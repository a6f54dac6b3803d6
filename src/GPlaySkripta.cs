/*
 * Signs the player in to Google Play Games, keeps the settings screen in step with the sign-in
 * state and whether saves exist, posts leaderboard scores and moves save data to and from cloud
 * slots. Start activates the platform with saved games enabled and may sign in on its own. LogujSe
 * authenticates and, once that succeeds, sets the Logovan flag that saving, score posting and the
 * settings checks depend on. Saving and loading share one callback chain: SavedGameSelected or a
 * fixed slot name opens a slot, SavedGameOpened writes or reads depending on mSaving, and
 * SavedGameWritten or SavedGameLoaded finishes. The save bytes come from SaveLoadControll.control
 * and go back to it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
public class GPlaySkripta : MonoBehaviour
{
		public Komunikacija kom;
	private bool loguje_se = false;
    /// <summary>
    /// Indexed by the leaderBoardID argument of PublishScore and ShowLeaderBoard, so valid indices
    /// are 0 to 2.
    /// </summary>
    private string[] LeaderBoardIds = { "LEADERBOARD_ID_1", "LEADERBOARD_ID_2", "LEADERBOARD_ID_3" };
    /// <summary>
    /// Set after a sign-in succeeds and cleared by IzlogujSe. Saving, score posting and the
    /// settings checks test this flag rather than asking the platform.
    /// </summary>
    private bool Logovan = false;
		private static Action<bool> xi;
	/// <summary>
	/// One-shot request: when set, the next LogovanJe fetches the saved-game list once and then
	/// clears the flag.
	/// </summary>
	public bool loadujIgruPoLoginu = false;
		void Start ()
		{
				// Keeps this object alive across scene loads, so the sign-in state held in its
				// fields carries over between scenes.
				DontDestroyOnLoad (gameObject);

	// Skips setup if a sign-in has already finished or is under way.
	if (Logovan || loguje_se)
		{
			Debug.LogWarning ("Ignoring repeated call to Authenticate().");
			return;
		}
		// Saved games must be enabled in this configuration, or the SavedGame client used further
		// down is not available.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration
			.Builder ().EnableSavedGames ().Build ();
		PlayGamesPlatform.InitializeInstance (config);
		PlayGamesPlatform.DebugLogEnabled = true;
		// Activate makes PlayGamesPlatform the Social.Active provider, which is what lets the
		// later casts of Social.Active to PlayGamesPlatform succeed.
		PlayGamesPlatform.Activate ();
	
				int Sesija = PlayerPrefs.GetInt ("Sesija", 0);

				// The first-launch sign-in happens once. It fires only in session 2, and the
				// marker key stops it from firing again. Example: with Sesija 2 and no marker, it
				// signs in and stores the marker; in session 3 this block does nothing.
				if (!PlayerPrefs.HasKey ("LogujSePrviPut")) {
						if (Sesija == 2) {
								PlayerPrefs.SetString ("LogujSePrviPut", "aaa");
								LogujSe (false);
						} 
				}

	// This key is written after every successful sign-in and deleted on sign-out, so a player who
	// signed in before is signed in again at launch.
	if (PlayerPrefs.HasKey ("LogovanSaGoogle")) {
		LogujSe(false);

	} 
		}

	/// <summary>
	/// Asks the platform directly, so it can be true before the Logovan flag is set.
	/// </summary>
	public bool JelLogovan()
	{
		return Social.localUser.authenticated;
	}
    /// <summary>
    /// Brings the settings screen in line with the platform's current sign-in state.
    /// </summary>
    public void ProveriSignIn()
    {
		if (JelLogovan ()) {
						LogovanJe ();
				} else {
			NijeLogovan();

				}
		SettingsProvera();

		
    }
    private void LogovanJe()
    {
	// Cleared before the fetch so that a later sign-in does not repeat it.
	if (loadujIgruPoLoginu) {
						loadujIgruPoLoginu = false;
						((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames (DataSource.ReadNetworkOnly, FetchCallback);
				}

			

	// The settings screen is found by object name and may not be loaded. Every update to it is
	// skipped when the lookup returns null.
	if (GameObject.Find ("5.Settings") != null) {
			GameObject.Find ("5.Settings").GetComponent<SettingsScreenController> ().ProverioGoogle ("logovan");
	}
	SettingsProvera();
    }

    private void NijeLogovan()
    {
	if (GameObject.Find ("5.Settings") != null) {
			GameObject.Find ("5.Settings").GetComponent<SettingsScreenController> ().ProverioGoogle ("nijelogovan");
	}
	SettingsProvera();

    }
	/// <summary>
	/// The has-saves indicator depends on the Logovan flag. When signed in, it lists saves from the
	/// network only and FetchCallback2 reports the result. When signed out, it reports no saves at
	/// once.
	/// </summary>
	public void SettingsProvera(){

		if (Logovan) {
			Debug.Log("Settings provera");
						if (GameObject.Find ("5.Settings") != null) {
								GameObject.Find ("5.Settings").GetComponent<SettingsScreenController> ().ProverioGoogle ("logovan");
						}
						 
						((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames (DataSource.ReadNetworkOnly, FetchCallback2);
		} 
				else {
						Debug.Log ("Settings provera -> nije logovan -> nema saveove");
			if (GameObject.Find ("5.Settings") != null) {
				GameObject.Find ("5.Settings").GetComponent<SettingsScreenController> ().ProverioGoogle ("nijelogovan");
			}
						ImaSaveove (false);
				}
	}
	 void FetchCallback(SavedGameRequestStatus status, List<ISavedGameMetadata> game)
	{
		
	}
	void ImaSaveove(bool imasaveove)
	{
		Debug.Log ("Application.loadedLevel == 1 GPlaySkripta -> imasaveove : "+imasaveove);
						if (GameObject.Find ("5.Settings") != null) {
								GameObject.Find ("5.Settings").transform.GetComponent<SettingsScreenController> ().ImaSaveove (imasaveove);
						}
	}
	/// <summary>
	/// Reports saves only when the fetch succeeded and returned at least one slot. An empty list
	/// and any failure status both mean no saves.
	/// </summary>
	void FetchCallback2(SavedGameRequestStatus status, List<ISavedGameMetadata> game)
	{
		if (status == SavedGameRequestStatus.Success) {

						if (game.Count > 0) {
								ImaSaveove (true);
						} else {
								ImaSaveove (false);
						}

				} 
		else{
			ImaSaveove(false);
		}
	}
	 /// <summary>
	 /// Deleting the key stops Start from signing in again on the next launch.
	 /// </summary>
	 public void IzlogujSe()
    {
        Logovan = false;
	PlayerPrefs.DeleteKey ("LogovanSaGoogle");
	((PlayGamesPlatform)Social.Active).SignOut ();
        Debug.Log("izlogovao se");
    }
	/// <summary>
	/// When save is true, a cloud save is requested right after a fresh sign-in.
	/// kom.OnemoguciResume is called before every platform UI this class opens.
	/// </summary>
	public void LogujSe(bool save)
	{
		Debug.Log("krece logovanje");
		if (kom != null) {
						kom.OnemoguciResume();
				}
		if (!Social.localUser.authenticated ) {
			if (loguje_se) {
				return;
			}
			loguje_se = true;
			// Authentication is asynchronous, so this lambda runs later, when the platform
			// answers.
			Social.localUser.Authenticate((bool success) => {
	            if (success)
	            {
		
					// LogovanCallback must run before _SaveToCloud, because SaveToCloud does
					// nothing unless Logovan is already true.
					LogovanCallback();
					if(save){
					_SaveToCloud();
					}

					if(izMiniGames)
					{
		
					}
					else if(izSettingsa)
					{
			
					}
	            }     
	            else
	            {
					Debug.Log("greska u logovanju");
					loguje_se = false;
	                NijeLogovan();  
					// After a failure, the coroutine re-checks the platform state for a few
					// seconds and completes the sign-in if the user turns out to be authenticated.
					StartCoroutine(ProveraLogovanjaKorutina());
	            }
                

            });


		} else {

		// Already authenticated: the flag and the stored key are set here directly, without a
		// sign-in dialog.
		LogovanJe();
		Debug.Log("logovao se konacno");
		Logovan = true;
			if (kom != null) {
				kom.OnemoguciResume();
			}
			PlayerPrefs.SetString ("LogovanSaGoogle", "aaa");
		
            loguje_se = false;
            SettingsProvera();
        }
    }
	/// <summary>
	/// Checks up to 10 times, 0.5 seconds apart (about 5 seconds in all). On the first
	/// authenticated check it runs LogovanCallback and stops; until then it keeps the settings
	/// screen showing the signed-out state.
	/// </summary>
	IEnumerator ProveraLogovanjaKorutina(){
		for(int i = 0;i < 10;i++)
		{
			
			if(!JelLogovan())
			{
				NijeLogovan();  
				yield return new WaitForSeconds(0.5f);
			}
			else{
				LogovanCallback();
				yield return null;
				break;
			}
			
		}
	}
    /// <summary>
    /// LogovanJe runs before Logovan becomes true, so its own SettingsProvera still sees the old
    /// flag. The SettingsProvera at the end repeats the check with the flag set, and that is what
    /// makes the settings screen look up existing saves.
    /// </summary>
    private void LogovanCallback()
    {
		LogovanJe();
		Debug.Log("logovao se konacno");
		Logovan = true;
	PlayerPrefs.SetString ("LogovanSaGoogle", "aaa");

	Debug.Log("logovao se");
	loguje_se = false;
	SettingsProvera();
    }

	
	

	public void OtkljucajAch(int ach)
	{
		Debug.Log ("PozivaFunkciju Otkljucavam ACH " + ach);
		
	}
	public void PodesiProgress(int steps,int ach)
	{
		Debug.Log ("PozivaFunkciju PodesiProgress ACH " + ach + " za koraka: " + steps);
		
	}

	/// <summary>
	/// When the player is not yet flagged as signed in, it authenticates first and opens the
	/// achievements screen only if that succeeds. A failed sign-in shows nothing.
	/// </summary>
	public void PrikaziAchivmente()
	{
		
	  // show achievements UI
		if (Logovan)
			((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
		else {

			Social.localUser.Authenticate((bool success) => {
				if (success)
				{
					kom.OnemoguciResume();
					Logovan = true;
					((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
				}

			});
				}
		 Debug.Log (" Prikazuje se Achivmente ");
		
	}
		

	
	/// <summary>
	/// Scores are sent only while Logovan is true; otherwise the call only logs. Example:
	/// PublishScore(1, 500) reports 500 to the second entry of LeaderBoardIds.
	/// </summary>
	public void PublishScore(int leaderBoardID,int Score)
	{
		
		Debug.Log("GP Publish Score id:"+leaderBoardID+" Score:"+Score);
		
		if(Logovan)
		Social.ReportScore(Score, LeaderBoardIds[leaderBoardID], (bool success) => {
			
			Debug.Log("-------Logovan Sam i saljem skor success: "+success);
			});
		
		
	}
	
	
	// ask for shwoing leaderboardsUI
	public void ShowLeaderBoard(int leaderBoardID)
	{
		// Same pattern as PrikaziAchivmente: sign in if needed, then show the leaderboard chosen
		// by index.
		Debug.Log("PrikaziLeaderBoard za igricu "+leaderBoardID+" Logovan je: "+Logovan);
		kom.OnemoguciResume();
		
		if(Logovan)
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[leaderBoardID]);
		else{
		
		Social.localUser.Authenticate((bool success) => {
			if (success)
			{
				kom.OnemoguciResume();
			Logovan = true;
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[leaderBoardID]);
			}

		});
		}
	}



	

	/// <summary>
	/// A null filename makes SaveToCloud open the slot picker instead of writing to a fixed slot.
	/// </summary>
	public void _SaveToCloud(){
		if (kom != null) {
			kom.OnemoguciResume();
		}
		SaveToCloud (null);
	}
	public void _LoadFromCloud(){
		if (kom != null) {
			kom.OnemoguciResume();
		}
		LoadFromCloud ();
	}

	/// <summary>
	/// Marks the current write as an autosave, so SavedGameWritten resets it quietly instead of
	/// reporting the result to the screen flow.
	/// </summary>
	private bool autoSave = false;
	/// <summary>
	/// Shared by the select and open callbacks to tell a save from a load. Each entry point sets it
	/// before starting.
	/// </summary>
	private bool mSaving = false;

	/// <summary>
	/// Slot name used by AutoSave. After a load it is replaced with the loaded slot's name, so
	/// later autosaves write into that slot.
	/// </summary>
	String mAutoSaveName = "Autosave";

	private bool izSettingsa = false;
	private bool izMiniGames = false;
	public static bool mozeDisable = true;
	/// <summary>
	/// Writes straight to the autosave slot with no picker, and does nothing when not signed in.
	/// </summary>
	public void AutoSave(){
		Debug.Log ("Pozvana Autosave funkcija");
		if (Logovan) {
			autoSave = true;
			SaveToCloud (mAutoSaveName);
		}
	}

	/// <summary>
	/// A null array means the slot holds nothing yet. Otherwise the bytes replace the player data
	/// through SaveLoadControll.
	/// </summary>
	private void ProcessCloudData(byte[] cloudData){


		if (cloudData == null){
			Debug.Log ("No data saved to the cloud yet...");
			return;
		}


		Debug.Log ("Decoding cloud data from bytes. cloudData lenght = " + cloudData.Length);
		SaveLoadControll.control.SetPlayerData(cloudData);
		Debug.Log ("Merging with existing game progress.");
	}

	/// <summary>
	/// The picker shows at most 1 slot, offers no create-new entry and allows deleting. The choice
	/// reaches SavedGameSelected with mSaving false, so the slot is read.
	/// </summary>
	public void LoadFromCloud(){
		Debug.Log ("Loading game progress from the cloud.");
		mSaving = false;
		((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select saved game to load",
			1, false, true, SavedGameSelected);
	
	}




	/// <summary>
	/// Without a filename, the picker shows up to 4 slots and allows creating a new one. With a
	/// filename, that slot is opened directly. Conflicts between versions keep the one with the
	/// longest recorded play time.
	/// </summary>
	void SaveToCloud(String filename){
		if (Logovan) {
						Debug.Log ("Saving progress to the cloud...");
						mSaving = true;
	
						if (filename == null) {
								((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI ("Save game progress",
						4, true, true, SavedGameSelected);
						} else {
						((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename, 
																	DataSource.ReadCacheOrNetwork
						                                                                             , 
						                                                                             ConflictResolutionStrategy.UseLongestPlaytime, 
						                                                                             SavedGameOpened);
						
							
				}
		}
	}
	/// <summary>
	/// When saving and the selection has no filename, a unique name is built from the binary form
	/// of the current time. Loading uses the name as given. Any status other than a selection only
	/// logs a warning.
	/// </summary>
	public void SavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
	{
			if (status == SelectUIStatus.SavedGameSelected) {
				string filename = game.Filename;
				Debug.Log("opening saved game:  "+ game);
				Debug.Log("opening filename:  "+ filename);
			if(mSaving)
			{
				if(filename == null || filename.Length == 0)
				{
					filename = "save" + DateTime.Now.ToBinary();
					Debug.Log("opening filename2 :  "+ filename);
				}
			}
			((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork, 
			                                                                                 ConflictResolutionStrategy.UseLongestPlaytime, 
			                                                                                 SavedGameOpened);
			} else {
				Debug.LogWarning("Error selecting save game: " + status);
			}
	}
	

/// <summary>
/// Copies the string's UTF-16 code units raw, two bytes per char; for example, "ab" gives 4 bytes.
/// GetString reverses it.
/// </summary>
public byte[] GetBytes(string str)
{
    byte[] bytes = new byte[str.Length * sizeof(char)];
    System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
    return bytes;
}

/// <summary>
/// Inverse of GetBytes: every two bytes become one char, so 4 bytes give a 2-char string.
/// </summary>
public string GetString(byte[] bytes)
{
    char[] chars = new char[bytes.Length / sizeof(char)];
    System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
    return new string(chars);
}

	
/// <summary>
/// For a save, builds the slot metadata and then commits the bytes from SaveLoadControll. For a
/// load, remembers the slot name and reads its bytes into SavedGameLoaded.
/// </summary>
public void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game){
		if (status == SavedGameRequestStatus.Success) {
		if (mSaving) {
		
				byte[] pngCoverImage = null;
					

				Debug.Log("Saving to " + game);
				Debug.Log("Saving to2  "+game.Filename);
				Debug.Log("Saving to3  "+mAutoSaveName);

				byte[] data = SaveLoadControll.control.GetPlayerData(); ;  

			string Opis=string.Empty;
			// Both descriptions carry the level and the time. Only the autosave slot gets the
			// "AutoSave_" prefix.
			if(game.Filename == mAutoSaveName)
			{
				Opis = "AutoSave_ Level : "+Konstante.level+" at "+DateTime.Now;
			}
			else{
				Opis = "Level : "+Konstante.level+" at "+DateTime.Now;
			}
			

			Debug.Log("naslov: " + Opis);

			// Play time drives the UseLongestPlaytime conflict choice. A stored 0 falls back to
			// the time since this launch. Example: 5400 stored seconds becomes a TimeSpan of 1 h
			// 30 min.
			float ukupnoVremeUApplikaciji = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji",0.0f);
			if(ukupnoVremeUApplikaciji == 0)
			{
				ukupnoVremeUApplikaciji = Time.realtimeSinceStartup;
			}

			TimeSpan ts = TimeSpan.FromSeconds(ukupnoVremeUApplikaciji);

			SavedGameMetadataUpdate.Builder SaveGameUpdatetexture;
			SaveGameUpdatetexture = new SavedGameMetadataUpdate.Builder()
						.WithUpdatedPlayedTime(ts);
				
			SaveGameUpdatetexture = SaveGameUpdatetexture.WithUpdatedDescription(Opis);
				if (pngCoverImage != null)
				{
					Debug.Log("Save image of len " + pngCoverImage.Length);
					SaveGameUpdatetexture = SaveGameUpdatetexture.WithUpdatedPngCoverImage(pngCoverImage);
				}
				else
				{
					Debug.Log("No image avail");
				}

				

				SavedGameMetadataUpdate updatedMetadata = SaveGameUpdatetexture.Build();
				
				
				((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, data, SavedGameWritten);
			} else {
				mAutoSaveName = game.Filename;
				Debug.Log ("load : " + mAutoSaveName);
				((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
			}
		} else {
			Debug.LogWarning ("Error opening game: " + status);
		}
}
	public void SavedGameLoaded(SavedGameRequestStatus status, byte[] data){
		if (status == SavedGameRequestStatus.Success) {
			Debug.Log("SaveGameLoaded, success=" + status);
			ProcessCloudData(data);
		} else {
			Debug.LogWarning ("Error reading game: " + status);
		}
}
	/// <summary>
	/// Any successful write means at least one save exists, so the settings indicator turns on.
	/// Manual saves report success or failure to KontrolaProtokaKrozEkrane; autosaves only clear
	/// their flag.
	/// </summary>
	public void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game){
		if (status == SavedGameRequestStatus.Success) {
			Debug.Log ("Game " + game.Description + " written");
			ImaSaveove(true);
			if(autoSave)
			{
				autoSave = false;
			}
			else{
				if(GameObject.Find("KontrolaProtokaKrozEkrane") != null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().UspesnoSnimljenoNaClaud();
				}
			}



		} else {
			Debug.LogWarning ("Error saving game: " + status);

			if(autoSave)
			{
				autoSave = false;
			}
			else{
				if(GameObject.Find("KontrolaProtokaKrozEkrane") != null)
				{
					GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().GreskaUSnimanjuNaClaud();
				}
			}
		}
}

	/// <summary>
	/// Records that the sign-in started from settings, then signs in exactly as LogujSe does.
	/// </summary>
	public void LogujSeIzSettings(bool param)
	{
		izSettingsa = true;
		LogujSe (param);
	}

		public void LogujSeIzMiniGames(bool param)
		{
				izMiniGames = true;
				LogujSe (param);
		}
}
