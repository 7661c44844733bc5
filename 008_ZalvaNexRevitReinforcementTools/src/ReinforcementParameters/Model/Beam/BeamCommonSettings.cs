namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam
{
    /// <summary>
    /// Partition and view flags of the bars of one group.
    /// </summary>
    public class BeamCommonSettings
    {
        public string Partition = "";
        public bool IsSolidInView;
        public bool IsUnobscured;
    }
}
