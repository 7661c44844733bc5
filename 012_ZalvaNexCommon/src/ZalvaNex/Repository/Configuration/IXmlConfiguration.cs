namespace ZalvaNex.Repository.Configuration
{
    /// <summary>
    /// A named configuration kept as an XML file.
    /// </summary>
    public interface IXmlConfiguration
    {
        string GUID { get; set; }

        string ConfigurationName { get; set; }

        /// <summary>
        /// Writes the configuration into the folder given, or into its own folder when the path is
        /// empty.
        /// </summary>
        void Persist(string path);
    }
}
