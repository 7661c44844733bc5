namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common
{
    /// <summary>Whether doors get their own bars, for doors cut into the wall outline and for door openings.</summary>
    public class DoorCommonSettings
    {
        public bool CreatePerimeterDoorRebar;
        public bool CreateOpeningDoorRebar;
    }
}
