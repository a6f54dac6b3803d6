/*
 * Insets the RectTransform's left and right edges equally, growing linearly with aspect: at 16:9,
 * 694.23737 × 1.778 − 320.678 ≈ 913.5 each side.
 */
using UnityEngine;

public class PanelControler : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        float odnos = (float)Screen.width/(float)Screen.height;
        float odnosX = 694.23737f * odnos - 320.67804f;



        GetComponent<RectTransform>().offsetMax = new Vector2(-odnosX, GetComponent<RectTransform>().offsetMax.y);
        GetComponent<RectTransform>().offsetMin = new Vector2(odnosX, GetComponent<RectTransform>().offsetMin.y);
	}
    void OnEnable()
    {


    }


}
