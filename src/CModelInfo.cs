/// <summary>
/// A song mode's static data.
/// </summary>
public class CModelInfo
{
    public byte m_nModeID;
    public string m_strChooseMusicIcon;
}
