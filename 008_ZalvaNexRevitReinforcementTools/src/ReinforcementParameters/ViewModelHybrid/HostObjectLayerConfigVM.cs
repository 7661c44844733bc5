namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid
{
    /// <summary>The compound layer of a wall that is reinforced; by default the first core (structure) layer.</summary>
    public class HostObjectLayerConfigVM
    {
        public int? LayerIndex { get; set; }
    }
}
