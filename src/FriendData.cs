using System.Collections.Generic;
using UnityEngine;

public enum FriendType
{
    FriendList,
    NearPlayerList,
}

public class NearbyPlayer
{
    public string m_strRoleName;
    public byte m_nSex;
    public uint m_nRoleID;
    public float m_fX;
    public float m_fY;
}

public class FriendData
{
    public static List<NearbyPlayer> m_nearbyPlayerList = new List<NearbyPlayer>();
    public static Vector2 m_OwnPlayerPostion;
}
