using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>Another wall joined to one end of the reinforced wall.</summary>
    public class WallConnectionInfo
    {
        /// <summary>The end of the wall at the join: 0 at the start of its HorizontalDirection, 1 at the end.</summary>
        public int ConnectedEndIndex { get; set; }

        public int ConnectToElementId { get; set; }

        public WallConnectionType ConnectionType { get; set; }

        public double ConnectedToElementWidth { get; set; }

        /// <summary>Unit direction in which the joined wall runs away from the join.</summary>
        public XYZ ConnectedToElementDirection { get; set; }
    }
}
