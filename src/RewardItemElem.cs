/// <summary>
/// One reward line: item id, count and validity time.
/// </summary>
public class RewardItemElem
{
    public ushort m_nItemID;
    public ushort m_nCount;
    public int m_nMatune;
}
