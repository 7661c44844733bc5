using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZalvaNex.CommonControls.UI.TreeConfiguration;

/// <summary>
/// Gives the reinforcement settings windows a page template for each tab key: the plainest page,
/// which shows the tab's settings object.
/// </summary>
public static class TreeConfigWindowHelperRebar
{
    private static readonly string[] WallTabs =
    {
        "WallReinforcementCommonSettingsTab", "WallReinforcementCoversTab", "WallReinforcementGroupingTab",
        "WallReinforcementExternalVerticalConfigurationTab", "WallReinforcementExternalHorizontalConfigurationTab",
        "WallReinforcementExternalCoversConfigurationTab", "WallReinforcementInternalVerticalConfigurationTab",
        "WallReinforcementInternalHorizontalConfigurationTab", "WallReinforcementInternalCoversConfigurationTab",
        "WallReinforcementOpeningEdgeConfigurationTab", "WallReinforcementPerimeterConfigurationTab",
        "WallReinforcementOpeningUStirrupConfigurationTab", "WallReinforcementPerimeterUStirrupConfigurationTab",
        "WallReinforcementUStirrupItemConfigurationTab", "WallReinforcementDoorCommonTab", "WallLConnectionTab",
        "WallAdditionalReinforcementTab", "WallAreaFabricSheetReinforcementTab"
    };

    private static readonly string[] ColumnTabs = { "ColumnCoversTab", "ColumnMainBarTab", "ColumnStirrupTab", "ColumnCorbelTab" };

    public static void SetWallTemplateDictionaries(TreeConfigMainWindow window)
    {
        window.Resources.MergedDictionaries.Add(GetTemplates(WallTabs));
    }

    public static void SetColumnTemplateDictionaries(TreeConfigMainWindow window)
    {
        window.Resources.MergedDictionaries.Add(GetTemplates(ColumnTabs));
    }

    private static ResourceDictionary GetTemplates(string[] tags)
    {
        var dictionary = new ResourceDictionary();
        foreach (var tag in tags)
        {
            var text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding("Data"));
            dictionary[tag] = new DataTemplate { VisualTree = text };
        }
        return dictionary;
    }
}
