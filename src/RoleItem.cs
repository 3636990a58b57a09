/*
 * Answers lookups on a role's item list by item id: either the summed count of every matching
 * entry or the first matching entry.
 */
using System.Collections.Generic;

public class RoleItem
{
    public List<CItemBase> m_Items = new List<CItemBase>();

    public uint GetItemTotalCount(ushort itemID)
    {
        uint count = 0;
        foreach (CItemBase item in m_Items)
        {
            if (item.m_nItemID == itemID)
            {
                count += item.Count;
            }
        }
        return count;
    }

    public CItemBase GetItemByType(ushort itemType)
    {
        // Gives null when no entry matches.
        return m_Items.Find(item => item.m_nItemID == itemType);
    }
}
