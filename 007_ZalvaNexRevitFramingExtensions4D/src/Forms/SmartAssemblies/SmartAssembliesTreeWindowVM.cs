using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    /// <summary>
    /// The tree of the Smart Assemblies dimensioning settings dialog.
    /// </summary>
    public class SmartAssembliesTreeWindowVM : SettingsTreeWindowVM<SmartAssembliesSettingsVM>
    {
        public SmartAssembliesTreeWindowVM(SmartAssembliesSettingsVM settings) : base(settings)
        {
            AddNode(FramingLocalizationUtils.GetString("treeSmartAssembliesHostedSteel", "Hosted Steel Details"), "HD",
                new HdCommonDimensioningInViewTabProvider(), new HdDimensioningRulesTabProvider(), new HdSlitOnEqualityTabProvider());
            AddNode(FramingLocalizationUtils.GetString("treeSmartAssembliesHostedConcrete", "Hosted Concrete Details"), "HM",
                new HmCommonDimensioningInViewTabProvider(), new HmDimensioningRulesTabProvider(), new HmSlitOnEqualityTabProvider());
            AddNode(FramingLocalizationUtils.GetString("treeSmartAssembliesMainElement", "Main Element"), "ME", new MeSlitOnEqualityTabProvider());
            AddNode(FramingLocalizationUtils.GetString("treeSmartAssembliesRebars", "Rebars"), "Rebars", new RebarSplitOnEqualityTabProvider());
            AddNode(FramingLocalizationUtils.GetString("treeSmartAssembliesOpeningsAndCuts", "Openings and Cuts"), "OpeningsAndCuts",
                new OpeningsTabProvider(), new StandartCutsTabProvider());
            AddNode(FramingLocalizationUtils.GetString("globalCaptionSmartDimensions", "Smart Dimensions"), "SmartDimensioning", new SmartDimensioningTabProvider());
            RefreshTabImages();
        }
    }
}
