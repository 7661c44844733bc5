using System.Collections.Generic;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common
{
    /// <summary>The bar items of one side.</summary>
    public class SideSettings<T>
    {
        public List<T> Items { get; set; } = new List<T>();
    }
}
