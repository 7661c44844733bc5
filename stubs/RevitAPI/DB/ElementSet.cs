// Stand-in for Revit's ElementSet (RevitAPI stub): a set of elements.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ElementSet : HashSet<Element>
    {
    }
}
