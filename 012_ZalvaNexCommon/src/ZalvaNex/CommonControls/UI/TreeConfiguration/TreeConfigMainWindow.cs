using Ac.Gui.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.ElementExtentions;

namespace ZalvaNex.CommonControls.UI.TreeConfiguration
{
    /// <summary>
    /// The tree-configuration window: the configurations (an editable list whose text is the name
    /// for Save As and Rename), the visible nodes of the bound view model on the left, the selected
    /// node's tabs on the right, each drawn by the template whose key is the tab's TAG (else by
    /// TreeConfigSettingsPage), and the buttons.
    /// </summary>
    public class TreeConfigMainWindow : Window
    {
        // No text search: a typed name (an existing one too) leaves the shown configuration current.
        public ComboBox cbConfigurations = new ComboBox { IsEditable = true, IsTextSearchEnabled = false, MinWidth = 250, Margin = new Thickness(4) };
        public DockPanel FirstRowDockPlaceholder = new DockPanel();
        public ListBox listBox = new ListBox { DisplayMemberPath = "Name", MinWidth = 200 };
        public TabControl tc = new TabControl { DisplayMemberPath = "DisplayName" };
        public Button btSaveA = new Button { Content = "Save", Margin = new Thickness(4) };
        public Button btSaveAsA = new Button { Content = "Save As", Margin = new Thickness(4) };
        public Button btRenameA = new Button { Content = "Rename", Margin = new Thickness(4) };
        public Button btDeleteA = new Button { Content = "Delete", Margin = new Thickness(4) };
        public Button buttonHelp = new Button { Content = "?", Margin = new Thickness(4) };
        public Button buttonOk = new Button { Content = "OK", Margin = new Thickness(4) };
        public Button buttonCancel = new Button { Content = "Cancel", Margin = new Thickness(4), IsCancel = true };

        public TreeConfigMainWindow()
        {
            var top = new DockPanel();
            var configButtons = new StackPanel { Orientation = Orientation.Horizontal };
            configButtons.Children.Add(cbConfigurations);
            configButtons.Children.Add(btSaveA);
            configButtons.Children.Add(btSaveAsA);
            configButtons.Children.Add(btRenameA);
            configButtons.Children.Add(btDeleteA);
            DockPanel.SetDock(configButtons, Dock.Top);
            top.Children.Add(configButtons);
            top.Children.Add(FirstRowDockPlaceholder);

            var bottom = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            bottom.Children.Add(buttonHelp);
            bottom.Children.Add(buttonOk);
            bottom.Children.Add(buttonCancel);

            var root = new DockPanel();
            DockPanel.SetDock(top, Dock.Top);
            DockPanel.SetDock(bottom, Dock.Bottom);
            DockPanel.SetDock(listBox, Dock.Left);
            root.Children.Add(top);
            root.Children.Add(bottom);
            root.Children.Add(listBox);
            root.Children.Add(tc);
            Content = root;

            tc.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("SelectedItem.TabsProvider") { Source = listBox });
            tc.ContentTemplateSelector = new TagTemplateSelector(this);
            buttonHelp.Click += (s, e) =>
            {
                // As ConfigAppDomain.ShowHelp: an address that can't be opened leaves the window as it is.
                try
                {
                    HttpLinkLauncher.OpenLink(HelpUrl);
                }
                catch (System.Exception)
                {
                }
            };
        }

        /// <summary>
        /// The document the window edits configurations for.
        /// </summary>
        public DocumentContainer DocHolder { get; set; }

        public string HelpUrl { get; set; }

        public TreeWindowVM Nodes { get; private set; }

        /// <summary>
        /// Shows the nodes of the given view model and selects the first one.
        /// </summary>
        public void BindCurrentConfig(TreeWindowVM vm)
        {
            Nodes = vm;
            DataContext = vm;
            listBox.ItemsSource = vm?.TreeNodes;
            if (vm != null)
            {
                // Only the nodes whose IsVisible is set, also when it changes.
                listBox.Items.Filter = x => ((TreeViewNodeProvider)x).IsVisible;
                if (!listBox.Items.LiveFilteringProperties.Contains("IsVisible"))
                {
                    listBox.Items.LiveFilteringProperties.Add("IsVisible");
                }
                listBox.Items.IsLiveFiltering = true;
            }
            if (listBox.Items.Count > 0)
            {
                listBox.SelectedIndex = 0;
            }
        }

        private class TagTemplateSelector : DataTemplateSelector
        {
            private readonly FrameworkElement _owner;

            /// <summary>
            /// The page that shows and edits a tab without a template of its own.
            /// </summary>
            private readonly DataTemplate _settingsPage = new DataTemplate { VisualTree = new FrameworkElementFactory(typeof(TreeConfigSettingsPage)) };

            public TagTemplateSelector(FrameworkElement owner)
            {
                _owner = owner;
            }

            public override DataTemplate SelectTemplate(object item, DependencyObject container)
            {
                var tag = (item as Classes.Interfaces.ITreeViewTabProvider)?.TAG;
                return (tag == null ? null : _owner.TryFindResource(tag) as DataTemplate) ?? _settingsPage;
            }
        }
    }
}
