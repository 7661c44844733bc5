using System.Collections.Generic;
using System.Linq;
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

        /// <summary>One bar of the connected curves, hooks turned to the right.</summary>
        public RebarCreatorData(Element host, List<Curve> curves, RebarStyle style, RebarBarType barType,
            RebarHookType startHookType, RebarHookType endHookType)
            : this(host, new List<List<Curve>> { curves }, style, barType, startHookType, endHookType)
        {
        }

        /// <summary>One bar per curve list, hooks turned to the right.</summary>
        public RebarCreatorData(Element host, List<List<Curve>> curves, RebarStyle style, RebarBarType barType,
            RebarHookType startHookType, RebarHookType endHookType)
            : this(host, curves, style, barType, startHookType, endHookType, RebarHookOrientation.Right, RebarHookOrientation.Right)
        {
        }

        /// <summary>One bar per curve list of every group (empty lists too), group after group, hooks turned to the right.</summary>
        public RebarCreatorData(Element host, List<List<List<Curve>>> curves, RebarStyle style, RebarBarType barType,
            RebarHookType startHookType, RebarHookType endHookType)
            : this(host, curves.SelectMany(c => c).ToList(), style, barType, startHookType, endHookType)
        {
        }
    }
}
