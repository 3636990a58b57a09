public class ModeGuideFactory
{
    /// <summary>
    /// The guide of that mode, or null where the mode has none.
    /// </summary>
    public static ModeGuideBase Create(SongMode mode)
    {
        switch (mode)
        {
            case SongMode.Taiko:
            case SongMode.Tradition:
            case SongMode.Osu:
            case SongMode.Dance:
                return new ModeGuideBase(mode);
            default:
                return null;
        }
    }
}
