namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.UStirrup
{
    /// <summary>
    /// U/O-stirrups at the ends of the vertical and the horizontal main bars.
    /// </summary>
    public class PerimeterUStirrupSettings
    {
        public bool CreatePerimeterUStirrups;
        public bool CreateVerticalOStirrups;
        public bool CreateHorizontalOStirrups;
        public OneSideUStirrupSettings VerticalPerimeterUStirrupSettings = new OneSideUStirrupSettings();
        public OneSideUStirrupSettings HorizontalPerimeterUStirrupSettings = new OneSideUStirrupSettings();
    }
}
