/*
 * Writable global state: two role-switch flags and an id starting empty.
 */
using UnityEngine;

public class ThirdPlatformFlag
{

    // 第三方平台 是否切换角色
    public static bool s_bSwitchPlayer;
    public static bool s_bSwitchPlayer_VN;

    // 第三方平台ID
    public static string s_PUID = string.Empty;
}
