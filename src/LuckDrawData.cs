/// <summary>
/// One static counter starting at zero; no logic of its own.
/// </summary>
public class LuckDrawData
{
    public static int m_FreeChance = 0;     // 免费抽奖次数
}
