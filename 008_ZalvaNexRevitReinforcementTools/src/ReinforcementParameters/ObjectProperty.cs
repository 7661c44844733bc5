namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters
{
    /// <summary>
    /// A property met in a walk over a view model: its depth, its name and its value.
    /// </summary>
    public class ObjectProperty
    {
        public int Level { get; set; }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
