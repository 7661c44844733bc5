namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Reinforcement Type.
    /// </summary>
    public enum ReinforcementType
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined,
        /// <summary>
        /// Edge.
        /// </summary>
        Edge,
        /// <summary>
        /// Diagonal.
        /// </summary>
        Diagonal,
        /// <summary>
        /// Main.
        /// </summary>
        Main,
        /// <summary>
        /// UStirrup.
        /// </summary>
        UStirrup,
        /// <summary>
        /// Stirrup.
        /// </summary>
        Stirrup,
    }
}
