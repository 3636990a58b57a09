/*
 * Holds a spend reward activity's open flag, its reward tiers and the spent total.
 */
using System.Collections.Generic;

public class SpendRewardActivity
{
    public bool m_ActivityOpen = false;
    public List<SpendRewardInfo> m_ListSpendInfo = new List<SpendRewardInfo>();
    public uint m_nSpendGrandTotal = 0;
}
