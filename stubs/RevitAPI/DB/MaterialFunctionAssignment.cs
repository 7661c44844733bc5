// Stand-in for Revit's MaterialFunctionAssignment (RevitAPI stub): the function of a compound layer.
namespace Autodesk.Revit.DB
{
    public enum MaterialFunctionAssignment
    {
        None,
        Structure,
        Substrate,
        Insulation,
        Finish1,
        Finish2,
        Membrane
    }
}
