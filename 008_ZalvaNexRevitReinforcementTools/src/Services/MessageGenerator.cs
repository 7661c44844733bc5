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
    }
}
