// Stand-in for Revit's Rebar (RevitAPI stub): a record of what created it (curves, style, bar and hook types,
// host, normal) and of its layout; its bars are copies of the curves spaced along the normal. Its handles' constraints
// are kept by its RebarConstraintsManager.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>
    /// Keeps the curves it was given and returns them as they are: no rebar shape is matched or
    /// made, so useExistingShapeIfPossible and createNewShape are ignored, and a null bar type
    /// throws ArgumentsInconsistentException, where Revit throws ArgumentNullException.
    /// </summary>
    public class Rebar : Element
    {
        public RebarStyle Style { get; private set; }

        public ElementId HostId { get; private set; }

        public ElementId GetHostId() => HostId;

        public XYZ Normal { get; private set; }

        public IList<Curve> Curves { get; private set; }

        public ElementId StartHookTypeId { get; private set; }

        public ElementId EndHookTypeId { get; private set; }

        public RebarHookOrientation StartHookOrientation { get; private set; }

        public RebarHookOrientation EndHookOrientation { get; private set; }

        public RebarLayoutRule LayoutRule { get; private set; } = RebarLayoutRule.Single;

        public int NumberOfBarPositions { get; private set; } = 1;

        public double MaxSpacing { get; private set; }

        public bool BarsOnNormalSide { get; private set; } = true;

        public bool IsSolidInView { get; private set; }

        public bool IsUnobscuredInView { get; private set; }

        public static Rebar CreateFromCurves(Document doc, RebarStyle style, RebarBarType barType, RebarHookType startHook,
            RebarHookType endHook, Element host, XYZ norm, IList<Curve> curves, RebarHookOrientation startHookOrient,
            RebarHookOrientation endHookOrient, bool useExistingShapeIfPossible, bool createNewShape)
        {
            if (barType == null || host == null || norm == null || norm.IsZeroLength() || curves == null || curves.Count == 0)
            {
                throw new ArgumentsInconsistentException("A bar needs a bar type, a host, a normal and curves.");
            }
            if (curves.Any(c => Math.Abs((c.GetEndPoint(1) - c.GetEndPoint(0)).Normalize().DotProduct(norm.Normalize())) > 1e-6))
            {
                throw new ArgumentsInconsistentException("The curves of a bar must lie in a plane normal to its normal.");
            }
            for (int i = 1; i < curves.Count; i++)
            {
                if (!curves[i - 1].GetEndPoint(1).IsAlmostEqualTo(curves[i].GetEndPoint(0), 1e-6))
                {
                    throw new ArgumentsInconsistentException("The curves of a bar must be connected.");
                }
            }
            return doc.AddElement(new Rebar
            {
                Style = style,
                TypeId = barType.Id,
                StartHookTypeId = startHook?.Id ?? ElementId.InvalidElementId,
                EndHookTypeId = endHook?.Id ?? ElementId.InvalidElementId,
                HostId = host.Id,
                Normal = norm.Normalize(),
                Curves = curves.ToList(),
                StartHookOrientation = startHookOrient,
                EndHookOrientation = endHookOrient,
                Name = "Rebar",
                Category = new Category(BuiltInCategory.OST_Rebar)
            });
        }

        /// <summary>
        /// Every argument is ignored, so each bar position gets the same stored curves, with no
        /// hooks added and no offset along the normal, unlike Revit, which gives each position its
        /// own curves.
        /// </summary>
        public IList<Curve> GetCenterlineCurves(bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius,
            MultiplanarOption multiplanarOption, int barPositionIndex) => Curves.ToList();

        public RebarShapeDrivenAccessor GetShapeDrivenAccessor() => new RebarShapeDrivenAccessor(this);

        private RebarConstraintsManager _constraintsManager;

        public RebarConstraintsManager GetRebarConstraintsManager() =>
            _constraintsManager ?? (_constraintsManager = new RebarConstraintsManager(this, Curves.Count));

        internal void SetLayoutAsNumberWithSpacing(int numberOfBarPositions, double spacing, bool barsOnNormalSide)
        {
            if (numberOfBarPositions < 1 || spacing < 0)
            {
                throw new ArgumentException("A layout needs at least one bar and a spacing of zero or more.");
            }
            LayoutRule = RebarLayoutRule.NumberWithSpacing;
            NumberOfBarPositions = numberOfBarPositions;
            MaxSpacing = spacing;
            BarsOnNormalSide = barsOnNormalSide;
        }

        /// <summary>
        /// Both this and SetUnobscuredInView ignore the view and keep one flag for all views, where
        /// Revit keeps the setting per view.
        /// </summary>
        public void SetSolidInView(View3D view, bool solid) => IsSolidInView = solid;

        public void SetUnobscuredInView(View view, bool unobscured) => IsUnobscuredInView = unobscured;

        internal void Move(XYZ translation) =>
            Curves = Curves.Select(c => c.CreateTransformed(Transform.CreateTranslation(translation))).ToList();
    }
}
