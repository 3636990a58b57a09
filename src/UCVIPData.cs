/// <summary>
/// Lazily made single instance holding UCVIPLevel, 0 at start; getInstance creates it on its first
/// call.
/// </summary>
public class UCVIPData
{
    private static UCVIPData s_Instance = null;

    public int UCVIPLevel = 0;

    public static UCVIPData getInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new UCVIPData();
        }
        return s_Instance;
    }
}
