/// <summary>
/// One spend reward tier: a target amount and an already-got flag.
/// </summary>
public class SpendRewardInfo
{
    public uint m_nTarget;
    public bool m_bAlreadyGet;
}
