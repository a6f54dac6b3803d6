using UnityEngine;

// Emotikoni koje KontrolaNotifikacija stavlja pre i posle teksta notifikacije,
// po rednom broju teksta u Lokalizacija/Notifikacije.
public class Emojis : MonoBehaviour {

	public string VratiEmotikonePreNotifikacije(int notifId)
	{
		switch (notifId)
		{
			case 0: case 1: case 2: case 3: case 4:	// vrati se u igru
				return "🐾 ";
			case 5: case 6:							// gladan
				return "🍔 ";
			case 7: case 8:							// umoran
				return "😴 ";
			case 9: case 10:						// probudio se
				return "☀️ ";
			case 11: case 12:						// special offer
				return "💎 ";
			case 13: case 30:						// nove stvari, dnevni bonus
				return "🎁 ";
			case 14: case 15:						// zubi
				return "🪥 ";
			case 16: case 17:						// kupanje
				return "🛁 ";
			case 18: case 19:						// mini igre
				return "🎮 ";
			case 24: case 25:						// tocak srece
				return "🎡 ";
			case 26: case 27:						// nokti
				return "💅 ";
			case 28: case 29:						// sminka
				return "💄 ";
			case 31: case 32: case 33:				// foto sesija
				return "📸 ";
			default:
				return string.Empty;
		}
	}

	public string VratiEmotikonePosleNotifikacije(int notifId)
	{
		switch (notifId)
		{
			case 0: case 1: case 2: case 3: case 4:
				return " 🥺";
			case 5: case 6:
				return " 😋";
			case 11: case 12: case 13: case 24: case 25: case 30:
				return " 🎉";
			default:
				return " ❤️";
		}
	}
}
