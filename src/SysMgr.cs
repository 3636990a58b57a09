/*
 * Lists the switchable functions and keeps their on or off states in a static dictionary, beside
 * two separate recharge flags. GetFunctionState reads a function with no entry as off, so only
 * functions explicitly stored as true report on.
 */
using System.Collections.Generic;

public enum FunctionSwitch
{
    LBS,
    Recharge,
    LuckyDraw,
    HideForIos,
}

namespace StaticData
{
    /// <summary>
    /// The game functions the server switches on or off.
    /// </summary>
    public class SysMgr
    {
        public static Dictionary<FunctionSwitch, bool> m_FunctionState = new Dictionary<FunctionSwitch, bool>();
        public static bool m_FirstRechargeOpen = false;
        public static bool m_RechargeOpen = false;

        public static bool GetFunctionState(FunctionSwitch function)
        {
            bool state;
            return m_FunctionState.TryGetValue(function, out state) && state;
        }
    }
}
