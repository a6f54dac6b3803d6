// Redni brojevi dijaloga u KontrolaDijaloga.dijaloziSvi, kojima ih KontrolaProtokaKrozEkrane pali.
// 32 je magazin posle tap to continue (pali se po broju);
// 33 i 40 nose imena "33.LevelUpDijalog" i "40.SaveGameEkran" po kojima ih kod trazi.
public static class konstDijalozi
{
	/// <summary>
	/// Each value is an array index, so it must match the dialog's position in dijaloziSvi and stay
	/// below that array's length. Because these are const, every value is compiled into the code
	/// that uses it.
	/// </summary>
	public const int PROMENA_JEZIKA = 0;
	public const int LEGAL_SUPPORT_DIALOG_POZADI = 1;
	public const int SHARE_PONUDA = 2;
	public const int FOLLOW_PONUDA = 3;
	public const int REWARD_DIJALOG = 4;
	public const int SETTINGS_DIJALOG = 5;
	public const int FACEBOOK_DIJALOG_PRIJATELJI = 6;
	public const int PRIKAZI_CELU_SLIKU_MAGAZINA = 7;
	public const int NOT_ENOUGH_DIAMONDS = 8;
	public const int TOO_TIRED = 9;
	public const int NOT_ENOUGH_COINS = 10;
	public const int VOLUME_IZBORNIK = 11;
	public const int QUIT_GAME = 12;
	public const int SHARE_SLIKE = 13;
	public const int COMPLETE_THIS = 14;
	public const int DNEVNE_NAGRADE = 15;
	public const int TOCAK_SRECE = 16;
	public const int RATE_DIJALOG = 17;
	public const int SAVE_LOAD_DIJALOG_SA_CLOUDOM = 18;
	public const int ABOUT_DEVELOPER_EKRAN = 19;
	public const int OBAVESTENJE_O_UPDATE_TU = 20;
	public const int MIKROFON_DIJALOG_IOS = 21;
	public const int OVERWRITE_DIALOG = 22;
	public const int ARE_YOU_SURE_OVERWRITE = 23;
	public const int GRESKA_USNIMANJU_CLAUD_DIJALOG = 24;
	public const int PROVERI_NET_IILI_CLAUD = 25;
	public const int USPESNO_NA_CLAUD_DIJALOG = 26;
	public const int DA_LI_DOZVOLJAVATE_NOTIF = 27;
	/// <summary>
	/// The two camera permission dialogs have separate indices and are separate entries in the
	/// array.
	/// </summary>
	public const int DA_LI_DOZVOLJAVATE_KAMERU = 28;
	public const int DA_LI_DOZVOLJAVATE_KAMERU_2 = 29;
	public const int SPECIAL_OFFER = 30;
	/// <summary>
	/// The values are continuous from 0 to 31, and the next value is 33.
	/// </summary>
	public const int FACEBOOK_LOG_IN_DIJALOG = 31;
	/// <summary>
	/// From here the values are continuous again, from 33 to 52. That gives 52 constants, while the
	/// highest index is 52, so an array that holds index 52 needs at least 53 entries.
	/// </summary>
	public const int LEVEL_UP = 33;
	public const int VAUCHER_DIJALOG = 34;
	public const int MAGAZINE_DIJALOG = 35;
	public const int MENJACNICA = 36;
	public const int TAP_ON_COVER_TUT = 37;
	public const int OTKLJUCANA_KOLEKCIJA = 38;
	public const int PRVI_PUT_2FOTO_SESIJA = 39;
	public const int SAVE_GAME_DIJALOG_SA_CLOUDOM = 40;
	public const int UNLOCK_NOW = 41;
	public const int LOAD_GAME_DIJALOG_SA_CLOUDOM = 42;
	public const int BUBBLES_DIJALOG = 43;
	public const int DIJALOG_PRVI_PUT_POSLE_FOTO_SHOOTING = 44;
	public const int DIJALOG_PRVI_DNEVNI_BONUS = 45;
	public const int UNESI_KOD_GAME = 46;
	public const int MOJ_KOD_DIALOG = 47;
	public const int ZAKLJUCANA_KOLEKCIJA_KODOM = 48;
	/// <summary>
	/// The three farewell dialogs take the consecutive indices 49, 50 and 51.
	/// </summary>
	public const int FAREWELL_DIJALOG_TUTORIAL = 49;
	public const int FAREWELL_DIJALOG_SECOND = 50;
	public const int FAREWELL_DIJALOG_THIRD = 51;
	/// <summary>
	/// This is the highest index listed. An added dialog that takes the next free index would be
	/// 53.
	/// </summary>
	public const int NIJE_PROSLO_7_DANA = 52;
}
