// Vrsta predmeta koji se otkljucava na nivou (LevelElement); ItemsControllScript po njoj bira ikonicu.
public enum TypeOfDressElement
{
	RoomDecor,
	Food
}
