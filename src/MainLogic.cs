using System.Collections;

public class MainLogic
{
    public static bool FirstEnterWorld = true;

    /// <summary>
    /// The guide being played, and where to come back to after it (null: nowhere).
    /// </summary>
    public static ModeGuideBase s_CurGuide = null;
    public static GuideSwitchInfo s_GuideSwitchInfo = null;

    /// <summary>
    /// Hides the calling window and makes the mode's guide the current one, with where to come back
    /// to; a mode with no guide changes nothing.
    /// </summary>
    public static IEnumerator SwitchToGuide(SongMode mode, bool bComeBack, GuideSwitchInfo switchInfo)
    {
        ModeGuideBase guide = ModeGuideFactory.Create(mode);
        if (guide == null)
        {
            yield break;
        }
        UIMgr.HideUI(switchInfo.m_UIID);
        // 界面关闭后再进入引导
        yield return null;
        s_GuideSwitchInfo = bComeBack ? switchInfo : null;
        s_CurGuide = guide;
    }

    /// <summary>
    /// Encodes the message and hands its id and body to the server.
    /// </summary>
    public static void SendMsg(GameMsgBase msg)
    {
        NetWriteBuffer buffer = new NetWriteBuffer();
        if (msg.doEncode(buffer))
        {
            GameServer.Receive(msg.m_nMsgID, buffer.ToArray());
        }
    }
}
