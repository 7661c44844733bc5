namespace ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    /// <summary>
    /// The frame side a marking is printed or projected on.
    /// </summary>
    public enum LayoutMarkingSideEnum
    {
        Outer,
        Inner
    }
}
