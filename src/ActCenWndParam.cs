/// <summary>
/// Pairs a window flag with an activity type number; plain data with no behaviour.
/// </summary>
public class ActCenWndParam
{
    public UIFlag m_UiId;
    public int m_ActType;
}
