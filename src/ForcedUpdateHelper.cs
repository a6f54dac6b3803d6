/*
 * Checks whether a newer store build exists by downloading a small JSON file and reading its
 * Google Play version into a static field. It then stores the result of CheckUpdateRequired in
 * Konstante.imaUpdate. InitializeUpdateCheck must be called to start the download; a failed
 * download is only logged and leaves imaUpdate untouched.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Security.Cryptography;
using System.Collections;

public class ForcedUpdateHelper : MonoBehaviour
{

	public class JsonKlasa
	{
		/// <summary>
		/// Stays -1 when the JSON lacks this field, which CheckUpdateRequired treats as an unknown
		/// version.
		/// </summary>
		public int app_version_goole_play = -1;
		
		public int 	app_version_ios = -1;

	}

	// Use this for initialization
	void Start () {
	
	}
	

	static int verzijaIgreIzJsona = -1;
	
	public bool alternativniMarket;

	string jsonLink = "https://updates.example/forcedUpdateJson/app_version.json";
	
	public void InitializeUpdateCheck()
	{
		StartCoroutine("GetAppVersion");
		
	}

	IEnumerator GetAppVersion()
	{
		
		yield return new WaitForSeconds(0.1f);
		
		WWW www = new WWW(jsonLink);
		yield return www;
		
		if(www.error == null)
		{
			ParseGooglePlayVersion(www.text);
		}
		else
		{
			Debug.Log("************************************* ERROR: "+ www.error);
		}
		www.Dispose();
		
	}
	
	
	void ParseGooglePlayVersion(string jsonString)
	{
		JsonKlasa jkl = new JsonKlasa ();
		jkl = JsonUtility.FromJson<JsonKlasa>(jsonString);
		verzijaIgreIzJsona = jkl.app_version_goole_play;

		Debug.Log ("---> Verzija igre iz Jsona: "+jkl.app_version_goole_play);

		Konstante.imaUpdate = CheckUpdateRequired();
	}

	
    /// <summary>
    /// Returns true only when both versions are known and the remote one is higher, such as remote
    /// 12 against current 11. Equal versions (11 against 11) give false, an alternative market
    /// always gives false, and a call before the download finishes gives false.
    /// </summary>
    public bool CheckUpdateRequired()
	{
		bool result = false;
		
		
		if(verzijaIgreIzJsona < 0 || Konstante.trenutnaVerzijaIgre < 0)
                return false;

           if (verzijaIgreIzJsona <= Konstante.trenutnaVerzijaIgre)
            {
                result = false;
            }
            else
            {
                result = true;
            }
			
			 if (alternativniMarket)
            {
                result = false;
            }
		
		return result;
	}
}
