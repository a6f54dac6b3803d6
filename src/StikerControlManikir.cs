/*
 * Lets the user drag, scale, rotate and delete a sticker with a group of command buttons. Every
 * frame it rereads the names of the sticker and of its controls, which are found by fixed child
 * indexes: child 1's children 0 (close), 1 (scale handle) and 3 (OK). It raycasts from rtCamera,
 * which Start replaces with the camera tagged MainCamera. A press on the sticker starts a move and
 * shows the buttons, and a press on the handle starts scaling and rotating. A release on the
 * object that was pressed runs close (destroy) or OK (hide buttons). Pointer positions are
 * converted to world space at the sticker's or handle's depth.
 */
using UnityEngine;
using UnityEngine.UI;

public class StikerControlManikir : MonoBehaviour 
{
    /// <summary>
    /// Overwritten in Start.
    /// </summary>
    public Camera rtCamera;
    public Camera mainCamera;
    private Vector3 MousePos;
    public GameObject comandButtons;
 
    private string rez2dKamera = string.Empty;
    private string rez3dKamera = string.Empty;

    private string name = string.Empty;
    private string nameClose = string.Empty;
    private string nameScale = string.Empty;
    private string nameOK = string.Empty;

    private bool moveSticker;

    private float PocetniScale = 2.0f;
    private float StartScale;

    private Vector3 startObjectPos;
    private Vector3 MouseStartPos;

    public Transform whiteLine;


    private Vector3 MouseEndPos;
    private bool scaleSticker;

    private Vector3 PozicijaPrviTouch;
    private Vector3 PozicijaDrugiTouch;
    private Vector3 PocetnaPozicijaAvatara;
    private float PocetnoRastojanje;
    private float pocetnaDuzina;
    private float pocetnaVisina;
    private float PocetnaRotacija;
    private float PocetniUgao;

    private float pocPozZ;

    void OnEnable()
    {

    }

    void OnDisable()
    {
        comandButtons.SetActive(false);
    }

    void Start()
    {       
        rtCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        pocPozZ = gameObject.transform.localPosition.z;
    }

    /// <summary>
    /// Depth passed to ScreenToWorldPoint so the converted pointer lies in the sticker's plane.
    /// </summary>
    float RazlikaUDaljini()
    {
        return transform.position.z - rtCamera.transform.position.z;
    }

    /// <summary>
    /// Same depth, measured for the scale handle.
    /// </summary>
    float RazlikaUDaljiniScale()
    {
        return transform.GetChild(1).GetChild(1).position.z - rtCamera.transform.position.z;
    }

    private bool JedanDole, DvaDole;
    private bool poceoVucenje, poceoScaleRotate;

    void Update()
    {
        name = gameObject.name;
        nameClose = gameObject.transform.GetChild(1).GetChild(0).gameObject.name;
        nameScale = gameObject.transform.GetChild(1).GetChild(1).gameObject.name;
        nameOK = gameObject.transform.GetChild(1).GetChild(3).gameObject.name;

        // Hovering updates the hit name only while the button is neither held nor just released.
        // This keeps the press-time name until the release comparison.
        if (!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0))
            rez2dKamera = RaycastFunctCamera(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            name = gameObject.name;
            nameClose = gameObject.transform.GetChild(1).GetChild(0).gameObject.name;
            nameScale = gameObject.transform.GetChild(1).GetChild(1).gameObject.name;
            nameOK = gameObject.transform.GetChild(1).GetChild(3).gameObject.name;
            rez2dKamera = RaycastFunctCamera(Input.mousePosition);

            MouseStartPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, RazlikaUDaljini()));


            if (rez2dKamera == name)
            {
                comandButtons.SetActive(true);
                moveSticker = true;
                startObjectPos = gameObject.transform.localPosition;
            }
            else if (rez2dKamera == nameScale)
            {
                MouseStartPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, RazlikaUDaljiniScale()));
                scaleSticker = true;
                StartScale = gameObject.transform.localScale.x;
                // Distance in the XY plane from the press point on the handle to the sticker's
                // center; later distances are divided by it.
                PocetnoRastojanje = Vector2.Distance(MouseStartPos, gameObject.transform.position);
            }
            else if (rez2dKamera != name && (!rez2dKamera.Contains("CloseButton")) && (rez2dKamera != nameOK))
            {
                comandButtons.SetActive(false);
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (scaleSticker)
            {
                MouseEndPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, RazlikaUDaljiniScale()));

                Debug.DrawLine(MouseStartPos, gameObject.transform.position, Color.red);
                Debug.DrawLine(MouseEndPos, gameObject.transform.position, Color.yellow);
                Debug.DrawLine(MouseStartPos, MouseEndPos, Color.blue);


                float crvenaPrava = Vector2.Distance(MouseEndPos, gameObject.transform.position);

                // New scale = current distance × start scale ÷ start distance. A start scale of 1,
                // a start distance of 2 and a current distance of 3 give 1.5, which is then
                // clamped to the range 0.8 to 3.
                float faktorSkaliranja = crvenaPrava * StartScale / PocetnoRastojanje;

                faktorSkaliranja = Mathf.Clamp(faktorSkaliranja, 0.8f, 3f);


                gameObject.transform.localScale = new Vector3(faktorSkaliranja, faktorSkaliranja, 1f);
                float pom453 = gameObject.transform.localScale.x;
                // Button scale is 1.2 − 0.2 × the sticker scale: 1.04 at 0.8, 1.0 at 1 and 0.6 at
                // 3. It applies to children 0, 1 and 3.
                float vel = (-0.2f) * pom453 + 1.2f;
                comandButtons.transform.GetChild(0).localScale = new Vector3(vel, vel, 1f);
                comandButtons.transform.GetChild(1).localScale = new Vector3(vel, vel, 1f);
                comandButtons.transform.GetChild(3).localScale = new Vector3(vel, vel, 1f);

                //** nove resize bele linije

                float he = (-0.365248f) * pom453 + 2.060992f;
                // he, le1 and le2 depend linearly on the sticker scale. At scale 1 they are about
                // 1.6957, 41.2569 and 40.2254.
                float le1 = (-0.13229f) * pom453 + 41.38916f;
                float le2 = (-0.24181667f) * pom453 + 40.467266f;


                comandButtons.transform.GetChild(2).GetChild(0).localScale = new Vector3(he, le1, comandButtons.transform.GetChild(2).GetChild(0).localScale.z);
                comandButtons.transform.GetChild(2).GetChild(1).localScale = new Vector3(he, le1, comandButtons.transform.GetChild(2).GetChild(1).localScale.z);

                comandButtons.transform.GetChild(2).GetChild(2).localScale = new Vector3(he, le2, comandButtons.transform.GetChild(2).GetChild(2).localScale.z);
                comandButtons.transform.GetChild(2).GetChild(3).localScale = new Vector3(he, le2, comandButtons.transform.GetChild(2).GetChild(3).localScale.z);

                float whileRotate = 0f;
                // 57.29578 converts radians to degrees, giving the angle from the sticker's center
                // to the pointer.
                whileRotate = 57.29578f * Mathf.Atan2(MouseEndPos.y - gameObject.transform.position.y, MouseEndPos.x - gameObject.transform.position.x);

                // The rotation is absolute, not relative to the press. A pointer straight to the
                // right (0°) gives a z rotation of 45°.
                gameObject.transform.eulerAngles = new Vector3(0f, 0f, whileRotate + 45f);

            }
            else if (moveSticker)
            {
                MousePos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, RazlikaUDaljini()));

                float razX = (MousePos.x - MouseStartPos.x);
                float razY = (MousePos.y - MouseStartPos.y);

                // Offset by the pointer's world movement since the press; local z is kept.
                gameObject.transform.localPosition = new Vector3(startObjectPos.x + razX, startObjectPos.y + razY, gameObject.transform.localPosition.z);

            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKamerax = RaycastFunctCamera(Input.mousePosition);

            if (moveSticker)
            {
                moveSticker = false;
            }
            else if (scaleSticker)
            {
                scaleSticker = false;
            }

            // Click actions run only when press and release hit the same object.
            if (rez2dKamera == rez2dKamerax)
            {
                if (rez2dKamera == nameScale)
                {
                    comandButtons.SetActive(true);
                }
                else if (rez2dKamera == nameClose)
                {
                    // Destroys the sticker along with its children.
                    Destroy(gameObject);
                }
                else if (rez2dKamera == nameOK)
                {
                    ZavrshiEditovanje();
                }
            }
        }
    }

    void ZavrshiEditovanje()
    {
        comandButtons.SetActive(false);
    }

    /// <summary>
    /// Casts up to 50 units and returns the hit name, or an empty string.
    /// </summary>
    string RaycastFunctCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = rtCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 50))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Same lookup, using mainCamera.
    /// </summary>
    string RaycastFunctMainCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = mainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 50))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

}
