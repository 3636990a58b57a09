using System.Collections.Generic;

/// <summary>
/// Rewards for holding enough of one item; each tier's target is an item count.
/// </summary>
public class ItemRewardActivity
{
    public bool m_ActivityOpen = false;
    public ushort m_ItemType = 0;
    public List<ChargeRewardInfo> m_ListRewardInfo = new List<ChargeRewardInfo>();
}
