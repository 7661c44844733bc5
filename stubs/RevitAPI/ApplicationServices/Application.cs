// Stand-in for Revit's Application (RevitAPI stub): opens model files of the stand-in's XML format.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public Document OpenDocumentFile(string filePath) => ModelFile.Load(filePath);

        /// <summary>Shortest curve Revit accepts (in feet).</summary>
        public double ShortCurveTolerance => Line.ShortCurveTolerance;
    }
}
