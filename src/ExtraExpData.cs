/// <summary>
/// A single static flag, false by default, with no logic.
/// </summary>
public class ExtraExpData
{
    public static bool m_ExtraExpOpen = false;  // 双倍经验
}
