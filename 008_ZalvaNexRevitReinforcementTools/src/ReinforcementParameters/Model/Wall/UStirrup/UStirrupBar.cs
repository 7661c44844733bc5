using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup
{
    /// <summary>
    /// Bar type and start hook of U-stirrups.
    /// </summary>
    public class UStirrupBar
    {
        public PersistModel RebarBarType = new PersistModel();
        public PersistModel RebarStartHookType = new PersistModel();
    }
}
