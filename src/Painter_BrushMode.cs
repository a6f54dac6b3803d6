/*
 * What TexturePainter does with a stroke: PAINT paints brush entities onto the face's texture,
 * DECAL is the other cursor that SetBrushMode can show.
 */
public enum Painter_BrushMode
{
	PAINT,
	DECAL
}
