/*
 * Snaps a horizontal ScrollRect to one of three pages with content x at -300, -975 and -1650,
 * which are 675 apart. On release it takes the normalized scroll x saved by ValueOfScroolChanged,
 * rounds it to one decimal, and moves at most one page if a threshold was crossed. The arrow
 * buttons step one page directly. Update then lerps the content toward the target page each frame
 * and snaps once within 0.01. The dots in tackiceStanja mark the page, and dragging is disabled
 * while MainMenuManikir.tutorijalManikirAktivan is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderLakovi : MonoBehaviour
{
    public ScrollRect rectScroll;

    /// <summary>
    /// Content x for pages 0, 1 and 2, indexed by stanje.
    /// </summary>
    private float[] pozicijeStanje = { -300f, -975f, -1650f };
    private float currPosition, tempPosition;
    /// <summary>
    /// Target page, always 0 to 2.
    /// </summary>
    private int stanje;

    //pri svakom novom odabiru stanje se azurira

    private int stvarnoStanje; //ovde cu da cuvam prethodne pozicije scrola radi poredjenja

    /// <summary>
    /// True while the content is animating toward a page. It blocks ValueOfScroolChanged so the
    /// animation's own movement doesn't overwrite pozicijaX.
    /// </summary>
    private bool vratiScroll;

    public GameObject[] tackiceStanja;

    /// <summary>
    /// Normalized horizontal scroll position, from 0 at the left to 1 at the right.
    /// </summary>
    private float pozicijaX;

    /// <summary>
    /// Turns on only the dot whose index matches; an index outside the array hides all of them.
    /// </summary>
    void PodesiTackice(int kojaTacka)
    {
        Debug.Log("PodesiTackice: " + kojaTacka);
        for (int i = 0; i < tackiceStanja.Length; i++)
        {
            if(i == kojaTacka)
            {
                tackiceStanja[i].SetActive(true);
            }
            else
            {
                tackiceStanja[i].SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        if (MainMenuManikir.tutorijalManikirAktivan)
        {
            rectScroll.horizontal = false;
        }
        else
        {
            rectScroll.horizontal = true;
        }
    }

    /// <summary>
    /// Puts the content on the target page at once, without animating.
    /// </summary>
    void OnDisable()
    {
        //kada se deaktivira treba da se vrati na predhodnu vrednost!
        rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(pozicijeStanje[stanje], rectScroll.content.GetComponent<RectTransform>().localPosition.y, rectScroll.content.GetComponent<RectTransform>().localPosition.z);
    }

    public bool prstenjeJe;

    void Update()
    {
        // Presses on an arrow button return early and leave the step to KlikNaLevo and
        // KlikNaDesno. Any other press presets pozicijaX to the page's own value (0, 0.5 or 1), so
        // a tap without a drag keeps the page.
        if (Input.GetMouseButtonDown(0))
        {
            string rez2dKamera = RaycastFunct3DCamera(Input.mousePosition);
            if(rez2dKamera.Contains("DugmeStrelica"))
            {
                return;
            }

            if (stanje == 0)
            {
                pozicijaX = 0f;
            }
            else if (stanje == 1)
            {
                pozicijaX = 0.5f;
            }
            else
            {
                pozicijaX = 1f;
            }

            vratiScroll = false;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Debug.Log("GetMouseButtonUp");
            string rez2dKamera = RaycastFunct3DCamera(Input.mousePosition);
            Debug.Log(rez2dKamera);
            if (rez2dKamera.Contains("DugmeStrelica"))
            {
                return;
            }

            // Rounds to one decimal, so both 0.46 and 0.54 become 0.5.
            pozicijaX = Mathf.Round(pozicijaX * 10f) / 10f;

            // Thresholds depend on the page where the drag started. From page 0, 0.1 or more goes
            // to page 1. From page 1, 0.4 or less goes to page 0, and 0.55 or more goes to page 2;
            // after rounding this means 0.6 or more, so 0.5 stays. From page 2, 0.9 or less goes
            // to page 1. Dragging from page 0 to 0.8 still lands only on page 1.
            if (stvarnoStanje == 0)
            {
                //vuce se na desno
                if (pozicijaX >= 0.1f)
                {
                    stanje = 1;
                }
            }
            else if (stvarnoStanje == 1)
            {
                //mozda vuce gore ili dole - desno ili levo
                if (pozicijaX <= 0.4f)
                {
                    stanje = 0;
                }
                else if (pozicijaX >= 0.55f)
                {
                    stanje = 2;
                }
                else
                {
                }
            }
            else if (stvarnoStanje == 2)
            {
                //vuce se na levo
                if (pozicijaX <= 0.9f)
                {
                    Debug.Log("prelazi iz 2 u 1");
                    stanje = 1;
                }
            }

            stvarnoStanje = stanje;

            PodesiTackice(stvarnoStanje);

            vratiScroll = true; //zbog racunanja samo tekuce pozicije prsta
        }


        //ovde se krece u odredjenom vektoru 

        if (vratiScroll)
        {
            currPosition = rectScroll.content.GetComponent<RectTransform>().localPosition.x;

            Debug.Log("Pozicija BRE Scroll: " + currPosition + "a tezi ka: "+ pozicijeStanje[stanje]);

            // Once within 0.01 it snaps exactly and stops animating.
            if (Mathf.Abs(currPosition - pozicijeStanje[stanje]) < 0.01f)
            {
                vratiScroll = false;
                float hhh = pozicijeStanje[stanje];
                rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(hhh, rectScroll.content.GetComponent<RectTransform>().localPosition.y, rectScroll.content.GetComponent<RectTransform>().localPosition.z);
            }
            else
            {
                float novaPozicijaX;
                
                // Each frame closes a fraction of the remaining gap: 10 × deltaTime for the middle
                // page and 7 × deltaTime for the ends. At 60 fps that is about 0.167 and 0.117.
                if (stanje == 1)
                {                   
                    novaPozicijaX = Mathf.Lerp(currPosition, pozicijeStanje[stanje], 10f * Time.deltaTime);
                }
                else
                {
                    novaPozicijaX = Mathf.Lerp(currPosition, pozicijeStanje[stanje], 7f * Time.deltaTime);
                }

                rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(novaPozicijaX, rectScroll.content.GetComponent<RectTransform>().localPosition.y, rectScroll.content.GetComponent<RectTransform>().localPosition.z);
            }
        }
    }


    //pozivam svaki put kada se pomeri scrool
    public void ValueOfScroolChanged(Vector2 vec)
    {
        // Ignored during the snap animation.
        if (vratiScroll)
            return;

        pozicijaX = vec.x;
    }

    //kada idem levo za dugme
    public void KlikNaLevo()
    {
        // Stays on page 0 if already there.
        Debug.Log("KlikNaLevo");
        if (stanje > 0)
        {
            stanje--;
        }

        stvarnoStanje = stanje;

        PodesiTackice(stvarnoStanje);

        vratiScroll = true; //zbog racunanja samo tekuce pozicije prsta
    }


    /// <summary>
    /// Stays on page 2 if already there.
    /// </summary>
    public void KlikNaDesno()
    {
        Debug.Log("KlikNaDesno");
        if (stanje < 2)
        {
            stanje++;
        }

        stvarnoStanje = stanje;

        PodesiTackice(stvarnoStanje);

        vratiScroll = true; //zbog racunanja samo tekuce pozicije prsta
    }

    public Camera MainCamera;

    /// <summary>
    /// Casts from MainCamera up to 30 units and returns the hit name, or an empty string.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

}
