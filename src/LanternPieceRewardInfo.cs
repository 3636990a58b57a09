/// <summary>
/// A piece index paired with how many were rewarded.
/// </summary>
public class LanternPieceRewardInfo
{
    public int m_PieceIndex;
    public uint m_PieceCount;
}
