namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam
{
    /// <summary>
    /// Covers of a beam or column section.
    /// </summary>
    public class BeamCover
    {
        public double Top;
        public double Bottom;
        public double Left;
        public double Right;
    }
}
