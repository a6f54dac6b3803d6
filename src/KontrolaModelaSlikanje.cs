/*
 * Lets touch input drag, pinch-scale and twist a 3D model, but only while
 * SlikanjeKamerom.klinkuoNaDugme is false. A first touch that begins over a collider named
 * "3DModel" stores anchors, and later frames place Avatar at its stored position plus the finger's
 * world-space offset. A second touch stores the starting finger distance, finger angle, scale and
 * rotation. Each frame then scales AvatarDete and rotates Avatar about x from how those values
 * have changed. Lifting every finger clears the gesture state, and disabling the component hides
 * modelCollider and restores the pose saved in Start.
 */
using UnityEngine;
 
     public class KontrolaModelaSlikanje : MonoBehaviour
     {
     	public Camera kamera;
     	string rez;
     	bool JedanDole;
     	bool DvaDole;
        
     	public Transform Avatar;
     	public Transform AvatarDete;
     	
     	/// <summary>
     	/// Scale of AvatarDete when the current gesture started; pinch results are multiplied from
     	/// this base and it is refreshed whenever no finger is down.
     	/// </summary>
     	float PocetniScale = 2f;
     	
     	Vector3 PozicijaPrviTouch;
     	Vector3 PozicijaDrugiTouch;
     	Vector3 PocetnaPozicijaAvatara;
     	
     	float PocetnoRastojanje;
     	
     	float pocetnaDuzina;
     	float pocetnaVisina;
     	
     	float PocetnaRotacija;
     	float PocetniUgao;
     	Quaternion PocetnaRotacijaQ;
     	
     	bool poceoPomeranje;

        public GameObject modelCollider;

     	/// <summary>
     	/// Local position captured in Start; ResetujModel puts Avatar back here.
     	/// </summary>
     	Vector3 pocetnaPozAvatara;
     	
     	void Start()
     	{
     		pocetnaPozAvatara = Avatar.localPosition;
     		PocetnaRotacija = Avatar.rotation.eulerAngles.x;
     	}


    void OnEnable()
    {
        modelCollider.SetActive(true);
    }

    void OnDisable()
    {
        modelCollider.SetActive(false);
        ResetujModel();
    }


    public void ResetujModel()
     {
        Debug.Log("vrati pocetnu poziciju i scale modela");
     	//resetujemo scale avatara i poziciju nazad na pocetnu
     	AvatarDete.localScale = new Vector3(1f,1f,1f);
     	Avatar.rotation = Quaternion.Euler(0f,0f,0f);
     	Avatar.localPosition = pocetnaPozAvatara;
     }
     	void Update () 
 	{    	
 		for(int i=0; i<Input.touchCount; i++)
     		{
     			// Only touches that begin this frame set anchors, and none do while the camera
     			// button flag is raised.
     			if(Input.GetTouch(i).phase == TouchPhase.Began && SlikanjeKamerom.klinkuoNaDugme == false)
     			{
     				if(i == 0)//prvi touch spusten
     				{
     					// The model hit test uses Input.mousePosition rather than the touch's own
     					// position, and its result stays in rez until every touch has ended.
     					rez = RaycastFunct(Input.mousePosition);
     					
     					if(rez == "3DModel")
     					{
     						Debug.Log("PrviDole");
     						// Every screen point is converted at the same depth, 0.9346524, so
     						// differences between them are world-space offsets on one plane.
     						PozicijaPrviTouch = kamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,
     						Input.GetTouch(0).position.y, 0.9346524f)); 
     						
     						PocetnaPozicijaAvatara = Avatar.position;
     						PocetniScale = AvatarDete.localScale.x;
     						
     						JedanDole = true;
     					    poceoPomeranje = true;    						
     					}
     				}
     				else if(i == 1 && rez == "3DModel")//drugi touch spusten
     				{
     					// A second touch counts only if the first one hit the model, possibly in
     					// an earlier frame since rez persists. Both anchors are read again so the
     					// two-finger drag, pinch and twist all start from the current finger
     					// positions.
     					Debug.Log("DrugiDole");
     						PozicijaPrviTouch = kamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,
     						Input.GetTouch(0).position.y, 0.9346524f)); 
     						
     						PocetnaPozicijaAvatara = Avatar.position;
     						PocetniScale = AvatarDete.localScale.x;
     					
     						PozicijaDrugiTouch = kamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,
     						Input.GetTouch(1).position.y, 0.9346524f)); 
     					
     					
     					pocetnaDuzina = PozicijaDrugiTouch.x - PozicijaPrviTouch.x;
                         pocetnaVisina = PozicijaDrugiTouch.y - PozicijaPrviTouch.y;
                         // Angle of the line from finger one to finger two, in degrees; fingers
                         // offset by (1, 1) give 45.
                         PocetniUgao = Mathf.Atan2(pocetnaVisina, pocetnaDuzina) * 180 / Mathf.PI;
     						
     					PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);
     				     PocetnoRastojanje = Mathf.Abs(PocetnoRastojanje);
     				     
     				     PocetniScale = AvatarDete.localScale.x;
     				     
     				     PocetnaRotacija = Avatar.rotation.eulerAngles.x;
     				     PocetnaRotacijaQ = Avatar.rotation;
     				     
     				     
     				     // Leaving one-finger mode keeps the drag branch below from also running
     				     // during the pinch.
     				     JedanDole = false;
     				     DvaDole = true;
     				}
     			}
     		}
         
         // With no touches, the current scale becomes the next gesture's base and every mode flag
         // is dropped.
         if(Input.touchCount == 0)					
         {
         	PocetniScale = AvatarDete.localScale.x;
         	JedanDole = false;
         	DvaDole = false;
         	poceoPomeranje = false;
             
             rez = string.Empty;
         }
         else if(Input.touchCount == 1)
         {
         	// When one finger remains after a two-finger gesture, the drag is re-anchored on that
         	// finger and the model's current position, so the model does not jump by the offset
         	// gathered during the pinch.
         	if(DvaDole)
         	{
         		PozicijaPrviTouch = kamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0.9346524f));
         		PocetnaPozicijaAvatara = Avatar.position;
         	}
         	JedanDole = true;
         	DvaDole = false;
         }
         
         // poceoPomeranje is set only when a first touch hit the model, so a single touch
         // elsewhere moves nothing.
         if(JedanDole && poceoPomeranje && SlikanjeKamerom.klinkuoNaDugme == false) //pomeranje modela prvom
         {
         
         	Avatar.position = PocetnaPozicijaAvatara + (kamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0.9346524f))
         	- PozicijaPrviTouch);
         
         }
         
         else if(DvaDole && SlikanjeKamerom.klinkuoNaDugme == false)
         {
         	float trenutnoRastojanje = Vector3.Distance
         	(kamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0.9346524f)),
         	kamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, 0.9346524f)));
         	
         	  // Scale follows the ratio of finger distances: fingers 0.2 apart at scale 1
         	  // spreading to 0.3 give 1.5, while closing to 0.1 gives 0.5, which the clamp raises
         	  // to 0.6.
         	  float promenaScale = trenutnoRastojanje*PocetniScale/PocetnoRastojanje;
              
              promenaScale = Mathf.Clamp
              (promenaScale, 0.6f, 1.5f);
              
              AvatarDete.localScale =
              new Vector3(promenaScale, promenaScale, promenaScale);
         	
         	
         	
         	//pomeranje po dva prsta
         	
         	Vector3 prviTouch = kamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0.9346524f));
         	Vector3 drugiTouch = kamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, 0.9346524f));
         	
         	
         	// The two-finger drag follows finger one only.
         	Avatar.position = PocetnaPozicijaAvatara + (prviTouch - PozicijaPrviTouch);
         	
         	
         	float duzina = drugiTouch.x-prviTouch.x;
         	float visina = drugiTouch.y-prviTouch.y;
         	
         	float ugao = Mathf.Atan2(visina, duzina) * 180 / Mathf.PI;
         	
         	float novaRotacija = PocetnaRotacija + (ugao - PocetniUgao);
         	
         	// novaRotacija minus PocetnaRotacija is just the change in finger angle, applied about
         	// x on top of the rotation stored at touch-down; twisting the fingers from 0 to 30
         	// degrees adds 30 degrees.
         	Avatar.rotation = PocetnaRotacijaQ * Quaternion.Euler(novaRotacija - PocetnaRotacija, 0f, 0f);
         }
     	}
     	
     	string RaycastFunct(Vector3 tach)
     	{
         	RaycastHit hit;
         	// Casts up to 30 units from the given screen point and returns the name of the first
         	// transform hit, or an empty string on a miss.
         	Ray ray = kamera.ScreenPointToRay(tach + (Vector3.forward*14.71f));
     		if (Physics.Raycast(ray, out hit, 30f))
     		{
     			return hit.transform.name;
     		}
     		else
     		{
     			return string.Empty;
     		}
     	}
     }
