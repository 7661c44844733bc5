using System;
using Autodesk.Revit.UI;
using ZalvaNex.CommonControls.UI.TreeConfiguration;
using ZalvaNex.ElementExtentions;
using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.BeamReinforcement;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Beam;
using Ac.Gui.Forms;
using Localization = Ac.Mui.Localization;
using ZalvaNex.Utilities.AppDomainUtils;
using ZalvaNex.Common.UI;

namespace ZalvaNex.Revit.ReinforcementTools.View.Beam
{
    /// <summary>
    /// Dialog of the saved beam configurations, filtered by the section shape picked above the tree.
    /// </summary>
    public static class BeamReinforcementView
    {
        public static bool? ShowForm(UIApplication uiApp, string caption)
        {
            var shower = new TMainWindow2Shower<BeamReinforcementViewVm>("8D1C9AFC-30D7-4AD3-8C05-15A1C976D1F8");
            var doc = uiApp.ActiveUIDocument.Document;
            try
            {
                // The beam settings take the bar types, stirrup/tie hooks and partitions under the
                // same names as the column settings.
                TreeConfigWindowHelperRebar.SetColumnTemplateDictionaries(shower.Form);
                RebarBarCollector.GetRebarBarTypes(doc);
                RebarBarCollector.GetRebarStirrupTieHookTypes(doc);
                RebarBarCollector.GetRebarPartitions(doc);
                shower.Form.DocHolder = new DocumentContainer(uiApp);
                shower.Form.Width = 1200;
                shower.Form.Height = 1000;
                shower.Form.HelpUrl = ConfigAppDomain.GetHelpUrl("");
                shower.Form.Title = caption;
                shower.Form.btSaveAsA.Content = Localization.GetString("labelSaveAs", "Save As");
                shower.Form.buttonOk.Content = Localization.GetString("labelSaveAndClose", "Save & Close");

                var repo = BeamReinforcementRepository.GetRepository(doc);
                var config = repo.GetDefaultConfig().Item;
                // The list opens on the default's section shape.
                repo.SetFilter(config.BType);
                var configManager = new BeamReinforcementConfigurationManager(shower.Form, doc, repo, string.Empty);
                shower.ConfigManager = configManager;

                var beamSection = new BeamSectionConfig()
                { DataContext = new BeamSectionTypeVM() { BType = config.BType } };
                shower.Form.FirstRowDockPlaceholder.Children.Add(beamSection);

                // The L and T are the shapes the main-bar creator handles first (LLeft, TInvertSym).
                // A button is checked before its handler is attached, so the open does not filter twice.
                foreach (var (button, shape) in new[] { (beamSection.button1, SectionShape.Rect), (beamSection.button2, SectionShape.LLeft),
                    (beamSection.button3, SectionShape.TInvertSym), (beamSection.button4, SectionShape.Round) })
                {
                    button.IsChecked = config.BType == shape;
                    button.Checked += (s, e) => configManager.SetFilter(shape);
                }

                ConfigurabelWindowSettingsAutomatic.BindWindowSettingsToFile(shower.Form, "BeamReinforcementParametersTree.xml");
                return shower.Form.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex);
                shower.WasAlreadyOpened = false;
            }
            return null;
        }
    }
}
