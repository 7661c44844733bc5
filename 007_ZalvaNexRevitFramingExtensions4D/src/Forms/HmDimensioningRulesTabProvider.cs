/*
 * Supplies the concrete dimensioning rules tab. It sets the caption and side image once, and
 * RefreshTabImages chooses the inner image from a single concrete total-dimension flag.
 */
using System.Windows;

using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;

using Ac.Mui;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    public class HmDimensioningRulesTabProvider : TreeViewTabProviderBase
    {
        public HmDimensioningRulesTabProvider()
        {
            TAG = "HMDimensioningRules";

            DisplayName = "Dimensioning Rules";
            TabOutterImage = @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\HMDimensioningRulesSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            // Errors while reading settings are silently ignored, keeping the last image.
            try
            {
                string tabInnerImage = "HMDimensioningRules";

                // TL is always present, so the only two results are HMDimensioningRulesTL.png and,
                // with the flag set, HMDimensioningRulesTLTD.png.
                tabInnerImage += "TL";

                if (settings.HostedOnlyTotalDimensionConrete)
                {
                    tabInnerImage += "TD";
                }

                tabInnerImage += ".png";

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + tabInnerImage;
            }
            catch { }
        }
    }
}
