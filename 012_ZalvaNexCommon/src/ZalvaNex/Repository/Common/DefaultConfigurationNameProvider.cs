using System.IO;

namespace ZalvaNex.Repository.Common
{
    /// <summary>
    /// Name of the configuration that a repository's folder offers first. With a folder, the name
    /// is kept in a text file there, which the repository (reading the XML files) doesn't take for
    /// a configuration, so every repository of the folder offers it; without one, in memory only.
    /// </summary>
    public class DefaultConfigurationNameProvider
    {
        private string _configurationName;

        public DefaultConfigurationNameProvider() : this(string.Empty)
        {
        }

        public DefaultConfigurationNameProvider(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public string ConfigurationName
        {
            get { return File.Exists(FileName) ? File.ReadAllText(FileName) : _configurationName; }
            set
            {
                _configurationName = value;
                if (Directory.Exists(Path))
                {
                    File.WriteAllText(FileName, value ?? string.Empty);
                }
            }
        }

        private string FileName => string.IsNullOrEmpty(Path) ? null : System.IO.Path.Combine(Path, "DefaultConfigurationName.txt");
    }
}
