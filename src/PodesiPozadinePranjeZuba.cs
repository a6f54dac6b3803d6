/*
 * On each enable, scales the middle mirror in x linearly with the screen's aspect ratio.
 */
using UnityEngine;

public class PodesiPozadinePranjeZuba : MonoBehaviour {

    public GameObject sredinaOgledalo;

    void OnEnable()
    {
        PodesiOgledalo();
    }
    private void PodesiOgledalo()
    {
        float aspekt = (float)Screen.width/ (float)Screen.height;
        // For example, 1920x1080 gives 1.778 × 27.712765 − 12.984574 ≈ 36.28.
        float r = aspekt * 27.712765f - 12.984574f;

        sredinaOgledalo.transform.localScale = new Vector3(r, 1f, 1f);
    }
    private void SetWallMaterial()
    {
       
    }


    private void SetTilesMaterial()
    {
       
    }


}
