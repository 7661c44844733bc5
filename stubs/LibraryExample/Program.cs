// README's library example: calls the public jobs of the library parts (001-005, 009-011) that no command
// reaches, on input it makes, and prints what comes back.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using ZalvaNex.Geometry;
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
            IArgument<double> argument = new Argument<double>(2.5);
            Console.WriteLine("004 Argument<double>(2.5) read through IArgument: " + argument.Value);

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
