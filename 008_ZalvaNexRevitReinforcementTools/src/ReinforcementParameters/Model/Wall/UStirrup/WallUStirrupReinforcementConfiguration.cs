/*
 * Groups a wall's U-stirrup settings for openings, the wall perimeter and doors; each group is
 * created with its owner, so none is null in a new configuration.
 */
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup
{
    /// <summary>
    /// U/O-stirrups of a wall: openings, perimeter and doors.
    /// </summary>
    public class WallUStirrupReinforcementConfiguration
    {
        public OpeningUStirrupSettings OpeningUStirrupSettings = new OpeningUStirrupSettings();
        public PerimeterUStirrupSettings PerimeterUStirrupSettings = new PerimeterUStirrupSettings();
        /// <summary>
        /// Doors use the generic single-list holder with U-stirrup items rather than a settings
        /// class of their own.
        /// </summary>
        public SingleSideSettings<UStirrupItemInConfig> DoorSettings = new SingleSideSettings<UStirrupItemInConfig>();
    }
}
