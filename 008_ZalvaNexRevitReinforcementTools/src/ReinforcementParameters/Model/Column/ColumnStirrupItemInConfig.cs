using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column
{
    /// <summary>
    /// One stirrup or tie group of a column, with its offset.
    /// </summary>
    public class ColumnStirrupItemInConfig : StirrupItemInConfig
    {
        public double Offset;
    }
}
