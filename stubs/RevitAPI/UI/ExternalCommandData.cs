// Stand-in for Revit's ExternalCommandData (RevitAPI stub): what the host hands to a command.
namespace Autodesk.Revit.UI
{
    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; }
    }
}
