/*
 * Lets hashed collections compare Revit Lines through LineUtils.AreLinesEqual, hashing the joined
 * text of both endpoints.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;


namespace ZalvaNex.Geometry
{
    public class LineComparer : IEqualityComparer<Line>
    {
        public bool Equals(Line x, Line y)
        {
            return LineUtils.AreLinesEqual(x, y);
        }

        public int GetHashCode(Line obj)
        {
            try
            {
                return (CurveUtils.GetEndPoint(obj, 0).ToString() + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode();
            }
            catch
            {
            }
            // If reading or formatting an endpoint throws, the line's own default hash is used
            // instead.
            return obj.GetHashCode();
        }
    }
}
