/*
 * Holds two animator references, animMali and animVeliki; Start does nothing.
 */
using UnityEngine;

public class PodesiAnimator : MonoBehaviour
{


    public Animator animMali;
    public Animator animVeliki;

    // Use this for initialization
    void Start ()
    {
	}
}
