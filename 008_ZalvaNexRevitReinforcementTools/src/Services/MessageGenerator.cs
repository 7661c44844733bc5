using Ac.Mui;
using Autodesk.Revit.UI;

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

        /// <summary>How many warnings the tools gave since the count was last reset.</summary>
        public static int WarningCount { get; set; }

        /// <summary>Tells that the bar type configured for the named bars is not in the project.</summary>
        public static void ShowRebarTypeWarning(string barsName)
        {
            TaskDialog.Show(
                Localization.GetString("labelWarning", "Warning"),
                string.Format(Localization.GetString("labelRebarTypeMissing",
                    "The bar type of \"{0}\" is not in the project. These bars are not created."), barsName));
        }

        /// <summary>Tells that the bars of the element could not be created.</summary>
        public static void ShowFailedCreateRebar(int elementId)
        {
            TaskDialog.Show(
                Localization.GetString("labelWarning", "Warning"),
                string.Format(Localization.GetString("labelFailedCreateRebar",
                    "The bars of element {0} could not be created."), elementId));
        }
    }
}
