namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.FramingElements
{
    /// <summary>
    /// The settings common to the whole frame of a wall.
    /// </summary>
    public class CommonWallFrameInfo
    {
        public ToolsSettings ToolsSettings { get; set; } = new ToolsSettings();
    }
}
