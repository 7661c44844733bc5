namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.FramingElements
{
    public class ToolsSettings
    {
        /// <summary>Wood elements' sizes may be given by formulas.</summary>
        public bool EnableFormulasForWoodElements { get; set; }
    }
}
