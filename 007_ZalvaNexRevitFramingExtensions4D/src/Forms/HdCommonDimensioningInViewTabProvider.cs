/*
 * Supplies a settings tree tab for steel common dimensioning. The caption and side image are fixed
 * in the constructor. Each RefreshTabImages call rebuilds the inner image name from the steel
 * front, side and back visibility flags of the settings it is given.
 */
using System.Windows;

using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;

using Ac.Mui;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    public class HdCommonDimensioningInViewTabProvider : TreeViewTabProviderBase
    {
        public HdCommonDimensioningInViewTabProvider()
        {
            TAG = "HDCommonDimensioningInView";

            DisplayName = "Common Dimensioning In View";
            TabOutterImage = @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\HDCommonDimensioningSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            // Any exception, such as a null settings or VisibilitySteelDetails, is swallowed and
            // leaves TabInnerImage unchanged.
            try
            {
                // Letters are appended in the fixed order F, S, B, so front and back only gives
                // HDCommonDimensioningFB.png and no flags gives HDCommonDimensioning.png.
                string tabInnerImage = "HDCommonDimensioning";

                if (settings.VisibilitySteelDetails.Front)
                {
                    tabInnerImage += "F";
                }

                if (settings.VisibilitySteelDetails.Side)
                {
                    tabInnerImage += "S";
                }

                if (settings.VisibilitySteelDetails.Back)
                {
                    tabInnerImage += "B";
                }

                tabInnerImage += ".png";

                TabInnerImage = @"..\Resources\Images\SM\Tabs\" + tabInnerImage;
            }
            catch { }
        }
    }
}
