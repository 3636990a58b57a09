/// <summary>
/// Holds only the role id from another player's card.
/// </summary>
public class PlayerCardInfo
{
    public uint m_nRoleID;
}
