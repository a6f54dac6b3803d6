/*
 * Runs the Tower mini-game (scene 8). The next block (kockaPrefab, named "InstancaKocke<n>") hangs
 * from kuka, which swings from side to side; a tap drops it. The first block to reach the floor is
 * the tower's base and gets CollisionDetectionFloar. Each block that lands on the top block
 * (SetUpForLerp) scores a point and a coin, makes the old top "staro", raises kuka and lerps the
 * camera up by visinaKocke, and hangs the next block. A later block on the floor, or any GameOver,
 * ends the round once: after half a second the double-coins offer if a video can pay it,
 * else the end screen. OdgledaoVideoTower (sent by Komunikacija after the video) doubles the coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class TowerHolder : MonoBehaviour
{
	public static TowerHolder _instanca = null;

	public TowerHolder()
	{
		_instanca = this;
	}

	public GameObject kockaPrefab;
	public Transform kuka;
	public Transform kamera;
	public float visinaKocke = 1f;
	public float brzinaKuke = 2f;
	public float sirinaKuke = 1.5f;
	public float lerpBrzina = 3f;
	[HideInInspector]
	public int coinsScore = 0;
	[HideInInspector]
	public int gameScore = 0;
	public Text coinsScoreText;
	public Text gameScoreText;
	public GameObject doubleCoinsObjekat;
	public GameObject doubleCoins2Objekat;
	public GameObject krajIgreObjekat;
	public AudioSource gameOverZvuk;

	private GameObject visecaKocka;
	private GameObject padajucaKocka;
	private GameObject vrhTornja;
	private int brojKocki;
	private float pocetakKukeX;
	private float kameraCiljY;
	private bool gameOverTower;

	void Start()
	{
		pocetakKukeX = kuka.position.x;
		kameraCiljY = kamera.position.y;
		coinsScoreText.text = coinsScore.ToString();
		gameScoreText.text = gameScore.ToString();
		OkaciKocku();
	}

	void Update()
	{
		kuka.position = new Vector3(pocetakKukeX + Mathf.Sin(Time.time * brzinaKuke) * sirinaKuke, kuka.position.y, kuka.position.z);
		kamera.position = new Vector3(kamera.position.x, Mathf.Lerp(kamera.position.y, kameraCiljY, lerpBrzina * Time.deltaTime), kamera.position.z);

		if (Input.GetMouseButtonDown(0) && !gameOverTower && visecaKocka != null)
		{
			padajucaKocka = visecaKocka;
			visecaKocka = null;
			padajucaKocka.transform.parent = null;
			padajucaKocka.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
		}
	}

	void OkaciKocku()
	{
		brojKocki++;
		visecaKocka = Instantiate(kockaPrefab, kuka.position, Quaternion.identity, kuka) as GameObject;
		visecaKocka.name = "InstancaKocke" + brojKocki;
		visecaKocka.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
	}

	public void SetUpForLerp()
	{
		if (gameOverTower)
		{
			return;
		}
		gameScore++;
		coinsScore++;
		gameScoreText.text = gameScore.ToString();
		coinsScoreText.text = coinsScore.ToString();

		vrhTornja.name = vrhTornja.name.Replace("InstancaKocke", "staro");
		vrhTornja = padajucaKocka;
		kameraCiljY += visinaKocke;
		kuka.position += Vector3.up * visinaKocke;
		OkaciKocku();
	}

	public void FloorCollision()
	{
		if (vrhTornja == null && !gameOverTower)
		{
			vrhTornja = padajucaKocka;
			vrhTornja.AddComponent<CollisionDetectionFloar>();
			OkaciKocku();
		}
		else
		{
			GameOver();
		}
	}

	public void GameOver()
	{
		if (gameOverTower)
		{
			return;
		}
		gameOverTower = true;
		gameOverZvuk.Play();
		Invoke("UpaliEkranZaGameOver", 0.5f);
	}

	void UpaliEkranZaGameOver()
	{
		if (Konstante.imaVideoReklame && coinsScore > 0)
		{
			doubleCoinsObjekat.SetActive(true);
		}
		else
		{
			krajIgreObjekat.SetActive(true);
		}
	}

	public void OdgledaoVideoTower()
	{
		coinsScore = coinsScore * 2;
		doubleCoinsObjekat.SetActive(false);
		doubleCoins2Objekat.SetActive(false);
		krajIgreObjekat.SetActive(true);
	}
}
