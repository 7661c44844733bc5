using System.Collections.Generic;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common
{
    /// <summary>
    /// The bar items of one side, in their order.
    /// </summary>
    public class SideSettings<T>
    {
        public List<T> Items = new List<T>();
    }
}
