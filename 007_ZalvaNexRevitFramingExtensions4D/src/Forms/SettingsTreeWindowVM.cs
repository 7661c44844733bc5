using System.ComponentModel;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// A settings dialog's tree: groups of tabs whose pictures follow the settings. Each tab that
    /// declares a RefreshTabImages taking these settings redraws its pictures on every change,
    /// as PartOrSheathingConfigurationTreeWindowVM does.
    /// </summary>
    public abstract class SettingsTreeWindowVM<TSettings> : TreeWindowVM where TSettings : class
    {
        protected SettingsTreeWindowVM(TSettings settings)
        {
            Settings = settings;
            if (settings is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += (sender, e) => RefreshTabImages();
            }
        }

        public TSettings Settings { get; }

        /// <summary>Adds a group of tabs showing the settings.</summary>
        protected void AddNode(string name, string tag, params TreeViewTabProviderBase[] tabs)
        {
            foreach (var tab in tabs)
            {
                tab.Data = Settings;
            }
            TreeNodes.Add(new TreeViewNodeProvider(name, new ObservableCollectionEx<ITreeViewTabProvider>(tabs), tag) { Data = Settings });
        }

        public void RefreshTabImages()
        {
            foreach (var node in TreeNodes)
            {
                foreach (var tab in node.TabsProvider)
                {
                    var method = tab.GetType().GetMethod("RefreshTabImages", new[] { typeof(TSettings) });
                    method?.Invoke(tab, new object[] { Settings });
                }
            }
        }
    }
}
