/// <summary>
/// Carries a window's extra show data to OnShowWnd; it is null by default.
/// </summary>
public class WndData
{
    public object ExData = null;
}
