using System;
using Autodesk.Revit.UI;
using ZalvaNex.CommonControls.UI.TreeConfiguration;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Configuration;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Repository.Repositories.Implementations;

namespace ZalvaNex.Revit.FramingExtensions4D.Commands
{
    /// <summary>
    /// Shows a settings tree in the suite's tree window, with the framing tools' templates.
    /// </summary>
    internal static class TreeConfigDialog
    {
        /// <summary>Shows the tree of one settings object.</summary>
        public static Result Show(TreeWindowVM tree, string caption)
        {
            var window = NewWindow(caption);
            window.BindCurrentConfig(tree);
            return window.ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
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
