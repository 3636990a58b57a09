/*
 * A static open flag and the shared list of puzzles.
 */
using System.Collections.Generic;

public class PuzzleData
{
    public static bool m_PuzzleOpen = false;
    public static List<PuzzleInfo> m_PuzzleList = new List<PuzzleInfo>();
}
