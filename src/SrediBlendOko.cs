/*
 * After animation has run each frame, clamps blend shape 5 into range; values above 100 become
 * 99.9, and values below 0 become 0.
 */
using UnityEngine;

public class SrediBlendOko : MonoBehaviour {

	SkinnedMeshRenderer skinMesh;
	// Use this for initialization
	void Start () {
		skinMesh=GetComponent<SkinnedMeshRenderer>();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(skinMesh.GetBlendShapeWeight (5)>100){
			skinMesh.SetBlendShapeWeight(5,99.9f);
		}
		if(skinMesh.GetBlendShapeWeight (5)<0){
			skinMesh.SetBlendShapeWeight(5,0);
		}
	}
}
