/*
 * Pairs a block SquareTypes value with an obstacle one, with no behaviour.
 */
using UnityEngine;

public class SquareBlocks
{
    public SquareTypes block;
    public SquareTypes obstacle;
}
