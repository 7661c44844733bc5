using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools
{
    /// <summary>
    /// Finds the document's bar and hook types of a configuration and creates rebar from curves.
    /// </summary>
    public static class RebarCreator
    {
        /// <summary>The bar type saved in the configuration (by id, else by name), or null.</summary>
        public static RebarBarType GetRebarBarType(Document doc, PersistModel barType)
        {
            return GetElementType<RebarBarType>(doc, barType);
        }

        /// <summary>The hook type saved in the configuration, or null for the id "-1" (no hook) or a missing type.</summary>
        public static RebarHookType GetRebarStirrupHookType(Document doc, PersistModel hook)
        {
            return hook == null || hook.Id == "-1" ? null : GetElementType<RebarHookType>(doc, hook);
        }

        /// <summary>One bar a curve list; a curve list Revit refuses gives no bar.</summary>
        public static List<Rebar> CreateRebar(Document doc, RebarCreatorData data, XYZ normal)
        {
            var rebars = new List<Rebar>();
            foreach (List<Curve> curves in data.Curves)
            {
                try
                {
                    rebars.Add(Rebar.CreateFromCurves(doc, data.Style, data.BarType, data.StartHook, data.EndHook, data.Host, normal,
                        curves, data.StartHookOrientation, data.EndHookOrientation, true, true));
                }
                catch (Exception)
                {
                }
            }
            return rebars;
        }

        /// <summary>Lays the bar out as the number of copies at the spacing along its normal (or against it).</summary>
        public static void SetLayoutNumberWithSpacing(Rebar rebar, int number, double spacing, bool barsOnNormalSide)
        {
            if (number > 1)
            {
                rebar.SetLayoutAsNumberWithSpacing(number, spacing, barsOnNormalSide, true, true);
            }
        }

        public static void SetSolidIn3DViewRebar(View view, List<List<Rebar>> rebars)
        {
            if (view is View3D view3D)
            {
                rebars.SelectMany(r => r).ToList().ForEach(r => r.SetSolidInView(view3D, true));
            }
        }

        public static void SetUnobscuredInViewRebar(View view, List<List<Rebar>> rebars)
        {
            rebars.SelectMany(r => r).ToList().ForEach(r => r.SetUnobscuredInView(view, true));
        }

        private static T GetElementType<T>(Document doc, PersistModel type) where T : Element
        {
            var types = doc.Elements.OfType<T>().ToList();
            return type == null ? null
                : types.FirstOrDefault(t => t.Id.IntegerValue.ToString() == type.Id) ?? types.FirstOrDefault(t => t.Name == type.Name);
        }
    }
}
