// Stand-in for Revit's extensible-storage ContainerType (RevitAPI stub): how a field holds its values.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum ContainerType
    {
        Simple,
        Array,
        Map
    }
}
