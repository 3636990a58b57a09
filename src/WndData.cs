/// <summary>
/// What a window is shown with.
/// </summary>
public class WndData
{
    public object ExData = null;
}
