/*
 * Runs manifest commands through the test host on a model file from tests/data and checks the
 * console lines it prints: one dimension for each selected element, or a task dialog and
 * cancellation when nothing is selected.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using Xunit;

namespace ZalvaNex.Tests
{
    /// <summary>The start: the host runs a manifest command on a model file, as README's start command does.</summary>
    public class StartTests
    {
        /// <summary>
        /// Returns the command result and the non-empty lines the host wrote to the console during
        /// the run.
        /// </summary>
        internal static (Result, string[]) RunHost(string command, string model, params int[] selected)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries to the folder holding ZalvaNex.addin, the repository
            // root.
            while (!File.Exists(Path.Combine(root, "ZalvaNex.addin")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            TextWriter console = Console.Out;
            var output = new StringWriter();
            // Console output is captured so the host's printed changes can be asserted.
            Console.SetOut(output);
            try
            {
                Result result = RevitHost.Program.Run(Path.Combine(root, "ZalvaNex.addin"), Path.Combine(root, "tests", "data", model), command, selected);
                return (result, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            }
            finally
            {
                // Restores the real console even when Run throws.
                Console.SetOut(console);
            }
        }

        [Fact]
        public void DimensionCommandDimensionsEachSelectedElementInTheActiveViewOrSaysNothingIsSelected()
        {
            (Result result, string[] lines) = RunHost("DimensionElements", "framing.xml", 201, 202);
            Assert.Equal(Result.Succeeded, result);
            // Elements 201 and 202 each get one dimension in view 1, with values 12 and 10 in
            // selection order.
            string[] added = lines.Where(l => l.StartsWith("added   Dimension")).ToArray();
            Assert.Equal(2, added.Length);
            Assert.All(added, l => Assert.Contains("OwnerViewId=1,", l));
            Assert.Contains("ElementId=201", added[0]);
            Assert.EndsWith("Value=12", added[0]);
            Assert.EndsWith("Value=10", added[1]);

            (result, lines) = RunHost("DimensionElementsCommand", "framing.xml");
            // With no selection the command cancels after the dialog and adds nothing.
            Assert.Equal(Result.Cancelled, result);
            Assert.StartsWith("[TaskDialog] Dimensioning: Nothing is selected", lines[0]);
            Assert.DoesNotContain(lines, l => l.StartsWith("added"));
        }
    }
}
