/*
 * Builds two item lookup tables from one file, read by the static constructor on the first use of
 * the class. Each data line fills a CItemInfo stored by id; a line whose third column names a
 * numerical type is also stored under that type. Both lookups return null for an unknown key
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace StaticData
{
    /// <summary>
    /// The item data, read once from iteminfo.bytes: a tab-separated line an item (id, class,
    /// numerical type or "-", name, atlas, icon, valid time, new, intro); lines starting with '#'
    /// are comments.
    /// </summary>
    public class ItemDataMgr
    {
        private static Dictionary<ushort, CItemInfo> s_Items = new Dictionary<ushort, CItemInfo>();
        private static Dictionary<ItemNumerical_Type, CItemInfo> s_NumItems = new Dictionary<ItemNumerical_Type, CItemInfo>();

        static ItemDataMgr()
        {
            foreach (string line in File.ReadAllLines(GlobalValue.s_StaDataDir + GlobalValue.s_SDItemInfo))
            {
                // A non-comment line with fewer than nine columns, or an unparsable number or enum
                // name, throws here, and the class then fails to initialize on every later use.
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] cols = line.Split('\t');
                CItemInfo info = new CItemInfo();
                info.m_nItemID = ushort.Parse(cols[0]);
                info.m_nClassType = (ItemClass_Type)Enum.Parse(typeof(ItemClass_Type), cols[1]);
                info.m_strName = cols[3];
                info.m_strAtlas = cols[4];
                info.m_strIcon = cols[5];
                info.m_nMatune = int.Parse(cols[6]);
                info.m_bIsNew = cols[7] == "1";
                info.m_strIntro = cols[8];
                // A repeated id overwrites the earlier entry, so the last line wins; the same
                // holds for a repeated numerical type.
                s_Items[info.m_nItemID] = info;
                if (cols[2] != "-")
                {
                    s_NumItems[(ItemNumerical_Type)Enum.Parse(typeof(ItemNumerical_Type), cols[2])] = info;
                }
            }
        }

        public static CItemInfo GetByID(ushort itemID)
        {
            CItemInfo info;
            s_Items.TryGetValue(itemID, out info);
            return info;
        }

        public static CItemInfo GetByNumType(ItemNumerical_Type numType)
        {
            CItemInfo info;
            s_NumItems.TryGetValue(numType, out info);
            return info;
        }
    }
}
