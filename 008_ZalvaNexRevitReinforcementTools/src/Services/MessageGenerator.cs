using Autodesk.Revit.UI;
using Ac.Mui;

namespace ZalvaNex.Revit.ReinforcementTools.Services
{
    /// <summary>
    /// The tools' warnings to the user, shown as Revit task dialogs, and their count.
    /// </summary>
    public static class MessageGenerator
    {
        public static int WarningCount { get; set; }

        /// <summary>The configuration names a bar type the document does not hold.</summary>
        public static void ShowRebarTypeWarning(string fullRebarType)
        {
            TaskDialog.Show(Localization.GetString("labelWarning", "Warning"),
                Localization.GetString("labelRebarTypeNotFound", "The rebar type is not found in the project") + ": " + fullRebarType);
        }
    }
}
