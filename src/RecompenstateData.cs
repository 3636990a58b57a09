/// <summary>
/// One static flag, false at start; it has no logic.
/// </summary>
public class RecompenstateData
{
    public static bool m_IsOpen = false;    // 有补偿可领取
}
