/*
 * Supplies the standard cuts tab with a fixed caption and side image. RefreshTabImages builds the
 * inner image name from the positioning rule, followed by the cut-joining flags.
 */
using System.Windows;

using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;


namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    public class StandartCutsTabProvider : TreeViewTabProviderBase
    {
        public StandartCutsTabProvider() 
        {
            TAG = "StandartCuts";

            DisplayName = "StandardCuts";
            TabOutterImage = @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\StandartCutsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            // Any exception while reading settings is swallowed and the previous image is kept.
            try
            {
                string tabInnerImage = "StandartCuts";

                // As in the Openings tab, only NamedSectionLeft adds TL and NoRule adds NS; other
                // rules add nothing.
                if (settings.PositioningRule == DimensionPositioningRules.NamedSectionLeft)
                {
                    tabInnerImage += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NoRule)
                {
                    tabInnerImage += "NS";
                }

                // The combined flag wins over JoinStandartCuts, so with both set the suffix is
                // JALL; for example NoRule with only JoinStandartCuts gives StandartCutsNSJ.png.
                if (settings.JoinStandartAndNonStandartCuts)
                {
                    tabInnerImage += "JALL";
                }
                else if (settings.JoinStandartCuts)
                {
                    tabInnerImage += "J";
                }

                tabInnerImage += ".png";

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + tabInnerImage;
            }
            catch { }
        }
    }
}
