/*
 * Runs one round of a stack-jump game: it spawns sliding blocks, makes the character jump on a tap
 * and scores each landing. InstancirajObjekat puts a clone of finalObjekat under Container at the
 * height from ReturnPos and hands it a side and a speed through KretanjeBlokova. A tap while
 * grounded launches the character and changes that block's speed to speedDown. When the block's
 * trigger hits a "dole" collider, KarakterNaZemlji freezes the character, scores the landing and
 * spawns the next block or a timed burst; a side hit calls GameOverStackJump instead. The static
 * pause and game-over flags are also read by every moving block.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ArabicSupport;

public class KontrolaBlokova : MonoBehaviour
{

	/// <summary>
	/// Set to the most recently constructed instance; KretanjeBlokova and KrajIgriceStackJump reach
	/// the score, landing and game-over calls through it.
	/// </summary>
	public static KontrolaBlokova _instanca = null;

	public KontrolaBlokova()
	{
		_instanca = this;
	}

	public StackJumpModelAnimator animatorModela;
	public Transform Container;
	public Camera GlavnaKamera;
	public Camera HudCamera;
	/// <summary>
	/// Name of the HUD object hit on press; the release compares against it, so a button acts only
	/// when press and release land on the same object.
	/// </summary>
	private string rez2dKamera;
	public GameObject finalObjekat;
	private GameObject instanciranObjekat;

	public static bool pauseGameStackJump;
	public static bool gameOverStackJump;
	public GameObject character;
	private float rightBounds;
	private bool lerp;
	private float KameraTargetY;
	private bool grounded=true;
	private bool tutorijal;
	[HideInInspector]
	public int coinsScore=0;
	public Text coinsScoreText;
	public GameObject pausaObjekat;
	public GameObject krajIgreObjekat;
	public GameObject doubleCoinsObjekat;
	public GameObject TutorijalObjekat;
	public GameObject efekatPinPoint;
	public AudioSource KlikZvuk;
	public AudioSource gameOverZuvk;
	public AudioSource pinPointZvuk;
	public AudioSource jumpZvuk;
	public AudioSource jumpRotateZvuk;
	public AudioSource doskokZvuk;
	public float playerJumpHeight = 1f;
	public RectTransform grupa1Poz;
	public RectTransform grupa2Poz;
	/// <summary>
	/// Highest background sector reached so far, in steps of 15 units of camera height.
	/// </summary>
	int zadnjaGranica = 0;
	public float lerpTime = 1f;
	/// <summary>
	/// Lets GameOverStackJump run once per round even if several triggers report a hit.
	/// </summary>
	private bool jednomZoviGameOver=true;
	private string pom=string.Empty;
	int brojSkokova;
	private bool specijalBlokova;
	private bool specijalSmer;
	/// <summary>
	/// Blocks spawned so far; jumping is refused while it is 0, and ReturnPos uses it to find the
	/// previous block.
	/// </summary>
	private int counter;
	/// <summary>
	/// Landings counted during a burst, compared with preskociNaredneSkokove (the burst size set by
	/// InstancirajObjekatKor) to know when the burst is over.
	/// </summary>
	private int brojacSkokova;
	private int preskociNaredneSkokove;
	/// <summary>
	/// Horizontal speed the current block switches to once the character jumps; returnSpeed sets it
	/// together with the spawn speed.
	/// </summary>
	private float speedDown;

	void Start ()
	{
		// Screen point (0,0) is the bottom-left corner, so this is the world x of the left edge
		// plus 3; SetUpPoz starts blocks at minus or plus this value depending on their direction.
		rightBounds = GlavnaKamera.ScreenToWorldPoint (new Vector3 (0, 0, GlavnaKamera.transform.position.z)).x;
		rightBounds += 3.0f;
		animatorModela.SetAnimationState(0);

		pauseGameStackJump=false;
		gameOverStackJump =false;
		coinsScore=0;
		coinsScoreText.text = coinsScore.ToString();
		PlayerPrefs.DeleteKey ("tutorijalStackJump");
		// With the key missing, the first block waits until a release in Update dismisses the
		// tutorial; otherwise it is spawned after 2 seconds.
		if (!PlayerPrefs.HasKey ("tutorijalStackJump")) {
			tutorijal = true;
			TutorijalObjekat.SetActive (true);
		} else {
			tutorijal =false;
			Invoke ("InstancirajObjekat", 2.0f);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// With Konstante.Chartboost set, Escape is forwarded to the Komunikacija object
			// instead of opening the pause screen.
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				if (!pauseGameStackJump && !gameOverStackJump ) {
					PaliGasiPauzu (true);
				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			// Objects whose names contain "Dugme" are buttons; pressing only animates them, and
			// the action waits for the release.
			if (rez2dKamera.Contains ("Dugme")) {
				AnimacijaDugmeta (rez2dKamera, 0);
			} else {
				// counter > 0 keeps taps from doing anything before the first block exists, since
				// the jump changes that block's speed.
				if (!pauseGameStackJump && !gameOverStackJump && counter > 0) {
					if (grounded) {
						grounded = false;
						// The body is Static while standing (see KarakterNaZemlji); it has to be
						// Dynamic for the impulse to move it.
						character.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;
						character.GetComponent<Rigidbody2D> ().AddForce (transform.up * playerJumpHeight, ForceMode2D.Impulse);
						instanciranObjekat.GetComponent<KretanjeBlokova> ().SetSpeed (speedDown);
						brojSkokova++;
						animatorModela.SetAnimationState(1);
						// Every third jump (3, 6, 9, ...) adds the spin animation and its sound.
						if(brojSkokova % 3 == 0){
							jumpZvuk.Play();
							jumpRotateZvuk.Play();
							animatorModela.UpaliAnimacijaOkretanja(true);
						}
						else{
							jumpZvuk.Play();
						}
						PodesiPozadinu ();
					}
				}
			}
	
		} else if (Input.GetMouseButtonUp (0)) {
			string point = RaycastFunct2DCamera (Input.mousePosition);
			if (point.Contains ("Dugme")) {
				// The click action needs press and release on the same button, but the pressed
				// animation is cleared either way.
				if (rez2dKamera == point) {
					KlikNa2DObjekat (point);
				}
				AnimacijaDugmeta (rez2dKamera, 1);
			} else {
				// While the tutorial is showing, any release off a button hides it and schedules
				// the first block.
				if (tutorijal) {
					tutorijal = false;
					TutorijalObjekat.SetActive (false);
					Invoke ("InstancirajObjekat", 2.0f);
				}
			}
		}
	}
	private void PodesiPozadinu(){	
		// Sector = ceil(camera local y / 15), e.g. y 20 gives 2 and y 31 gives 3. Each new higher
		// sector moves one background group up 6000 units: even sectors move grupa1 and odd ones
		// grupa2, so the two groups leapfrog. Sector 1 moves neither.
		int granica = Mathf.CeilToInt (GlavnaKamera.transform.localPosition.y / 15);
		if (granica > zadnjaGranica) {
			Debug.Log ("sektor "+ granica);
			Debug.Log (transform.localPosition.y);
			zadnjaGranica = granica;
			if (zadnjaGranica == 1) {
				return;
			}

			if (zadnjaGranica % 2 == 0) {
				grupa1Poz.localPosition = new Vector3 (grupa1Poz.localPosition.x, grupa1Poz.localPosition.y + 6000f, grupa1Poz.localPosition.z);
			} else {
				grupa2Poz.localPosition = new Vector3 (grupa2Poz.localPosition.x, grupa2Poz.localPosition.y + 6000f, grupa2Poz.localPosition.z);
			}
			}
	}
	/// <summary>
	/// left is true when a "levo" collider was hit; the character is pushed right by 0.4 *
	/// playerJumpHeight in that case and left otherwise, and the end screen follows 0.5 s later.
	/// </summary>
	public void GameOverStackJump(bool left,bool padaSam){
		if (jednomZoviGameOver) {
			jednomZoviGameOver =false;
		} else {
			return;
		}
		gameOverStackJump = true;
		animatorModela.SetAnimationState(4);
		character.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;
		Vector2 smer = new Vector2 (0.1f, 0.0f);
		if (left) {
			smer = new Vector2(0.4f, 0.0f);
		} else {
			smer = new Vector2(-0.4f, 0.0f);
		}
		character.GetComponent<Rigidbody2D> ().AddForce (smer * playerJumpHeight, ForceMode2D.Impulse);
		Debug.Log ("Kraj Igre");
		gameOverZuvk.Play ();
		Invoke ("UpaliEkranuZaGameOver", 0.5f);
	}

	/// <summary>
	/// Both panels are hidden first so only one is left active: the double-coins offer when video
	/// ads are available and at least one coin was earned, else the plain end screen.
	/// </summary>
	void UpaliEkranuZaGameOver(){
		doubleCoinsObjekat.SetActive (false);
		krajIgreObjekat.SetActive (false);
		if (Konstante.imaVideoReklame && coinsScore > 0) {
			doubleCoinsObjekat.SetActive (true);
		} else {
			krajIgreObjekat.SetActive (true);
		}
	}

	private void InstancirajObjekat ()
	{
		// Read before counter++ so ReturnPos still sees the previous block's index.
		float yPos = ReturnPos ();
		counter++;
		GameObject klona = Instantiate (finalObjekat, Container.position, Quaternion.identity, Container) as GameObject;
		klona.GetComponent<PodesiGrafikuZaBrod> ().PodesiGrafikuBroda ();
		klona.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;
		instanciranObjekat = klona;
		klona.transform.localEulerAngles = new Vector3 (180, 0, 180);
		klona.transform.localPosition = Vector3.zero;
		int randomIndex = Random.Range (0, 100);
		bool trueFalse = false;
		if (randomIndex < 50) {
			trueFalse = true;
		}
		// During a burst every block comes from the same side, chosen once in KarakterNaZemlji;
		// otherwise the side is a 50/50 draw.
		if(specijalBlokova){
			trueFalse = specijalSmer;
		}
		if (trueFalse) {
			animatorModela.SetAnimationState(2);
		} else {
			animatorModela.SetAnimationState(3);
		}
		// returnSpeed also sets speedDown, which the next jump applies to this block.
		klona.GetComponent<KretanjeBlokova> ().SetSpeed (returnSpeed ());
		klona.GetComponent<KretanjeBlokova> ().SetUpPoz (trueFalse, rightBounds, yPos);
	}
	/// <summary>
	/// Called from a block's trigger when it lands on a "dole" collider. Order matters: the
	/// character is frozen, a burst landing is counted, the landing is scored and only then the
	/// next block is spawned.
	/// </summary>
	public void KarakterNaZemlji ()
	{
		grounded = true;
		character.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Static;
		character.transform.localEulerAngles = Vector3.zero;
		animatorModela.SetAnimationState(0);
		if (specijalBlokova) {
			brojacSkokova++;
			// Example: with a burst of 4 the fourth landing ends the burst, and the same call goes
			// on to spawn a normal block below.
			if (brojacSkokova == preskociNaredneSkokove) {
				brojacSkokova = 0;
				specijalBlokova = false;
			}
		}
		// With at least two blocks, the newest two are compared for a perfect match; with fewer,
		// the landing earns a flat 2 coins.
		if (Container.childCount > 1) {
			Transform obj1 = Container.GetChild (Container.childCount - 2).transform;
			Transform obj2 = Container.GetChild (Container.childCount - 1).transform;
			ProveriZaPinPointEfekat (obj1, obj2);
		} else {
			coinsScore +=2;
			coinsScoreText.text = coinsScore.ToString();
		}
		if (!gameOverStackJump && !specijalBlokova) {
			// 70% of landings spawn one block; 30% start a burst of blocks from one random side.
			if (Random.Range (0, 100) < 70) {
				InstancirajObjekat ();
			} else {
				specijalBlokova = true;
				if (Random.Range (0, 100) < 50) {
					specijalSmer = true;
				} else {
					specijalSmer = false;
				}
				// Stopping by name first keeps a single burst running at a time.
				StopCoroutine ("InstancirajObjekatKor");
				StartCoroutine ("InstancirajObjekatKor");
			}
		}
		doskokZvuk.Play ();
	}
	IEnumerator InstancirajObjekatKor ()
	{
		// The integer Random.Range excludes its upper bound, so a burst has 2 to 6 blocks, all
		// spaced by the same interval of 0.65 to 0.8 s; it ends early on game over.
		int tempRand = Random.Range (2, 7);
		float timeBetween = Random.Range (0.65f, 0.8f);
		preskociNaredneSkokove = tempRand;
		for (int i = 0; i < tempRand; i++) {
			if (gameOverStackJump) {
				yield break;
			}
			InstancirajObjekat ();
			yield return new WaitForSeconds (timeBetween);
		}
	}
	private void ProveriZaPinPointEfekat (Transform obj1, Transform obj2)
	{
		if (gameOverStackJump || pauseGameStackJump) {
			return;
		}
		float rastojanje = Mathf.Abs (obj1.localPosition.x - obj2.localPosition.x);
		// Example: an x gap of 0.05 earns 5 coins with the pin-point effect, a gap of 0.1 earns 2.
		if (rastojanje < 0.07f) {
			Debug.Log ("Savrseno poklapanje: " + rastojanje);
			efekatPinPoint.SetActive (true);
			pinPointZvuk.Play ();
			coinsScore +=5;
			coinsScoreText.text = coinsScore.ToString ();
		} else {
			Debug.Log ("nije Savrseno poklapanje: " + rastojanje);
			coinsScore +=2;
			coinsScoreText.text = coinsScore.ToString ();
		}
	}
	bool SetCameraPos ()
	{
		// True once Container holds more than 3 children.
		int brojac = Container.transform.childCount;
		if (brojac > 3) {
			return true;
		} else {
			return false;
		}
	}
	/// <summary>
	/// Picks a spawn speed from the number of children in Container, which already includes the new
	/// block: 1 gives 2.8–3.0, 2–4 give 3.0–3.2, 5–6 give 3.2–4.0, 7–26 give 4.0–5.5, and 27 or
	/// more give 5.5–6.0 with speedDown 4.5 instead of 4. Burst blocks always get 3 and 4.
	/// </summary>
	private float returnSpeed ()
	{
		float speed = 3f;
		if (specijalBlokova) {
			speed = 3f;
			speedDown = 4f;
			return speed;
		}
		int brojac = Container.transform.childCount;
		if (brojac < 2) {
			speed = Random.Range (2.8f, 3.0f);
			speedDown = 4f;
		} else if (brojac < 5) {
			speed = Random.Range (3.0f, 3.2f);
			speedDown = 4f;
		} else if (brojac < 7) {
			speed = Random.Range (3.2f, 4.0f);
			speedDown = 4f;
		} else if (brojac < 27) {
			speed = Random.Range (4.0f, 5.5f);
			speedDown = 4f;
		} else {
			speed = Random.Range (5.5f, 6.0f);
			speedDown = 4.5f;
		}
		return speed;
	}
	/// <summary>
	/// The first block sits at y 0.25; each later one goes 0.95 above the world y of child counter
	/// - 1, e.g. 1.2 gives 2.15.
	/// </summary>
	float ReturnPos ()
	{ 
		float temp;
		if (counter == 0) {
			temp = 0.25f;
		} else {
			temp = Container.GetChild (counter - 1).transform.position.y;
			temp = temp + 0.95f;
		}
		return temp;
	}
	/// <summary>
	/// Doubles the round's coins, e.g. 7 becomes 14, and replaces the offer with the end screen.
	/// </summary>
	public void OdgledaoVideoStackJump(){
		coinsScore = coinsScore*2;
		doubleCoinsObjekat.SetActive (false);
		krajIgreObjekat.SetActive (true);
	}

	private void KlikNa2DObjekat (string imeObjekta)
	{
		if (imeObjekta == "PauseDugme") {
			KlikZvuk.Play ();
			PaliGasiPauzu (true);
		}
	}
	public void PaliGasiPauzu (bool arg)
	{
		if (arg) {
			pauseGameStackJump = true;
			pausaObjekat.SetActive (true);
		} else {
			pauseGameStackJump = false;
			pausaObjekat.SetActive (false);
		}
	}
	/// <summary>
	/// On press (on == 0) the name is stored in pom; the release clears the pressed flag on that
	/// stored name, not on the name passed in.
	/// </summary>
	private void AnimacijaDugmeta (string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		} 
	}
	/// <summary>
	/// 3D raycast from the HUD camera, reaching 30 units; a miss returns an empty string, which
	/// contains no "Dugme".
	/// </summary>
	string RaycastFunct2DCamera (Vector3 tach)
	{ 
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30)) { 
			return hit.transform.name;
		} else { 
			return string.Empty; 
		}
	}
		
}
