using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces;

namespace ZalvaNex.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A tab of the tree window with its caption, pictures and bound data; every change is notified
    /// so a shown tab follows it.
    /// </summary>
    public class TreeViewTabProviderBase : ITreeViewTabProvider, INotifyPropertyChanged
    {
        private string _tag;
        private string _displayName;
        private string _groupBoxDisplayName;
        private string _tabInnerImage;
        private string _tabOutterImage;
        private object _data;
        private bool _isVisible = true;

        public string TAG
        {
            get { return _tag; }
            set { SetValue(ref _tag, value); }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { SetValue(ref _displayName, value); }
        }

        public string GroupBoxDisplayName
        {
            get { return _groupBoxDisplayName; }
            set { SetValue(ref _groupBoxDisplayName, value); }
        }

        public string TabInnerImage
        {
            get { return _tabInnerImage; }
            set { SetValue(ref _tabInnerImage, value); }
        }

        public string TabOutterImage
        {
            get { return _tabOutterImage; }
            set { SetValue(ref _tabOutterImage, value); }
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

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private void SetValue<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (Equals(field, value))
            {
                return;
            }
            field = value;
            OnPropertyChanged(name);
        }
    }
}
