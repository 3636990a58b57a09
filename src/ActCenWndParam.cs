/// <summary>
/// Opens the activity center on one activity, coming from a window.
/// </summary>
public class ActCenWndParam
{
    public UIFlag m_UiId;
    public int m_ActType;
}
