namespace ZalvaNex.Repository.Common
{
    /// <summary>
    /// A configuration read from a file, with the file's path (empty when it lives only in memory).
    /// </summary>
    public class DeserializedObjectFromFile<T>
    {
        public DeserializedObjectFromFile(T item, string path)
        {
            Item = item;
            Path = path;
        }

        public T Item { get; set; }

        public string Path { get; }
    }
}
