/*
 * Tests shared library helpers that sit outside the reinforcement commands: a localized
 * description attribute, an argument wrapper, a line equality comparer, the AppDomain-backed
 * configuration store, library path registration and the application-data file and XML helpers.
 * The file tests first set the product and subproduct keys through ConfigAppDomain.SetValue, then
 * ask ApplicationData for its folder, so the file names that follow resolve inside it. Each of
 * those tests uses its own subproduct name and deletes the folder in a finally block, so files
 * from one test never reach another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZalvaNex.Geometry;
using ZalvaNex.Revit.ExcelReader.Utils;
using ZalvaNex.SplitExtentions.HelperClasses;
using ZalvaNex.Utilities.AppDomainUtils;

// The suite keeps process-wide state (AppDomain settings, the stand-in's dialog answers): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalvaNex.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void LocalizedDescriptionGivesTheDefaultWithPrefixAndPostfix()
        {
            // The default text "Split" is wrapped in the prefix and postfix, giving "<Split>".
            var attribute = new LocalizedAttributeSplitExtensions("splitKey", "Split", "<", ">");
            Assert.Equal("<Split>", attribute.Description);
        }

        [Fact]
        public void ArgumentIsReadThroughItsInterface()
        {
            IArgument<double> argument = new Argument<double>(2.5);
            Assert.Equal(2.5, argument.Value);
        }

        [Fact]
        public void LineComparerKeepsOneOfEqualLinesAndBothOfReversedOnes()
        {
            Line line = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 0));
            Line same = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 0));
            Line reversed = Line.CreateBound(new XYZ(1, 2, 0), new XYZ(0, 0, 0));
            // Three lines go in and two come out: the copy with the same endpoints collapses into
            // the first, while the reversed line still counts as different.
            var distinct = new HashSet<Line>(new[] { line, same, reversed }, new LineComparer());
            Assert.Equal(2, distinct.Count);
        }

        [Fact]
        public void ConfigurationStoreKeepsValuesAndDefaults()
        {
            // The help URL and the component display name come back as stored, and the active
            // function starts as an empty string.
            ConfigAppDomain.InitAppDomain("cs", "ZalvaNexTests", "Store", "https://help.example/", "Framing");
            Assert.Equal("https://help.example/", ConfigAppDomain.GetHelpUrl());
            Assert.Equal("Framing", ConfigAppDomain.GetComponentDisplayName());
            Assert.Equal("", ConfigAppDomain.GetActiveFunction());
            Assert.True(Ac.ProgressBar.Progress.CancelButtonVisible == false);

            // A blank language falls back to "en", and an unset key returns the default the caller
            // passes.
            ConfigAppDomain.SetDesiredLanguage(" ");
            Assert.Equal("en", ConfigAppDomain.GetDesiredLanguage());
            Assert.Equal("fallback", ConfigAppDomain.GetValue("ZalvaNexTests.Unset", "fallback"));

            // A component with an AppGuid parameter gets the help address stored under
            // "appHelpUrl". A component with no parameters gets an empty string.
            AppDomain.CurrentDomain.SetData("appHelpUrl", "https://help.example/app");
            var component = new Ac.Products.Component();
            component.Parameters.Add(new Ac.Products.Parameter { Key = "AppGuid", Value = "app" });
            Assert.Equal("https://help.example/app", ConfigAppDomain.GetHelpAdress(component));
            Assert.Equal(string.Empty, ConfigAppDomain.GetHelpAdress(new Ac.Products.Component()));
        }

        [Fact]
        public void LibraryPathIsStoredOnceUnderThePrefixedName()
        {
            var application = new UIControlledApplication();
            application.ControlledApplication.SetLibraryPaths(new Dictionary<string, string> { ["Doors"] = "/old", ["T4R Doors"] = "/older", ["Other"] = "/other" });

            // The second call replaces the first path. Afterwards only the prefixed entry and the
            // unrelated "Other" remain, so the plain "Doors" entry and the entry with the other
            // prefix are gone.
            ApplicationData.SetLibraryPaths(application, "Doors", "/lib/doors");
            ApplicationData.SetLibraryPaths(application, "Doors", "/lib/doors2");

            var paths = application.ControlledApplication.GetLibraryPaths();
            Assert.Equal(2, paths.Count);
            Assert.Equal("/lib/doors2", paths["T4B Doors"]);
            Assert.Equal("/other", paths["Other"]);
        }

        [Fact]
        public void ApplicationDataPathsFollowTheFileExistsPolicy()
        {
            // These two values pick the folder that GetApplicationDataAndToolFolder returns and
            // that every file name below resolves into.
            ConfigAppDomain.SetValue("ApplicationData_ProductBR21", "ZalvaNexTests");
            ConfigAppDomain.SetValue("ApplicationData_SubProductBR21", "Policies");
            string folder = ApplicationData.GetApplicationDataAndToolFolder();
            try
            {
                // The "?" in the name becomes "_", and the call creates the folder.
                string path = ApplicationData.GetFileName("a?.xml", ApplicationData.FileExistsAction.None);
                Assert.Equal("a_.xml", Path.GetFileName(path));
                Assert.True(Directory.Exists(folder));
                File.WriteAllText(path, "x");

                // With None an existing file keeps its path, AddIndex puts "1" before the
                // extension, and the boolean overload with true deletes the existing file.
                Assert.Equal(path, ApplicationData.GetFileName("a?.xml", ApplicationData.FileExistsAction.None));
                Assert.True(File.Exists(path));
                Assert.Equal(Path.Combine(folder, "a_1.xml"), ApplicationData.GetFileName("a?.xml", ApplicationData.FileExistsAction.AddIndex));
                Assert.True(File.Exists(path));
                Assert.Equal(path, ApplicationData.GetFileName("a?.xml", true));
                Assert.False(File.Exists(path));

                // Asking for a name in a subfolder creates that subfolder, which is why the write
                // on the next line succeeds.
                string inFolder = ApplicationData.GetFileNameInFolder("b.xml", Path.Combine(folder, "sub"), ApplicationData.FileExistsAction.None);
                File.WriteAllText(inFolder, "y");
                Assert.True(File.Exists(Path.Combine(folder, "sub", "b.xml")));

                // A rename that cannot copy (a missing source, or a file onto itself) leaves both files as they were.
                File.WriteAllText(path, "kept");
                ApplicationData.RenameFile("missing.xml", "a?.xml");
                ApplicationData.RenameFile("a?.xml", "a?.xml");
                Assert.Equal("kept", File.ReadAllText(path));
                // A rename that can copy moves the content to the new name and removes the old
                // file.
                ApplicationData.RenameFile("a?.xml", "c.xml");
                Assert.False(File.Exists(path));
                Assert.Equal("kept", File.ReadAllText(Path.Combine(folder, "c.xml")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A plain type with public get/set properties, used to check that values survive an XML
        /// round trip.
        /// </summary>
        public class Settings
        {
            public string Name { get; set; }
            public double Cover { get; set; }
        }

        [Fact]
        public void XmlSettingsRoundTripAndMissingFileGivesNull()
        {
            ConfigAppDomain.SetValue("ApplicationData_ProductBR21", "ZalvaNexTests");
            ConfigAppDomain.SetValue("ApplicationData_SubProductBR21", "Settings");
            string folder = ApplicationData.GetApplicationDataAndToolFolder();
            try
            {
                ApplicationData.SerializeXml(new Settings { Name = "wall", Cover = 0.1 }, "settings.xml");
                var read = (Settings)ApplicationData.DeserializeXml(typeof(Settings), "settings.xml");
                Assert.Equal("wall", read.Name);
                Assert.Equal(0.1, read.Cover);

                // A missing file, a file cut off mid-element read with the flag set to true, and a
                // path that does not exist each give null rather than an exception.
                Assert.Null(ApplicationData.DeserializeXml(typeof(Settings), "missing.xml"));
                File.WriteAllText(ApplicationData.GetFilePath("broken.xml"), "<Settings>");
                Assert.Null(ApplicationData.DeserializeXml(typeof(Settings), "broken.xml", true));
                Assert.Null(ApplicationData.DeserializeXmlFromPath(typeof(Settings), ApplicationData.GetFilePath("settings.xml").Replace("settings", "other"), true));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
