// README's library example: calls the public jobs of the library parts (001-005, 009-011) that no command
// reaches, on input it makes, and prints what comes back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using ZalvaNex.Common.ValueProviders.Implementations.ElementValues;
using ZalvaNex.ElementExtentions.StorageClasses;
using ZalvaNex.ElementExtentions.StorageClasses.CNC.DataClasses;
using ZalvaNex.Geometry;
using ZalvaNex.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
using ZalvaNex.GeometryAnalyzer.Models;
using ZalvaNex.Revit.Extentions.Forms;
using ZalvaNex.Revit.Extentions.InsertElements.VirtualGrid;
using ZalvaNex.Revit.ExcelReader.Utils;
using ZalvaNex.SplitExtentions.HelperClasses;
using ZalvaNex.Utilities.AppDomainUtils;
using ZalvaNex.Utilities.Regression;

namespace LibraryExample
{
    public static class Program
    {
        public class Settings
        {
            public string Name { get; set; }
            public double Cover { get; set; }
        }

        public static void Main()
        {
            var doc = new Document();
            doc.AddElement(new View { Name = "Level 1" });
            Group group = doc.AddElement(new Group { Name = "Grid A" });
            Space room = doc.AddElement(new Space { Name = "Room", Min = XYZ.Zero, Max = new XYZ(10, 10, 3) });
            FamilyInstance inside = doc.AddElement(new FamilyInstance { Name = "Socket in the room", GroupId = group.Id, Location = new LocationPoint { Point = new XYZ(5, 5, 1) } });
            doc.AddElement(new FamilyInstance { Name = "Socket outside", GroupId = group.Id, Location = new LocationPoint { Point = new XYZ(12, 5, 1) } });
            Console.WriteLine("001 ElementsProviderOfType(FamilyInstance).Provide: "
                + string.Join(", ", new ElementsProviderOfType(typeof(FamilyInstance)).Provide(doc).Select(e => e.Name)));

            var inserted = new InsertedElementData();
            inserted.AddItem(room, inside);
            inserted.AddItem(group, doc.AddElement(new FamilyInstance { Name = "Label" }));
            inserted.Delete(inside);
            Console.WriteLine("002 InsertedElementData after adding two pairs and deleting the socket's: "
                + string.Join(", ", inserted.Items.Select(i => i.RelatedElement.Name + " -> " + i.InsertedElement.Name)));
            var cnc = new CncCommandInfo(CncCommand.Nailing, "N1", 0.5, 8, 0.01);
            Console.WriteLine($"002 CncCommandInfo: {cnc.Command} {cnc.CommandCode}, from ends {cnc.DimensionFromStartEnd}, length {cnc.CommandLength}, tolerance {cnc.CommandTolerance}");

            var precollector = new CutsPrecollectorEmpty();
            precollector.Cuts.Add(new CutInfo());
            Console.WriteLine("003 CutsPrecollectorEmpty.CollectPossibleCuts: its own " + precollector.CollectPossibleCuts(null, new List<FaceInfo>()).Count + " cut(s)");

            IArgument<double> argument = new Argument<double>(2.5);
            Console.WriteLine("004 Argument<double>(2.5) read through IArgument: " + argument.Value);

            Console.WriteLine("005 VirtualGridGroupingManager.GetGroupElementsVG(room, Grid A): "
                + string.Join(", ", new VirtualGridGroupingManager().GetGroupElementsVG(room, group.UniqueId).Select(e => e.Name)));
            var placement = new SelectedElementsInfo(inside.Id, new XYZ(5, 5, 1), room, XYZ.BasisY, Math.PI / 2, XYZ.BasisX);
            Console.WriteLine($"005 SelectedElementsInfo: element {placement.Id} at {placement.InsertionPoint} in {placement.Host.Name}, facing {placement.FacingOrientation}, rotation {placement.Rotation:0.####}");

            Console.WriteLine("009 LocalizedAttributeSplitExtensions(\"splitKey\", \"Split\", \"<\", \">\").Description: "
                + new LocalizedAttributeSplitExtensions("splitKey", "Split", "<", ">").Description);

            Line line = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 0));
            var lines = new HashSet<Line>(new[] { line, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 0)), (Line)line.CreateReversed() },
                new LineComparer());
            Console.WriteLine("010 LineComparer: a line, its equal and its reverse give " + lines.Count + " distinct lines");

            ConfigAppDomain.InitAppDomain("en", "ZalvaNexExample", "Library", "https://help.example/", "Framing");
            Console.WriteLine("011 ConfigAppDomain: help URL " + ConfigAppDomain.GetHelpUrl() + ", display name "
                + ConfigAppDomain.GetComponentDisplayName() + ", language " + ConfigAppDomain.GetDesiredLanguage());
            string path = ApplicationData.GetFileName("settings.xml", ApplicationData.FileExistsAction.None);
            ApplicationData.SerializeXml(new Settings { Name = "wall", Cover = 0.1 }, "settings.xml");
            var read = (Settings)ApplicationData.DeserializeXml(typeof(Settings), "settings.xml");
            Console.WriteLine("011 ApplicationData: settings.xml at " + path + " read back as Name=" + read.Name + ", Cover=" + read.Cover
                + "; a missing file gives " + (ApplicationData.DeserializeXml(typeof(Settings), "missing.xml") ?? "null"));
            Directory.Delete(ApplicationData.GetApplicationDataAndToolFolder(), true);
            Console.WriteLine("011 RegressionType: " + string.Join(", ", Enum.GetNames(typeof(RegressionType))));
        }
    }
}
