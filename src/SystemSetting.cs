using System.Collections.Generic;
using System.IO;

/// <summary>
/// Local system settings, read once from SystemSetting.txt in the config folder: one "key=value"
/// a line.
/// </summary>
public class SystemSetting
{
    private static Dictionary<string, int> s_Settings = null;

    private static int GetValue(string key, int defaultValue)
    {
        if (s_Settings == null)
        {
            s_Settings = new Dictionary<string, int>();
            string path = GlobalValue.s_ConfDir + "SystemSetting.txt";
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] pair = line.Split('=');
                    int value;
                    if (pair.Length == 2 && int.TryParse(pair[1].Trim(), out value))
                    {
                        s_Settings[pair[0].Trim()] = value;
                    }
                }
            }
        }
        int result;
        return s_Settings.TryGetValue(key, out result) ? result : defaultValue;
    }

    public static bool IsLogFile()
    {
        return GetValue("LogFile", 0) != 0;
    }

    /// <summary>
    /// The cloth effect level shown for that quality, or -1 where this device does not offer it.
    /// </summary>
    public static int GetClothEffectLevel(string name)
    {
        return GetValue(name, -1);
    }
}
