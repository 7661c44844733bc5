namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM
{
    /// <summary>
    /// Settings of the Smart Details dialog, which its tabs refresh their pictures from.
    /// </summary>
    public class SmartDetailsConfiguration
    {
    }
}
