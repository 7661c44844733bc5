namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Model
{
    /// <summary>
    /// Further settings of a top or bottom plate.
    /// </summary>
    public class PlateAdditionalSettings
    {
    }
}
