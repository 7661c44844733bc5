// README's library example: calls the public jobs of the library parts (001-005, 009-011) and those of 006 and 007
// that no command reaches, on input it makes, and prints what comes back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ac.Revit.Framing4D.UI.ViewModels;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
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
using ZalvaNex.Repository.Filter;
using ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;
using ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure;
using ZalvaNex.Revit.FramingDimensioning.Common.Factories;
using ZalvaNex.Revit.FramingExtensions4D;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Bounding;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.FramingElements;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.InputForms.ViewModel;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.Update.Cut;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.PartConfiguration;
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
            // Revit's Document has no public constructor and no AddElement. This stub lets the
            // example build a document in memory.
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

            Schema schema = new SchemaFactory("FramingRule").Create<int>(new Guid("0d3f0006-0000-4000-8000-000000000140"));
            Field field = schema.GetField("name");
            Console.WriteLine($"006 SchemaFactory(\"FramingRule\").Create<int>: schema {schema.SchemaName} {schema.GUID}, read {schema.ReadAccessLevel}, write {schema.WriteAccessLevel}, field name: {field.ContainerType} {field.KeyType.Name} -> {field.ValueType.Name}");
            var directions = new[] { Line.CreateBound(XYZ.Zero, new XYZ(2, 1, 0)), Line.CreateBound(new XYZ(0, 5, 3), new XYZ(-4, 3, 3)), Line.CreateBound(XYZ.Zero, new XYZ(-1, 2, 0)) };
            Console.WriteLine("006 ParallelLinesDirectionEqualityComparer: a line, a parallel one elsewhere in the other sense and one across give "
                + directions.Distinct(new ParallelLinesDirectionEqualityComparer()).Count() + " directions");
            var measurement = new MeasurementBase { MeasureLine = Line.CreateBound(new XYZ(1, 1, 0), new XYZ(4, 5, 0)) };
            measurement.MoveTo(new XYZ(0, 10, 2));
            Console.WriteLine($"006 MeasurementBase.MoveTo((0, 10, 2)) of (1, 1, 0)-(4, 5, 0): {measurement.MeasureLine.GetEndPoint(0)}-{measurement.MeasureLine.GetEndPoint(1)}");

            // The members that carry parameters (the section's b and h, the stud's marks) come from a model file.
            Document framing = new Application().OpenDocumentFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "members.xml"));
            var section = (FamilySymbol)framing.GetElement(new ElementId(10));
            var stud = (FamilyInstance)framing.GetElement(new ElementId(201));
            FamilyInstance Member(string name, XYZ start, XYZ end) =>
                framing.AddElement(new FamilyInstance { Name = name, TypeId = section.Id, Location = new LocationCurve { Curve = Line.CreateBound(start, end) } });
            var box = new OrientedBoundingBoxFromElement(Member("Beam", XYZ.Zero, new XYZ(10, 0, 0)));
            Console.WriteLine("007 OrientedBoundingBoxFromElement(beam (0, 0, 0)-(10, 0, 0)).IsIntersecting: a post crossing it at x 5 "
                + box.IsIntersecting(Line.CreateBound(new XYZ(5, 0, -5), new XYZ(5, 0, 5)), section, XYZ.BasisX) + ", a beam beside it at y 1.5 "
                + box.IsIntersecting(Line.CreateBound(new XYZ(2, 1.5, 0), new XYZ(8, 1.5, 0)), section, XYZ.BasisY));
            FamilyInstance header = Member("Header", new XYZ(0, 0, 5), new XYZ(6, 0, 5));
            var posts = new[] { Member("Post through it", new XYZ(3, 0, 0), new XYZ(3, 0, 9)), Member("Post ending in it", new XYZ(1, 0, 0), new XYZ(1, 0, 5)),
                Member("Post apart", new XYZ(10, 0, 0), new XYZ(10, 0, 9)) };
            using (var transaction = new Transaction(framing, "Cut and mark"))
            {
                transaction.Start();
                new CustomConnectionCutterCutWithoutEndsCutter(new CustomConnectionBase(), new List<FamilyInstance> { header }, posts).Cut();
                new MarkParametersWithFramingLayer { Framing = "F1", FramingLayer = "L2", Mark = "S-3", FmWoodGrade = "C24" }.Apply(stud);
                transaction.Commit();
            }
            Console.WriteLine("007 CustomConnectionCutterCutWithoutEndsCutter(header (0, 0, 5)-(6, 0, 5)).Cut: cuts "
                + string.Join(", ", posts.Where(p => SolidSolidCutUtils.CutExistsBetweenElements(header, p, out _)).Select(p => p.Name)) + "; not "
                + string.Join(", ", posts.Where(p => !SolidSolidCutUtils.CutExistsBetweenElements(header, p, out _)).Select(p => p.Name)));
            var frame = new TotalFrame { Configuration = new FrameConfigurationBase("Log", "1", Config.ConfigurationType.WoodLog, 3) };
            frame.CommonWallFrameInfo.ToolsSettings.EnableFormulasForWoodElements = true;
            var noggingSettings = new AdditionalElementCreateData();
            var nogging = HorizontalAdditonalNoggingVmFactory.CreateStandard(noggingSettings, frame, new TypesFilter(), true, framing, FormShowReason.Modify, null);
            Console.WriteLine($"007 HorizontalAdditonalNoggingVmFactory.CreateStandard(log frame with formulas, Modify): {nogging.TypeOfNogging} {nogging.StudsType} of {nogging.ConfigurationType}, "
                + $"multiple {nogging.MultipleNoggingsModel}, the settings' block {nogging.Block == noggingSettings.NoggingSettings.Block}, element for {nogging.HorAdditionalElement.showReason} with formulas {nogging.HorAdditionalElement.EnableFormulasForWoodElements}");
            Console.WriteLine("007 MarkParametersWithFramingLayer(F1, L2, S-3, C24).Apply(stud), wood grade not asked, read back: "
                + string.Join(", ", new[] { "Framing", "Framing Layer", "Mark", "FM Wood Grade" }.Select(n => n + "=" + stud.LookupParameter(n).AsString())));

            ConfigAppDomain.SetValue("ApplicationData_ProductBR21", "ZalvaNexExample");
            var walls = new PartConfigurationVM { ConfigurationName = "Walls", GUID = "7f" };
            PartConfigurationVM edited = walls.Copy();
            edited.GUID = "7fInstance";
            edited.ConfigurationName = "Walls edited";
            edited.SheatingLayoutSettings.StartOffset = 0.5;
            var single = new ModifySingePartOrSheathingConfigurationVmRepository<PartConfigurationVM>(new PartOrSheathingConfiguration { PanelingConfiguration = walls });
            bool written = single.SaveConfigurationWithInstanceLogic(edited);
            PartConfigurationVM original = single.Configurations.Single().Item;
            Console.WriteLine($"007 ModifySingePartOrSheathingConfigurationVmRepository<PartConfigurationVM>(Walls 7f).SaveConfigurationWithInstanceLogic(7fInstance, start offset 0.5): {written}; "
                + $"original {original.ConfigurationName} {original.GUID}, start offset {original.SheatingLayoutSettings.StartOffset}, saved as "
                + string.Join(", ", Directory.GetFiles(GLOBAL_PARAMETERS.GetSplitPartsConfigPath(), "*.xml").Select(Path.GetFileName)));
            Directory.Delete(ApplicationData.GetApplicationDataAndToolFolder(), true);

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
