using System;
using System.Collections.Generic;
using UnityEngine;

public class ChargeRewardInfo
{
    public uint m_nTarget;
    public bool m_bAlreadyGet;
}

public class SpendRewardInfo
{
    public uint m_nTarget;
    public bool m_bAlreadyGet;
}

/// <summary>
/// The online-time reward: m_CurIndex 0 when every reward is taken; the remaining time counts down
/// from what the server last sent.
/// </summary>
public class OnLineTimeInfo
{
    public bool m_ActivityOpen = false;
    public int m_CurIndex = 0;
    private float m_EndTime = 0;

    public float m_CurTimeRemain
    {
        get { return Math.Max(0, m_EndTime - Time.time); }
        set { m_EndTime = Time.time + value; }
    }

    public bool CanGetReward()
    {
        return m_CurTimeRemain <= 0;
    }
}

public class ChargeRewardActivity
{
    public bool m_ActivityOpen = false;
    public List<ChargeRewardInfo> m_ListRewardInfo = new List<ChargeRewardInfo>();
    public uint m_nChargeGrandTotal = 0;
}

public class SpendRewardActivity
{
    public bool m_ActivityOpen = false;
    public List<SpendRewardInfo> m_ListSpendInfo = new List<SpendRewardInfo>();
    public uint m_nSpendGrandTotal = 0;
}

/// <summary>
/// Rewards for holding enough of one item; each tier's target is an item count.
/// </summary>
public class ItemRewardActivity
{
    public bool m_ActivityOpen = false;
    public ushort m_ItemType = 0;
    public List<ChargeRewardInfo> m_ListRewardInfo = new List<ChargeRewardInfo>();
}

/// <summary>
/// The activities the server has opened.
/// </summary>
public class AllActivityData
{
    public static OnLineTimeInfo m_OnLineTimeInfo = new OnLineTimeInfo();
    public static ChargeRewardActivity m_ChargeRewardInfo = new ChargeRewardActivity();
    public static SpendRewardActivity m_SpendRewardInfo = new SpendRewardActivity();
    public static ItemRewardActivity m_ItemRewardInfo = new ItemRewardActivity();
}
