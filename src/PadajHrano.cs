/*
 * Moves its object along a quadratic Bezier curve from where it starts toward a random point near
 * (100, -4), at a speed chosen from the clone's name. Update advances the curve parameter each
 * frame. Once the object drops below y = -6, Update snaps it to the end point, deactivates it and
 * destroys it.
 */
using UnityEngine;

public class PadajHrano : MonoBehaviour {

    private float BezierTime;
    private float ControllX;
    private float ControllY;
    private float CurveX;
    private float CurveY;
    private float StartX;
    private float StartY;
    private float EndX;
    private float EndY;
    private Vector3 Pocetna;

    private float zPozicija;
    private float zoffset;

    private bool skace;

    private Transform tTrans;

    private Vector3 krajnja_pozicija;

    private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1;


    void Start () {
        tTrans = this.transform;
        Pocetna = this.transform.position;

		// The end x is 100 ± 0.1, the end y lies between -3.94 and -3.85, and z is 0.
		krajnja_pozicija = new Vector3(100 + Random.Range(-0.1f, +0.1f), -4 + Random.Range(0.06f, 0.15f), 0);
        Setuj_Bezijera();
    }

    private void Setuj_Bezijera()
    {
        BezierTime = 0;
        StartX = tTrans.position.x;
        StartY = tTrans.position.y;

        EndX = krajnja_pozicija.x;
        EndY = krajnja_pozicija.y;

        // The negative divisor puts ControllX toward the end, while the positive one puts
        // ControllY away from it. For example, a start at (0, 2) with an end at (100, -4) and a
        // divisor of -1.5 gives a control point of (66.7, 6), so the object rises before it falls.
        ControllX = StartX + ((StartX - EndX) / Random.Range(-1.3f, -1.7f));
        ControllY = StartY + ((StartY - EndY) / 1.5f);

        // The factor multiplies the curve speed, so t reaches 1 after 1/factor seconds (1.4 gives
        // about 0.71 s); any other name keeps 1.
        if (tTrans.name == "Hrana0(Clone)" || tTrans.name == "Hrana1(Clone)" )
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
        }
        else if (tTrans.name == "Hrana2(Clone)" || tTrans.name == "Hrana3(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
        }
        else if (tTrans.name == "Hrana4(Clone)" || tTrans.name == "Hrana5(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
        }
        else if (tTrans.name == "Hrana6(Clone)" || tTrans.name == "Hrana7(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
        }

        skace = true;
    }

    void Update () {

	    if (skace)
        {
            BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;

            // BezierTime is not capped, so past 1 the formula keeps extending the curve beyond the
            // end point, and because the end y is about -3.9, the object goes below -6 only after
            // that.
            CurveX = ((1 - BezierTime) * (1 - BezierTime) * StartX) + (2 * BezierTime * (1 - BezierTime) * ControllX) + (BezierTime * BezierTime * EndX);
            CurveY = ((1 - BezierTime) * (1 - BezierTime) * StartY) + (2 * BezierTime * (1 - BezierTime) * ControllY) + (BezierTime * BezierTime * EndY);

            // zPozicija is never assigned, so z stays 0.
            tTrans.position = new Vector3(CurveX, CurveY, zPozicija);
            if (this.transform.position.y < -6)
            {
                skace = false;
                this.gameObject.transform.position = krajnja_pozicija;
                this.gameObject.SetActive(false);
                Destroy(this.transform.gameObject);
            }

        }
	}
}
