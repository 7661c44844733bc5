// Stand-in for Revit's ArgumentsInconsistentException (RevitAPI stub).
using System;

namespace Autodesk.Revit.Exceptions
{
    public class ArgumentsInconsistentException : ArgumentException
    {
        public ArgumentsInconsistentException(string message) : base(message) { }
    }
}
