/// <summary>
/// A puzzle: it can be finished with enough normal pieces, or with enough special ones.
/// </summary>
public class PuzzleInfo
{
    public RewardItemElem m_NormalItem = new RewardItemElem();
    public RewardItemElem m_SpecialItem = new RewardItemElem();
    public uint m_CompleteTime = 0;
}
