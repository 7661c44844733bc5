// Stand-in for Revit's BooleanOperationsUtils (RevitAPI stub): the union of two solids holds the prisms of both.
using System;
using System.Linq;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB
{
    public static class BooleanOperationsUtils
    {
        public static Solid ExecuteBooleanOperation(Solid solid0, Solid solid1, BooleanOperationsType booleanType)
        {
            if (booleanType != BooleanOperationsType.Union)
            {
                throw new NotSupportedException("The stand-in unites solids only.");
            }
            if (solid0 == null || solid1 == null)
            {
                throw new ArgumentsInconsistentException("A solid is missing.");
            }
            return new Solid(solid0.Prisms.Concat(solid1.Prisms));
        }
    }
}
