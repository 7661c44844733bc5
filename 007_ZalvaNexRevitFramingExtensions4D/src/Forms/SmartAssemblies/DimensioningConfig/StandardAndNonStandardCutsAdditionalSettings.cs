/*
 * Groups dimension flags for standard and non-standard cuts, each a CutsAdditionalSettings with
 * horizontal and vertical flags that default to true; the outer method re-enables every flag in
 * both groups and reports whether any changed.
 */
namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.DimensioningConfig
{
    public class StandardAndNonStandardCutsAdditionalSettings
    {
        public CutsAdditionalSettings Standard { get; set; } = new CutsAdditionalSettings();
        public CutsAdditionalSettings NonStandard { get; set; } = new CutsAdditionalSettings();

        public bool PositioningRuleChangedToTopLeftBottomRight()
        {
            bool ruleChanged = Standard.PositioningRuleChangedToTopLeftBottomRight();
            // Compound |= rather than || so NonStandard is always reset, even when Standard has
            // already reported a change.
            ruleChanged |= NonStandard.PositioningRuleChangedToTopLeftBottomRight();
            return ruleChanged;
        }
    }

    public class CutsAdditionalSettings
    {
        public bool CreateHorizontalDimensions { get; set; } = true;
        public bool CreateVerticalDimensions { get; set; } = true;

        /// <summary>
        /// Example: horizontal false and vertical true ends with both true and returns true; if
        /// both are already true, nothing changes and it returns false.
        /// </summary>
        public bool PositioningRuleChangedToTopLeftBottomRight()
        {
            bool ruleChanged = false;
            if (!CreateHorizontalDimensions)
            {
                ruleChanged = true;
                CreateHorizontalDimensions = true;
            }
            if (!CreateVerticalDimensions)
            {
                ruleChanged = true;
                CreateVerticalDimensions = true;
            }
            return ruleChanged;
        }
    }
}
