/*
 * Holds one Firebase Realtime Database helper that issues six-digit one-time codes stored under
 * SifreKovceg, checks codes entered by a player, and posts rate-dialog feedback. GetMyCode and
 * CheckCode both clear the local copies and read every stored code. The read's continuation starts
 * ObrisiZastarele, which deletes codes older than 60 minutes and then either matches
 * codeToBeChecked, reporting ValidCode or InvalidCode, or creates a new code and reports it
 * through MyCode. ListaSifara and kljuceviZaSifre are parallel lists, index for index.
 * mDatabaseRef is set only in Start, so generating codes and sending feedback need Start to have
 * run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;


public class FirebaseSve : MonoBehaviour {
    
    /// <summary>
    /// Set by the first instance to wake; any later instance destroys its whole GameObject.
    /// </summary>
    public static FirebaseSve _instanca;

	
	string json;
	 DatabaseReference mDatabaseRef;
	
	List<Sifra> ListaSifara=new List<Sifra>();
	List<string> kljuceviZaSifre=new List<string>();
	
	#region CODE_SYSTEM
    /// <summary>
    /// Decides what happens after the read: true verifies codeToBeChecked, false generates a new
    /// code.
    /// </summary>
    bool checkCode;
    string codeToBeChecked=string.Empty;

    // samo da  bi viodilo lakse sve 
    [System.Serializable]
    public class Sifra
    {
        public string sifra;
        public long utcCreatedTimestamp;
        [System.NonSerialized]
        public DateTime utcCreated;

        public Sifra()
        {
            sifra = string.Empty;
        }

        /// <summary>
        /// Builds a code from one snapshot child. A missing sifra gives an empty string. A missing
        /// or unparsable utcCreatedUnix leaves utcCreated at DateTime's default value, which the
        /// 60-minute purge then treats as expired.
        /// </summary>
        public Sifra(Dictionary<string, object> fromFirebaseResult)
        {
            sifra = fromFirebaseResult.ContainsKey("sifra") ? fromFirebaseResult.First(x => x.Key == "sifra").Value.ToString() : string.Empty;

            if (fromFirebaseResult.ContainsKey("utcCreatedUnix"))
            {
                long f;
                if (long.TryParse(fromFirebaseResult.First(x => x.Key == "utcCreatedUnix").Value.ToString(), out f))
                {
                    utcCreatedTimestamp = f;
                    // utcCreatedUnix counts milliseconds from the Unix epoch in UTC, so 60000
                    // gives one minute past the epoch.
                    var dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                    utcCreated = dtDateTime.AddMilliseconds(f);
                }
            }
        }
    }
	#endregion

    public FirebaseSve()
    {
    }

    void Awake()
    {
        if (_instanca == null)
            _instanca = this;
        else
            Destroy(this.gameObject);
    }


	// Use this for initialization
	void Start () {
	  InitializeFirebase();
	}
	
	

		
	  void InitializeFirebase() {
        Debug.Log("FireBaseSVE zove start");
        // Sets the database URL used when running in the Unity editor, then caches the root
        // reference used for code generation and feedback.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://YOUR-FIREBASE-PROJECT.firebaseio.com/");

        mDatabaseRef = FirebaseDatabase.DefaultInstance.RootReference;
 Debug.Log("FireBaseSVE zove KRAJ start");
    }
	
	public void GetMyCode()
    {
		Debug.Log("FIREBASE : GetMyCode() ");
		
		// Clearing first keeps both parallel lists aligned with the fresh snapshot.
		kljuceviZaSifre.Clear();
		ListaSifara.Clear();
         GetAllCodes();
    }
	
	   private void GetAllCodes()
    {

        // The continuation is scheduled on the caller's synchronization context; when called from
        // Unity's main thread it runs there, where it can start coroutines and touch the lists.
        FirebaseDatabase.DefaultInstance
          .GetReference("SifreKovceg")
          .GetValueAsync().ContinueWith(task =>
          {
              if (task.IsFaulted)
              {
                  Debug.Log("Firebase Database Error");
                  // A failed read during a check counts as an invalid code; a failed read while
                  // generating a code reports nothing.
                  if (checkCode)
                  {
                      checkCode = false;
                      if (CodeSystemKontroler._instanca != null)
                      {
                          CodeSystemKontroler._instanca.InvalidCode(string.Empty);
                      }
                  }
              }
              else if (task.IsCompleted)
              {
                 Debug.Log ("************ task.IsCompleted GetMyCode ************ ");
                  DataSnapshot snapshot = task.Result;
                  int index = 0;
                  foreach (var child in snapshot.Children)
                  {

                      Sifra temp = new Sifra(child.Value as Dictionary<string, object>);
					  
					  // The key and the parsed code are added together so their indexes stay
					  // paired.
					  kljuceviZaSifre.Add(child.Key);
					  
					  index++;
                      ListaSifara.Add(temp);
                  }
				  
				  StartCoroutine("ObrisiZastarele");
              }
              else
              {
                  Debug.Log("Greska Sa Firebase");
              }
          }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
    }
	
	 IEnumerator ObrisiZastarele()
     {
		 yield return new WaitForSeconds(0.1f);
		 
		 Debug.Log("ListaSifara.Count : "+ListaSifara.Count);
		 
		 // Walking backwards lets RemoveAt drop entries without shifting the ones still to be
		 // visited.
		 for (int i=ListaSifara.Count-1;i>-1;i--)
		 {
			 Debug.Log("ListaSifara ["+i+"].utcCreated "+ListaSifara[i].utcCreated.ToLongTimeString());
			 if((System.DateTime.UtcNow.Subtract(ListaSifara[i].utcCreated) > TimeSpan.FromMinutes(60))){
				 
				  // An expired code is deleted both on the server, without waiting for the result,
				  // and from both local lists.
				  FirebaseDatabase.DefaultInstance
				 .GetReference("SifreKovceg").Child(kljuceviZaSifre[i]).RemoveValueAsync();
				 
				ListaSifara.RemoveAt(i);
				kljuceviZaSifre.RemoveAt(i);
			 }
		 }
   		   
            if (checkCode)
            {
                checkCode = false;
                bool validCode = false;
                for (int i = 0; i < ListaSifara.Count; i++)
                {
                    if (ListaSifara[i].sifra.Equals(codeToBeChecked))
                    {
                        validCode = true;
					   // The matching code is deleted on the server so it works only once, and
					   // only the first match counts.
					   FirebaseDatabase.DefaultInstance.GetReference("SifreKovceg").Child(kljuceviZaSifre[i]).RemoveValueAsync();
					   break;
                    }
                }

                if (validCode)
                {
                    if (CodeSystemKontroler._instanca != null)
                    {
                        CodeSystemKontroler._instanca.ValidCode(string.Empty);
                    }
                }
                else
                {
                    if (CodeSystemKontroler._instanca != null)
                    {
                        CodeSystemKontroler._instanca.InvalidCode(string.Empty);
                    }
                }
            }
            else
            {
                GenerisiKod();
            }
    }
	

	
	 	public void CheckCode(string s)
    {
        checkCode = true;
        codeToBeChecked = s;
        kljuceviZaSifre.Clear();
        ListaSifara.Clear();
        GetAllCodes();
    }

    private void GenerisiKod()
    {
		Sifra s = new Sifra();
        // Six digits, from 100000 to 999998.
        s.sifra = SigurniBroj(100000, 999999).ToString();
        // JsonUtility writes the public fields sifra and utcCreatedTimestamp, the latter still 0;
        // utcCreated is not written.
        json = JsonUtility.ToJson(s);

		DatabaseReference sifreKovceg= mDatabaseRef.Child("SifreKovceg");
		
		 // ovako se dobija random String
		
		 string keyEventFirebase;

         // Push().Key creates a new unique child key on the client without writing anything.
         keyEventFirebase = sifreKovceg.Push().Key;

		 Debug.Log("KljucFirebaseGen : "+keyEventFirebase);

        sifreKovceg.Child(keyEventFirebase).SetRawJsonValueAsync(json, 1).ContinueWith(t =>
        {
			if(!t.IsFaulted && !t.IsCanceled){
				
			// After the code is saved, the server fills utcCreatedUnix with its own timestamp,
			// which Sifra later reads as milliseconds; MyCode is called without waiting for that
			// update.
			sifreKovceg.Child(keyEventFirebase)
			.UpdateChildrenAsync(new Dictionary<string, object>() { { "utcCreatedUnix", ServerValue.Timestamp } });

                if (CodeSystemKontroler._instanca != null)
                {
                    CodeSystemKontroler._instanca.MyCode(s.sifra);
                }
			}

        }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
    }

    /// <summary>
    /// Takes four bytes from the cryptographic generator as an unsigned int and maps it into the
    /// range by remainder, so max itself is never returned. With 100000 and 999999, a value of
    /// 1234567 gives 1234567 % 899999 = 334568, which becomes 434568.
    /// </summary>
    private static int SigurniBroj(int min, int max)
    {
        byte[] bajtovi = new byte[4];
        System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
        rng.GetBytes(bajtovi);
        uint vrednost = BitConverter.ToUInt32(bajtovi, 0);
        return min + (int)(vrednost % (uint)(max - min));
    }
	
	public void PosaljiPorukuIzRateDijaloga(string name, string poruka)
    {
		
		// Writes one feedback entry under a new pushed key as three separate writes. The name
		// argument goes into userDeviceModel, and the platform is always android.
		DatabaseReference porukeKovceg =  mDatabaseRef.Child("rate_feedback");
        // ovako se dobija random String
        string keyFeedbackFirebase;
        keyFeedbackFirebase = porukeKovceg.Push().Key;

        string osnovnaPlatforma = string.Empty;

        osnovnaPlatforma = "android";

        porukeKovceg.Child(keyFeedbackFirebase).Child("userDeviceModel").SetValueAsync(name);
        porukeKovceg.Child(keyFeedbackFirebase).Child("userRateText").SetValueAsync(poruka);
        porukeKovceg.Child(keyFeedbackFirebase).Child("platforma").SetValueAsync(osnovnaPlatforma);
    }
}
