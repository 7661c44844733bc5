namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main
{
    /// <summary>
    /// Spacing of main bars.
    /// </summary>
    public class MainBarLength
    {
        public double Step;
    }
}
