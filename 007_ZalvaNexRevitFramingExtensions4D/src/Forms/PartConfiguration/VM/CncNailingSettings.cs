namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// CNC nailing of the sheathing, shown on the CNC nailing tab.
    /// </summary>
    public class CncNailingSettings
    {
    }
}
