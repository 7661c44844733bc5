using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.Model;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View
{
    /// <summary>
    /// The modeless split-part window: the direction horizontal sheathing is laid from, and a
    /// Close button. Its data context is a SplitSingleVM.
    /// </summary>
    public class SpliSinglePartForm : Window
    {
        public SpliSinglePartForm()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            var direction = new ComboBox { ItemsSource = Enum.GetValues(typeof(HorizontalSheathingDirection)), Margin = new Thickness(4) };
            direction.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("HorizontalSheatingPlacementDirection"));
            var close = new Button { Content = Ac.Mui.Localization.GetString("labelClose", "Close"), CommandParameter = this, Margin = new Thickness(4), IsCancel = true };
            close.SetBinding(Button.CommandProperty, new Binding("CloseCommand"));
            var panel = new StackPanel();
            panel.Children.Add(direction);
            panel.Children.Add(close);
            Content = panel;
        }
    }
}
