public enum ItemCloth_Type
{
    ItemCloth_Type_Cap,
    ItemCloth_Type_Facial_Content,
    ItemCloth_Type_Shoulders,
    ItemCloth_Type_Wing,
    ItemCloth_Type_LeftHand,
    ItemCloth_Type_RightHand,
    ItemCloth_Type_Wrist,
    ItemCloth_Type_Hip,
    ItemCloth_Type_Socks,
}

/// <summary>
/// Numbers that the item data shows as items: experience and the three currencies.
/// </summary>
public enum ItemNumerical_Type
{
    EXP,
    MCoin,
    MBCoin,
    Money,
}

public enum ItemClass_Type
{
    Cloth = 1,
    Expandable = 2,
    Numerical = 3,
}
