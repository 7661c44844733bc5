// Stand-in for Revit's Category (RevitAPI stub): a built-in category, its id the BuiltInCategory's value.
namespace Autodesk.Revit.DB
{
    public class Category
    {
        internal Category(BuiltInCategory builtInCategory)
        {
            Id = new ElementId((int)builtInCategory);
            Name = builtInCategory.ToString();
        }

        public ElementId Id { get; }

        public string Name { get; }
    }
}
