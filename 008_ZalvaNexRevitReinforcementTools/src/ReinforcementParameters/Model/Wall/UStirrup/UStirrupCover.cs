/*
 * Four plain cover distances for U-stirrups, all zero until set.
 */
namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup
{
    /// <summary>
    /// Covers of U-stirrups.
    /// </summary>
    public class UStirrupCover
    {
        /// <summary>
        /// EdgeCover2 is stored apart from EdgeCover; nothing here relates the two.
        /// </summary>
        public double EdgeCover;
        public double EdgeCover2;
        public double ExternalCover;
        public double InternalCover;
    }
}
