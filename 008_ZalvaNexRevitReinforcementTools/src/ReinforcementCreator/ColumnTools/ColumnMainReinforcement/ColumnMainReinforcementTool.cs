using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.BeamTools.BeamMainReinforcement;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.DataCollectors;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Beam;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Column;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementCreator.ColumnTools.ColumnMainReinforcement
{
    /// <summary>
    /// The main bars of a column, laid out as a beam's along the column's axis (BeamMainReinforcementTool) with the
    /// column's main bars, covers and ties, and their data for the ties that wrap them.
    /// </summary>
    public class ColumnMainReinforcementTool
    {
        /// <summary>
        /// Creates the main bars of a column: per configured row, one bar set per run of equally spaced bars of equal
        /// length, from the base up. Needs an open transaction.
        /// </summary>
        public static List<List<Rebar>> CreateMainRebar(UIDocument uiDoc, Element column, ColumnReinforcementConfig rebarConfig)
        {
            return BeamMainReinforcementTool.CreateMainRebar(uiDoc, new BeamDataCollector(column, new ColumnDataCollector(column, 0.5, true)),
                AsBeamConfig(rebarConfig));
        }

        /// <summary>
        /// The main bars of a row as a tie sees them (BeamMainReinforcementTool.GetMainBarDataByRowPos), with the column's
        /// section shape.
        /// </summary>
        public static (List<double>, double, double, SectionShape) GetMainBarDataByRowPos(RowPosition rowPos, Element column,
            ColumnDataCollector columnData, ColumnReinforcementConfig rebarConfig)
        {
            var (distFromCenter, verDist, mainBarDiam) = BeamMainReinforcementTool.GetMainBarDataByRowPos(rowPos,
                new BeamDataCollector(column, columnData), AsBeamConfig(rebarConfig));
            return (distFromCenter, verDist, mainBarDiam, columnData.SectionType);
        }

        private static BeamReinforcementConfig AsBeamConfig(ColumnReinforcementConfig rebarConfig)
        {
            return new BeamReinforcementConfig
            {
                ConfigurationName = rebarConfig.ConfigurationName,
                BeamCovers = rebarConfig.ColumnCovers,
                MainBarConfig = rebarConfig.MainBarConfig,
                StirrupBarConfig = { Items = rebarConfig.StirrupBarConfig.Items.ToList<StirrupItemInConfig>() }
            };
        }
    }
}
