/*
 * Holds a Revit dimension and an independent tag together as one result; both properties can be
 * reassigned after construction.
 */
using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;

public class DimensionAndTag
{
    public DimensionAndTag(Dimension dimension, IndependentTag tag)
    {
        Dimension = dimension;
        Tag = tag;
    }

    public Dimension Dimension { get; set; }

    public IndependentTag Tag { get; set; }
}
