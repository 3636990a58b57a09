using System.Collections.Generic;

/// <summary>
/// A puzzle: it can be finished with enough normal pieces, or with enough special ones.
/// </summary>
public class PuzzleInfo
{
    public RewardItemElem m_NormalItem = new RewardItemElem();
    public RewardItemElem m_SpecialItem = new RewardItemElem();
    public uint m_CompleteTime = 0;
}

public class PuzzleData
{
    public static bool m_PuzzleOpen = false;
    public static List<PuzzleInfo> m_PuzzleList = new List<PuzzleInfo>();
}
