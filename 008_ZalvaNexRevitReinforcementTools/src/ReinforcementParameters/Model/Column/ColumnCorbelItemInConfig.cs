using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column
{
    /// <summary>
    /// One row of corbel bars: the bar kind, count, offsets and leg lengths.
    /// </summary>
    public class ColumnCorbelItemInConfig
    {
        public PersistModel RebarBarType = new PersistModel();
        public RowPosition RowPos = RowPosition.Bar1;
        public int Count = 2;
        public double FOffset;
        public double BOffset;
        public double LOffset;
        public double ROffset;
        public double StartOffset;
        public double EndOffset;
        public double L1;
        public double L2;
    }
}
