/*
 * Opens a modal window for editing column reinforcement configurations of the active Revit
 * document and returns its dialog result. ShowForm creates a shower, loads rebar, hook, partition,
 * coupler and corbel types from the document, and sets the window's size, title and button labels.
 * It then takes one of two paths. In modify mode it binds the supplied repository, hides the save,
 * rename and delete buttons, and preselects the tree node for the rebar owner. Otherwise it uses
 * the document's column repository, filtered by the default configuration's section shape, and
 * adds a rectangle/round selector whose handlers reach the configuration manager through the
 * static fields.
 */
using System;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZalvaNex.CommonControls.UI.TreeConfiguration;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.ElementExtentions;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.BeamReinforcement;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Beam;
using ZalvaNex.Revit.ReinforcementTools.Services;
using Ac.Gui.Forms;
using Ac.Mui;
using Localization = Ac.Mui.Localization;
using ZalvaNex.Utilities.AppDomainUtils;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Common.UI;

namespace ZalvaNex.Revit.ReinforcementTools.View.Column
{
    public class ColumnReinforcementView : TMainWindow2Shower<ColumnReinforcementViewVm>
    {
        #region fields

        /// <summary>
        /// ShowForm replaces this on every call, and both section-shape handlers read it, so they
        /// always act on the most recently opened window.
        /// </summary>
        private static TMainWindow2Shower<ColumnReinforcementViewVm> _shower;
        private static Document _doc;
        #endregion

        #region init

        /// <summary>
        /// Passes the same identifier string that ShowForm gives to its own shower.
        /// </summary>
        public ColumnReinforcementView() : base(
            "355B06D6-C489-42A5-89C9-29ABFBFF877F")
        {
        }

        /// <summary>
        /// Returns the dialog result, or null when setup throws. reinfConfigRepo is used only when
        /// isModify is true. If isModify is true but the repository is null, the code takes the
        /// default-repository path instead.
        /// </summary>
        public static bool? ShowForm(UIApplication uiApp, string caption,
            GenericRepository<ColumnReinforcementConfig> reinfConfigRepo = null, bool okToSave = true,
            bool isModify = false, OwnerProperty rebarOwner = OwnerProperty.NotSet)
        {
            // Clears the shared preview name so a value left over from an earlier window is not
            // shown.
            MessageGenerator.PreviewConigurationName = string.Empty;
            _shower = new TMainWindow2Shower<ColumnReinforcementViewVm>(
                "355B06D6-C489-42A5-89C9-29ABFBFF877F", okToSave);
            _doc = uiApp.ActiveUIDocument.Document;

            try
            {
                // Loads the template dictionaries and document lookups before any configuration
                // manager is created or the dialog is shown.
                TreeConfigWindowHelperRebar.SetColumnTemplateDictionaries(_shower.Form);
                RebarBarCollector.GetRebarBarTypes(uiApp.ActiveUIDocument.Document);
                RebarBarCollector.GetRebarStandardHookTypes(uiApp.ActiveUIDocument.Document);
                RebarBarCollector.GetRebarStirrupTieHookTypes(uiApp.ActiveUIDocument.Document);
                RebarBarCollector.GetRebarPartitions(uiApp.ActiveUIDocument.Document);
                RebarBarCollector.GetRebarCouplers(uiApp.ActiveUIDocument.Document);
                ElementTypesCollector.GetCorbelTypes(uiApp.ActiveUIDocument.Document);
                _shower.Form.DocHolder = new DocumentContainer(uiApp);
                _shower.Form.Width = 1200;
                _shower.Form.Height = 1000;
                _shower.Form.HelpUrl = ConfigAppDomain.GetHelpUrl("");
                _shower.Form.Title = caption;
                _shower.Form.btSaveAsA.Content = Localization.GetString("labelSaveAs", "Save As");
                _shower.Form.buttonOk.Content = Localization.GetString("labelSaveAndClose", "Save & Close");


                // Both conditions must hold; a missing repository falls back to the default path
                // below.
                if (isModify && reinfConfigRepo != null)
                {
                    _shower.ConfigManager = new ColumnReinforcementConfigurationManager(_shower.Form, _doc, reinfConfigRepo, string.Empty);
                    _shower.Form.btSaveA.Visibility = Visibility.Hidden;
                    _shower.Form.btSaveAsA.Visibility = Visibility.Hidden;
                    _shower.Form.btRenameA.Visibility = Visibility.Hidden;
                    _shower.Form.btDeleteA.Visibility = Visibility.Hidden;
                    // Any exception while binding or preselecting is caught and ignored, so the
                    // dialog still opens, just without a preselected node.
                    try
                    {
                        _shower.Form.BindCurrentConfig(_shower.Form.Nodes);
                        // Nodes are found by their display name. FirstOrDefault gives null when no
                        // node has that name.
                        var mainRebarNode = _shower.Form.Nodes.TreeNodes.Where(node => node.Name == "Main rebar").ToList().FirstOrDefault();
                        var stirrupsNode = _shower.Form.Nodes.TreeNodes.Where(node => node.Name == "Stirrups").ToList().FirstOrDefault();
                        var corbelsNode = _shower.Form.Nodes.TreeNodes.Where(node => node.Name == "Corbels").ToList().FirstOrDefault();
                        // With OwnerProperty.NotSet none of these branches runs, so the list keeps
                        // whatever selection it had after binding.
                        if (rebarOwner == OwnerProperty.ColumnMainBar)
                        {
                            _shower.Form.listBox.SelectedIndex = _shower.Form.Nodes.TreeNodes.IndexOf(mainRebarNode);
                        }
                        else if (rebarOwner == OwnerProperty.ColumnStirrup)
                        {
                            _shower.Form.listBox.SelectedIndex = _shower.Form.Nodes.TreeNodes.IndexOf(stirrupsNode);
                        }
                        else if (rebarOwner == OwnerProperty.ColumnCorbel)
                        {
                            _shower.Form.listBox.SelectedIndex = _shower.Form.Nodes.TreeNodes.IndexOf(corbelsNode);
                        }

                    }
                    catch (Exception)
                    {

                    }

                    // Window settings are bound to the settings file before ShowDialog, in both
                    // paths.
                    ConfigurabelWindowSettingsAutomatic
                        .BindWindowSettingsToFile(_shower.Form,
                        "ColumnReinforcementParametersTree.xml");

                    return _shower.Form.ShowDialog();
                }

                // Default path: the repository comes from the document rather than from the
                // caller.
                var repo = ColumnReinforcementRepository.GetRepository(_doc);
                var config = repo.GetDefaultConfig().Item;
                // Filters the repository to the default configuration's shape. For example, a
                // Round default shows only round configurations at first.
                repo.SetFilter(config.BType);

                _shower.ConfigManager = new ColumnReinforcementConfigurationManager(_shower.Form, _doc, repo, string.Empty);

                var beamSection = new BeamSectionConfig()
                { DataContext = new BeamSectionTypeVM() { BType = config.BType } };

                _shower.Form.FirstRowDockPlaceholder.Children.Add(beamSection);

                // IsChecked is set before the Checked handlers are attached. Otherwise, setting it
                // to true would raise Checked and call SetFilter again for the shape already
                // applied above.
                beamSection.button1.IsChecked = config.BType == SectionShape.Rect;
                beamSection.button4.IsChecked = config.BType == SectionShape.Round;

                beamSection.button1.Checked += RectButtonChecked;
                beamSection.button4.Checked += RoundButtonChecked;
                // Hides the two middle shape buttons and their images, leaving only rectangle and
                // round.
                beamSection.button2.Visibility = Visibility.Hidden;
                beamSection.button3.Visibility = Visibility.Hidden;
                beamSection.image2.Visibility = Visibility.Hidden;
                beamSection.image3.Visibility = Visibility.Hidden;


                ConfigurabelWindowSettingsAutomatic
                    .BindWindowSettingsToFile(_shower.Form,
                    "ColumnReinforcementParametersTree.xml");


                return _shower.Form.ShowDialog();
            }
            catch (Exception ex)
            {
                // Setup failures are reported and the method returns null instead of a dialog
                // result.
                ExceptionHandler.Show(ex);
                _shower.WasAlreadyOpened = false;
            }
            return null;
        }

        private static void RectButtonChecked(object sender, RoutedEventArgs e)
        {
            // The as-cast depends on ShowForm having assigned a
            // ColumnReinforcementConfigurationManager; both of its paths do so before the dialog
            // opens.
            var configManager = _shower.ConfigManager as ColumnReinforcementConfigurationManager;
            configManager.SetFilter(SectionShape.Rect);
        }

        private static void RoundButtonChecked(object sender, RoutedEventArgs e)
        {
            // Same as the rectangle handler, but switches the filter to round sections.
            var configManager = _shower.ConfigManager as ColumnReinforcementConfigurationManager;
            configManager.SetFilter(SectionShape.Round);
        }

        #endregion

    }
}
