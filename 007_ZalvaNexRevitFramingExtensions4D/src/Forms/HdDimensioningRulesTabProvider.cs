/*
 * Supplies the steel dimensioning rules tab. The caption and side image are set in the
 * constructor, and RefreshTabImages composes the inner image name from two steel flags of the
 * settings passed in.
 */
using System.Windows;

using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;

using Ac.Mui;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    public class HdDimensioningRulesTabProvider : TreeViewTabProviderBase
    {
        public HdDimensioningRulesTabProvider()
        {
            TAG = "HDDimensioningRules";

            DisplayName = "Dimensioning Rules";
            TabOutterImage = @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\HDDimensioningRulesSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            // A failure while reading settings is swallowed and keeps the previous TabInnerImage.
            try
            {
                string tabInnerImage = "HDDimensioningRules";

                // TL is always appended, so the shortest name is HDDimensioningRulesTL.png; with
                // both flags set it becomes HDDimensioningRulesTLTDSL.png.
                tabInnerImage += "TL";

                if (settings.HostedOnlyTotalDimensionSteel)
                {
                    tabInnerImage += "TD";
                }

                if (settings.HostedLinesInGeometryArePrioritySteel)
                {
                    tabInnerImage += "SL";
                }

                tabInnerImage += ".png";                

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + tabInnerImage;
            }
            catch { }
        }
    }
}
