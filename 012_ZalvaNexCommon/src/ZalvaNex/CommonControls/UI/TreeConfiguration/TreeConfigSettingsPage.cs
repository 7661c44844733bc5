using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using ZalvaNex.Utilities.SerializationUtils;

namespace ZalvaNex.CommonControls.UI.TreeConfiguration
{
    /// <summary>
    /// The page of a tab that has no template of its own: the tab's pictures, then one row per
    /// setting of its Data and of the model Data wraps (a read-only Model), labelled with the
    /// setting's name. A bool is a CheckBox, an enum a ComboBox of its values, text and numbers a
    /// TextBox; a setting whose choices the window's resources give (a Func&lt;IEnumerable&gt; under
    /// "OwnerType.Name" or "Name") is a ComboBox of them; a nested object is a group of its rows
    /// and a list one group per item. Read-only and unsaved ([XmlIgnore]) members, Visibility,
    /// commands, pictures and events are no rows. A get-only command is a button; a list of
    /// settings that have no command gets an Add button and a Remove button in each item's group.
    /// After a button the page is drawn again from the same Data.
    /// </summary>
    public class TreeConfigSettingsPage : ScrollViewer
    {
        public TreeConfigSettingsPage()
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            DataContextChanged += (s, e) => Redraw();
        }

        private void Redraw()
        {
            Content = NewPage((DataContext as ITreeViewTabProvider)?.Data);
        }

        private StackPanel NewPage(object data)
        {
            var pictures = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (var path in new[] { "TabInnerImage", "TabOutterImage" })
            {
                var picture = new Image { MaxHeight = 300, Margin = new Thickness(4) };
                picture.SetBinding(Image.SourceProperty, path);
                pictures.Children.Add(picture);
            }
            var page = new StackPanel { Margin = new Thickness(4) };
            page.Children.Add(pictures);
            AddRows(page, data);
            return page;
        }

        /// <summary>
        /// The rows of the settings, then those of the model they wrap that they do not show under
        /// the same name themselves.
        /// </summary>
        private void AddRows(Panel panel, object settings)
        {
            var shown = new HashSet<string>();
            var commands = settings?.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => typeof(ICommand).IsAssignableFrom(x.PropertyType) && !x.CanWrite).ToList();
            if (commands?.Count > 0)
            {
                var buttons = new StackPanel { Orientation = Orientation.Horizontal };
                commands.ForEach(x => buttons.Children.Add(NewButton(x.Name, (ICommand)x.GetValue(settings), null)));
                panel.Children.Add(buttons);
            }
            for (var owner = settings; owner != null; owner = WrappedModel(owner))
            {
                var members = owner.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(x => x.GetGetMethod() != null && x.GetSetMethod() != null && x.GetIndexParameters().Length == 0)
                    .Cast<MemberInfo>()
                    .Concat(owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(x => !x.IsInitOnly));
                foreach (var member in members)
                {
                    var type = (member as PropertyInfo)?.PropertyType ?? ((FieldInfo)member).FieldType;
                    if (type != typeof(Visibility) && !typeof(ICommand).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
                        && !typeof(ImageSource).IsAssignableFrom(type) && !member.Name.Contains("Image")
                        && !member.IsDefined(typeof(XmlIgnoreAttribute), true) && shown.Add(member.Name))
                    {
                        AddRow(panel, owner, member, type, commands.Count == 0);
                    }
                }
            }
        }

        /// <summary>
        /// The model that a wrapper (ModelWrapperSimple and the like) holds in a read-only Model.
        /// </summary>
        private static object WrappedModel(object settings)
        {
            var model = settings.GetType().GetProperty("Model");
            return model != null && !model.CanWrite ? model.GetValue(settings) : null;
        }

        private void AddRow(Panel panel, object owner, MemberInfo member, Type type, bool editable)
        {
            var choices = (TryFindResource(owner.GetType().Name + "." + member.Name) ?? TryFindResource(member.Name)) as Func<IEnumerable>;
            var binding = member is FieldInfo field
                ? new Binding("Value") { Source = Activator.CreateInstance(typeof(FieldValue<>).MakeGenericType(type), owner, field) }
                : new Binding(member.Name) { Source = owner };
            binding.Mode = BindingMode.TwoWay;
            FrameworkElement editor;
            if (choices != null)
            {
                // Text is written as typed, e.g. a new partition; any other setting takes a choice.
                editor = new ComboBox { ItemsSource = choices(), IsEditable = type == typeof(string) };
                editor.SetBinding(type == typeof(string) ? ComboBox.TextProperty : Selector.SelectedItemProperty, binding);
            }
            else if (type == typeof(bool))
            {
                editor = new CheckBox();
                editor.SetBinding(ToggleButton.IsCheckedProperty, binding);
            }
            else if (type.IsEnum)
            {
                editor = new ComboBox { ItemsSource = Enum.GetValues(type) };
                editor.SetBinding(Selector.SelectedItemProperty, binding);
            }
            else if (type == typeof(string) || type.IsPrimitive || type == typeof(decimal))
            {
                editor = new TextBox();
                editor.SetBinding(TextBox.TextProperty, binding);
            }
            else
            {
                var value = member is FieldInfo f ? f.GetValue(owner) : ((PropertyInfo)member).GetValue(owner);
                var items = value as IEnumerable ?? new[] { value };
                var list = editable && type.IsGenericType ? value as IList : null;
                var number = 0;
                foreach (var item in items)
                {
                    AddGroup(panel, value is IEnumerable ? member.Name + " " + ++number : member.Name, item,
                        list == null ? null : NewButton("Remove", null, () => list.Remove(item)));
                }
                if (list != null)
                {
                    // A copy of the last item, else a new one, as the lists with commands add.
                    panel.Children.Add(NewButton("Add", null, () => list.Add(list.Count > 0
                        ? Serializer.CopyXml(list[list.Count - 1]) : Activator.CreateInstance(type.GetGenericArguments()[0]))));
                }
                return;
            }
            var row = new DockPanel { Margin = new Thickness(2) };
            var label = new TextBlock { Text = member.Name, Width = 220, VerticalAlignment = VerticalAlignment.Center };
            DockPanel.SetDock(label, Dock.Left);
            row.Children.Add(label);
            row.Children.Add(editor);
            panel.Children.Add(row);
        }

        /// <summary>
        /// A group of the object's rows, left out when it has none.
        /// </summary>
        private void AddGroup(Panel panel, string name, object settings, UIElement remove = null)
        {
            var rows = new StackPanel();
            AddRows(rows, settings);
            if (remove != null)
            {
                rows.Children.Add(remove);
            }
            if (rows.Children.Count > 0)
            {
                panel.Children.Add(new GroupBox { Header = name, Content = rows, Margin = new Thickness(2) });
            }
        }

        /// <summary>
        /// A button that runs the command (enabled by its CanExecute), else the action, and then
        /// draws the page again: a command runs after Click, so the page is drawn after it.
        /// </summary>
        private Button NewButton(string name, ICommand command, Action action)
        {
            var button = new Button { Content = name, Command = command, Margin = new Thickness(2), HorizontalAlignment = HorizontalAlignment.Left };
            button.Click += (s, e) =>
            {
                action?.Invoke();
                Dispatcher.BeginInvoke(new Action(Redraw));
            };
            return button;
        }

        /// <summary>
        /// A public field as a property that a binding can edit.
        /// </summary>
        private class FieldValue<T>
        {
            private readonly object _owner;
            private readonly FieldInfo _field;

            public FieldValue(object owner, FieldInfo field)
            {
                _owner = owner;
                _field = field;
            }

            public T Value
            {
                get { return (T)_field.GetValue(_owner); }
                set { _field.SetValue(_owner, value); }
            }
        }
    }
}
