/*
 * Plain data holder whose fields start at false, zero, an empty partition and empty cover choices.
 */
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common
{
    /// <summary>
    /// Settings shared by every wall reinforcement tool: sets, minimal lengths, partition, view flags and covers.
    /// </summary>
    public class CommonSettings
    {
        public bool RemoveInserts;
        public bool OpenEdgeSet;
        public bool PerimEdgeSet;
        public bool DoorSet;
        public bool OpenDiagonalSet;
        public bool PerimDiagonalSet;
        public bool OpenStirrupSet;
        public bool PerimStirrupSet;
        public bool IsSolidInView;
        public bool IsUnobscured;
        /// <summary>
        /// The three cover choices below sit beside the numeric MinCover; this class does not link
        /// them.
        /// </summary>
        public bool UseModelCovers;
        public double MinimalRebarLength;
        public double MinimalDistanceBetweenBars;
        public double MinCover;
        public string Partition = "";
        /// <summary>
        /// Each cover holds a PersistModel choice of the kind GetRebarCovers produces: the cover
        /// type's element id as text, plus its name.
        /// </summary>
        public PersistModel ExteriorCover = new PersistModel();
        public PersistModel InteriorCover = new PersistModel();
        public PersistModel OtherCover = new PersistModel();
    }
}
