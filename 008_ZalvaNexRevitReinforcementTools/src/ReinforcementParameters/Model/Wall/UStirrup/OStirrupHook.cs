using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup
{
    /// <summary>
    /// Hook of the closed O-stirrups.
    /// </summary>
    public class OStirrupHook
    {
        public PersistModel RebarHookType = new PersistModel();
    }
}
