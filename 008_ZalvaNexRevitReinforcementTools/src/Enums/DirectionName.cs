namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Edge sides.
    /// </summary>
    public enum DirectionName
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined,
        /// <summary>
        /// Up.
        /// </summary>
        Up,
        /// <summary>
        /// Down.
        /// </summary>
        Down,
        /// <summary>
        /// Left.
        /// </summary>
        Left,
        /// <summary>
        /// Right.
        /// </summary>
        Right,
        /// <summary>
        /// SouthWest.
        /// </summary>
        SouthWest,
        /// <summary>
        /// NorthWest.
        /// </summary>
        NorthWest,
        /// <summary>
        /// NorthEast.
        /// </summary>
        NorthEast,
        /// <summary>
        /// SouthEast.
        /// </summary>
        SouthEast,
    }
}
