// Stand-in for Revit's IExternalCommand (RevitAPI stub): a command the host starts from the manifest.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }
}
