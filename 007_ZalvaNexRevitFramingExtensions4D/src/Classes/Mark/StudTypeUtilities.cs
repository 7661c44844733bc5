using Autodesk.Revit.DB.Structure;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Mark
{
    public static class StudTypeUtilities
    {
        /// <summary>
        /// The caption of a member kind as the configuration and material call it: steel plates
        /// are tracks and steel noggings bridging; the horizontal members of a log, siding,
        /// batten or vertical siding configuration are named after it. The tab tag does not
        /// change the name.
        /// </summary>
        public static string GetEnumName(StudType studType, Config.ConfigurationType ct, StructuralMaterialType mt, string tabTag)
        {
            bool steel = mt == StructuralMaterialType.Steel;
            switch (studType)
            {
                case StudType.HeaderStud: return Text("Header");
                case StudType.KingStud: return Text("King Stud");
                case StudType.SillStud: return Text("Sill");
                case StudType.TrimmerStud: return Text("Trimmer Stud");
                case StudType.TopTrimmerStud: return Text("Top Trimmer Stud");
                case StudType.BottomCripleStud: return Text("Bottom Cripple Stud");
                case StudType.TopCrippleStud: return Text("Top Cripple Stud");
                case StudType.BottomTrimmerStud: return Text("Bottom Trimmer Stud");
                case StudType.TopSupportHeaderStud: return Text("Top Support Header");
                case StudType.TopStud: return Text(steel ? "Top Track" : "Top Plate");
                case StudType.BottomStud: return Text(steel ? "Bottom Track" : "Bottom Plate");
                case StudType.VerticalStud: return Text("Stud");
                case StudType.NoggingStud:
                case StudType.Nogging:
                    switch (ct)
                    {
                        case Config.ConfigurationType.WoodLog: return Text("Wood Log");
                        case Config.ConfigurationType.Siding: return Text("Siding");
                        case Config.ConfigurationType.VerticalSiding: return Text("Vertical Siding");
                        case Config.ConfigurationType.Batting: return Text("Batten");
                        default: return Text(steel ? "Bridging" : "Nogging");
                    }
                default: return "";
            }
        }

        /// <summary>The translation under the key "studType" + the English name without spaces.</summary>
        private static string Text(string english)
        {
            return FramingLocalizationUtils.GetString("studType" + english.Replace(" ", ""), english);
        }
    }
}
