/*
 * Destroys or deactivates its object vreme seconds after it starts; in deactivate mode, each
 * re-enable restarts the timer.
 */
using UnityEngine;
using System.Collections;

public class UnistiUgasiObjekatNaVreme : MonoBehaviour {

    public float vreme;
    public bool UnistiUgasi;
    void Start () {
        StartCoroutine("Unisti");
    }
    void OnEnable()
    {
        if (!UnistiUgasi)
        {
            StartCoroutine("Unisti");
        }
    }

    IEnumerator Unisti()
    {
        yield return new WaitForSeconds(vreme);
        if (UnistiUgasi) Destroy(gameObject);
        else gameObject.SetActive(false);
    }

}
