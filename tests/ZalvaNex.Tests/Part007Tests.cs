using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using Xunit;

namespace ZalvaNex.Tests
{
    public class Part007Tests
    {
        private static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

        private static string FindRoot(string dir) =>
            File.Exists(Path.Combine(dir, "ZalvaNex.addin")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar)));

        /// <summary>Runs a manifest command through the host on a model of tests/data; gives the host's output.</summary>
        private static string Host(string command, string model, out Result result, params int[] ids)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                result = RevitHost.Program.Run(Path.Combine(Root, "ZalvaNex.addin"), Path.Combine(Root, "tests", "data", model), command, ids);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void FrameDefaultResetsPickedWallsAndRemovesTheirOldFrameMembers()
        {
            string[] lines = Host("FrameDefault", "framed_walls.xml", out Result result, 101, 201).Split('\n');

            Assert.Equal(Result.Succeeded, result);
            foreach (string wall in new[] { "changed Wall 101", "changed Wall 102" })
            {
                Assert.Contains("StringValue=Stud 140 default", lines.Single(l => l.StartsWith(wall)));
                Assert.Contains("StringValue=0d3f-140", lines.Single(l => l.StartsWith(wall)));
            }
            Assert.Single(lines, l => l.StartsWith("deleted FamilyInstance 201"));
            Assert.Equal(3, lines.Count(l => l.StartsWith("changed") || l.StartsWith("deleted")));
            Host("FrameDefault", "framed_walls.xml", out result);
            Assert.Equal(Result.Cancelled, result);
        }
    }
}
