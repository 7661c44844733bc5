using Autodesk.Revit.DB;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Mark
{
    /// <summary>
    /// The marks a framing member carries: its mark and its wood grade.
    /// </summary>
    public class MarkParameters
    {
        public string Mark { get; set; } = "";

        public string FmWoodGrade { get; set; } = "";

        /// <summary>Writes the mark, and the wood grade when asked, to the element's parameters.</summary>
        public void Apply(Element element, bool applyFmWoodGrade)
        {
            FramingParameterUtils.SetParameterValue(element, "Mark", Mark);
            if (applyFmWoodGrade)
            {
                FramingParameterUtils.SetParameterValue(element, "FM Wood Grade", FmWoodGrade);
            }
        }
    }
}
