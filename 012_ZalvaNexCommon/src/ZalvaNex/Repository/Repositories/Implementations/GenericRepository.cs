using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZalvaNex.Repository.Common;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Utilities.SerializationUtils;

namespace ZalvaNex.Repository.Repositories.Implementations
{
    /// <summary>
    /// Configurations of one kind, kept as XML files in the folder that GetPath names. ReLoad reads
    /// every file of the folder that holds a T; a file that can't be read is skipped.
    /// </summary>
    public abstract class GenericRepository<T> where T : class, IXmlConfiguration, new()
    {
        protected List<DeserializedObjectFromFile<T>> _configurations = new List<DeserializedObjectFromFile<T>>();

        protected GenericRepository(bool init)
        {
            if (init)
            {
                Init();
            }
        }

        public IEnumerable<DeserializedObjectFromFile<T>> Configurations => _configurations;

        public IEnumerable<DeserializedObjectFromFile<T>> SetConfigurations
        {
            set { _configurations = value?.ToList() ?? new List<DeserializedObjectFromFile<T>>(); }
        }

        public DefaultConfigurationNameProvider DefaultConfigInfo { get; set; }

        public abstract string GetPath();

        public void Init()
        {
            if (DefaultConfigInfo == null)
            {
                DefaultConfigInfo = new DefaultConfigurationNameProvider(GetPath());
            }
            ReLoad();
        }

        public void ReLoad()
        {
            var read = new List<DeserializedObjectFromFile<T>>();
            var path = GetPath();
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                foreach (var file in Directory.GetFiles(path, "*.xml").OrderBy(x => x))
                {
                    if (Serializer.DeserializeXml(typeof(T), file, true, true) is T item)
                    {
                        read.Add(new DeserializedObjectFromFile<T>(item, file));
                    }
                }
            }
            _configurations = OnAllConfigurationsWasReadFromRepository(read).ToList();
        }

        protected virtual IEnumerable<DeserializedObjectFromFile<T>> OnAllConfigurationsWasReadFromRepository(IEnumerable<DeserializedObjectFromFile<T>> configs)
        {
            return configs;
        }

        /// <summary>
        /// The configuration named by DefaultConfigInfo, else the first one; null when there is none.
        /// </summary>
        public DeserializedObjectFromFile<T> GetDefaultConfig()
        {
            var name = DefaultConfigInfo?.ConfigurationName;
            return _configurations.FirstOrDefault(x => name != null && x.Item.ConfigurationName == name)
                   ?? _configurations.FirstOrDefault();
        }

        public virtual bool InsertToConfigurationsPartOrSheathing(T newConfig)
        {
            _configurations.Add(new DeserializedObjectFromFile<T>(newConfig, string.Empty));
            return true;
        }

        /// <summary>
        /// Writes the configuration into the folder and reads the folder again. A repository of
        /// files holds no instances, so with plsOnlyInstances nothing is saved; a repository with no
        /// folder holds its configurations in memory only, so nothing is written.
        /// </summary>
        public virtual bool SaveConfigurationWithInstanceLogic(T config, bool plsOnlyInstances = false)
        {
            if (plsOnlyInstances || string.IsNullOrEmpty(GetPath()))
            {
                return false;
            }
            config.Persist(GetPath());
            ReLoad();
            return true;
        }

        /// <summary>
        /// Deletes the configuration's file and drops it from the list.
        /// </summary>
        public void Delete(DeserializedObjectFromFile<T> config)
        {
            if (!string.IsNullOrEmpty(config.Path) && File.Exists(config.Path))
            {
                File.Delete(config.Path);
            }
            _configurations.Remove(config);
        }
    }
}
