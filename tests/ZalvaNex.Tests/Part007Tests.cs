using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZalvaNex.Revit.FramingExtensions4D.Commands;

namespace ZalvaNex.Tests
{
    public class Part007Tests
    {
        private static Parameter P(string name, string value) => new Parameter { Name = name, StringValue = value };

        private static Result Run(IExternalCommand command, Document doc, params Element[] picked)
        {
            var app = new UIApplication(doc);
            var uiDoc = app.ActiveUIDocument;
            uiDoc.Selection.SetElementIds(picked.Select(e => e.Id).ToList());
            string message = "";
            return command.Execute(new ExternalCommandData(app), ref message, new ElementSet());
        }

        [Fact]
        public void FrameDefaultResetsPickedWallsAndRemovesTheirOldFrameMembers()
        {
            var doc = new Document();
            var type = doc.AddElement(new WallType { Name = "Stud 140" });
            type.Parameters.Add(P("Frame Configuration", "Stud 140 default"));
            type.Parameters.Add(P("Frame Configuration GUID", "d1"));
            Wall Framed(string config) => doc.AddElement(new Wall
            {
                TypeId = type.Id,
                Parameters = { P("Frame Configuration", config), P("Frame Configuration GUID", config) }
            });
            Wall first = Framed("custom-a"), second = Framed("custom-b"), unpicked = Framed("custom-c");
            var stud = doc.AddElement(new FamilyInstance { HostId = second.Id, Parameters = { P("Framing", "F1") } });
            var door = doc.AddElement(new FamilyInstance { HostId = second.Id });

            Assert.Equal(Result.Succeeded, Run(new FrameDefaultCommand(), doc, first, stud));

            foreach (Wall wall in new[] { first, second })
            {
                Assert.Equal("Stud 140 default", wall.LookupParameter("Frame Configuration").AsString());
                Assert.Equal("d1", wall.LookupParameter("Frame Configuration GUID").AsString());
            }
            Assert.Equal("custom-c", unpicked.LookupParameter("Frame Configuration").AsString());
            Assert.Null(doc.GetElement(stud.Id));
            Assert.NotNull(doc.GetElement(door.Id));
            Assert.Equal(Result.Cancelled, Run(new FrameDefaultCommand(), doc, type));
        }
    }
}
