namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters
{
    /// <summary>
    /// Saved reference to a Revit type by its id and name; the id "-1" means none. A reference
    /// equals another of the same id and shows its name, so a settings combo box finds the saved
    /// type among the document's choices.
    /// </summary>
    public class PersistModel
    {
        public string Id = "-1";
        public string Name = "";

        public override bool Equals(object obj)
        {
            return obj is PersistModel other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
