using System.Collections.Generic;
using System.IO;

/// <summary>
/// The magic lantern's data, read from MagicLamp.bytes: the star dust's name ("StarDust" and the
/// name) and the pieces (index, atlas, icon, name), tab-separated.
/// </summary>
public class LanternData
{
    public static string m_StarDustName = string.Empty;
    private static Dictionary<int, LanternPieceInfo> s_Pieces = new Dictionary<int, LanternPieceInfo>();

    static LanternData()
    {
        foreach (string line in File.ReadAllLines(GlobalValue.s_StaDataDir + GlobalValue.s_SDLanternInfo))
        {
            string[] cols = line.Split('\t');
            if (cols[0] == "StarDust")
            {
                m_StarDustName = cols[1];
            }
            else if (!line.StartsWith("#"))
            {
                LanternPieceInfo info = new LanternPieceInfo();
                info.m_PieceAtlasName = cols[1];
                info.m_PieceIconName = cols[2];
                info.m_PieceName = cols[3];
                s_Pieces[int.Parse(cols[0])] = info;
            }
        }
    }

    public static LanternPieceInfo GetPieceInfoByIndex(int index)
    {
        LanternPieceInfo info;
        s_Pieces.TryGetValue(index, out info);
        return info;
    }
}
