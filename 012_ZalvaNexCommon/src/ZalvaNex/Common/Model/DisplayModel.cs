namespace ZalvaNex.Common.Model
{
    /// <summary>
    /// An item shown in a list: its id and its display name.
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
