using System.Collections.Generic;
using System.IO;

/// <summary>
/// The game's texts, read once from systemtip.txt: one "key=text" a line. A text's {1}, {2}...
/// are filled from the arguments of the same index.
/// </summary>
public class SystemTips
{
    private static Dictionary<string, string> s_Tips = null;

    public static string GetTipsContent(string key, params string[] args)
    {
        if (s_Tips == null)
        {
            s_Tips = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(GlobalValue.s_StaDataDir + GlobalValue.s_SDSystemTip))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    s_Tips[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
        }

        string content;
        if (!s_Tips.TryGetValue(key, out content))
        {
            // Unknown keys show as themselves, so a missing text is seen rather than hidden.
            return key;
        }
        for (int i = 0; i < args.Length; ++i)
        {
            content = content.Replace("{" + i + "}", args[i]);
        }
        return content;
    }
}
