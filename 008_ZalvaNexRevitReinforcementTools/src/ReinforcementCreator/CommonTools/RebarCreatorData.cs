using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools
{
    /// <summary>
    /// What a set of bars is created from: the host, one curve list a bar, the style, bar and hook types.
    /// </summary>
    public class RebarCreatorData
    {
        public RebarCreatorData(Element host, List<List<Curve>> curves, RebarStyle style, RebarBarType barType,
            RebarHookType startHook, RebarHookType endHook, RebarHookOrientation startHookOrientation, RebarHookOrientation endHookOrientation)
        {
            Host = host;
            Curves = curves;
            Style = style;
            BarType = barType;
            StartHook = startHook;
            EndHook = endHook;
            StartHookOrientation = startHookOrientation;
            EndHookOrientation = endHookOrientation;
        }

        public Element Host { get; }
        public List<List<Curve>> Curves { get; }
        public RebarStyle Style { get; }
        public RebarBarType BarType { get; }
        public RebarHookType StartHook { get; }
        public RebarHookType EndHook { get; }
        public RebarHookOrientation StartHookOrientation { get; }
        public RebarHookOrientation EndHookOrientation { get; }
    }
}
