// Stand-in for Revit's ExternalCommandData (RevitAPI stub): what Revit hands a command.
namespace Autodesk.Revit.UI
{
    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }
}
