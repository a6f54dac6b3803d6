/*
 * Runs a dialog that shows a six-digit share code and a countdown until it expires. OnEnable
 * either restores a stored, unexpired code or clears the view and asks
 * CodeSystemKontroler._instanca.GetMyCode() for one. CodeFromFirebase accepts a code, saves it
 * with an expiry one hour ahead, and turns on the button and timer. The code and its expiry
 * persist in PlayerPrefs under ActiveShareCodeString and ExpireShareCodeTime, so reopening the
 * dialog reuses them. Update redraws the countdown once a second and turns a press and release on
 * the same HUD collider into a click.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CodeShareIngCMyCode : MonoBehaviour {
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public Text sifraText;
    public Text expiresInText;

    /// <summary>
    /// Gates the once-per-second SetTimer refresh in Update. GetCode clears it, so an expired code
    /// stops the countdown.
    /// </summary>
    private bool timerActive;
    public GameObject enabledButton;
    public GameObject disabledButton;

    public Camera HudCamera;
    /// <summary>
    /// Holds the name of the object hit on press; a click counts only if the release hits the same
    /// name.
    /// </summary>
    private string rez2dKamera;

    void OnEnable()
    {                             
            Konstante.dialogActive = true;
            if (IsActiveCodeAvailable())
            {
                SetAllForAvailableCode();
            }
            else GetCode();
        
    }

    void OnDisable()
    {    
            Konstante.dialogActive = false;        
    }


    /// <summary>
    /// Blanks the text, shows the disabled button and stops the timer before asking for a code, so
    /// nothing stale shows while waiting. With no CodeSystemKontroler instance, the dialog stays
    /// blank.
    /// </summary>
    private void GetCode()
    {
        ActivateTimer(false);
        sifraText.text = "";
        expiresInText.text = "";
        SetButton(false);
        GetCodeFromFirebase();          
    }

    void GetCodeFromFirebase()
    {        
        if (CodeSystemKontroler._instanca != null)
        {
            CodeSystemKontroler._instanca.GetMyCode();
        }
    }

    /// <summary>
    /// Invalid input is logged and leaves the blank state unchanged. The expiry is stored as
    /// DateTime.ToBinary written as a decimal string, which SetTimer and IsActiveCodeAvailable
    /// parse back with Convert.ToInt64.
    /// </summary>
    public void CodeFromFirebase(string s)
    {
        Debug.Log("OVDE SET MY CODE FROM FIREBASE");
        if (!IsValidCode(s)) { Debug.Log("error"); return; }
        PlayerPrefs.SetString("ActiveShareCodeString", s);
        // ToCharArray gives SetCodeText a new array, so the raw digits saved above stay as they
        // are even though that array gets rewritten.
        SetCodeText(s.ToCharArray());
        DateTime datum = DateTime.Now.AddHours(1);

        PlayerPrefs.SetString("ExpireShareCodeTime", datum.ToBinary().ToString());
        ActivateTimer(true);
        SetButton(true);
    }

    void SetAllForAvailableCode()
    {
        // The stored string is checked again here because IsActiveCodeAvailable looks only at the
        // expiry; a malformed value triggers a fresh request.
        if (!IsValidCode(PlayerPrefs.GetString("ActiveShareCodeString", ""))) { GetCode(); return; }
        SetCodeText(PlayerPrefs.GetString("ActiveShareCodeString", "").ToCharArray());
        SetTimer();
        ActivateTimer(true);  
        SetButton(true);
    }

    /// <summary>
    /// Accepts exactly six ASCII digits: "042517" passes, while "12345" and "12a456" fail.
    /// </summary>
    private bool IsValidCode(string s)
    {
        if (s == null || s.Length != 6) return false;
        foreach (char c in s)
        {
            if (c < '0' || c > '9') return false;
        }
        return true;
    }

    /// <summary>
    /// Replaces each digit d with Konstante.numpadFigures[d], so '3' becomes numpadFigures[3], and
    /// modifies the given array in place. A non-digit logs an error and returns without touching
    /// sifraText, while a wrong length requests a new code.
    /// </summary>
    private void SetCodeText(char[] sifra)
    {
        if (sifra.Length == 6)
        {
            for (int i = 0; i < sifra.Length; i++)
            {
                if (sifra[i] == '0') { sifra[i] = Konstante.numpadFigures[0]; }          
                else if (sifra[i] == '1') { sifra[i] = Konstante.numpadFigures[1]; }            
                else if (sifra[i] == '2') { sifra[i] = Konstante.numpadFigures[2]; }           
                else if (sifra[i] == '3') { sifra[i] = Konstante.numpadFigures[3]; }            
                else if (sifra[i] == '4') { sifra[i] = Konstante.numpadFigures[4]; }            
                else if (sifra[i] == '5') { sifra[i] = Konstante.numpadFigures[5]; }            
                else if (sifra[i] == '6') { sifra[i] = Konstante.numpadFigures[6]; }            
                else if (sifra[i] == '7') { sifra[i] = Konstante.numpadFigures[7]; }            
                else if (sifra[i] == '8') { sifra[i] = Konstante.numpadFigures[8]; }            
                else if (sifra[i] == '9') { sifra[i] = Konstante.numpadFigures[9]; }
                else { Debug.Log("error"); return; }
            }

            string s = new string(sifra);
            sifraText.text = s;
        }
        else GetCode();
    }

    void ActivateTimer(bool active)
    {
        timerActive = active;
    }

    void SetTimer()
    {
        DateTime now = DateTime.Now;
        // If the expiry key is missing, it defaults to now, so end is not after now and a new code
        // is requested.
        Int64 retrievedTime = Convert.ToInt64(PlayerPrefs.GetString("ExpireShareCodeTime", DateTime.Now.ToBinary().ToString()));
        DateTime end = DateTime.FromBinary(retrievedTime);

        TimeSpan result = end.Subtract(now);

        if (DateTime.Compare(end, now) <= 0)
        { GetCode(); return; }

        // TimeSpan.Hours is only the hour component. With 1 h 2 min 5 s left the text reads
        // "1:02:05", and with 59 min 5 s left it reads "0:59:05".
        if (result.Hours > 0)
        {
            expiresInText.text = result.Hours.ToString() + ":" + result.Minutes.ToString("00") + ":" + result.Seconds.ToString("00");
        }
        else expiresInText.text = "0:" + result.Minutes.ToString("00") + ":" + result.Seconds.ToString("00");
    }

    void SetButton(bool enabled)
    {
        if (enabled)
        {
            enabledButton.SetActive(true);
            disabledButton.SetActive(false);
        }
        else
        {
            enabledButton.SetActive(false);
            disabledButton.SetActive(true);
        }
    }

    bool IsActiveCodeAvailable()
    {
        if (PlayerPrefs.HasKey("ActiveShareCodeString"))
        {
            DateTime now = DateTime.Now;
            Int64 retrievedTime = Convert.ToInt64(PlayerPrefs.GetString("ExpireShareCodeTime", DateTime.Now.ToBinary().ToString()));
            DateTime end = DateTime.FromBinary(retrievedTime);

            TimeSpan result = end.Subtract(now);

            if (DateTime.Compare(end, now) > 0)           
            return true;            
            else return false;
        }
        else return false;         
    }


    /// <summary>
    /// The next Time.time at which the countdown redraws; because it starts at 0, the first active
    /// frame redraws at once.
    /// </summary>
    private float t = 0;
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {    
                // When Konstante.Chartboost is set, Escape asks the Komunikacija object to run
                // SkloniChartboost instead of closing the dialog.
                if (Konstante.Chartboost)
                {
                    if (GameObject.Find("Komunikacija") != null)
                        GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
                else Exit();
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string trenutni = RaycastFunct2DCamera(Input.mousePosition);

            // An empty name on both press and release also counts as a match, but KlikNa2DObjekat
            // ignores it.
            if (rez2dKamera == trenutni)
            {
                KlikNa2DObjekat(trenutni);
            }
            // The release goes to the name stored at press, so dragging off a button still lifts
            // its pressed animation.
            AnimacijaDugmeta(rez2dKamera, 1);

        } 
        
        if(timerActive == true)
        {
            if (t < Time.time)
            {
                t = Time.time + 1;
                SetTimer();
            }
        }
    }


    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            Exit();
        }
        else if (imeObjekta == "SendCodeDugme")
        {
            KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
            ShareCode();
        }
    }

    void ShareCode()
    {
        // Sends the displayed text, which holds the numpadFigures characters rather than the raw
        // digits kept in PlayerPrefs.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ShareCode(sifraText.text);
        }
    }

    void Exit()
    {        
        kontrolaProtoka.UpaliZakljucanKodDijalog();
    }

    string pom = "";
    void AnimacijaDugmeta(string arg, int on)
    {     

        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Casts a 3D physics ray from the HUD camera through the pointer, up to 30 units. It returns
    /// the hit object's name, or an empty string if nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {
           return hit.transform.name;           
        }
        return "";
    }
}
