/*
 * Repository for editing a single part or sheathing configuration held in a
 * PartOrSheathingConfiguration, instead of one loaded from a folder of files. The constructor uses
 * the runtime type T to choose the paneling or sheathing item and its config folder path. It seeds
 * the configuration list with that one item and fills derived data through
 * OnDeserializedFillNeededData. Saving takes two steps: the first save marks the configuration as
 * an instance by appending "Instance" to its GUID. A later save of that instance writes a copy
 * onto the stored original and persists it.
 */
using System.Collections.Generic;
using System.Linq;
using ZalvaNex.Repository.Common;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Utilities;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Parts.Split.Strategies;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration
{
    /// <summary>
    /// T must be a class with a parameterless constructor that implements the XML configuration
    /// interfaces; the constructor branches only on SheathingConfigurationVM and
    /// PartConfigurationVM.
    /// </summary>
    public class ModifySingePartOrSheathingConfigurationVmRepository<T> : GenericRepository<T>
        where T : class, IXmlConfiguration, IXmlConfigurationWithPersistance<T>, new()
    {
        /// <summary>
        /// Folder of configuration files for the chosen kind, assigned in the constructor from
        /// GLOBAL_PARAMETERS according to T and returned by GetPath.
        /// </summary>
        private readonly string _pathToConfigs;

        public ModifySingePartOrSheathingConfigurationVmRepository(PartOrSheathingConfiguration psc) : base(false)
        {
            var item = default(T);

            // The two type checks exclude each other, so at most one branch runs; the dynamic cast
            // lets the concrete configuration be assigned to T, with the conversion checked at run
            // time.
            if (typeof(T) == typeof(SheathingConfigurationVM))
            {
                item = (dynamic)psc.SheathingConfiguration;
                _pathToConfigs = GLOBAL_PARAMETERS.GetSplitSheathingPartsConfigPath();
            }

            if (typeof(T) == typeof(PartConfigurationVM))
            {
                item = (dynamic)psc.PanelingConfiguration;
                _pathToConfigs = GLOBAL_PARAMETERS.GetSplitPartsConfigPath();
            }

            // The name provider is bound to the chosen folder and starts with the loaded item's
            // name, which SaveConfigurationWithInstanceLogic later overwrites.
            DefaultConfigInfo = new DefaultConfigurationNameProvider(_pathToConfigs)
            {
                ConfigurationName = item.ConfigurationName
            };

            // The list starts with just this item, so it holds the configuration passed in plus
            // any added later by InsertToConfigurationsPartOrSheathing.
            _configurations = new List<DeserializedObjectFromFile<T>>
            {
                new DeserializedObjectFromFile<T>(item, string.Empty)
            };

            OnDeserializedFillNeededData(item);
        }

        /// <summary>
        /// Builds a new list from the current one plus the new item and swaps it in, so code still
        /// holding the old list instance does not see the addition; returns true in every case.
        /// </summary>
        public override bool InsertToConfigurationsPartOrSheathing(T newConfig)
        {
            var l = new List<DeserializedObjectFromFile<T>>(_configurations);
            l.Add(new DeserializedObjectFromFile<T>(newConfig, string.Empty));
            _configurations = l;

            return true;
        }

        public override bool SaveConfigurationWithInstanceLogic(T config, bool plsOnlyInstances = false)
        {
            // Trace: GUID "abc" saved first becomes "abcInstance" and nothing is written; saving
            // again strips "Instance" (every occurrence, not only the suffix) back to "abc", finds
            // that original and overwrites it.
            if (config.GUID.EndsWith("Instance"))
            {
                var guidOriginal = config.GUID.Replace("Instance", "");
                var original = Configurations.FirstOrDefault(x => x.Item.GUID == guidOriginal);

                if (original != null)
                {
                    // The copy carries the edited values but takes the original's name and GUID,
                    // so the stored entry keeps its identity.
                    var copy = config.Copy();

                    copy.ConfigurationName = original.Item.ConfigurationName;
                    copy.GUID = original.Item.GUID;

                    original.Item = copy;

                    original.Item.Persist("");

                    return true;
                }
            }
            else if (!plsOnlyInstances)
            {
                // First save of a non-instance only tags the GUID and points the default name at
                // this config; with plsOnlyInstances set, this branch is skipped and false is
                // returned.
                config.GUID = config.GUID + "Instance";
                DefaultConfigInfo.ConfigurationName = config.ConfigurationName;

                return true;
            }

            // Reached when an instance has no matching original, or when plsOnlyInstances blocks
            // tagging a non-instance.
            return false;
        }

        /// <summary>
        /// A paneling item is wrapped in a one-item list for the after-read fill routine, and a
        /// sheathing item gets the division profile choices with null as the second argument. Any
        /// exception thrown inside is caught and dropped, so the caller carries on.
        /// </summary>
        public static void OnDeserializedFillNeededData(T item)
        {
            try
            {
                if (item is PartConfigurationVM panelingConfiguration)
                {
                    var allConfigs = new List<DeserializedObjectFromFile<T>>();
                    allConfigs.Add(new DeserializedObjectFromFile<T>((dynamic)panelingConfiguration, string.Empty));

                    PartOrSheathingConfigurationVmRepository<T>.FilllConfigurationsDataAfterReadFromDisk(allConfigs);
                }

                if (item is SheathingConfigurationVM sheathingConfiguration)
                {
                    PartOrSheathingConfigurationVmRepository<T>.FillNeededData(
                        GetDivisionProfileChoices(),
                        null,
                        sheathingConfiguration);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The document's division profiles, then "-- None --": the choices of a sheathing layer.
        /// </summary>
        public static List<SerializedType> GetDivisionProfileChoices()
        {
            // Profiles are read from the document in GLOBAL_SETTINGS.DocumentStatic, and each is
            // wrapped in a SerializedType.
            var divisionProfileChoices = PartSplitCalculationUtils.GetAvailableDivisionProfiles(GLOBAL_SETTINGS.DocumentStatic)
                .Select(x => new SerializedType(x))
                .ToList();

            divisionProfileChoices.Add(new SerializedType()
                { TypeName = "-- None --", TypeUID = "-1" });
            return divisionProfileChoices;
        }

        /// <summary>
        /// Returns the folder path that the constructor chose for T.
        /// </summary>
        public override string GetPath()
        {
            return _pathToConfigs;
        }
    }
}
