/*
 * Adds two text values to the base mark parameters. Apply writes them to the element's "Framing"
 * and "Framing Layer" parameters, then applies the base values.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.Mark;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB;

public class MarkParametersWithFramingLayer: MarkParameters
{
    public string Framing { get; set; }
    /// <summary>
    /// Defaults to empty text, while Framing starts as null unless set.
    /// </summary>
    public string FramingLayer { get; set; } = "";

    public MarkParametersWithFramingLayer()
    {
           
    }

    public void Apply(Element element, bool applyFmWoodGrade = false)
    {
        FramingParameterUtils.SetParameterValue(element,"Framing", this.Framing);
        FramingParameterUtils.SetParameterValue(element, "Framing Layer", this.FramingLayer);
        base.Apply(element, applyFmWoodGrade);

    }

}
