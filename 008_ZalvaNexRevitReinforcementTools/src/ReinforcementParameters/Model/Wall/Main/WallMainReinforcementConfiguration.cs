namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Main
{
    /// <summary>
    /// Main mesh of a wall, external and internal face.
    /// </summary>
    public class WallMainReinforcementConfiguration
    {
        public LayerMainBarSettings ExternalLayerMainBarSettings = new LayerMainBarSettings();
        public LayerMainBarSettings InternalLayerMainBarSettings = new LayerMainBarSettings();
    }
}
