/*
 * Shows or hides the active object to match the flag passed.
 */
using UnityEngine;

public class SetUpHeaderButton : MonoBehaviour {

    public GameObject active;

    public void SetActiveButton(bool arg)
    {
        active.SetActive(arg);
    }
}
