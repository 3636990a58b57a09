/// <summary>
/// Another player's name, sex byte, role id and map position.
/// </summary>
public class NearbyPlayer
{
    public string m_strRoleName;
    public byte m_nSex;
    public uint m_nRoleID;
    public float m_fX;
    public float m_fY;
}
