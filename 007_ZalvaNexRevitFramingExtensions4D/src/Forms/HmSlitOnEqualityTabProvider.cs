/*
 * Supplies the concrete split-on-equality tab with a fixed caption and side image.
 * RefreshTabImages selects between two inner images using the concrete SplitDimensionsOnEquality
 * flag.
 */
using System.Windows;

using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig;


namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    public class HmSlitOnEqualityTabProvider : TreeViewTabProviderBase
    {
        public HmSlitOnEqualityTabProvider()
        {
            TAG = "HMSlitOnEquality";

            DisplayName = "Split Dimensions on Equality";
            TabOutterImage = @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\Forms\Resources\Images\SM\TabSide\HMJointDimensionsSide.png";
        }

        public void RefreshTabImages(SmartAssembliesSettingsVM settings)
        {
            // A null settings or split object throws here and is swallowed.
            try
            {
                // The name prefix differs from the TAG; the result is HMJointDimensionsJ.png when
                // splitting is on, otherwise HMJointDimensions.png.
                string tabInnerImage = "HMJointDimensions";

                if (settings.HostedConcreteSplitOnEquality.SplitDimensionsOnEquality)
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
