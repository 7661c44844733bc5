using Ac.Mui;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;
using ZalvaNex.Revit.ReinforcementTools.View.Column;

namespace ZalvaNex.Revit.ReinforcementTools.View.Beam
{
    /// <summary>
    /// Settings tree of a beam configuration: covers, main rebar and stirrups, each page bound to
    /// its section of the configuration.
    /// </summary>
    public class BeamReinforcementViewVm : TreeWindowVM
    {
        public BeamReinforcementViewVm(BeamReinforcementConfig config)
        {
            TreeNodes.Add(ColumnReinforcementViewVm.Node(Localization.GetString("labelCovers", "Covers"), "BeamCoversTab", config.BeamCovers));
            TreeNodes.Add(ColumnReinforcementViewVm.Node("Main rebar", "BeamMainBarTab", config.MainBarConfig));
            TreeNodes.Add(ColumnReinforcementViewVm.Node("Stirrups", "BeamStirrupTab", config.StirrupBarConfig));
        }
    }
}
