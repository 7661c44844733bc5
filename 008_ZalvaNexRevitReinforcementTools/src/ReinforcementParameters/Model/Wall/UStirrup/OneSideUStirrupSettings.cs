/*
 * Groups one side's creation switch with its length, cover, bar and hook parts, each created on
 * construction.
 */
namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup
{
    /// <summary>
    /// U/O-stirrups of one side.
    /// </summary>
    public class OneSideUStirrupSettings
    {
        /// <summary>
        /// The parts below are kept whether this switch is set or not.
        /// </summary>
        public bool CreateUStirrups;
        public UStirrupLength UStirrupLength = new UStirrupLength();
        public UStirrupCover UStirrupCover = new UStirrupCover();
        public UStirrupBar RebarBar = new UStirrupBar();
        public OStirrupHook OStirrupHook = new OStirrupHook();
    }
}
