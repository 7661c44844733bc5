namespace ZalvaNex.Repository.Common
{
    /// <summary>
    /// Name of the configuration that a repository's folder offers first.
    /// </summary>
    public class DefaultConfigurationNameProvider
    {
        public DefaultConfigurationNameProvider() : this(string.Empty)
        {
        }

        public DefaultConfigurationNameProvider(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public string ConfigurationName { get; set; }
    }
}
