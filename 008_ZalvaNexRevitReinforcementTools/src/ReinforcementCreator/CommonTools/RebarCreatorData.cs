using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools
{
    /// <summary>What RebarCreator needs to create bars: the host, the curves of each bar, style, bar type and hooks.</summary>
    public class RebarCreatorData
    {
        public RebarCreatorData(Element host, List<List<Curve>> curves, RebarStyle style, RebarBarType barType,
            RebarHookType startHookType, RebarHookType endHookType,
            RebarHookOrientation startHookOrientation, RebarHookOrientation endHookOrientation)
        {
            Host = host;
            Curves = curves;
            Style = style;
            BarType = barType;
            StartHookType = startHookType;
            EndHookType = endHookType;
            StartHookOrientation = startHookOrientation;
            EndHookOrientation = endHookOrientation;
        }

        public Element Host { get; }

        public List<List<Curve>> Curves { get; }

        public RebarStyle Style { get; }

        public RebarBarType BarType { get; }

        public RebarHookType StartHookType { get; }

        public RebarHookType EndHookType { get; }

        public RebarHookOrientation StartHookOrientation { get; }

        public RebarHookOrientation EndHookOrientation { get; }
    }
}
