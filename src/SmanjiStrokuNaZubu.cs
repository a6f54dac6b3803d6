/*
 * Moves one stroke piece off the tooth when it is sucked: UsisajSe plays one of three sounds,
 * detaches the piece and lets Update fly it toward targetTrans, where it deactivates. Re-enabling
 * restores the saved parent and pose, so the piece can be sucked again.
 */
using UnityEngine;
using System;

public class SmanjiStrokuNaZubu : MonoBehaviour {

    public Transform targetTrans;
    private Vector3 startPosition,startRotation,startScale;
    private bool unisten;
    private Transform parentTrans;
    private bool jednomPustiZvuk;
    private bool kreciSe;
    public void UsisajSe()
    {
        // unisten makes repeated calls from the every-fifth-hit ray do nothing until OnDisable
        // clears it.
        if (unisten) return;

        if(!jednomPustiZvuk)
        {
            // Values 0 to 32 pick the first sound, 33 to 65 the second, and 66 to 99 the third.
            int ste = UnityEngine.Random.Range(0, 100);
            if(ste < 33)
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(20);
            }
            else if(ste < 66)
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(21);
            }
            else
            {
                KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(22);
            }
            jednomPustiZvuk = true;
        }

        unisten = true;
        transform.parent = null;
        kreciSe = true;
    }
    void Start () {
        parentTrans = transform.parent;
        startPosition = transform.localPosition;
        startRotation = transform.localRotation.eulerAngles;
        startScale = transform.localScale;
	}

    void OnEnable()
    {
        jednomPustiZvuk = false;
        // parentTrans is set only once Start has run, so the first enable skips the restore.
        if (parentTrans != null)
        {
            transform.parent = parentTrans;
            transform.localPosition = startPosition;
            transform.localScale = startScale;
            transform.localRotation = Quaternion.Euler(startRotation);
        }
    }

    void OnDisable()
    {
        unisten = false;
        kreciSe = false;
    }

	void Update () {

        if (kreciSe)
        {
            // Moves at 30 units per second and deactivates once within 0.01 of the target.
            transform.position = Vector3.MoveTowards(transform.position, targetTrans.position, 15f * Time.deltaTime*2f);
            if(Vector3.Distance(transform.position,targetTrans.position) < 0.01f)
            {
                kreciSe = false;
                gameObject.SetActive(false);
            }
        }

	}
}
