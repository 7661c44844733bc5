/*
 * Builds and shows the modal window for editing wall reinforcement configurations, and returns the
 * dialog result, or null when setup fails. ShowForm creates a fresh shower, loads rebar, hook,
 * partition, fabric and cover data from the active Revit document, attaches a
 * WallReinforcementConfigurationManager and the document container, then sets size, help link,
 * title and button captions. In modify mode it hides the configuration-management buttons, binds
 * the current configuration and picks a tree node and tab from the rebarOwner argument. Two static
 * fields carry state from ShowForm into the SelectionChanged handler it registers: the shower and
 * the tab index to restore. Any exception during setup is shown to the user and the method returns
 * null.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Ac.Mui;
using ZalvaNex.Common.UI;
using ZalvaNex.CommonControls.UI.TreeConfiguration;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.ElementExtentions;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using ZalvaNex.Revit.ReinforcementTools.Services;
using ZalvaNex.Utilities.AppDomainUtils;
using Ac.Gui.Forms;

namespace ZalvaNex.Revit.ReinforcementTools.View.Wall
{
    public class WallReinforcementView : TMainWindow2Shower<WallReinforcementTreeWindowVm>
    {
        /// <summary>
        /// Replaced on every ShowForm call. The SelectionChanged lambda reads this static field
        /// when it runs, not a copy taken when it was registered, so it always acts on the form of
        /// the latest call.
        /// </summary>
        private static TMainWindow2Shower<WallReinforcementTreeWindowVm> _shower;
        /// <summary>
        /// Tab index chosen by the owner switch in modify mode and applied by the SelectionChanged
        /// handler. It is static and ShowForm never resets it, so the owner cases that only select
        /// a tree node (AdditionalBar, StructuralFabricArea) leave it at whatever value it already
        /// held.
        /// </summary>
        private static int _selectedTabNr;

        /// <summary>
        /// ShowForm does not use this constructor; it builds its own TMainWindow2Shower with the
        /// same identifier string.
        /// </summary>
        public WallReinforcementView() : base("B67B5E61-37EE-4098-B81E-FCB740B89A6B") { }

        /// <summary>
        /// Returns the result of ShowDialog, or null if any step before or during showing throws.
        /// okToSave is passed on to the shower. isModify switches on the button hiding and tab
        /// preselection, which use rebarOwner; with the default NotSet, no switch case matches and
        /// the list selection is left alone.
        /// </summary>
        public static bool? ShowForm(UIApplication uiApp, string caption,
            GenericRepository<WallReinforcementConfiguration> reinfConfigRepo, bool okToSave = true, bool isModify = false,
            OwnerProperty rebarOwner = OwnerProperty.NotSet)
        {
            // Cleared at the start of every call, before the window and its configuration manager
            // are created.
            MessageGenerator.PreviewConigurationName = string.Empty;

            // Create a new shower with window
            _shower = new TMainWindow2Shower<WallReinforcementTreeWindowVm>("B67B5E61-37EE-4098-B81E-FCB740B89A6B", okToSave);

            // The outer try covers all setup and ShowDialog itself, so an exception from any step
            // reaches the handler at the end and the method returns null.
            try
            {
                // Set dictionaries to be used in combo boxes of UserControls
                TreeConfigWindowHelperRebar.SetWallTemplateDictionaries(_shower.Form);

                // All collector calls read from uiApp.ActiveUIDocument.Document and run before the
                // configuration manager is created. If no document is open, ActiveUIDocument is
                // null, the first call throws, and the outer catch reports it.
                RebarBarCollector.GetRebarBarTypes(uiApp.ActiveUIDocument.Document);

                // Standard hook types and stirrup/tie hook types are fetched by two separate
                // calls.
                RebarBarCollector.GetRebarStandardHookTypes(uiApp.ActiveUIDocument.Document);
                RebarBarCollector.GetRebarStirrupTieHookTypes(uiApp.ActiveUIDocument.Document);

                // Partitions, fabric sheet types, fabric area types and covers are loaded the same
                // way, one call each.
                RebarBarCollector.GetRebarPartitions(uiApp.ActiveUIDocument.Document);
                RebarBarCollector.GetFabricSheetTypes(uiApp.ActiveUIDocument.Document);
                RebarBarCollector.GetFabricAreaTypes(uiApp.ActiveUIDocument.Document);
                RebarBarCollector.GetRebarCovers(uiApp.ActiveUIDocument.Document);

                // Gets the form, the active document and the repository that holds the saved wall
                // configurations.
                _shower.ConfigManager = new WallReinforcementConfigurationManager(_shower.Form, uiApp.ActiveUIDocument.Document, reinfConfigRepo, "");

                // Set properties of TMainWindow2
                _shower.Form.DocHolder = new DocumentContainer(uiApp);
                // Size and help link are set before the window settings are bound below.
                _shower.Form.Width = 1200;
                // Both values are set in code each time the window is opened.
                _shower.Form.Height = 1000;
                // The help link is built from a page file name through ConfigAppDomain.
                _shower.Form.HelpUrl = ConfigAppDomain.GetHelpUrl("eigentool.html");
                // The caller supplies the window title, so the same window serves different
                // commands.
                _shower.Form.Title = caption;

                // Set different Ok button title
                _shower.Form.btSaveAsA.Content = Localization.GetString("labelSaveAs", "Save As");
                // Each caption is looked up with a localization key and passes English text along
                // with it.
                _shower.Form.buttonOk.Content = Localization.GetString("labelSaveAndClose", "Save & Close");

                // In modify mode only Save & Close remains for saving. Save, Save As, Rename and
                // Delete are collapsed, so the form cannot create, rename or remove stored
                // configurations.
                if (isModify)
                {
                    // Hide unused buttons
                    _shower.Form.btSaveA.Visibility = System.Windows.Visibility.Collapsed;
                    // Collapsed rather than hidden, so the buttons also give up their layout
                    // space.
                    _shower.Form.btSaveAsA.Visibility = System.Windows.Visibility.Collapsed;
                    _shower.Form.btRenameA.Visibility = System.Windows.Visibility.Collapsed;
                    _shower.Form.btDeleteA.Visibility = System.Windows.Visibility.Collapsed;

                    // This inner try swallows every exception from binding and preselection. The
                    // window still opens with whatever selection it had reached. For example, if a
                    // node name is missing, its lookup yields null, IndexOf gives -1, and indexing
                    // TreeNodes with -1 throws into this catch.
                    try
                    {
                        // Runs before the node lookups below, which search the same
                        // Nodes.TreeNodes collection.
                        _shower.Form.BindCurrentConfig(_shower.Form.Nodes);
                        // Set selected tab based on user selection in rebar
                        TreeViewNodeProvider externalNode = _shower.Form.Nodes.TreeNodes
                            .Where(node => node.Name == "External reinforcement")
                            .ToList()
                            .FirstOrDefault();

                        // Every node lookup matches the exact English name of a tree node and
                        // yields null when no node has that name.
                        TreeViewNodeProvider internalNode = _shower.Form.Nodes.TreeNodes
                            .Where(node => node.Name == "Internal reinforcement")
                            .ToList()
                            .FirstOrDefault();

                        // The opening node serves the U-stirrup, edge and diagonal opening cases.
                        TreeViewNodeProvider openingNode = _shower.Form.Nodes.TreeNodes
                            .Where(node => node.Name == "Opening reinforcement")
                            .ToList()
                            .FirstOrDefault();

                        // The perimeter node serves perimeter U-stirrups, edge, diagonal and
                        // additional edge bars.
                        TreeViewNodeProvider perimeterNode = _shower.Form.Nodes.TreeNodes
                            .Where(node => node.Name == "Perimeter reinforcement")
                            .ToList()
                            .FirstOrDefault();

                        // The door node serves door edge, diagonal and U-stirrup bars.
                        TreeViewNodeProvider doorNode = _shower.Form.Nodes.TreeNodes
                            .Where(node => node.Name == "Door reinforcement")
                            .ToList()
                            .FirstOrDefault();

                        // The L connection node serves all four corner cases (L and B, outer and
                        // inner).
                        TreeViewNodeProvider lConnectionNode = _shower.Form.Nodes.TreeNodes
                            .Where(node => node.Name == "L connection")
                            .ToList()
                            .FirstOrDefault();

                        // For the additional and fabric sheet nodes below, only the list selection
                        // is set; no tab is looked up.
                        TreeViewNodeProvider additionalNode = _shower.Form.Nodes.TreeNodes
                            .Where(node => node.Name == "Additional reinforcement")
                            .ToList()
                            .FirstOrDefault();

                        // Looked up under the fabric sheet node name and used by the
                        // StructuralFabricArea case.
                        TreeViewNodeProvider mattingNode = _shower.Form.Nodes.TreeNodes
                            .Where(node => node.Name == "Fabric sheet reinforcement")
                            .ToList()
                            .FirstOrDefault();

                        // Stays 0 when no case matches. In that situation the list box selection
                        // is not changed.
                        var nodeIndex = 0;
                        // Each case follows the same pattern: find the node's position, select it
                        // in listBox, then store the position of the tab whose DisplayName
                        // matches. Example: ExternalLayerHorizontalBar with the external node at
                        // position 0 and "Horizontal Rebar" as its second tab gives
                        // listBox.SelectedIndex 0 and _selectedTabNr 1.
                        switch (rebarOwner)
                        {
                            // Top and bottom U-stirrups share one tab, and so do left and right.
                            // The same grouping applies to the opening edge bar pairs.
                            case OwnerProperty.TopOpeningUStirrup:
                            // Both vertical sides of an opening use the same "Opening
                            // U/O-Stirrups" tab.
                            case OwnerProperty.BottomOpeningUStirrup:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(openingNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var uStirrupOpeningTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Opening U/O-Stirrups").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(uStirrupOpeningTab);
                                break;
                            // Left and right give exactly the same result as top and bottom: the
                            // opening node and the "Opening U/O-Stirrups" tab.
                            case OwnerProperty.LeftOpeningUStirrup:
                            case OwnerProperty.RightOpeningUStirrup:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(openingNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var uStirrupOpeningTab0 = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Opening U/O-Stirrups").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(uStirrupOpeningTab0);
                                break;
                            // Perimeter U-stirrups in either direction share the "U/O-Stirrups"
                            // tab. The door case below uses a tab with the same display name, but
                            // under the door node.
                            case OwnerProperty.VerticalPerimeterUStirrup:
                            case OwnerProperty.HorizontalPerimeterUStirrup:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(perimeterNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var uStirrupPerimeterTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "U/O-Stirrups").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(uStirrupPerimeterTab);
                                break;
                            // The external and internal layers have tabs with the same display
                            // names. Only the node searched tells them apart.
                            case OwnerProperty.ExternalLayerVerticalBar:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(externalNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var verticalExternalTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Vertical Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(verticalExternalTab);
                                break;
                            case OwnerProperty.ExternalLayerHorizontalBar:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(externalNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var horizontalExternalTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Horizontal Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(horizontalExternalTab);
                                break;
                            // Same tab names as the external cases, searched under the internal
                            // node.
                            case OwnerProperty.InternalLayerVerticalBar:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(internalNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var verticalInternalTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Vertical Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(verticalInternalTab);
                                break;
                            case OwnerProperty.InternalLayerHorizontalBar:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(internalNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var horizontalInternalTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Horizontal Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(horizontalInternalTab);
                                break;
                            // The four opening edge bar owners all end on the same "Opening Edge
                            // Rebar" tab.
                            case OwnerProperty.OpeningTopEdgeBar:
                            case OwnerProperty.OpeningBottomEdgeBar:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(openingNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var generalEdgeOpeningTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Opening Edge Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(generalEdgeOpeningTab);
                                break;
                            // Repeats the top and bottom edge case with its own local variable.
                            case OwnerProperty.OpeningLeftEdgeBar:
                            case OwnerProperty.OpeningRightEdgeBar:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(openingNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var generalEdgeOpeningTab1 = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Opening Edge Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(generalEdgeOpeningTab1);
                                break;
                            // Diagonal bars around an opening have their own tab under the opening
                            // node.
                            case OwnerProperty.OpeningDiagonalEdgeBar:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(openingNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var diagonalOpeningTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Opening Diagonal Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(diagonalOpeningTab);
                                break;
                            // "Edge Rebar" and "Diagonal Rebar" exist under both the perimeter and
                            // the door nodes, so the node index chosen here decides which one is
                            // meant.
                            case OwnerProperty.PerimeterEdge:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(perimeterNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var generalEdgePerimeterTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Edge Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(generalEdgePerimeterTab);
                                break;
                            case OwnerProperty.PerimeterDiagonal:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(perimeterNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var diagonalPerimeterTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Diagonal Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(diagonalPerimeterTab);
                                break;
                            // Searches the perimeter node for its "Additional Edge Rebar" tab.
                            case OwnerProperty.AdditionalEdge:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(perimeterNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var additionalEdgePerimeterTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Additional Edge Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(additionalEdgePerimeterTab);
                                break;
                            // Door cases search the door node for tab names that the perimeter
                            // cases also use.
                            case OwnerProperty.DoorEdge:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(doorNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var generalEdgeDoorTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Edge Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(generalEdgeDoorTab);
                                break;
                            case OwnerProperty.DoorDiagonal:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(doorNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var diagonalDoorTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "Diagonal Rebar").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(diagonalDoorTab);
                                break;
                            // The door U-stirrups tab has the same display name as the perimeter
                            // one.
                            case OwnerProperty.DoorUStirrup:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(doorNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var uStirrupDoorTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "U/O-Stirrups").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(uStirrupDoorTab);
                                break;
                            // The corner tabs are told apart by their L or B prefix and by Outer
                            // or Inner.
                            case OwnerProperty.LOuter:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(lConnectionNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var lOuterCornerTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "L - Outer Corner").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(lOuterCornerTab);
                                break;
                            case OwnerProperty.BOuter:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(lConnectionNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var bOuterCornerTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "B - Outer Corner").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(bOuterCornerTab);
                                break;
                            case OwnerProperty.LInner:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(lConnectionNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var lInnerCornerTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "L - Inner Corner").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(lInnerCornerTab);
                                break;
                            case OwnerProperty.BInner:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(lConnectionNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                var bInnerCornerTab = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.Where((tab) => tab.DisplayName == "B - Inner Corner").FirstOrDefault();
                                _selectedTabNr = _shower.Form.Nodes.TreeNodes[nodeIndex].TabsProvider.IndexOf(bInnerCornerTab);
                                break;
                            // Selects the additional reinforcement node only. No tab is chosen, so
                            // _selectedTabNr is not changed.
                            case OwnerProperty.AdditionalBar:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(additionalNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                break;
                            // The fabric area owner maps to the fabric sheet reinforcement node
                            // and, like AdditionalBar, chooses no tab.
                            case OwnerProperty.StructuralFabricArea:
                                nodeIndex = _shower.Form.Nodes.TreeNodes.IndexOf(mattingNode);
                                _shower.Form.listBox.SelectedIndex = nodeIndex;
                                break;
                        }

                        // Registered after the switch, so the SelectedIndex assignment made in the
                        // switch does not run this handler. It runs on later selection changes and
                        // sets tc's SelectedIndex to the stored tab index on each one, whichever
                        // node is selected.
                        _shower.Form.listBox.SelectionChanged += (sender, args) =>
                        {
                            // The assignment sits inside its own try/catch, so an index that tc
                            // rejects cannot escape the event handler.
                            try { _shower.Form.tc.SelectedIndex = _selectedTabNr; }
                            catch (Exception) { }
                        };
                            
                    }
                    catch (Exception)
                    {
                    }
                }

                // Called after all mode-specific setup and just before the window is shown, with a
                // settings file name specific to this wall tree.
                ConfigurabelWindowSettingsAutomatic.BindWindowSettingsToFile(_shower.Form, "WallReinforcementParametersTree.xml");

                // ShowDialog blocks until the window closes. Its bool? result becomes the method's
                // result.
                return _shower.Form.ShowDialog();
            }
            catch (Exception ex)
            {
                // Reports the exception to the user. Execution then continues to the null return
                // below.
                ExceptionHandler.Show(ex);
                // Clears the shower's already-opened flag after a failed setup.
                _shower.WasAlreadyOpened = false;
            }

            // Reached only through the catch, because the try block returns the dialog result.
            return null;
        }
    }
}
