/*
 * Holds one node of the tree window for binding: Name, ImageResourceName, Data and IsVisible write
 * through BindableBase.SetProperty, while TAG is a plain auto-property and TabsProvider is fixed
 * at construction, so replacing either does not go through SetProperty.
 */
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ZalvaNex.Revit.WPFStyles.Base;
using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A node of the tree window: its caption, icon, tag, bound data and the tabs shown for it.
    /// </summary>
    public class TreeViewNodeProvider : BindableBase
    {
        private string _name;
        private string _imageResourceName;
        private object _data;
        /// <summary>
        /// Nodes start visible; only setting IsVisible to false hides one.
        /// </summary>
        private bool _isVisible = true;

        public TreeViewNodeProvider(string name, ObservableCollectionEx<ITreeViewTabProvider> tabs, string tag)
        {
            _name = name;
            // A null tab collection becomes an empty one, so TabsProvider is never null and
            // callers can add tabs without a check.
            TabsProvider = tabs ?? new ObservableCollectionEx<ITreeViewTabProvider>();
            TAG = tag;
        }

        public string TAG { get; set; }

        public ObservableCollectionEx<ITreeViewTabProvider> TabsProvider { get; }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public string ImageResourceName
        {
            get { return _imageResourceName; }
            set { SetProperty(ref _imageResourceName, value); }
        }

        public object Data
        {
            get { return _data; }
            set { SetProperty(ref _data, value); }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { SetProperty(ref _isVisible, value); }
        }
    }
}
