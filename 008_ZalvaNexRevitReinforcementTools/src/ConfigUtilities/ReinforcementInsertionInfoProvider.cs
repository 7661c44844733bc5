/*
 * Stores and loads reinforcement settings for walls, beams and columns. Each schema provider
 * builds a fixed-GUID element schema, and ReinforcementInsertionInfoProvider uses one of them to
 * read a wall's stored WallReinforcementConfiguration. The configuration managers connect a
 * repository of configurations to a tree-configuration window through a view model factory; the
 * beam manager also adds shape filtering and a prompt when a name is already taken.
 * WallReinforcementRepository reads wall configurations from a folder and writes a default one
 * when none exist. GetRepository must store the document in a static field before that default is
 * built.
 */
using ZalvaNex.Common.ValueProviders.Interfaces;
using ZalvaNex.ElementUtils.PersistanceUtils;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using System;
using Autodesk.Revit.DB;
using ZalvaNex.Repository;
using ZalvaNex.CommonControls.UI.TreeConfiguration;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Configuration;
using ZalvaNex.Common;
using ZalvaNex.ElementUtils;
using ZalvaNex.Revit.ReinforcementTools.RebarHost.Model;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.FramingExtensions4D.Frame.Layers;
using System.Collections.Generic;
using System.Linq;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;
using ZalvaNex.Repository.Common;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using ZalvaNex.Revit.ReinforcementTools.View.Beam;
using ZalvaNex.Revit.ReinforcementTools.View.Wall;
using ZalvaNex.Revit.ReinforcementTools.View;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using ZalvaNex.Common;
using ZalvaNex.Utilities.AppDomainUtils;
using Autodesk.Revit.UI;
using System.IO;
using System.IO;
using ZalvaNex.Repository;

namespace ZalvaNex.Revit.ReinforcementTools.ConfigUtilities
{
    /// <summary>
    /// Reads the WallReinforcementConfiguration stored on an element by fetching the schema from
    /// the injected provider on every call.
    /// </summary>
    public class ReinforcementInsertionInfoProvider : IValueProvider<Element, WallReinforcementConfiguration>
    {
        private IProvider<GeneralElementSchema<WallReinforcementConfiguration>> _reinforcementPersistanceSchemaProvider;

        public ReinforcementInsertionInfoProvider(
            IProvider<GeneralElementSchema<WallReinforcementConfiguration>>
                reinforcementPersistanceSchemaProvider)
        {
            _reinforcementPersistanceSchemaProvider = reinforcementPersistanceSchemaProvider;
        }

        /// <summary>
        /// With ReinforcementPersistanceSchemaProvider injected, each call builds a new schema
        /// object with the same GUID and strings, then asks it for the element's stored
        /// information.
        /// </summary>
        public WallReinforcementConfiguration Provide(Element wall)
        {
            return _reinforcementPersistanceSchemaProvider.Provide().GetInfo(wall);
        }
    }

    /// <summary>
    /// Each Provide call returns a new schema built from the same GUID and strings, so repeated
    /// calls describe identical schemas.
    /// </summary>
    public class ReinforcementPersistanceSchemaProvider : IProvider<GeneralElementSchema<WallReinforcementConfiguration>>
    {
        public GeneralElementSchema<WallReinforcementConfiguration> Provide()
        {
            return new GeneralElementSchema<WallReinforcementConfiguration>
                (new System.Guid("669AF206-D46D-49CE-981B-7CF34C3C48A9"),
                    "Tools4Revit_Inserted_Reinforcement_Info_Schema", "Entity for persisting insertion information",
                    "ReinforcementInsertionInformation");
        }
    }
    
    public class ReinforcementLinkPersistanceSchemaProvider : IProvider<GeneralElementSchema<HostObjectAttrbutesAndLayerInfo>>
    {
        public GeneralElementSchema<HostObjectAttrbutesAndLayerInfo> Provide()
        {
            return new GeneralElementSchema<HostObjectAttrbutesAndLayerInfo>
                (new System.Guid("94A6F138-80B4-4D02-B7DE-19306A7C81A7"),
                    "Tools4Revit_Reinforcement_Config_Info_Schema", "Entity for persisting insertion information",
                    "ReinforcementConfigurationInformation");
        }
    }
    public class BeamReinforcementSchemaProvider : IProvider<GeneralElementSchema<BeamReinforcementConfig>>
    {
        public GeneralElementSchema<BeamReinforcementConfig> Provide()
        {
            return new GeneralElementSchema<BeamReinforcementConfig>
                (new System.Guid("4848BB46-0BCA-49E2-9D4E-6F2EAA59AE0C"),
                    "Tools4Revit_Inserted_Reinforcement_Info_Schema", "Entity for persisting insertion information",
                    "BeamReinforcementInsertionInformation");
        }
    }
    
    /// <summary>
    /// Beam and column link schemas share the RebarHostAndConfigInfo payload type and are told
    /// apart only by their GUIDs and names.
    /// </summary>
    public class BeamLinkPersistanceSchemaProvider : IProvider<GeneralElementSchema<RebarHostAndConfigInfo>>
    {
        public GeneralElementSchema<RebarHostAndConfigInfo> Provide()
        {
            return new GeneralElementSchema<RebarHostAndConfigInfo>
            (new System.Guid("3CC70BD8-7750-47FA-84E9-AEFE10F75E57"),
                "Tools4Revit_Beam_Reinf_Config_Info_Schema", "Entity for persisting insertion information",
                "BeamReinforcementConfigurationInformation");
        }
    }
    public class ColumnReinforcementSchemaProvider : IProvider<GeneralElementSchema<ColumnReinforcementConfig>>
    {
        public GeneralElementSchema<ColumnReinforcementConfig> Provide()
        {
            return new GeneralElementSchema<ColumnReinforcementConfig>
                (new System.Guid("BC2A0D68-3C9A-4A29-9D0D-CA6128C484AF"),
                    "Tools4Revit_Inserted_Reinforcement_Info_Schema", "Entity for persisting insertion information",
                    "ColumnReinforcementInsertionInformation");
        }
    }
    
    public class ColumnLinkPersistanceSchemaProvider : IProvider<GeneralElementSchema<RebarHostAndConfigInfo>>
    {
        public GeneralElementSchema<RebarHostAndConfigInfo> Provide()
        {
            return new GeneralElementSchema<RebarHostAndConfigInfo>
            (new System.Guid("8C797D9E-24D1-4919-8BB1-13E0968E5B18"),
                "Tools4Revit_Column_Reinf_Config_Info_Schema", "Entity for persisting insertion information",
                "ColumnReinforcementConfigurationInformation");
        }
    }

    /// <summary>
    /// Looks up saved wall configurations by their GUID string.
    /// </summary>
    public class WallReinforcementConfigurationProvider
    {
        private readonly WallReinforcementRepository _configRepository;
        Dictionary<FrameLayerType, FrameConfigurationInfo> _cache =
            new Dictionary<FrameLayerType, FrameConfigurationInfo>();

        public WallReinforcementConfigurationProvider(WallReinforcementRepository configRepository)
        {
            _configRepository = configRepository;
        }

        /// <summary>
        /// Returns the first configuration whose GUID matches exactly, or null when no match
        /// exists; the result goes through CovertFromOldConfig with false before it is returned.
        /// </summary>
        public WallReinforcementConfiguration GetLinkConfig(string configGUID)
        {
            var wallReinforcementConfiguration = _configRepository.Configurations.FirstOrDefault(x => x.Item.GUID == configGUID)?.Item;
            ConfigurationUtilities.CovertFromOldConfig(wallReinforcementConfiguration, false);
            return wallReinforcementConfiguration;
        }
    }

    /// <summary>
    /// Configuration manager for beam reinforcement that builds a BeamReinforcementViewVm for each
    /// configuration shown in the tree window.
    /// </summary>
    public class BeamReinforcementConfigurationManager : GenericConfigManager<BeamReinforcementConfig, View.Beam.BeamReinforcementViewVm>
    {
        private BeamReinforcementRepository _reinfConfigRepo;
        private readonly GenericRepository<BeamReinforcementConfig> _configRepo;

        /// <summary>
        /// The same repository is stored twice: once as the general type used by CheckFileExists,
        /// and once as BeamReinforcementRepository, but only when it is that subtype.
        /// </summary>
        public BeamReinforcementConfigurationManager(TreeConfigMainWindow form, Document doc,GenericRepository<BeamReinforcementConfig> reinfConfigRepo, string activateConfiguration = "") : base(reinfConfigRepo, x=>new BeamReinforcementViewVm(x), form, doc, activateConfiguration)
        {
            _configRepo = reinfConfigRepo;
            if (reinfConfigRepo is BeamReinforcementRepository)
            {
                _reinfConfigRepo = (BeamReinforcementRepository)reinfConfigRepo;
            }
        }
        
        /// <summary>
        /// When the repository is not a BeamReinforcementRepository, no filter is applied, but the
        /// UI is still reloaded.
        /// </summary>
        public void SetFilter(SectionShape bType)
        {
            _reinfConfigRepo?.SetFilter(bType);
            ReloadUI(true);
        }

        /// <summary>
        /// Returns true only when an existing configuration already has this exact name and the
        /// dialog returns No; a name with no match, or any other dialog result, gives false.
        /// </summary>
        protected override bool CheckFileExists(string name)
        {
            if (_configRepo.Configurations.Any(x => x.Item.ConfigurationName == name))
            {
                if (Services.MessageGenerator.ShowFileExists(name) == TaskDialogResult.No)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public class WallReinforcementConfigurationManager : GenericConfigManager<WallReinforcementConfiguration, WallReinforcementTreeWindowVm>
    {
        public WallReinforcementConfigurationManager(TreeConfigMainWindow form, Document doc,GenericRepository<WallReinforcementConfiguration> reinfConfigRepo, string activateConfiguration = "") : base(reinfConfigRepo, x=>new WallReinforcementTreeWindowVm(x), form, doc, activateConfiguration)
        {
            
        }
    }
    
    /// <summary>
    /// Repository of wall configurations that lives in the wall configurations folder returned by
    /// GetPathToConfigs.
    /// </summary>
    public class WallReinforcementRepository : GenericRepository<WallReinforcementConfiguration>
    {
        protected WallReinforcementRepository() : base(false)
        {
        }

        /// <summary>
        /// Shared by every instance; ConstructDefault reads whichever document the last
        /// GetRepository call stored here.
        /// </summary>
        static Document _doc;

        /// <summary>
        /// An empty repository gets a default configuration saved and is then reloaded, so
        /// Configurations is not empty afterwards unless the save or reload fails.
        /// </summary>
        protected void CheckIfAnyAvailable()
        {
            if (!Configurations.Any())
            {
                ConstructDefault().Persist("");
                ReLoad();
            }
        }

        /// <summary>
        /// Queries the document's rebar bar, hook, fabric and cover types before creating the
        /// configuration; the returned values are discarded, and the new object gets only a name, a
        /// fresh GUID and the predefined flag.
        /// </summary>
        private WallReinforcementConfiguration ConstructDefault()
        {
            RebarBarCollector.GetRebarBarTypes(_doc);
            RebarBarCollector.GetRebarStandardHookTypes(_doc);
            RebarBarCollector.GetRebarStirrupTieHookTypes(_doc);
            RebarBarCollector.GetFabricSheetTypes(_doc);
            RebarBarCollector.GetFabricAreaTypes(_doc);
            RebarBarCollector.GetRebarCovers(_doc);
            return new WallReinforcementConfiguration() 
                { 
                    ConfigurationName = "Default Configuration"
                    ,GUID = Guid.NewGuid().ToString()
                    ,IsPedefinedConfig = true
                };
        }

        /// <summary>
        /// Order matters: the document is stored, then Init runs, then CheckIfAnyAvailable, so a
        /// default configuration can be built against this document.
        /// </summary>
        public static WallReinforcementRepository GetRepository(Document doc)
        {
            _doc = doc;

            var repo = new WallReinforcementRepository();
            repo.Init();
            repo.CheckIfAnyAvailable();
            
            return repo;
        }

        /// <summary>
        /// Passes the loaded configurations through unchanged.
        /// </summary>
        protected override IEnumerable<DeserializedObjectFromFile<WallReinforcementConfiguration>> OnAllConfigurationsWasReadFromRepository(IEnumerable<DeserializedObjectFromFile<WallReinforcementConfiguration>> configs)
        {
            return configs;
        }

        public override string GetPath()
        {
           return GetPathToConfigs();
        }

        /// <summary>
        /// Builds a "Wall Reinforcement Configurations" subfolder of the configurations folder and
        /// creates it if it is missing.
        /// </summary>
        public static string GetPathToConfigs()
        {
            string configurationPath = Path.Combine(ConfigurePathsUtils.GetConfigurationsFolderPath(""), "Wall Reinforcement Configurations");

            // If checking or creating the folder throws, the path switches to the same subfolder
            // under the application data tool folder; exceptions raised there reach the caller.
            try
            {
                if (!Directory.Exists(configurationPath))
                {
                    Directory.CreateDirectory(configurationPath);
                }
            }
            catch
            {
                configurationPath = Path.Combine(ApplicationData.GetApplicationDataAndToolFolder(), "Wall Reinforcement Configurations");
                if (!Directory.Exists(configurationPath))
                {
                    Directory.CreateDirectory(configurationPath);
                }
                return configurationPath;
            }

            return configurationPath;
        }
    }
    
    /// <summary>
    /// Repository that holds a single in-memory configuration and has no folder behind it.
    /// </summary>
    public class WallReinforcementRepositoryModifyInstance : GenericRepository<WallReinforcementConfiguration>
    {
        private WallReinforcementConfiguration _wallReinforcementConfiguration;

        public WallReinforcementRepositoryModifyInstance(WallReinforcementConfiguration instanceConfiguration) : base(false)
        {
            _wallReinforcementConfiguration = instanceConfiguration;
        }

        public static WallReinforcementRepositoryModifyInstance GetRepository(WallReinforcementConfiguration instanceConfiguration)
        {
            var repo = new WallReinforcementRepositoryModifyInstance(instanceConfiguration);
            // The configuration is wrapped with an empty file path, so it is the repository's only
            // entry.
            repo.SetConfigurations = new []{new DeserializedObjectFromFile<WallReinforcementConfiguration>(instanceConfiguration, "")};
            repo.DefaultConfigInfo = new DefaultConfigurationNameProvider();
            return repo;
        }

        /// <summary>
        /// An empty path ties this repository to no folder on disk.
        /// </summary>
        public override string GetPath()
        {
            return @"";
        }
    }
    
   
}
