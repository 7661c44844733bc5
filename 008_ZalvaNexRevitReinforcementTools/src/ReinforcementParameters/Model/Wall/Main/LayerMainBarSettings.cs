using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main
{
    /// <summary>
    /// Main bars of one face of the wall: the outer direction, the cover and the two directions.
    /// </summary>
    public class LayerMainBarSettings
    {
        public MajorRebar MajorBar;
        public double Cover;
        public MainBarSettings VerticalBarSettings = new MainBarSettings();
        public MainBarSettings HorizontalBarSettings = new MainBarSettings();
    }
}
