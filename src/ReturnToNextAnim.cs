/*
 * When its animator state starts, passes that state's length to a KontrolaAnimacija on the object
 * named AnimationKontroler, and does nothing if no such object exists.
 */
using UnityEngine;


public class ReturnToNextAnim : StateMachineBehaviour {
    public bool pustiSledecuAnim;
    /// <summary>
    /// Picks the method to call when pustiSledecuAnim is set: Zagrize, Zvace and Proguta call the
    /// methods of the same name, and PustiSpavaLoop calls PustiSpavaLoopZa.
    /// </summary>
    public enum EnumList { Zagrize,Zvace,Proguta,PustiSpavaLoop };
    public EnumList zoviFunkciju;
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (GameObject.Find("AnimationKontroler") != null)
        {
            // When pustiSledecuAnim is false, zoviFunkciju is ignored and the length goes to
            // VratiSamoDuzinuAnimacije.
            if (pustiSledecuAnim)
            {
                if (zoviFunkciju == EnumList.Zagrize)
                {
                    GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacija>().Zagrize(stateInfo.length);
                }
                else if (zoviFunkciju == EnumList.Zvace)
                {
                    GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacija>().Zvace(stateInfo.length);
                }
                else if (zoviFunkciju == EnumList.Proguta)
                {
                    GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacija>().Proguta(stateInfo.length);
                }
                else if (zoviFunkciju == EnumList.PustiSpavaLoop)
                {
                    GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacija>().PustiSpavaLoopZa(stateInfo.length);
                }              
            }
            else { GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacija>().VratiSamoDuzinuAnimacije(stateInfo.length); }                      
        }
    }
}
