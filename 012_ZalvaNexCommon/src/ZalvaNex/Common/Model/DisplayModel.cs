namespace ZalvaNex.Common.Model
{
    /// <summary>
    /// An item shown in a list: the id it is stored under and the name the user sees.
    /// </summary>
    public class DisplayModel
    {
        public DisplayModel()
        {
        }

        public DisplayModel(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; set; }

        public string Name { get; set; }
    }
}
