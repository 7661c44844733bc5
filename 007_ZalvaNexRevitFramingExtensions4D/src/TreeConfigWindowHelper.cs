/*
 * Loads XAML resource dictionaries from the add-in assembly by pack URI and merges them into a
 * tree configuration window, so templates and styles in those files resolve there.
 * SetTemplateDictionaries merges twelve file-based dictionaries in a fixed order. It then merges
 * one dictionary built in code that maps a setting key to a function returning its choices.
 * SetTrussNumberingTemplateDictionaries merges only the truss member mark templates. Each call
 * adds new dictionary instances, so calling either method twice on the same window merges the same
 * files again.
 */
using ZalvaNex.CommonControls.UI.TreeConfiguration;
using System;
using System.Collections;
using System.Windows;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration;

public static class TreeConfigWindowHelper
{
   
    public static void SetTemplateDictionaries(TreeConfigMainWindow window)
    {

        var comboBoxDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Forms\Dictionaries\ComboBox.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var headerTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Forms\Dictionaries\HeaderTemplates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var templateResourceDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Forms\SmartAssemblies\Templates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var configTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Forms\SmartAssemblies\ConfigTemplates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var tabTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Forms\PartConfiguration\View\TabTemplates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var smartDetailsTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Forms\SmartDetails\View\TabTemplates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var framingDimensionConfigTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Classes\WorkShop\FramingDimensionConfig\Templates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var customJoinTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Classes\Joins\CustomFramingJoins\ViewModel\CustomJoinVmTabTemplates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var hipValleyConfigTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Classes\Roof\HipValley\HipValleyConfigVmTabTemplates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var framingDimTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Forms\FramingDimensioning\UI\Resources\TemplateResources\TabTemplates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var markingConfigDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Classes\CNC\MarkingConfig\Templates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var numberingSetupTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"Classes\Mark\NumberingSetup\View\NumberingSetupTabTemplates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        var trussMemberMarkTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"TrussRT\TrussMemberMark\View\TrussMemberMarkTabTemplates.xaml",
                UriKind.RelativeOrAbsolute)
        };

        // WPF searches merged dictionaries from the last added to the first, so a key defined
        // twice resolves to the later dictionary. Reordering these lines can change which template
        // or style a window picks up.
        window.Resources.MergedDictionaries.Add(comboBoxDictionary);
        window.Resources.MergedDictionaries.Add(headerTemplatesDictionary);

        window.Resources.MergedDictionaries.Add(templateResourceDictionary);
        window.Resources.MergedDictionaries.Add(configTemplatesDictionary);
        window.Resources.MergedDictionaries.Add(tabTemplatesDictionary);
        window.Resources.MergedDictionaries.Add(smartDetailsTemplatesDictionary);
        window.Resources.MergedDictionaries.Add(framingDimensionConfigTemplatesDictionary);
        window.Resources.MergedDictionaries.Add(customJoinTemplatesDictionary);
        window.Resources.MergedDictionaries.Add(hipValleyConfigTemplatesDictionary);
        window.Resources.MergedDictionaries.Add(framingDimTemplatesDictionary);
        window.Resources.MergedDictionaries.Add(markingConfigDictionary);
        window.Resources.MergedDictionaries.Add(numberingSetupTemplatesDictionary);

        // The choices that the settings page offers for a setting, under "OwnerType.Name".
        window.Resources.MergedDictionaries.Add(new ResourceDictionary
        {
            ["SheathingLayerLayout.DivisionProfile"] = (Func<IEnumerable>)ModifySingePartOrSheathingConfigurationVmRepository<SheathingConfigurationVM>.GetDivisionProfileChoices
        });

    }

    /// <summary>
    /// Merges the truss member mark templates without the twelve general dictionaries, for windows
    /// that need only truss numbering templates.
    /// </summary>
    public static void SetTrussNumberingTemplateDictionaries(TreeConfigMainWindow window)
    {
        var trussMemberMarkTemplatesDictionary = new ResourceDictionary()
        {
            Source = new Uri(
                @"pack://application:,,,/ZalvaNex.Revit.FramingExtensions4D;component\" +
                @"TrussRT\TrussMemberMark\View\TrussMemberMarkTabTemplates.xaml",
                UriKind.RelativeOrAbsolute)
        };



        window.Resources.MergedDictionaries.Add(trussMemberMarkTemplatesDictionary);
    }
}
