namespace ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.ExportConfig
{
    /// <summary>
    /// Settings of the CNC export dialog, which the export tabs refresh their pictures from.
    /// </summary>
    public class AdvancedConfigVM
    {
    }
}
