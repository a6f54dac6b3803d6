/*
 * The Connect game's round (scene 6), as far as its end screen (KrajIgriceConnect) reads it:
 * THIS is the running round, CoinsWon the coins it has won, GlobalScore its score.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public static LevelManager THIS;
	public static int GlobalScore = 0;

	public int CoinsWon = 0;

	public LevelManager()
	{
		THIS = this;
	}
}
