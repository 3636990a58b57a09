using System.Collections.Generic;

public class WalfareFactory
{
    private static Dictionary<EWelfareType, IWelfare> s_Welfares = new Dictionary<EWelfareType, IWelfare>();

    /// <summary>
    /// The welfare of that type, made on first use; none past the last type.
    /// </summary>
    public static IWelfare GetWalfareByType(EWelfareType type)
    {
        IWelfare welfare = null;
        if (type < EWelfareType.WelfareTypeMax && !s_Welfares.TryGetValue(type, out welfare))
        {
            welfare = new Welfare();
            s_Welfares[type] = welfare;
        }
        return welfare;
    }
}
