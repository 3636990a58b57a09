/// <summary>
/// An amount paired with the currency it is paid in.
/// </summary>
public class RewardMoneyElem
{
    public Money_Type m_nCurrencyType;
    public uint m_nAmount;
}
