// Redni brojevi zvukova interfejsa u KontrolaZvuka.sviZvuci koje KontrolaProtokaKrozEkrane pusta po imenu.
public static class konstInterfaceZvuk
{
	// "woosh" pri otvaranju dijaloga, dodat na kraj liste zvukova (posle 124, poslednjeg koji kod pusta)
	public const int wooshDodat = 125;
}
