/// <summary>
/// One reward tier: the target to reach and whether it was already claimed.
/// </summary>
public class ChargeRewardInfo
{
    public uint m_nTarget;
    public bool m_bAlreadyGet;
}
