/*
 * Holds horizontal and vertical opening-dimension flags, both true by default, plus a method that
 * turns any disabled flag back on and reports whether it had to.
 */
namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    public class SmartAssembliesAdditionalOpeningSettings
    {
        public bool CreateHorizontalOpeningDimensions { get; set; } = true;
        public bool CreateVerticalOpeningDimensions { get; set; } = true;
        /// <summary>
        /// Both checks always run, so one call leaves both flags true; the result is true when at
        /// least one flag was false beforehand.
        /// </summary>
        public bool PositioningRuleChangedToTopLeftBottomRight()
        {
            bool ruleChanged = false;
            if (!CreateHorizontalOpeningDimensions)
            {
                ruleChanged = true;
                CreateHorizontalOpeningDimensions = true;
            }
            if (!CreateVerticalOpeningDimensions)
            {
                ruleChanged = true;
                CreateVerticalOpeningDimensions = true;
            }
            return ruleChanged;
        }
    }
}
