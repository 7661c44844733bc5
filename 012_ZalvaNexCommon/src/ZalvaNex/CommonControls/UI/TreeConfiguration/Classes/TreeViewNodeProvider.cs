using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A node of the tree window: its caption, icon, tag, bound data and the tabs shown for it.
    /// </summary>
    public class TreeViewNodeProvider : INotifyPropertyChanged
    {
        private string _name;
        private string _imageResourceName;
        private object _data;
        private bool _isVisible = true;

        public TreeViewNodeProvider(string name, ObservableCollectionEx<ITreeViewTabProvider> tabs, string tag)
        {
            _name = name;
            TabsProvider = tabs ?? new ObservableCollectionEx<ITreeViewTabProvider>();
            TAG = tag;
        }

        public string TAG { get; set; }

        public ObservableCollectionEx<ITreeViewTabProvider> TabsProvider { get; }

        public string Name
        {
            get { return _name; }
            set { SetValue(ref _name, value); }
        }

        public string ImageResourceName
        {
            get { return _imageResourceName; }
            set { SetValue(ref _imageResourceName, value); }
        }

        public object Data
        {
            get { return _data; }
            set { SetValue(ref _data, value); }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { SetValue(ref _isVisible, value); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void SetValue<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (Equals(field, value))
            {
                return;
            }
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
