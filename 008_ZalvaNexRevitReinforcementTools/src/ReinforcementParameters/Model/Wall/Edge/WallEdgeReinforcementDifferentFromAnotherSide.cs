namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Edge
{
    /// <summary>
    /// Whether the bottom side differs from the top and the right side from the left.
    /// </summary>
    public class WallEdgeReinforcementDifferentFromAnotherSide
    {
        public bool NotAsTop;
        public bool NotAsLeft;
    }
}
