/*
 * Saves a screenshot on the S key into a Screen folder one level above Application.dataPath. One
 * instance is kept across scene loads, and any later copy destroys itself.
 */
using UnityEngine;

public class ScreenShot : MonoBehaviour {
	
	 public static ScreenShot scrsh;
	
	void Awake () {
		//singleton
		if (scrsh == null) {
			DontDestroyOnLoad(gameObject);
			scrsh = this;
		}
		else if(scrsh != this){
			Destroy (gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
		if(!System.IO.Directory.Exists(Application.dataPath +"/../Screen")){
			System.IO.Directory.CreateDirectory( Application.dataPath + "/../Screen");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.S)) {
			// Supersize 3 renders at three times the screen resolution; the name holds only hours,
			// minutes and seconds, so it changes once per second.
			Application.CaptureScreenshot(Application.dataPath +"/../Screen/Screen" + System.DateTime.Now.ToString("HH-mm-ss") + ".png",3);
			Debug.Log(Application.dataPath +"/../Screen/Screen" + System.DateTime.Now.ToString("HH-mm-ss") + ".png");
		}
	}
}
