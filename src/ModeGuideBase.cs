/// <summary>
/// Keeps the song mode given at construction, readable but not settable.
/// </summary>
public class ModeGuideBase
{
    private SongMode m_Mode;
    public SongMode Mode
    {
        get { return m_Mode; }
    }

    public ModeGuideBase(SongMode mode)
    {
        m_Mode = mode;
    }
}
