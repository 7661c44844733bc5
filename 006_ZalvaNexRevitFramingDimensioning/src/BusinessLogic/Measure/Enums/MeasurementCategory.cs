namespace ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure.Enums
{
    /// <summary>
    /// How the measured member runs: level, plumb, or sloped (as rafters and braces).
    /// </summary>
    public enum MeasurementCategory
    {
        Horizontal,
        Vertical,
        Sloped
    }
}
