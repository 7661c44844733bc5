namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    /// <summary>
    /// Where the dimension lines of a shop drawing are placed around the element.
    /// </summary>
    public enum DimensionPositioningRules
    {
        TopLeftBottomRight,
        NamedSectionLeft,
        NoRule
    }
}
