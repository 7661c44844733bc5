namespace ZalvaNex.ElementExtentions.StorageClasses
{
    /// <summary>
    /// A value stored on an element under a key.
    /// </summary>
    public class KeyValue
    {
        public KeyValue()
        {
        }

        public KeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
