namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Common
{
    /// <summary>
    /// Whether doors cut into the perimeter and doors inside the wall get their own door reinforcement.
    /// </summary>
    public class DoorCommonSettings
    {
        public bool CreatePerimeterDoorRebar;
        public bool CreateOpeningDoorRebar;
    }
}
