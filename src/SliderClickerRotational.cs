/*
 * Drives a wheel of color buttons that the player spins by dragging, flicks so it coasts, or taps
 * to bring one button to the top, and reports the color in the top slot to DressUpSoba.
 * Setuj_Vrednosti has to run first: it colors n+1 active children from n colors, lays them on an
 * arc, zeroes the rotation and turns the wheel to the selected color. Update turns mouse input
 * into rotation of objekat_koji_se_rotira, then calls CheckAndSetElements, which moves the button
 * at one end of the arc to the other end as the rotation passes each slot, while PromeniBoje keeps
 * indeksiBoja aligned. When motion ends, NormalizujKrug squares up the top button and applies its
 * color.
 */
using System.Collections.Generic;
using UnityEngine;

public class SliderClickerRotational : MonoBehaviour 
{
	public Transform objekat_koji_se_rotira;
    public Transform parent_od_dugmica;
    public Transform pozadina_za_kliktanje;
    bool pustena_animacija_dugmeta;
    Transform transform_koji_se_animira;

    public Camera HudCamera;

    /// <summary>
    /// Set when a release lands on a button; it switches Update from coasting to spinning toward
    /// that button.
    /// </summary>
    bool klik;
    /// <summary>
    /// Guards the snap at the end of coasting so NormalizujKrug runs once per release.
    /// </summary>
    bool prosao_kroz_petlju;
    float razlika_po_x;
    float razlika_po_y;
    /// <summary>
    /// Degrees per frame applied while coasting or while spinning after a tap; its sign gives the
    /// direction.
    /// </summary>
    float brzina_kretanja;
    
    /// <summary>
    /// bool_prst_dole means the pointer is held on the wheel, bool_prst_gore means it was released
    /// and the wheel is still moving, and potencijalni_klik means the press has not yet moved far
    /// enough to count as a drag.
    /// </summary>
    bool bool_prst_dole;
    bool bool_prst_gore;
    bool potencijalni_klik;

    /// <summary>
    /// Coasting damping: above a speed of 4 the speed loses 2 percent per frame, below it 7
    /// percent, and under 0.5 the wheel snaps.
    /// </summary>
    private float koeficijent_smanjenja_brzine = 0.02f;
	private float granicna_vrednost_za_smanjenje_brzine = 4f;
    private float koeficijent_smanjenja_brzine_2 = 0.07f;
	private float granicna_brzina_za_snep = 0.5f;

	Vector3 pocetna_pozicija_misa;
    Vector3 trenutna_pozicija_misa;

    /// <summary>
    /// Children at the left and right ends of the arc; both indices wrap within 0 to
    /// brojElemenataGlobal, which equals the color count.
    /// </summary>
    int indeksChildaLevo;
    int indeksChildaDesno;
    int brojElemenataGlobal;
    Vector3 temp_pozicija_misa;
    Vector3 granica_pozicije;
    float startRotation;
    float razlikaUglova;

    /// <summary>
    /// Angular spacing between neighbouring buttons, in degrees, which is one slot.
    /// </summary>
    float angleCheck = 6.5f;
    public float granica_;

    int brojacPrebacivanja;
    public float tempRotation = .5f;

    /// <summary>
    /// Fixed world point used as the pivot when measuring the drag angle; Kliknuto_Dugme also
    /// compares against its x of 100.
    /// </summary>
    Vector3 centerPoint = new Vector3(100f, -9.45f, 0f);
    float radToDegrees = 180f / Mathf.PI;

    //soba
    public Transform InterfejsSkripta;
    /// <summary>
    /// -1 means no button was tapped in the current release.
    /// </summary>
    private int indeksKliknutogDugmeta = -1;

    //ovde proverava da li kliktanje ne prelazi 0.3 f
    float granica_za_klik = 0.3f;

    /// <summary>
    /// The two thresholds start half a slot on either side of zero, and the koeficijent values move
    /// them a whole slot each time a button is recycled.
    /// </summary>
    Quaternion temp_granica_donja = new Quaternion();
    Quaternion temp_granica_gornja = new Quaternion();
    Quaternion koeficijent_donja = new Quaternion();
    Quaternion koeficijent_gornja = new Quaternion();
    void Klik_na_dole_na_dugme(Transform dugme)
	{
		transform_koji_se_animira = dugme;
	}

    /// <summary>
    /// Picks the spin direction from which side of x = 100 the tapped button lies: left gives -1
    /// degree per frame, right gives +1. razlikaUglova gets the same sign so that
    /// CheckAndSetElements recycles buttons on the matching side.
    /// </summary>
    void Kliknuto_Dugme(int indeks_dugmeta, Vector3 pozicijaDugmeta)
	{
        //obele≈æi odrediti smerr
		if(pozicijaDugmeta.x < 100f)
        {
            //ode u levo
            brzina_kretanja = -1f;
            razlikaUglova = -1f;
        }
        else
        {
            //ode u desno
            brzina_kretanja = 1f;
            razlikaUglova = 1f;
        }

		bool_prst_gore = true;
    }


    public void Setuj_Granice(float _desno_kraj, float _levo_kraj)
	{
        // Returns the rotating object to zero local rotation.
        objekat_koji_se_rotira.localRotation = Quaternion.Euler(Vector3.zero);
    }

    /// <summary>
    /// Needs at least five entries in indeksiBoja, so at least four colors, and one more child
    /// under parent_od_dugmica than there are colors.
    /// </summary>
    public void Setuj_Vrednosti(Color[] nizBoja, int selectedColorIndex)
	{
		int lengthArray = nizBoja.Length;

        indeksiBoja.Clear();

        // n colors fill n+1 children: child i takes color i and the last child repeats color 0, so
        // six colors give the list 0, 1, 2, 3, 4, 5, 0 and the two ends of the arc match.
        for (int i = 0; i < lengthArray + 1; i++)
        {
            parent_od_dugmica.GetChild(i).gameObject.SetActive(true);
            if (parent_od_dugmica.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>() != null)
            {
                if(i != lengthArray)
                {
                    parent_od_dugmica.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = nizBoja[i];

                    //u ovoj listi se cuva index iz niza boja koji odgovara aktivnim poljima, matchup baznog niza boja i child

                    indeksiBoja.Add(i);
                }
                else
                {
                    parent_od_dugmica.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = nizBoja[0];

                    //u ovoj listi se cuva index iz niza boja koji odgovara aktivnim poljima, matchup baznog niza boja i child
                    indeksiBoja.Add(0);

                }

            }
        }
        // Children beyond the n+1 in use are hidden, which also keeps VratiIndeksNajviseg from
        // choosing them.
        for (int i = lengthArray + 1; i < parent_od_dugmica.childCount; i++)
        {
            parent_od_dugmica.GetChild(i).gameObject.SetActive(false);
        }


        ResetujSveDugmiceNaPocetniPolozaj();


        PoredjajDugmicePocetak();

		//index levog childa, i deasnog childa, pozicija ciscovog childa

		indeksChildaLevo  = 0;
		// The arc starts with child 0 at its left end and child n at its right end.
		indeksChildaDesno = lengthArray;

		brojElemenataGlobal = lengthArray;

        //rotacija na pocetni polozaj rotirajuceg objekta
        objekat_koji_se_rotira.localRotation = Quaternion.Euler(Vector3.zero);

        temp_granica_donja = Quaternion.Euler(new Vector3(0f, 0f, -3.25f));
        temp_granica_gornja = Quaternion.Euler(new Vector3(0f, 0f, 3.25f));
        koeficijent_donja = Quaternion.Euler(new Vector3(0f, 0f, -6.5f));
        koeficijent_gornja = Quaternion.Euler(new Vector3(0f, 0f, 6.5f));


        // indeksiBoja[4] is the color in the top slot, since PoredjajDugmicePocetak puts child 4
        // straight up. Each pass turns the wheel one slot and lets CheckAndSetElements shift the
        // list one place, moving a neighbouring color index into slot 4. Turning by -6.5 brings in
        // the entry on its left, and the loop ends only when slot 4 holds selectedColorIndex.
        if (indeksiBoja[4] != selectedColorIndex)
        {
            while(indeksiBoja[4] != selectedColorIndex)
            {
                if (indeksiBoja[4] > selectedColorIndex)
                {
                    objekat_koji_se_rotira.Rotate(0f, 0f, -6.5f);
                    
                    CheckAndSetElements(1f);
                }
                else
                {
                    objekat_koji_se_rotira.Rotate(0f, 0f, 6.5f);
                    
                    CheckAndSetElements(-1f);
                    
                } 
            }

            // The child numbered selectedColorIndex is switched off and back on, then
            // ColorButtonUp is queued on it.
            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(false);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(true);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).transform.GetComponent<Animation>().PlayQueued("ColorButtonUp");



        }
        else
        {
            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(false);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(true);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).transform.GetComponent<Animation>().PlayQueued("ColorButtonUp");

        }
        

    }

    /// <summary>
    /// Stops every button's Animation and puts its first child back to unit scale at the origin,
    /// undoing any pose an animation left behind. Each child needs an Animation component and a
    /// child of its own.
    /// </summary>
    void ResetujSveDugmiceNaPocetniPolozaj()
    {
        for (int i = 0; i < parent_od_dugmica.transform.childCount; i++)
        {
            parent_od_dugmica.transform.GetChild(i).GetComponent<Animation>().Stop();
            parent_od_dugmica.transform.GetChild(i).GetChild(0).localScale = new Vector3(1f,1f,1f);
            parent_od_dugmica.transform.GetChild(i).GetChild(0).localPosition = new Vector3(0f,0f,0f);
        }
    }
	
	void Update () 
	{

		// On press, the loop checks every child and, in the extra last pass, the background. A
		// button hit always marks a possible tap, but a background hit does so only when the wheel
		// is not moving after a release, so touching a coasting wheel just grabs it.
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitObject;

            if(Physics.Raycast(ray, out hitObject))
			{
                for (int i = 0; i < parent_od_dugmica.childCount + 1; i++)
                {
                    if (i < parent_od_dugmica.childCount)
                    {
                        if (hitObject.transform == parent_od_dugmica.GetChild(i))
                        {
                            //cast ide po collideru
                            potencijalni_klik = true;

                            bool_prst_dole = true;
                            bool_prst_gore = false;

                            pocetna_pozicija_misa = HudCamera.ScreenToWorldPoint(Input.mousePosition);
                            trenutna_pozicija_misa = pocetna_pozicija_misa;
                            // Start angle of the pointer around centerPoint in degrees; drag
                            // rotation is measured from here.
                            startRotation = radToDegrees * Mathf.Atan2(pocetna_pozicija_misa.y - centerPoint.y, pocetna_pozicija_misa.x - centerPoint.x);

                            razlika_po_x = 0f;
                            razlika_po_y = 0f;
                            ResetujSveDugmiceNaPocetniPolozaj();


                        }
                    }
                    else
                    {
                        if (hitObject.transform == pozadina_za_kliktanje)
                        {
                            if (bool_prst_gore == false)
                            {
                                potencijalni_klik = true;
                            }


                            bool_prst_dole = true;
                            bool_prst_gore = false;

                            pocetna_pozicija_misa = HudCamera.ScreenToWorldPoint(Input.mousePosition);
                            trenutna_pozicija_misa = pocetna_pozicija_misa;
                            startRotation = radToDegrees * Mathf.Atan2(pocetna_pozicija_misa.y - centerPoint.y, pocetna_pozicija_misa.x - centerPoint.x);

                            razlika_po_x = 0f;
                            razlika_po_y = 0f;
                            ResetujSveDugmiceNaPocetniPolozaj();
                        }
                    }
                }

            }           
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// Replays Bounce3 from the start on the button stored by Klik_na_dole_na_dugme.
			if(pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time=0f;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}
            

			// Release clears the tap state first, so a release that does not land on a button
			// leaves klik false and the wheel coasts.
			prosao_kroz_petlju = false;
            klik = false; //privremeno
            indeksKliknutogDugmeta = -1;
			// A release still counts as a tap only if the pointer never moved more than 0.3 world
			// units along x or y since the press. The ray is cast again so the tap goes to the
			// button under the release point.
			if(bool_prst_dole && potencijalni_klik)//ako je bool prst dole i ako je bio potencijalni klik
            {
				bool_prst_dole = false;
				bool_prst_gore = true;

                //privremeno, ovde cu da proveravam da li je klilktan neko od dugmica
				Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition);
	            RaycastHit hitObject;

	            if(Physics.Raycast(ray, out hitObject))
				{
					for (int i = 0; i < parent_od_dugmica.childCount; i++)
	                {
	                    if (i < parent_od_dugmica.childCount)
	                    {
	                        if (hitObject.transform == parent_od_dugmica.GetChild(i))
	                        {
	                            //gasi se da se zna koje je poslednje i samo na njega da se setuju vrednosti
	                            bool_prst_gore = false;
	                            klik = true;
                                indeksKliknutogDugmeta = i;
	                            // Kliknuto_Dugme sets bool_prst_gore back to true, so the next
	                            // frame enters the spin-to-button branch.
	                            Kliknuto_Dugme(i, parent_od_dugmica.GetChild(i).transform.position);            
	                        }
	                    }

	                }
				}

				

			}
            else if(bool_prst_dole)//pusta se u slucaju ako je bool prst dole i nije potencijalni klik
            {
				bool_prst_dole = false;
				bool_prst_gore = true;
			}
		}		
		else if(bool_prst_dole)
		{
			//machunjanje pozicije mishunja
			trenutna_pozicija_misa = HudCamera.ScreenToWorldPoint(Input.mousePosition);


			razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
			razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;



			if(potencijalni_klik)
			{
				// Moving beyond 0.3 on either axis turns the press into a drag for the rest of the
				// hold.
				if(razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
				{
					potencijalni_klik = false;
				}
			}

			if(!potencijalni_klik)
			{
				// Angle of the pointer around centerPoint. The wheel turns by the change since the
				// last frame, and startRotation then moves to this angle so each frame adds only
				// its own step.
				float temp_kvadranta = radToDegrees * Mathf.Atan2(trenutna_pozicija_misa.y - centerPoint.y, trenutna_pozicija_misa.x - centerPoint.x);
                razlikaUglova = temp_kvadranta - startRotation;

				// Speed kept for coasting after release: a 2 degree step at 60 frames per second
				// gives 100 * 2 / 60, about 3.3.
				brzina_kretanja = 100f*(razlikaUglova) * Time.deltaTime;
				objekat_koji_se_rotira.Rotate(0f,0f, razlikaUglova);

				startRotation = temp_kvadranta;
			}
            
            

            // Runs on every held frame, even before a drag begins; the sign of the last step
            // decides which end of the arc is checked.
            CheckAndSetElements(-razlikaUglova);
			
		}
		else if(bool_prst_gore && !klik)
		{
			// Speed eases to zero faster once it is small: 10 becomes 9.8 on the next frame, while
			// 3 becomes 2.79.
			if(brzina_kretanja > granicna_vrednost_za_smanjenje_brzine || brzina_kretanja < -granicna_vrednost_za_smanjenje_brzine)
			{
			brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0f, koeficijent_smanjenja_brzine);
			}
			else
			{
				brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0f, koeficijent_smanjenja_brzine_2);
			}

			objekat_koji_se_rotira.Rotate(0f,0f, brzina_kretanja);

            

			// razlikaUglova still holds the last drag step, so recycling keeps the drag direction,
			// which has the same sign as brzina_kretanja.
			CheckAndSetElements(-razlikaUglova);
            //normalizacija na krajnji polozaj dugmada
            if (Mathf.Abs(brzina_kretanja) < granicna_brzina_za_snep && prosao_kroz_petlju == false)
			{
				// Once the speed drops below 0.5, the wheel snaps and applies the color a single
				// time, and coasting ends.
				NormalizujKrug(); //dozvoljava se update da se zove jedno u ostalim situacijama
                prosao_kroz_petlju = true;	
				bool_prst_gore = false;
			}
		}
		else if(bool_prst_gore && klik)
		{
			// Spins one degree per frame toward the tapped button until it becomes the highest
			// active child, then snaps.
			objekat_koji_se_rotira.Rotate(0f,0f, brzina_kretanja);
			
            CheckAndSetElements(-razlikaUglova);

			if(VratiIndeksNajviseg() == indeksKliknutogDugmeta)
			{
				bool_prst_gore = false;
				NormalizujKrug();
			}
		}
	}

	
	/// <summary>
	/// Returns the active child with the greatest world y, or -1 if no active child is above y =
	/// -100.
	/// </summary>
	int VratiIndeksNajviseg()
    {
        float maxY = -100;
        int index = -1;

        for(int i = 0; i < parent_od_dugmica.childCount; i++)
        {
            if(parent_od_dugmica.GetChild(i).gameObject.activeInHierarchy == true)
            {
                if(parent_od_dugmica.GetChild(i).transform.position.y > maxY)
                {
                    maxY = parent_od_dugmica.GetChild(i).transform.position.y;
                    index = i;
                }
                
            }

        }
        return index;

    }

	void NormalizujKrug()
    {
        int indexNajviseg = VratiIndeksNajviseg();
		
		// Sets the parent's z rotation to the negative of the top child's own tilt, so the top
		// button's combined tilt is zero; a top child tilted 3 degrees leaves the parent at -3.
		// This replaces whatever rotation the parent had.
		parent_od_dugmica.transform.localRotation = Quaternion.Euler(0f ,0f , -parent_od_dugmica.transform.GetChild(indexNajviseg).transform.localRotation.eulerAngles.z);
		//krug se normalizuje u koliko trenutno selektovan jeste 0f,0f,0f i setuje se selektovana boja
        ObojiElement();

		parent_od_dugmica.transform.GetChild(indexNajviseg).transform.GetComponent<Animation>().Play("ColorButtonUp");
        // ColorButtonUp is played again if it is not playing after the first call.
        if (!parent_od_dugmica.transform.GetChild(indexNajviseg).transform.GetComponent<Animation>().IsPlaying("ColorButtonUp"))
        {
			parent_od_dugmica.transform.GetChild(indexNajviseg).transform.GetComponent<Animation>().Play("ColorButtonUp");

		}

    }

    void ObojiElement()
    {
        // Passes the color index of the top slot to DressUpSoba.ColorStuff when InterfejsSkripta
        // carries that component.
        if(InterfejsSkripta.GetComponent<DressUpSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DressUpSoba>().ColorStuff(indeksiBoja[4]);
        }
    }

    /// <summary>
    /// Color index of each slot from the left end of the arc to the right end; its first and last
    /// entries stay equal, matching the duplicated color on the two end buttons.
    /// </summary>
    List<int> indeksiBoja = new List<int>();

    /// <summary>
    /// Builds a space-separated string of the list, such as " 5 0 1 2 3 4 5".
    /// </summary>
    void StampajListuBoja()
    {
        string lista = string.Empty;

        for(int i = 0; i < indeksiBoja.Count; i++)
        {
            lista += " " + indeksiBoja[i].ToString();
        }
    }

    //pocetak rotacije
	void PoredjajDugmicePocetak()
	{
		//odrediti x i y koof za odredjene vrednosti
		//centar kofna je u 100f
		
		float radius = 6.8744f;
		// Slot spacing in degrees, the same as angleCheck.
		float uglovi = 6.5f;

		float x1 = radius;
		float y1 = 0f;

		float radians = (Mathf.PI/180f);

		float degrees = 180f/Mathf.PI;

        Vector3[] listaPozicija = new Vector3[parent_od_dugmica.childCount];
        float[] listaRotacija = new float[parent_od_dugmica.childCount];
		// Child k goes at angle (4 - k) * 6.5 + 90 degrees on a circle of radius 6.8744 around the
		// parent: child 0 sits at 116 degrees on the left, child 4 straight up at (0, 6.8744), and
		// higher indices step to the right.
		for (int radius_index = 4, index_u_listi = 0; radius_index > 4 - parent_od_dugmica.childCount; radius_index--, index_u_listi++)
        {
			float temp_rotacija = ( radius_index * uglovi + 90f) * radians;
			x1 = radius * Mathf.Cos(temp_rotacija);
            y1 = radius * Mathf.Sin(temp_rotacija);

            listaPozicija[index_u_listi] = new Vector3(x1, y1, 0f);
            listaRotacija[index_u_listi] = temp_rotacija;

        }
		for(int i = 0; i < parent_od_dugmica.childCount; i++ )
        {

            //ja moram ovom childu da odredim neke pozcije i promenim im translate i roatetaion
            parent_od_dugmica.GetChild(i).localPosition = listaPozicija[i];
            // Each child is tilted by its angle minus 90 so it lines up with its radius; child 4
            // gets no tilt.
            parent_od_dugmica.GetChild(i).localRotation = Quaternion.Euler(new Vector3(0f,0f,listaRotacija[i] * degrees - 90f));
		}
    }
    /// <summary>
    /// Quaternion.Angle has no sign, so smerkretanja picks the threshold. A positive value means
    /// the wheel turned by negative z and checks the upper threshold, and a negative value checks
    /// the lower one.
    /// </summary>
    void CheckAndSetElements(float smerkretanja)
	{
            //te dve situacije odredjuju na koju stranu ide rotacija
            if (smerkretanja > 0f)
            {
                if (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_gornja) >= angleCheck)
                {
                    // Counts whole slots passed: at 14 degrees from the threshold the loop stops
                    // at 3 and the decrement leaves 2, so two buttons move.
                    int brojacTurija = 1;

                    while (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_gornja) >= brojacTurija * angleCheck)
                    {
                        brojacTurija++;
                    }
                    brojacTurija--;
                    for (int i = 0; i < brojacTurija; i++)
                    {
                        //odmatas za jedan
                        temp_granica_donja *= koeficijent_donja;
                        // Both thresholds move one slot. A parent at -4 degrees is 7.25 from
                        // +3.25, which moves one button and shifts the thresholds to -9.75 and
                        // -3.25, leaving it 0.75 away.
                        temp_granica_gornja *= koeficijent_donja;

                        Quaternion temp_qu_1 = parent_od_dugmica.GetChild(indeksChildaLevo).transform.localRotation;
                        Quaternion temp_qu_2 = Quaternion.Euler(new Vector3(0f, 0f, 6.5f));
                        // The right-end button goes one slot beyond the left end, with its tilt
                        // taken from the left button plus 6.5 degrees and its position recomputed
                        // on the arc from that tilt.
                        parent_od_dugmica.GetChild(indeksChildaDesno).transform.localRotation = temp_qu_1 * temp_qu_2;

                        float radius_temp = 6.8744f;

                        float temp_x1 = 0f;
                        float temp_y1 = 0f;

                        float radians = (Mathf.PI / 180f);
                        float temp_rotacija = (parent_od_dugmica.GetChild(indeksChildaDesno).transform.localRotation.eulerAngles.z + 90f) * radians;

                        temp_x1 = radius_temp * Mathf.Cos(temp_rotacija);
                        temp_y1 = radius_temp * Mathf.Sin(temp_rotacija);

                        parent_od_dugmica.GetChild(indeksChildaDesno).transform.localPosition = new Vector3(temp_x1, temp_y1, 0f);
                        
                        // The moved button becomes the new left end; the right index steps down
                        // and wraps from -1 to brojElemenataGlobal.
                        indeksChildaLevo = indeksChildaDesno;
                        indeksChildaDesno--;
                        if (indeksChildaDesno < 0)
                        {
                            indeksChildaDesno = brojElemenataGlobal;
                        }
                        brojacPrebacivanja--;
                        // Gives the moved button the color of the new right end and shifts
                        // indeksiBoja to match.
                        PromeniBoje(0);

                    }
                }
            }
            else if (smerkretanja < 0f)
            {
                if(Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_donja) >= angleCheck)
                {
                    int brojacTurija = 1;

                    while (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_donja) >= brojacTurija * angleCheck)
                    {
                        brojacTurija++;
                    }
                    brojacTurija--;
                    for (int i = 0; i < brojacTurija; i++)
                    {
                        //odmatas za jedan
                        temp_granica_donja *= koeficijent_gornja;
                        temp_granica_gornja *= koeficijent_gornja;

                        Quaternion temp_qu_1 = parent_od_dugmica.GetChild(indeksChildaDesno).transform.localRotation;
                        Quaternion temp_qu_2 = Quaternion.Euler(new Vector3(0f, 0f, -6.5f));
                        // Mirror case: the left-end button goes one slot past the right end and
                        // becomes the new right end, and the left index steps up and wraps past
                        // brojElemenataGlobal to 0.
                        parent_od_dugmica.GetChild(indeksChildaLevo).transform.localRotation = temp_qu_1 * temp_qu_2;

                        float radius_temp = 6.8744f;

                        float temp_x1 = 0f;
                        float temp_y1 = 0f;

                        float radians = (Mathf.PI / 180f);
                        float temp_rotacija = (parent_od_dugmica.GetChild(indeksChildaLevo).transform.localRotation.eulerAngles.z + 90f) * radians;

                        temp_x1 = radius_temp * Mathf.Cos(temp_rotacija);
                        temp_y1 = radius_temp * Mathf.Sin(temp_rotacija);

                        parent_od_dugmica.GetChild(indeksChildaLevo).transform.localPosition = new Vector3(temp_x1, temp_y1, 0f);

                        indeksChildaDesno = indeksChildaLevo;
                        indeksChildaLevo++;
                        if (indeksChildaLevo > brojElemenataGlobal)
                        {
                            indeksChildaLevo = 0;
                        }
                        brojacPrebacivanja++;
                        PromeniBoje(1);

                    }
                }
            }
	}

	/// <summary>
	/// Copies an end color onto the button just moved and keeps indeksiBoja matching. Starting from
	/// 0, 1, 2, 3, 4, 5, 0, case 0 drops the last entry and puts the new last one in front, giving
	/// 5, 0, 1, 2, 3, 4, 5; case 1 drops the first and appends the new first, giving 1, 2, 3, 4, 5,
	/// 0, 1.
	/// </summary>
	void PromeniBoje(int desnoIliLevo)
	{
		Transform leftTransform = parent_od_dugmica.transform.GetChild(indeksChildaLevo).transform.GetChild(0).GetChild(0);
		Transform rightTransform = parent_od_dugmica.transform.GetChild(indeksChildaDesno).transform.GetChild(0).GetChild(0);
		
		if(desnoIliLevo == 0)//desna
		{
			leftTransform.GetComponent<SpriteRenderer>().color = rightTransform.GetComponent<SpriteRenderer>().color;

            indeksiBoja.RemoveAt(indeksiBoja.Count - 1);
            indeksiBoja.Insert(0, indeksiBoja[indeksiBoja.Count - 1]);
        }
		else //leva
		{
			rightTransform.GetComponent<SpriteRenderer>().color = leftTransform.GetComponent<SpriteRenderer>().color;

            indeksiBoja.RemoveAt(0);
            indeksiBoja.Add(indeksiBoja[0]);

        }

    }
}
