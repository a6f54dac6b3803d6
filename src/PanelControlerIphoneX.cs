using UnityEngine;

public class PanelControlerIphoneX : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
	
	}

}
