using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;

/// <summary>
/// Turns measurements into dimensions of DimensionType in the document's active view; the document must be
/// in a transaction.
/// </summary>
public class Dimensioner
{
    private readonly UIDocument _uiDoc;

    public Dimensioner(UIDocument uiDoc)
    {
        _uiDoc = uiDoc;
    }

    public DimensionType DimensionType { get; set; }

    public Dimension CreateDimension(MeasurementBase measurement)
    {
        return _uiDoc.Document.Create.NewDimension(_uiDoc.ActiveView, measurement.MeasureLine, measurement.References, DimensionType);
    }
}
