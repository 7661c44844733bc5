using System;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.UI;
using ZalvaNex.CommonControls.UI.TreeConfiguration;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Configuration;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Utilities.AppDomainUtils;

namespace ZalvaNex.Revit.FramingExtensions4D.Commands
{
    /// <summary>
    /// Shows a settings tree in the suite's tree window, with the framing tools' templates.
    /// </summary>
    internal static class TreeConfigDialog
    {
        /// <summary>
        /// Shows the tree of one settings object: the one last saved, else the given one; OK
        /// saves it.
        /// </summary>
        public static Result Show<T>(T settings, Func<T, TreeWindowVM> tree, string caption) where T : class
        {
            settings = ReadSettings(settings);
            var window = NewWindow(caption);
            window.BindCurrentConfig(tree(settings));
            // One settings object: the configuration list and its buttons have nothing to do.
            foreach (var control in new Control[] { window.cbConfigurations, window.btSaveA, window.btSaveAsA, window.btRenameA, window.btDeleteA })
            {
                control.Visibility = Visibility.Collapsed;
            }
            window.buttonOk.Click += (s, e) =>
            {
                SaveSettings(settings);
                window.DialogResult = true;
            };
            return window.ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
        }

        /// <summary>The settings of this class saved in the application-data folder, else the given ones.</summary>
        internal static T ReadSettings<T>(T settings) where T : class
        {
            return ApplicationData.DeserializeXml(typeof(T), typeof(T).Name + ".xml", true) as T ?? settings;
        }

        internal static void SaveSettings<T>(T settings)
        {
            ApplicationData.SerializeXml(settings, typeof(T).Name + ".xml");
        }

        /// <summary>Shows the repository's configurations, the selected one through its tree.</summary>
        public static Result Show<TConfig, TVm>(UIDocument uiDoc, GenericRepository<TConfig> repository, Func<TConfig, TVm> tree, string caption)
            where TConfig : class, IXmlConfiguration, new()
            where TVm : TreeWindowVM
        {
            var window = NewWindow(caption);
            new GenericConfigManager<TConfig, TVm>(repository, tree, window, uiDoc.Document, "");
            return window.ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
        }

        private static TreeConfigMainWindow NewWindow(string caption)
        {
            var window = new TreeConfigMainWindow { Title = caption };
            TreeConfigWindowHelper.SetTemplateDictionaries(window);
            return window;
        }
    }
}
