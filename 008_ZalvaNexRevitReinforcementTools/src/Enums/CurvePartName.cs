namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Edge part name.
    /// </summary>
    public enum CurvePartName
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined,
        /// <summary>
        /// Start.
        /// </summary>
        Start,
        /// <summary>
        /// End.
        /// </summary>
        End,
    }
}
