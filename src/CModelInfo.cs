/// <summary>
/// A song mode's id and its choose-music icon name; data only.
/// </summary>
public class CModelInfo
{
    public byte m_nModeID;
    public string m_strChooseMusicIcon;
}
