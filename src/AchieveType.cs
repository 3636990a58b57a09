/// <summary>
/// Four achievement categories, valued 0 to 3 in declaration order.
/// </summary>
internal enum AchieveType
{
    eNumGrow,
    eNumTech,
    eNumSocial,
    eNumOther
}
