/// <summary>
/// A lantern piece's atlas, icon and display name; data only.
/// </summary>
public class LanternPieceInfo
{
    public string m_PieceAtlasName;
    public string m_PieceIconName;
    public string m_PieceName;
}
