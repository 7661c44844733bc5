using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// View model of a tree window: the nodes in the order they are shown. Subclasses fill them.
    /// </summary>
    public class TreeWindowVM
    {
        public ObservableCollectionEx<TreeViewNodeProvider> TreeNodes { get; } = new ObservableCollectionEx<TreeViewNodeProvider>();
    }
}
