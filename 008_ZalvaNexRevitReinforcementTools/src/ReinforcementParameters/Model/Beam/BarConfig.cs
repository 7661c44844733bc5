using System.Collections.Generic;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam
{
    /// <summary>
    /// The bar items of one group with their common settings.
    /// </summary>
    public class BarConfig<T>
    {
        public List<T> Items = new List<T>();
        public BeamCommonSettings CommonSettings = new BeamCommonSettings();
    }
}
