/*
 * MicControlC for the make-up scene: the same listening and recording, answered to
 * slusanjeIsmaranjeSminkanje.
 */
using UnityEngine;

public class MicControlCSminkanje : MicControlC
{
	public slusanjeIsmaranjeSminkanje slusanjeSminkanje;

	protected override void JaviDaLiJeCuo(bool cuo)
	{
		slusanjeSminkanje.ProverioSlushanje(cuo);
	}

	protected override void JaviTrajanje(float vreme)
	{
		slusanjeSminkanje.Pushtam(vreme);
	}
}
