/*
 * What a square of SquareBlocks holds as its block or its obstacle; NONE when it holds none.
 */
public enum SquareTypes
{
	NONE,
	BLOCK,
	OBSTACLE
}
