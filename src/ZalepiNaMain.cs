/*
 * In Start, once, moves the object horizontally so its x matches the world x of the screen's left
 * edge (when levo is true) or right edge, at the object's depth from kamera; y and z are kept.
 */
using UnityEngine;

public class ZalepiNaMain : MonoBehaviour 
{
    public Camera kamera;
    public bool levo = true;
	// Use this for initialization
	void Start () 
    {
        float novaPoz;

        if(levo)
        {
            novaPoz = kamera.ScreenToWorldPoint(new Vector3(0f, 0f, transform.position.z - kamera.transform.position.z)).x;       
        }
        else
        {
            novaPoz = kamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, transform.position.z - kamera.transform.position.z)).x;
        }

        transform.position = new Vector3(novaPoz, transform.position.y, transform.position.z);
	}	
}
