/*
 * Measures one Revit element per call. Each call builds a new ElementMeasurerGeneric on the
 * container's UI document and looks up the rule's dimension type by its id through the repository.
 * It then hands the element and the rule to MeasureElement and returns that method's dimensions.
 */
using System.Collections.Generic;
using ZalvaNex.ElementExtentions;
using ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using ZalvaNex.Revit.FramingDimensioning.DataAccess.Repositories;
using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;

public class SingleElementMeasurerGeneric : IElementMeasurer<Element>
{
    public SingleElementMeasurerGeneric(DocumentContainer docH, ElementMeasureRule rule,
        DimensionTypesRepository dimensionTypeProvider)
    {
        _docH = docH;
        _measurementRule = rule;
        _dimensionTypeProvider = dimensionTypeProvider;
    }

    private DocumentContainer _docH { get; }
    private ElementMeasureRule _measurementRule { get; }
    private readonly DimensionTypesRepository _dimensionTypeProvider;

    public IEnumerable<Dimension> Measure(Element item)
    {
        // A null item skips measuring, so Measure returns null, not an empty sequence.
        IList<Dimension> dimensions = null;
        if (item != null)
        {
            // The nested initializer sets DimensionType on the Dimensioner the constructor already
            // created instead of replacing that object.
            var measurer = new ElementMeasurerGeneric(_docH.UiDoc)
            {
                Dimensioner =
                {
                    DimensionType = _dimensionTypeProvider.GetDimensionType(_measurementRule.DimensionType.Id)
                }
            };
            dimensions = measurer.MeasureElement(item, _measurementRule);
        }

        return dimensions;
    }
}
