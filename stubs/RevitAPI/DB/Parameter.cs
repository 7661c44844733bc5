// Stand-in for Revit's Parameter (RevitAPI stub): a named value of an element, text or number.
namespace Autodesk.Revit.DB
{
    public class Parameter
    {
        public string Name { get; set; } = string.Empty;

        public string StringValue { get; set; }

        public double DoubleValue { get; set; }

        public string AsString() => StringValue;

        public double AsDouble() => DoubleValue;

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
