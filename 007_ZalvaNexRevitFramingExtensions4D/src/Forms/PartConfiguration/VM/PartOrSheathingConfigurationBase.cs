using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Utilities.SerializationUtils;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// A named part or sheathing configuration, kept as "GUID.xml" in its configurations folder.
    /// </summary>
    public abstract class PartOrSheathingConfigurationBase<T> : INotifyPropertyChanged, IXmlConfiguration, IXmlConfigurationWithPersistance<T>
        where T : PartOrSheathingConfigurationBase<T>
    {
        private string _guid = Guid.NewGuid().ToString();
        private string _configurationName = "";

        public string GUID
        {
            get => _guid;
            set => Set(ref _guid, value);
        }

        public string ConfigurationName
        {
            get => _configurationName;
            set => Set(ref _configurationName, value);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The folder of this kind of configuration.
        /// </summary>
        protected abstract string GetDefaultPath();

        public void Persist(string path)
        {
            var folder = string.IsNullOrEmpty(path) ? GetDefaultPath() : path;
            Directory.CreateDirectory(folder);
            using (var writer = new StreamWriter(Path.Combine(folder, GUID + ".xml")))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, this);
            }
        }

        public T Copy()
        {
            return (T)Serializer.CopyXml(this);
        }

        protected void Set<TValue>(ref TValue field, TValue value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
