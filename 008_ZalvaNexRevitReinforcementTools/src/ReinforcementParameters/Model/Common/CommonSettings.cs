namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common
{
    /// <summary>Settings shared by every wall reinforcement tool.</summary>
    public class CommonSettings
    {
        public bool RemoveInserts;
        public bool OpenEdgeSet;
        public bool PerimEdgeSet;
        public bool DoorSet;
        public bool IsSolidInView;
        public bool IsUnobscured;
        public double MinimalRebarLength;
        public double MinCover;
        public string Partition;
    }
}
