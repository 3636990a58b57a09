using System.Collections.Generic;
using System.IO;

namespace StaticData
{
    /// <summary>
    /// The song modes' data, read once from modelinfo.bytes: a tab-separated line a mode (id, name,
    /// choose-music icon); lines starting with '#' are comments.
    /// </summary>
    public class ModelDataMgr
    {
        private static Dictionary<byte, CModelInfo> s_Models = null;

        public static CModelInfo GetModelByID(byte modeID)
        {
            if (s_Models == null)
            {
                s_Models = new Dictionary<byte, CModelInfo>();
                foreach (string line in File.ReadAllLines(GlobalValue.s_StaDataDir + "modelinfo.bytes"))
                {
                    if (!line.StartsWith("#"))
                    {
                        string[] cols = line.Split('\t');
                        CModelInfo info = new CModelInfo();
                        info.m_nModeID = byte.Parse(cols[0]);
                        info.m_strChooseMusicIcon = cols[2];
                        s_Models[info.m_nModeID] = info;
                    }
                }
            }
            CModelInfo model;
            s_Models.TryGetValue(modeID, out model);
            return model;
        }
    }
}
