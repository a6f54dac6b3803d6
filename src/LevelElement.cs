/// <summary>
/// Plain record of one unlockable item: unlock level, kind, name-text index and name size.
/// </summary>
public class LevelElement  {

	public int level;
	public TypeOfDressElement typeOfElement;
	public int nameOfElementIndex;
	public float sizeOfName = 1f;
}
