/*
 * Extends the common wall bar row with a hook choice, a search range, lengths, spacing, offsets
 * and shape flags.
 */
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup
{
    /// <summary>
    /// Door U-stirrups: shape, spacing, offsets, covers and the range of door widths.
    /// </summary>
    public class UStirrupItemInConfig : BarItemInConfigBase
    {
        /// <summary>
        /// A PersistModel hook choice, like the entries of the hook lists RebarBarCollector builds,
        /// where None has id "-1".
        /// </summary>
        public PersistModel RebarHookType = new PersistModel();
        public double MaxSearchDist;
        public double MinSearchDist;
        public double MinLength;
        public double BarLength;
        public double Spacing;
        public double StartOffset;
        public double EndOffset;
        public double WidthForOShape;
        public PositionName WallEdge = PositionName.Top;
        /// <summary>
        /// The default is UShape, unlike the beam stirrup default of OShape; CreateOShape and
        /// WidthForOShape are separate fields.
        /// </summary>
        public BarShape BarShape = BarShape.UShape;
        public bool EqualOffsets;
        public bool CreateOShape;
    }
}
