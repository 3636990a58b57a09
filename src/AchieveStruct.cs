/*
 * Data holders for achievements: each AchieveItemInfo is one achievement record, and
 * AchieveListInfo groups records into four category lists and a combined list alongside a total
 * count and score.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchieveItemInfo
{
    public ushort m_nID;
    public uint m_nCompleteTime;
    public uint m_nItemTotalCondition;
    public uint m_nItemCompleteCondition;
    public byte m_nStat;
}

public class AchieveListInfo
{
    public ushort m_nTotalCount = 0;
    public uint m_nTotalScore = 0;
    /// <summary>
    /// Each list starts empty rather than null, so entries can be added directly.
    /// </summary>
    public List<AchieveItemInfo> m_ListGrow = new List<AchieveItemInfo>();
    public List<AchieveItemInfo> m_ListTech = new List<AchieveItemInfo>();
    public List<AchieveItemInfo> m_ListSocial = new List<AchieveItemInfo>();
    public List<AchieveItemInfo> m_ListOther = new List<AchieveItemInfo>();
    public List<AchieveItemInfo> m_ListTotal = new List<AchieveItemInfo>();
}
