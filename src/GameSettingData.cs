/// <summary>
/// One static flag that starts false; it has no logic.
/// </summary>
public class GameSettingData
{
    public static bool IsShowFeedback = false;  // 有新的反馈回复
}
