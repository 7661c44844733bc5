using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Additional
{
    /// <summary>
    /// One row of additional bars.
    /// </summary>
    public class AdditionalBarItemInConfig : BarItemInConfigBase
    {

    }
}
