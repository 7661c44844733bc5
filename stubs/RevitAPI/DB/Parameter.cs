// Stand-in for Revit's Parameter (RevitAPI stub): a value of an element, text, number or element id, named or built-in.
namespace Autodesk.Revit.DB
{
    public class Parameter
    {
        public string Name { get; set; } = string.Empty;

        public BuiltInParameter? BuiltInParameter { get; set; }

        public string StringValue { get; set; }

        public double DoubleValue { get; set; }

        public ElementId ElementIdValue { get; set; } = ElementId.InvalidElementId;

        public string AsString() => StringValue;

        public double AsDouble() => DoubleValue;

        public ElementId AsElementId() => ElementIdValue;

        public bool Set(string value)
        {
            StringValue = value;
            return true;
        }

        public bool Set(double value)
        {
            DoubleValue = value;
            return true;
        }

        internal Parameter Copy() => (Parameter)MemberwiseClone();
    }
}
