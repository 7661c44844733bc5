/*
 * Holds plain settings for a marking configuration's UI: a set of on/off flags plus a dictionary
 * that maps each MarkingUiCategory to a MarkingTabUISettings of WPF Visibility values for single
 * controls. Neither type has logic of its own.
 */
#region Packages and namespaces

using System.Collections.Generic;
using System.Windows;

#endregion

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig
{
    public class MarkingConfigUISettings
    {
        /// <summary>
        /// Flags set to true start enabled; those with no initialiser, such as AddFrameNamingNode
        /// and AddMaterialTab, take the bool default of false.
        /// </summary>
        public bool AddCommonSettingsTab { get; set; } = true;
        public bool AddFrameNamingNode { get; set; }
        public bool AddDetailsNode { get; set; } = true;
        public bool AddFiltersNode { get; set; } = true;
        public bool AddMaterialTab { get; set; }
        public bool AddMemberTypeNameTab { get; set; }
        public bool AddMemberTypeIdNameTab { get; set; }
        public bool AddPlatesMarkingNode { get; set; } = true;
        public bool AddStudsMarkingNode { get; set; } = true;
        public bool AddCltPanelsMarkingNode { get; set; } = true;
        public bool AddModuleMarkingNode { get; set; } = true;

        /// <summary>
        /// Starts empty, so a category has no tab settings until an entry is added; reading a
        /// missing key through the indexer throws KeyNotFoundException, while TryGetValue returns
        /// false.
        /// </summary>
        public Dictionary<MarkingUiCategory, MarkingTabUISettings> TabsUiSettings 
            = new Dictionary<MarkingUiCategory, MarkingTabUISettings>();
    }

    public class MarkingTabUISettings
    {
        /// <summary>
        /// A Visibility property with no initialiser defaults to Visibility.Visible, the enum's
        /// zero value, so a new instance shows that control; only the properties set to Collapsed
        /// below start hidden.
        /// </summary>
        public Visibility EnablePrintElementPositionMarkingVisible { get; set; }
        public Visibility PrintElementPositionMarkingVisible { get; set; }
        public Visibility MarkingTextSettingsVisible { get; set; }
        public Visibility MarkingTextSizeVisible { get; set; }
        public Visibility MarkingTextPositionVisible { get; set; }
        public Visibility PositionElementMarkingTextSettingsVisible { get; set; }
        public Visibility PositionElementMarkingTextSizeVisible { get; set; }
        public Visibility PrintElementPositionSideLayoutMarkingVisible { get; set; }
        public Visibility PrintElementPositionGroupVisible { get; set; }
        /// <summary>
        /// Collapsed, unlike Hidden, also gives up the layout space the control would take.
        /// </summary>
        public Visibility PrintDetailPositionLinesVisible { get; set; } = Visibility.Collapsed;
        public Visibility PrintElementPositionVisible { get; set; }
        public Visibility MoveOverlappingPositionMarksVisible { get; set; } = Visibility.Collapsed;
        public Visibility IncludeRotatedPrintElementPositionVisible { get; set; }
        public Visibility IncludeWithCutEndsPrintElementPositionVisible { get; set; }
        public Visibility ProjectLeftElementPositionSideLayoutMarkingVisible { get; set; } = Visibility.Collapsed;
        public Visibility ProjectRightElementPositionSideLayoutMarkingVisible { get; set; } = Visibility.Collapsed;
        public Visibility MarkingTextYesNoBtlVisible { get; set; }
        public Visibility MarkingTextVerticalBtlVisible { get; set; }
        public Visibility MarkingTextHorizontalBtlVisible { get; set; }
        public Visibility ElementMarkingHeightOfTextVisible { get; set; }
        public Visibility PositionElementMarkingHeightOfTextVisible { get; set; }
        public Visibility ElementMarkingTextCrossMeasOffsetVisible { get; set; }
        public Visibility ElementAnnotationTabVisible { get; set; } = Visibility.Collapsed;
    }
}
