/// <summary>
/// Static fields for third-party account data, each starting as an empty string, plus an Adult
/// value starting at 0 and a callback slot starting as null.
/// </summary>
public class ThirdData
{
    public static string m_AccountId = string.Empty;
    public static string m_AccountName = string.Empty;
    public static string m_Pid = string.Empty;
    public static string m_Puid = string.Empty;
    public static string m_ServerId = string.Empty;

    // 防沉迷: 0 未认证成年；平台认证后回调
    public static int Adult = 0;
    public static Callback m_AdultCallBk = null;
}
