using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.Repository.Common;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration
{
    /// <summary>
    /// The part or the sheathing configurations of the configurations folder (T is
    /// PartConfigurationVM or SheathingConfigurationVM).
    /// </summary>
    public class PartOrSheathingConfigurationVmRepository<T> : GenericRepository<T>
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        /// <summary>
        /// An empty folder starts with a default configuration, written there and read back.
        /// </summary>
        public PartOrSheathingConfigurationVmRepository() : base(true)
        {
            if (!Configurations.Any())
            {
                new T { ConfigurationName = "Default Configuration" }.Persist("");
                ReLoad();
            }
        }

        public override string GetPath()
        {
            return typeof(T) == typeof(SheathingConfigurationVM)
                ? GLOBAL_PARAMETERS.GetSplitSheathingPartsConfigPath()
                : GLOBAL_PARAMETERS.GetSplitPartsConfigPath();
        }

        /// <summary>
        /// Each configuration read gets its captions, and a sheathing one the document's division
        /// profiles.
        /// </summary>
        protected override IEnumerable<DeserializedObjectFromFile<T>> OnAllConfigurationsWasReadFromRepository(IEnumerable<DeserializedObjectFromFile<T>> configs)
        {
            var list = configs.ToList();
            list.ForEach(x => ModifySingePartOrSheathingConfigurationVmRepository<T>.OnDeserializedFillNeededData(x.Item));
            return list;
        }

        /// <summary>
        /// Captions are not saved: each part configuration read gets them again.
        /// </summary>
        public static void FilllConfigurationsDataAfterReadFromDisk(List<DeserializedObjectFromFile<T>> configs)
        {
            foreach (var config in configs)
            {
                (config.Item as PartConfigurationVM)?.InitDisplayAttributes();
            }
        }

        /// <summary>
        /// Offers the document's division profiles to both sheathing layers; a layer keeps its
        /// profile when the document has it (same unique id), else it takes the last entry, the
        /// "-- None --" one.
        /// </summary>
        public static void FillNeededData(List<SerializedType> profiles, List<ElementType> profileTypes, SheathingConfigurationVM configuration)
        {
            foreach (var layer in new[] { configuration.SheatingLayoutSettings.InnerSheathing, configuration.SheatingLayoutSettings.OuterSheathing })
            {
                layer.DivisionProfiles = profiles;
                layer.DivisionProfile = profiles.FirstOrDefault(x => x.TypeUID == layer.DivisionProfile?.TypeUID) ?? profiles.LastOrDefault();
            }
        }
    }
}
