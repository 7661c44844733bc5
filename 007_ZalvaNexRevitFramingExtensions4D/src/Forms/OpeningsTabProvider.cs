/*
 * Supplies the Openings tab, whose caption and side image are fixed. RefreshTabImages builds the
 * inner image name from three settings: the positioning rule, the join-openings flag and the
 * opening size threshold. Segments are appended in that order, so each combination maps to its own
 * image file.
 */
using System.Windows;

using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies;
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;


namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    public class OpeningsTabProvider : TreeViewTabProviderBase
    {
        public OpeningsTabProvider()
        {
            TAG = "Openings";
            
            DisplayName = "Openings";
            TabOutterImage = @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\OpeningsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                string tabInnerImage = "Openings";

                // Only NamedSectionLeft (TL) and NoRule (NS) add a segment; any other rule adds
                // nothing here.
                if (settings.PositioningRule == DimensionPositioningRules.NamedSectionLeft)
                {
                    tabInnerImage += "TL";
                }
                else if (settings.PositioningRule == DimensionPositioningRules.NoRule)
                {
                    tabInnerImage += "NS";
                }

                if (settings.JoinOpeningsInOneLine)
                {
                    tabInnerImage += "J";
                }

                // Thresholds above 4 add DO, and 4 or less add DC; for example NoRule, joined,
                // threshold 10 gives OpeningsNSJDO.png.
                if (settings.CutIsOpeningIfBiggerThen > 4)
                {
                    tabInnerImage += "DO";
                }
                else
                {
                    tabInnerImage += "DC";
                }

                tabInnerImage += ".png";

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + tabInnerImage;
            }
            catch { }
        }
    }
}
