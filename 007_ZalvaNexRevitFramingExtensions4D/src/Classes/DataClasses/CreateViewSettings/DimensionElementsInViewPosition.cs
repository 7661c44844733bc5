namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.CreateViewSettings
{
    /// <summary>
    /// Where elements sit in a shop-drawing view, seen from the view.
    /// </summary>
    public enum DimensionElementsInViewPosition
    {
        Front,
        Back,
        Sides
    }
}
