/*
 * A shared static nearby-player list and own position; the enum's one value names that list.
 */
using System.Collections.Generic;
using UnityEngine;

public enum FriendType
{
    NearPlayerList,
}

public class FriendData
{
    public static List<NearbyPlayer> m_nearbyPlayerList = new List<NearbyPlayer>();
    public static Vector2 m_OwnPlayerPostion;
}
