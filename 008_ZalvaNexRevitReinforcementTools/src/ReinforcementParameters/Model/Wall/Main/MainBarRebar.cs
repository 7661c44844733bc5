using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main
{
    /// <summary>
    /// Bar type of main bars.
    /// </summary>
    public class MainBarRebar
    {
        public PersistModel RebarBarType = new PersistModel();
    }
}
