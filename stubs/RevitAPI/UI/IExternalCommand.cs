// Stand-in for Revit's IExternalCommand (RevitAPI stub): a command Revit starts from the add-in manifest.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }
}
