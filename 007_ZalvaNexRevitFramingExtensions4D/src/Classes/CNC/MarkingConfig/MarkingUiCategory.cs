namespace ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// The marking tabs of the CNC marking configuration, one per kind of marked member.
    /// </summary>
    public enum MarkingUiCategory
    {
        Frame,
        Studs,
        Plates,
        Details,
        CltPanels,
        Module
    }
}
