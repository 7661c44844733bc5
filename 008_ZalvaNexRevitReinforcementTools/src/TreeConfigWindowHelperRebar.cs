using System;
using System.Collections;
using System.Windows;
using ZalvaNex.CommonControls.UI.TreeConfiguration;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

/// <summary>
/// Gives the reinforcement settings windows the dictionaries of their combo boxes: for each
/// setting that takes a type or partition of the document, under the setting's name (or its
/// owner's type name and its name), the list that RebarBarCollector fills before the window
/// opens. The window's settings page reads a list when its tab shows. The U/O-stirrups and ties
/// are made in the stirrup/tie style, so their hooks are of that style.
/// </summary>
public static class TreeConfigWindowHelperRebar
{
    private static readonly Func<IEnumerable> BarTypes = () => OptionProvider.RebarBarTypes;
    private static readonly Func<IEnumerable> StirrupHookTypes = () => OptionProvider.StirrupTieHookTypes;
    private static readonly Func<IEnumerable> CoverTypes = () => OptionProvider.Covers;
    private static readonly Func<IEnumerable> Partitions = () => OptionProvider.Partitions;

    public static void SetWallTemplateDictionaries(TreeConfigMainWindow window)
    {
        window.Resources.MergedDictionaries.Add(new ResourceDictionary
        {
            ["RebarBarType"] = BarTypes,
            ["FabricSheetItemInConfigVM.RebarBarType"] = (Func<IEnumerable>)(() => OptionProvider.FabricSheetTypes),
            ["RebarStartHookType"] = StirrupHookTypes,
            ["RebarHookType"] = StirrupHookTypes,
            ["CommonSettings.ExteriorCover"] = CoverTypes,
            ["CommonSettings.InteriorCover"] = CoverTypes,
            ["CommonSettings.OtherCover"] = CoverTypes,
            ["Partition"] = Partitions
        });
    }

    public static void SetColumnTemplateDictionaries(TreeConfigMainWindow window)
    {
        window.Resources.MergedDictionaries.Add(new ResourceDictionary
        {
            ["RebarBarType"] = BarTypes,
            ["StartHookType"] = StirrupHookTypes,
            ["EndHookType"] = StirrupHookTypes,
            ["Partition"] = Partitions
        });
    }
}
