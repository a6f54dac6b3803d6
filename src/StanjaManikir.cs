/*
 * The steps of the manicure that MainMenuManikir shows: the stickers on a finger, and the hand
 * back from the stickers once they are done.
 */
public enum StanjaManikir
{
	Stikeri,
	StikeriOdaljeno
}
