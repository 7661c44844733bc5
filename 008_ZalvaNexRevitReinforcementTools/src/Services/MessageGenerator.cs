using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.UI;
using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.Services
{
    /// <summary>The dialogs of the reinforcement tools.</summary>
    public static class MessageGenerator
    {
        /// <summary>
        /// Tells that the bar type configured for the named bars is not in the project: Ok skips those bars,
        /// Cancel stops the tool.
        /// </summary>
        public static TaskDialogResult ShowRebarTypeWarningCancel(string barsName)
        {
            return TaskDialog.Show(
                Localization.GetString("labelWarning", "Warning"),
                string.Format(Localization.GetString("labelRebarTypeMissingCancel",
                    "The bar type of \"{0}\" is not in the project. Ok skips these bars, Cancel stops."), barsName),
                TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel);
        }

        /// <summary>
        /// Name of the configuration shown last in a settings window.
        /// </summary>
        public static string PreviewConigurationName { get; set; } = string.Empty;

        /// <summary>
        /// Number of warnings shown while bars were created.
        /// </summary>
        public static int WarningCount { get; set; }

        public static void ShowRebarTypeWarning(string barsName)
        {
            TaskDialog.Show(Localization.GetString("labelWarning", "Warning"),
                string.Format(Localization.GetString("labelRebarTypeNotSelected",
                    "The bar type of \"{0}\" is not in the project; these bars are not created."), barsName));
        }

        public static TaskDialogResult ShowFabricSheetWarningCancel(string sheetsName)
        {
            return TaskDialog.Show(Localization.GetString("labelWarning", "Warning"),
                string.Format(Localization.GetString("labelFabricSheetTypeNotSelected",
                    "The fabric sheet type of \"{0}\" is not in the project. Ok skips these sheets, Cancel stops."), sheetsName),
                TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel);
        }

        public static void ShowFailedCreateRebar(int elementId)
        {
            TaskDialog.Show(Localization.GetString("labelWarning", "Warning"),
                string.Format(Localization.GetString("labelFailedToCreateRebar",
                    "Bars could not be created in element {0}."), elementId));
        }

        /// <summary>
        /// Names the bar groups whose bar type is not in the project and will be reset; nothing is
        /// shown when there is none.
        /// </summary>
        public static void ShowRebarsWillBeResetListWarning(List<OwnerProperty> owners)
        {
            if (owners == null || owners.Count == 0)
            {
                return;
            }
            TaskDialog.Show(Localization.GetString("labelWarning", "Warning"),
                Localization.GetString("labelDiffFamilyLoadedResetToDefault",
                    "The bar types of these bars are not in the project and will be reset:") +
                "\n" + string.Join("\n", owners.Select(x => x.ToString())));
        }

        /// <summary>
        /// Asks whether a configuration of that name is to be overwritten: Yes or No.
        /// </summary>
        public static TaskDialogResult ShowFileExists(string name)
        {
            return TaskDialog.Show(Localization.GetString("labelWarning", "Warning"),
                string.Format(Localization.GetString("labelFileExists",
                    "A configuration named \"{0}\" exists already. Overwrite it?"), name),
                TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No);
        }
    }
}
