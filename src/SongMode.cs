/// <summary>
/// Lists the song play modes, with None as the zero default.
/// </summary>
public enum SongMode
{
    None,
    Taiko,
    Tradition,
    Osu,
    Dance,
}
