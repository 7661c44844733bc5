/*
 * Holds creation switches and one OneSideUStirrupSettings per opening side.
 */
namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup
{
    /// <summary>
    /// U/O-stirrups of the four sides of an opening.
    /// </summary>
    public class OpeningUStirrupSettings
    {
        /// <summary>
        /// Each side has its own U flag and O flag. Each OneSideUStirrupSettings below also carries
        /// its own CreateUStirrups, separate from these.
        /// </summary>
        public bool CreateOpeningsUStirrups;
        public bool CreateTopOpeningUStirrups;
        public bool CreateBottomOpeningUStirrups;
        public bool CreateLeftOpeningUStirrups;
        public bool CreateRightOpeningUStirrups;
        public bool CreateTopOpeningOStirrups;
        public bool CreateBottomOpeningOStirrups;
        public bool CreateLeftOpeningOStirrups;
        public bool CreateRightOpeningOStirrups;
        /// <summary>
        /// These mirror NotAsTop and NotAsLeft of WallEdgeReinforcementDifferentFromAnotherSide,
        /// but are declared here directly instead of being inherited.
        /// </summary>
        public bool NotAsTop;
        public bool NotAsLeft;
        public OneSideUStirrupSettings TopOpeningUStirrupSettings = new OneSideUStirrupSettings();
        public OneSideUStirrupSettings BottomOpeningUStirrupSettings = new OneSideUStirrupSettings();
        public OneSideUStirrupSettings LeftOpeningUStirrupSettings = new OneSideUStirrupSettings();
        public OneSideUStirrupSettings RightOpeningUStirrupSettings = new OneSideUStirrupSettings();
    }
}
