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
        /// section shape. The ties of an L column are laid about its web's centre, so the offsets of an LLeft180 or LRight180,
        /// which the beam layout gives from the section's centre, are taken from the web's (towards -HandleDirect in an
        /// LLeft180, HandleDirect in an LRight180).
        /// </summary>
        public static (List<double>, double, double, SectionShape) GetMainBarDataByRowPos(RowPosition rowPos, Element column,
            ColumnDataCollector columnData, ColumnReinforcementConfig rebarConfig)
        {
            var (distFromCenter, verDist, mainBarDiam) = BeamMainReinforcementTool.GetMainBarDataByRowPos(rowPos,
                new BeamDataCollector(column, columnData), AsBeamConfig(rebarConfig));
            var webSide = columnData.SectionType == SectionShape.LLeft180 ? 1 : columnData.SectionType == SectionShape.LRight180 ? -1 : 0;
            var fromWeb = distFromCenter.Select(d => d - webSide * (columnData.Width - columnData.WebWidth) / 2).ToList();
            return (fromWeb, verDist, mainBarDiam, columnData.SectionType);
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
