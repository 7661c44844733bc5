/*
 * Holds one dimension measurement: the line to draw, the references it spans and a direction, plus
 * a category that can mark it as sloped framing. The constructor fills in empty reference
 * collections and a zero direction, so references can be added right away; MeasureLine has no
 * default and must be set before MoveTo is called.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using ZalvaNex.Geometry.Extensions;
using ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;

namespace ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure
{
    public class MeasurementBase

    {
        public XYZ RealMeasurementDirectionInSlopedStrFraming { get; set; }        
        public XYZ PerpendicularToRealMeasurementDirectionInSlopedStrFraming { get; set; }
        public virtual Line MeasureLine { get; set; }
        public virtual ReferenceArray References { get; set; }
        public virtual Dictionary<string, Reference> DuplicateReferences { get; set; }
        public virtual XYZ Direction { get; set; }

        public MeasurementCategory MeasurementCategoryType { get; set; }

        public string Tag { get; set; }


        public MeasurementBase()
        {
            Initialize();
        }
        private void Initialize()
        {
            References = new ReferenceArray();
            DuplicateReferences = new Dictionary<string, Reference>();
            Direction = XYZ.Zero;
        }

        public virtual void MoveTo(XYZ point)
        {
            // Replaces MeasureLine with the line returned by the geometry extension instead of
            // changing the existing line in place.
            MeasureLine = MeasureLine.MoveTo(point);
        }
      
        public bool IsSlopedStrFraming()
        {
            // Returns true only for the Sloped category; every other category gives false.
            return MeasurementCategoryType == MeasurementCategory.Sloped;
        }
    }
}
