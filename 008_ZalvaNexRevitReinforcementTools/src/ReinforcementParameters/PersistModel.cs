namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters
{
    /// <summary>
    /// Saved reference to a Revit type by its id and name; the id "-1" means none.
    /// </summary>
    public class PersistModel
    {
        public string Id = "-1";
        public string Name = "";
    }
}
