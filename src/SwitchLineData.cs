/// <summary>
/// Static record of the current line's id, name and audition flag, starting at zero, empty and
/// false. SetCurrentLine replaces all three together.
/// </summary>
public class SwitchLineData
{
    public static int m_CurLineID = 0;
    public static string m_CurLineName = string.Empty;
    public static bool m_EnableAudition = false;

    public static void SetCurrentLine(int lineID, string lineName, bool enableAudition)
    {
        m_CurLineID = lineID;
        m_CurLineName = lineName;
        m_EnableAudition = enableAudition;
    }
}
