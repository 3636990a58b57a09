/// <summary>
/// An item id with its count; plain data with no behaviour.
/// </summary>
public class CItemBase
{
    public ushort m_nItemID;
    public uint Count;
}
