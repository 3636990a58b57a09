/*
 * Keeps the player's display settings in PlayerPrefs as integer flags and the server's option
 * values in a byte-keyed table. Each property reads or writes PlayerPrefs directly with no cached
 * copy; a missing key gives the default, which is off for three flags, on for the world-map effect
 * and 1 for cloth quality.
 */
using System.Collections.Generic;
using UnityEngine;

public enum GameSettingType
{
    AcceptInviteRoom = 1,
    LBS = 2,
}

/// <summary>
/// The player's settings: the local ones are kept on the device between runs, the server's option
/// values come with the role.
/// </summary>
public class PlayerSetting
{
    public static Dictionary<byte, byte> m_SomePlayerSetting = new Dictionary<byte, byte>();

    public static bool FixedCamera
    {
        // Any stored nonzero value reads as true, not only 1.
        get { return PlayerPrefs.GetInt("FixedCamera", 0) != 0; }
        set { PlayerPrefs.SetInt("FixedCamera", value ? 1 : 0); }
    }

    public static bool EmptyScene
    {
        get { return PlayerPrefs.GetInt("EmptyScene", 0) != 0; }
        set { PlayerPrefs.SetInt("EmptyScene", value ? 1 : 0); }
    }

    public static bool MoneyFirst
    {
        get { return PlayerPrefs.GetInt("MoneyFirst", 0) != 0; }
        set { PlayerPrefs.SetInt("MoneyFirst", value ? 1 : 0); }
    }

    public static bool ShowWorldMapSpecialEffect
    {
        get { return PlayerPrefs.GetInt("ShowWorldMapSpecialEffect", 1) != 0; }
        set { PlayerPrefs.SetInt("ShowWorldMapSpecialEffect", value ? 1 : 0); }
    }

    public static int ClothEffectLevel
    {
        get { return PlayerPrefs.GetInt("ClothEffectLevel", 1); }
        set { PlayerPrefs.SetInt("ClothEffectLevel", value); }
    }
}
