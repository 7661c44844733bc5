namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors
{
    /// <summary>
    /// How a wall meets another at one of its ends: in line (Simple), or at an L corner, either running on to the
    /// corner (L) or stopping at the other wall's face (B), with its exterior face on the outer or the inner side.
    /// </summary>
    public enum WallConnectionType
    {
        Simple,
        LOuter,
        LInner,
        BOuter,
        BInner,
    }
}
