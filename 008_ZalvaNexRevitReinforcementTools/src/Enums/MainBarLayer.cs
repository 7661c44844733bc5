namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// External rebar layer.
    /// </summary>
    public enum MainBarLayer
    {
        /// <summary>
        /// Internal.
        /// </summary>
        Internal,
        /// <summary>
        /// External.
        /// </summary>
        External,
    }
}
