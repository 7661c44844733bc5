/*
 * Builds stirrup rebar sets in a beam from its reinforcement configuration. For each configured
 * stirrup item, it checks the bar and hook types and fetches the main-bar data for that item's row
 * position. It then asks BeamStirrupCurvesCreator for curve groups, copy counts, spacings and side
 * flags, creates Rebar elements through RebarCreator, sets their layout and assigns them to a
 * numbering partition. After every item is handled, host-face constraints and the optional view
 * settings are applied to all collected sets.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;
using ZalvaNex.Revit.ReinforcementTools.Services;
using Ac.Mui;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.BeamTools.BeamMainReinforcement;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.BeamTools.BeamStirrupReinforcement
{
    public class BeamStirrupReinforcementTool
    {
        /// <summary>
        /// Set at the start of each CreateStirrupRebar call and read by the rest of that call;
        /// GetMaxStirrupRebarType takes its document as a parameter instead.
        /// </summary>
        private static Document _doc;

        /// <summary>
        /// метод для создания стержней Хомутов для балки
        /// </summary>
        /// <param name="uiDoc">текущий uiDoc</param>
        /// <param name="beam">экземпляр Элемента Несущих конструкций (НК) типа Балка</param>
        /// <param name="rebarConfig">объект с настройками армирования</param>
        public static List<List<Rebar>> CreateStirrupRebar(UIDocument uiDoc, Element beam, BeamReinforcementConfig rebarConfig)
        {
            _doc = uiDoc.Document;

            // Each inner list holds the rebars created from one curve group. Some early exits
            // return this list, others return a new empty list.
            var creationRebars = new List<List<Rebar>>();

            // With no stirrup items, creation is skipped but the constraint and view steps below
            // still run, on an empty list.
            if (rebarConfig.StirrupBarConfig.Items.Count != 0)
            {
                var beamData = new BeamDataCollector(beam);
                // A beam without a location curve returns at once, skipping the constraint and
                // view steps as well.
                if (beamData.GetLocationCurve() == null)
                {
                    return creationRebars;
                }

                // A NonBeam section shape creates nothing but still falls through to the
                // post-processing below.
                if (beamData.BeamType != SectionShape.NonBeam)
                {
                    var hostDir = beamData.HandleDirect;

                    RebarStyle rebarStyle = RebarStyle.Standard;
                    var rebarHookOrientation0 = RebarHookOrientation.Left;
                    var rebarHookOrientation1 = RebarHookOrientation.Left;

                    NumberingSchema numberingSchema = NumberingSchema.GetNumberingSchema(_doc, NumberingSchemaTypes.StructuralNumberingSchemas.Rebar);

                    string fName = rebarConfig.StirrupBarConfig.CommonSettings.Partition;
                    string errStr = Localization.GetString("labelInvalidName", "Invalid name");

                    // Создание каркаса арматуры
                    foreach (var stirrup in rebarConfig.StirrupBarConfig.Items)
                    {
                        // Reading each Id throws if the bar type or either hook type is missing.
                        // The method then counts a warning and returns the sets built so far for
                        // earlier items, without post-processing them.
                        try
                        {
                            var _ = stirrup.RebarBarType.Id;
                            _ = stirrup.StartHookType.Id;
                            _ = stirrup.EndHookType.Id;
                        }
                        catch (Exception)
                        {
                            MessageGenerator.WarningCount++;
                            return creationRebars;
                        }

                        var rebarBarType = RebarCreator.GetRebarBarType(_doc, stirrup.RebarBarType);

                        var startRebarHookType = RebarCreator.GetRebarStirrupHookType(_doc, stirrup.StartHookType);
                        var endRebarHookType = RebarCreator.GetRebarStirrupHookType(_doc, stirrup.EndHookType);

                        // An unresolved bar type stops the whole run. Unlike the check above, it
                        // returns a fresh empty list, so sets from earlier items are not returned.
                        if (rebarBarType == null)
                        {
                            var meName = Localization.GetString("labelStirrups", "Stirrups");
                            string fullRebarType = rebarConfig.ConfigurationName + " -> " + meName;
                            MessageGenerator.ShowRebarTypeWarning(fullRebarType);
                            MessageGenerator.WarningCount++;
                            return new List<List<Rebar>>();
                        }

                        var mainData = BeamMainReinforcementTool.GetMainBarDataByRowPos(stirrup.RowPos, beamData, rebarConfig);

                        // An item whose row position has no main bars is skipped, except for U0D5,
                        // which is built even without main bars.
                        if (stirrup.RowPos != RowPosition.U0D5 && mainData.Item1.Count == 0)
                            continue;

                        // Depends only on the configuration, so every item gets the same type: the
                        // largest stirrup diameter among all items.
                        var maxRebarBarType = GetMaxStirrupRebarType(_doc, rebarConfig);
                        var beamCurvesCreator = new BeamStirrupCurvesCreator(beamData, stirrup, rebarConfig.BeamCovers, rebarBarType, maxRebarBarType, mainData);

                        var curveListListListAndOtherCurveLoopData = beamCurvesCreator.GetStirrupCurvesLayoutData();

                        var curveListListList = curveListListListAndOtherCurveLoopData.Item1;
                        var copyNumbers = curveListListListAndOtherCurveLoopData.Item2;
                        var spacings = curveListListListAndOtherCurveLoopData.Item3;
                        var barsOnNormalSide = curveListListListAndOtherCurveLoopData.Item4;

                        // Each curve group becomes one CreateRebar call, and its result becomes
                        // one inner list of the output.
                        foreach (var curveListList in curveListListList)
                        {
                            var correctCopyNumbers = new List<int>();
                            var correctSpacings = new List<double>();
                            var correctBarsOnNormalSide = new List<bool>();
                            if (stirrup.LayoutType == BarLayoutType.OneBar)
                            {
                                // For OneBar, the count is L2 capped by the first computed copy
                                // count. For example, L2 = 5 with a first count of 8 gives 5,
                                // while L2 = 10 gives 8. With no copy counts, FirstOrDefault
                                // yields 0.
                                int nPcsA = Convert.ToInt32(stirrup.L2) <= copyNumbers.FirstOrDefault()
                                    ? Convert.ToInt32(stirrup.L2)
                                    : copyNumbers.FirstOrDefault();
                                correctCopyNumbers.Add(nPcsA);
                            }
                            else
                            {
                                correctCopyNumbers.AddRange(copyNumbers);
                            }

                            correctSpacings.AddRange(spacings);
                            correctBarsOnNormalSide.AddRange(barsOnNormalSide);

                            // Receives the same per-group lists that later drive the layout, and
                            // runs before any element is created.
                            RebarCreator.CheckForExistingRebarInElement(beam, curveListList, correctCopyNumbers, correctSpacings, correctBarsOnNormalSide);

                            var rebarCreatorData = new RebarCreatorData(
                                beam,
                                curveListList,
                                rebarStyle,
                                rebarBarType,
                                startRebarHookType,
                                endRebarHookType,
                                rebarHookOrientation0,
                                rebarHookOrientation1);

                            // The beam's handle direction from BeamDataCollector is passed as the
                            // host direction.
                            List<Rebar> rebars = RebarCreator.CreateRebar(_doc, rebarCreatorData, hostDir);

                            // An empty result skips layout and numbering for this group and adds
                            // nothing to the output.
                            if (rebars.Count == 0)
                            {
                                continue;
                            }

                            try
                            {
                                if (stirrup.LayoutType == BarLayoutType.OneBar)
                                {
                                    foreach (var rebar in rebars)
                                    {
                                        // In OneBar mode every rebar in the group gets the same
                                        // count, the item's StepL2 spacing and the first side
                                        // flag, not the computed spacings.
                                        RebarCreator.SetLayoutNumberWithSpacing(rebar, correctCopyNumbers.FirstOrDefault(), stirrup.StepL2, correctBarsOnNormalSide.FirstOrDefault());
                                    }
                                }
                                else
                                {
                                    // Pairs rebars[i] with the i-th count, spacing and side flag.
                                    // The loop length comes from the copy counts, so an index past
                                    // the end of rebars throws and is handled by the catch below.
                                    for (var i = 0; i < correctCopyNumbers.Count; i++)
                                    {
                                        RebarCreator.SetLayoutNumberWithSpacing(rebars[i], correctCopyNumbers[i], correctSpacings[i],
                                            correctBarsOnNormalSide[i]);
                                    }
                                }

                                var headerIds = new HashSet<ElementId>();

                                foreach (var rebar in rebars) headerIds.Add(rebar.Id);

                                // Numbering is assigned only when the partition name is non-blank
                                // and accepted by IsValidPartitionName; otherwise the rebars stay
                                // out of the partition without any warning.
                                if (!string.IsNullOrWhiteSpace(fName) && NumberingSchema.IsValidPartitionName(fName, out errStr))
                                {
                                    numberingSchema.AssignElementsToSequence(headerIds, fName);
                                }

                                creationRebars.Add(rebars);
                            }
                            catch (Exception)
                            {
                                // Any failure during layout or numbering reports the beam id,
                                // counts a warning and returns a fresh empty list, discarding all
                                // sets gathered so far.
                                MessageGenerator.ShowFailedCreateRebar(beam.Id.IntegerValue);

                                MessageGenerator.WarningCount++;
                                return new List<List<Rebar>>();
                            }
                        }
                    }
                }
            }

            // Applied once to all sets from every item, after the loops finish.
            RebarCreator.SetPrefferedConstraintToHostFaceAll(creationRebars);

            // Both view settings apply to the active view of the given UI document.
            if (rebarConfig.StirrupBarConfig.CommonSettings.IsSolidInView)
            {
                RebarCreator.SetSolidIn3DViewRebar(uiDoc.ActiveView, creationRebars);
            }

            if (rebarConfig.StirrupBarConfig.CommonSettings.IsUnobscured)
            {
                RebarCreator.SetUnobscuredInViewRebar(uiDoc.ActiveView, creationRebars);
            }

            return creationRebars;
        }

        /// <summary>
        /// Получить максимальный тип арматуры по диаметру из всех конфигураций
        /// </summary>
        public static RebarBarType GetMaxStirrupRebarType(Document doc, BeamReinforcementConfig rebarConfig)
        {
            // Starts at zero with a strict less-than test, so on equal diameters the first item's
            // type wins. Unresolved types are skipped, and null is returned when no type resolves.
            // For example, diameters 8, 12 and 12 return the first 12.
            double diameter = 0;
            RebarBarType maxRebarBarType = null;
            if(rebarConfig.StirrupBarConfig.Items.Count == 0)return maxRebarBarType;

            foreach (var stirrup in rebarConfig.StirrupBarConfig.Items)
            {
                RebarBarType rbType = RebarCreator.GetRebarBarType(doc, stirrup.RebarBarType);

                // если полученый диаметр арматуры больше, то назначаем его на выход
                if (rbType != null)
                {
                    if (diameter < rbType.BarDiameter)
                    {
                        diameter = rbType.BarDiameter;
                        maxRebarBarType = rbType;
                    }
                }
            }
            return maxRebarBarType;
        }
    }
}
