/*
 * Schedules a delayed notice that the upgrade of a room, numbered 0 to 3, has finished.
 * RoomWillFinish starts a timer once per room and part. When it runs out, RoomDidFinish shows the
 * message through the Animator trigger and sets the new-elements badge on that room's decor
 * controller. A click on the message object opens the room's decor screen through kontrolaProtoka
 * and blocks further clicks until the next notice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoomFinished : MonoBehaviour {

	private int roomToVisit; //the room that finished
	
	public Camera HudCamera;
	private string rez2dKamera = string.Empty;

	private bool mozeKlik = true;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public DecorDnevna dnevnaControll;
	public DecorKuhinja kuhinjaControll;
	public DecorKupatilo kupatiloControll;
	public DecorSpavaca spavacaControll;
	
	public void RoomWillFinish(int room, float time, int part)
	{
		// The PlayerPrefs key marks a room and part as already scheduled, so a second call for the
		// same pair only logs. Awake clears these keys for rooms and parts 0 to 3, so marks left
		// by a previous run don't block scheduling.
		if(!PlayerPrefs.HasKey("upgrade" + room.ToString() + "part" + part.ToString()))
		{
			PlayerPrefs.SetString("upgrade" + room.ToString() + "part" + part.ToString(), "aaa");
			StartCoroutine(RoomDidFinish(room, time));
		}
		else
		{
			Debug.Log("VEC JE ZAKAZAO NOTIFIKACIJU ZA TU SOBU!!!!!!!!!!");
		}

	}

	void OnDisable () 
	{
	}

	private void DeleteKeys()
	{
		for(int i=0; i<4; i++)
		{
			for(int j=0; j<4; j++)
			{
				PlayerPrefs.DeleteKey("upgrade" + i.ToString() + "part" + j.ToString());
			}
		}
	}

	IEnumerator RoomDidFinish(int room, float time)
	{
		Debug.Log("ceka: " + time);
		yield return new WaitForSeconds(time);

		roomToVisit = room;
		mozeKlik = true;
		
		GetComponent<Animator>().SetTrigger("prikaziPoruku");

		if(roomToVisit == 0)
		{
			dnevnaControll.SetNewElementsBadgeMainInterface();
		}
		else if(roomToVisit == 1)
		{
			kuhinjaControll.SetNewElementsBadgeMainInterface();
		}
		else if(roomToVisit == 2)
		{
			kupatiloControll.SetNewElementsBadgeMainInterface();
		}
		else if(roomToVisit == 3)
		{
			spavacaControll.SetNewElementsBadgeMainInterface();
		}	
	}


	void Awake()
	{
		DeleteKeys();
		StopAllCoroutines();
	}

	void Update () 
	{
		if (Input.GetMouseButtonDown(0) && mozeKlik)
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0) && mozeKlik)
		{
			string temp = RaycastFunct2DCamera(Input.mousePosition);
			// A click counts only when the press and the release hit objects with the same name.
			if (rez2dKamera == temp)
			{
				KlikNa2DObjekat(temp);
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "RoomUpgradedColl")
		{
			mozeKlik = false;

			if(roomToVisit == 0)
			{
				kontrolaProtoka.UpaliDecorSobuDnevnu();
			}
			else if(roomToVisit == 1)
			{
				kontrolaProtoka.UpaliDecorSobuKuhinju();
			}
			else if(roomToVisit == 2)
			{
				kontrolaProtoka.UpaliDecorSobuKupatilo();
			}
			else if(roomToVisit == 3)
			{
				kontrolaProtoka.UpaliDecorSobuSpavacu();
			}
		}
	}



	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit Hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out Hit, 30))
		{
			return Hit.transform.name;
		}
		return string.Empty;
	}
}
