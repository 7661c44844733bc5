namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters
{
    /// <summary>Reference to a Revit type by its id and name.</summary>
    public class PersistModel
    {
        public int Id;
        public string Name;
    }
}
