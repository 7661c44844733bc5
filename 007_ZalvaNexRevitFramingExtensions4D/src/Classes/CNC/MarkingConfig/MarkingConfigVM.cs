namespace ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// Settings of the CNC marking dialog, which the marking tabs refresh their pictures from.
    /// </summary>
    public class MarkingConfigVM
    {
    }
}
