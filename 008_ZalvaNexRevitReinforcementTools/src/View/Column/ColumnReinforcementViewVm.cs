/*
 * Builds the settings tree of a column configuration with one node per section. Each node holds a
 * single tab whose tag names the page and whose Data is that section of the configuration. The
 * beam tree builds its nodes through the same Node method.
 */
using Ac.Mui;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;
using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.Revit.ReinforcementTools.View.Column
{
    /// <summary>
    /// Settings tree of a column configuration: covers, main rebar, stirrups and corbels, each page
    /// bound to its section of the configuration.
    /// </summary>
    public class ColumnReinforcementViewVm : TreeWindowVM
    {
        public ColumnReinforcementViewVm(ColumnReinforcementConfig config)
        {
            // Only the covers label goes through Localization. The other three node names are
            // fixed English strings.
            TreeNodes.Add(Node(Localization.GetString("labelCovers", "Covers"), "ColumnCoversTab", config.ColumnCovers));
            TreeNodes.Add(Node("Main rebar", "ColumnMainBarTab", config.MainBarConfig));
            TreeNodes.Add(Node("Stirrups", "ColumnStirrupTab", config.StirrupBarConfig));
            TreeNodes.Add(Node("Corbels", "ColumnCorbelTab", config.CorbelBarConfig));
        }

        /// <summary>
        /// The same tag and data object are set on the node and on its only tab, and the tab's name
        /// equals the node's name.
        /// </summary>
        internal static TreeViewNodeProvider Node(string name, string tag, object data)
        {
            return new TreeViewNodeProvider(name,
                new ObservableCollectionEx<ITreeViewTabProvider> { new TreeWindowTabs(name, tag) { Data = data } }, tag)
            {
                Data = data
            };
        }
    }
}
