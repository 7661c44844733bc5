using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>
    /// A settings tree node as shown: tag, caption, icon, visibility and its rule parameter tabs.
    /// </summary>
    public class NameIRuleParameterProviderExtended
    {
        public string TAG { get; set; }

        public string Name { get; set; }

        public string ImageResourceName { get; set; }

        public bool IsVisible { get; set; } = true;

        public ObservableCollectionEx<IRuleParameterExtendedProvider> RuleParamProvider { get; set; }
    }
}
