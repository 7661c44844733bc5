/*
 * Supplies the steel split-on-equality tab with a fixed caption and side image. On each
 * RefreshTabImages call it picks one of two inner images from the steel SplitDimensionsOnEquality
 * flag.
 */
using System.Windows;

using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;
using Ac.Mui;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    public class HdSlitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public HdSlitOnEqualityTabProvider()
        {
            TAG = "HDSlitOnEquality";

            DisplayName = "Split Dimensions on Equality";
            TabOutterImage = @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\HDJointDimensionsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            try
            {
                // The file prefix is HDJointDimensions rather than the TAG, giving
                // HDJointDimensionsJ.png when splitting is on and HDJointDimensions.png otherwise.
                string tabInnerImage = "HDJointDimensions";

                if (settings.HostedSteelSplitOnEquality.SplitDimensionsOnEquality)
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
