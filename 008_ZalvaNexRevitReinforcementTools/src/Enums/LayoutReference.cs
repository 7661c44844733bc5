namespace ZalvaNex.Revit.ReinforcementTools.Enums
{
    /// <summary>
    /// Layout reference.
    /// </summary>
    public enum LayoutReference
    {
        /// <summary>
        /// Edge rebar.
        /// </summary>
        EdgeRebar,
        /// <summary>
        /// Door edge.
        /// </summary>
        DoorEdge,
    }
}
