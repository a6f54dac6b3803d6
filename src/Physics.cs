/*
 * Replaces the UnityEngine.Physics Raycast overloads used here, so that every call reports no hit
 * while Konstante.Chartboost is set. Because this class is in the global namespace, an unqualified
 * Physics in scripts that import UnityEngine resolves to it.
 */
using UnityEngine;

public class Physics {
	public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance){
		// The real raycast still runs so that the out parameter hitInfo is assigned, as C#
		// requires, before false is returned; its contents then mean nothing.
		if(Konstante.Chartboost){
			Debug.Log("blokiran klik zbog chartboost");
			UnityEngine.Physics.Raycast(ray,out hitInfo,maxDistance);
			return false;
		}
		return UnityEngine.Physics.Raycast(ray,out hitInfo,maxDistance);
	}
	public static bool Raycast (Ray ray, out RaycastHit hitInfo){
		if(Konstante.Chartboost){
			Debug.Log("blokiran klik zbog chartboost");
			UnityEngine.Physics.Raycast(ray,out hitInfo);
			return false;
		}
		return UnityEngine.Physics.Raycast(ray,out hitInfo);
	}
	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo){
		if(Konstante.Chartboost){
			Debug.Log("blokiran klik zbog chartboost");
			UnityEngine.Physics.Raycast(origin,direction,out hitInfo);
			return false;
		}
		return 	UnityEngine.Physics.Raycast(origin,direction,out hitInfo);
	}
	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask){
		if(Konstante.Chartboost){
			Debug.Log("blokiran klik zbog chartboost");
			UnityEngine.Physics.Raycast(origin,direction,out hitInfo,maxDistance,layerMask);
			return false;
		}
		return UnityEngine.Physics.Raycast(origin,direction,out hitInfo,maxDistance,layerMask);
	}
}
