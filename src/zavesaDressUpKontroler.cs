using UnityEngine;

public class zavesaDressUpKontroler : MonoBehaviour {

public Animator animator;

	/// <summary>
	/// Sets the curtain Animator's stanjeZavese bool to the value given.
	/// </summary>
	public void PodesiZavesu(bool stanje)
	{
	animator.SetBool("stanjeZavese", stanje);
	}
	
}
