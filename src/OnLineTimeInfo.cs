using System;
using UnityEngine;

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
