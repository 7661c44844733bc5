using System.Collections.Generic;
using System.Linq;
using ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;
using ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using ZalvaNex.Utilities;

namespace ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;

/// <summary>
/// Measures a member along its location line, end to end, as the active view shows it, and dimensions it
/// through the Dimensioner.
/// </summary>
public class ElementMeasurerGeneric
{
    public ElementMeasurerGeneric(UIDocument uiDoc)
    {
        _uiDoc = uiDoc;
        Dimensioner = new Dimensioner(uiDoc);
    }

    private readonly UIDocument _uiDoc;

    public Dimensioner Dimensioner { get; }

    /// <summary>
    /// The rule's dimension type is set on the Dimensioner by the caller. An element that is no family instance with a
    /// location line, or one that runs along the view direction, gives no dimension.
    /// </summary>
    public IList<Dimension> MeasureElement(Element element, ElementMeasureRule rule)
    {
        return GetMeasurements(element).Select(Dimensioner.CreateDimension).ToList();
    }

    private List<MeasurementBase> GetMeasurements(Element element)
    {
        var measurements = new List<MeasurementBase>();
        if (!(element is FamilyInstance instance) || !(element.Location is LocationCurve { Curve: Line line }))
        {
            return measurements;
        }

        XYZ start = line.GetEndPoint(0);
        XYZ end = line.GetEndPoint(1);
        // The dimension line lies in the view plane through the start: the end is projected onto it.
        XYZ viewDirection = _uiDoc.ActiveView.ViewDirection;
        XYZ seenEnd = end - viewDirection * (end - start).DotProduct(viewDirection);
        var measurement = new MeasurementBase { MeasurementCategoryType = GetCategory(line.Direction) };
        try
        {
            measurement.MeasureLine = Line.CreateBound(start, seenEnd);
        }
        catch (ArgumentsInconsistentException)
        {
            return measurements;
        }
        measurement.Direction = measurement.MeasureLine.Direction;
        // The member's end planes: Left at the start of its location line, Right at its end.
        measurement.References.Append(instance.GetReferences(FamilyInstanceReferenceType.Left).First());
        measurement.References.Append(instance.GetReferences(FamilyInstanceReferenceType.Right).First());
        measurements.Add(measurement);
        return measurements;
    }

    private static MeasurementCategory GetCategory(XYZ direction)
    {
        if (direction.CrossProduct(XYZ.BasisZ).IsZeroLength())
        {
            return MeasurementCategory.Vertical;
        }
        return direction.Z.IsZero() ? MeasurementCategory.Horizontal : MeasurementCategory.Sloped;
    }
}
