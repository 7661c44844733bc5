/*
 * Implements ITreeViewTabProvider for binding: each settable property, the interface's four plus a
 * group-box caption and two image names, is kept in a backing field and written through
 * BindableBase.SetProperty.
 */
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ZalvaNex.Revit.WPFStyles.Base;

namespace ZalvaNex.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A tab of the tree window with its caption, pictures and bound data; every change is notified
    /// so a shown tab follows it.
    /// </summary>
    public class TreeViewTabProviderBase : BindableBase, ITreeViewTabProvider
    {
        private string _tag;
        private string _displayName;
        /// <summary>
        /// GroupBoxDisplayName and the two image names are not part of ITreeViewTabProvider, so
        /// code holding a tab only through the interface can't reach them.
        /// </summary>
        private string _groupBoxDisplayName;
        private string _tabInnerImage;
        private string _tabOutterImage;
        private object _data;
        /// <summary>
        /// Tabs start visible, as nodes do; a hidden tab must be set to false.
        /// </summary>
        private bool _isVisible = true;

        /// <summary>
        /// Unlike the node's TAG, this one goes through SetProperty like the other properties.
        /// </summary>
        public string TAG
        {
            get { return _tag; }
            set { SetProperty(ref _tag, value); }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { SetProperty(ref _displayName, value); }
        }

        public string GroupBoxDisplayName
        {
            get { return _groupBoxDisplayName; }
            set { SetProperty(ref _groupBoxDisplayName, value); }
        }

        public string TabInnerImage
        {
            get { return _tabInnerImage; }
            set { SetProperty(ref _tabInnerImage, value); }
        }

        public string TabOutterImage
        {
            get { return _tabOutterImage; }
            set { SetProperty(ref _tabOutterImage, value); }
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
