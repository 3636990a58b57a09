/// <summary>
/// Plain role attributes; the two name strings start empty rather than null.
/// </summary>
public class PlayerAttr
{
    public ushort Level;
    public uint RoleID;
    public string RoleName = string.Empty;
    public bool IsBoy;
    public int CurLineID;
    public string CurLineName = string.Empty;
    public bool EnableAudition;
    public bool HasFirstReCharge;
}
