// Stand-in for Revit's FaceArray (RevitAPI stub): the faces of a solid.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FaceArray : IEnumerable
    {
        private readonly List<Face> _faces;

        internal FaceArray(IEnumerable<Face> faces)
        {
            _faces = faces.ToList();
        }

        public IEnumerator GetEnumerator() => _faces.GetEnumerator();
    }
}
