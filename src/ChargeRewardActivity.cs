/*
 * Recharge reward state: an open flag, the reward tiers and the running total.
 */
using System.Collections.Generic;

public class ChargeRewardActivity
{
    public bool m_ActivityOpen = false;
    public List<ChargeRewardInfo> m_ListRewardInfo = new List<ChargeRewardInfo>();
    public uint m_nChargeGrandTotal = 0;
}
