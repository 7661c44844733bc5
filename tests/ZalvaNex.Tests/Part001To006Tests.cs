/*
 * Checks small helpers for element lookup, inserted-element bookkeeping, cut collection, grouping,
 * dimensioning, storage schemas and line geometry. Each test builds its own in-memory Document
 * with AddElement, runs one helper and compares the result with values worked out from hand-set
 * coordinates. No state is shared, so the tests can run in any order. The two private builders
 * make the only element shapes the tests need: a member on a location line, and a point-placed
 * instance in a group.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Xunit;
using ZalvaNex.Common.Model;
using ZalvaNex.Common.ValueProviders.Implementations.ElementValues;
using ZalvaNex.ElementExtentions;
using ZalvaNex.ElementExtentions.StorageClasses;
using ZalvaNex.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
using ZalvaNex.GeometryAnalyzer.Models;
using ZalvaNex.Revit.Extentions.InsertElements.VirtualGrid;
using ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;
using ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure;
using ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;
using ZalvaNex.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using ZalvaNex.Revit.FramingDimensioning.Common.Factories;
using ZalvaNex.Revit.FramingDimensioning.DataAccess.Repositories;

namespace ZalvaNex.Tests
{
    public class Part001To006Tests
    {
        /// <summary>
        /// Gives the instance a LocationCurve, so the measurer and the grouping test see a
        /// line-located element.
        /// </summary>
        private static FamilyInstance Member(Document doc, XYZ start, XYZ end) =>
            doc.AddElement(new FamilyInstance { Location = new LocationCurve { Curve = Line.CreateBound(start, end) } });

        /// <summary>
        /// Sets both a point location and GroupId, the two things the grouping test varies.
        /// </summary>
        private static FamilyInstance PointInstance(Document doc, XYZ point, Element group) =>
            doc.AddElement(new FamilyInstance { Location = new LocationPoint { Point = point }, GroupId = group.Id });

        [Fact]
        public void ElementsOfAClassAreTheDocumentsCurrentOnes()
        {
            var doc = new Document();
            // An element of another class, which the provider must leave out.
            doc.AddElement(new View());
            FamilyInstance beam = Member(doc, XYZ.Zero, new XYZ(10, 0, 0));
            var provider = new ElementsProviderOfType(typeof(FamilyInstance));
            Assert.Equal(new Element[] { beam }, provider.Provide(doc));

            // Asked again after a second member is added, the provider must return both, so its
            // result cannot be a list kept from the first call.
            FamilyInstance post = Member(doc, XYZ.Zero, new XYZ(0, 0, 8));
            Assert.Equal(new Element[] { beam, post }, provider.Provide(doc));
        }

        [Fact]
        public void InsertedPairsAreAddedAndTheOneOfThePlacedElementDeleted()
        {
            var doc = new Document();
            // The wall is the host of both pairs; first and second are the placed elements.
            Element wall = doc.AddElement(new Element()), first = doc.AddElement(new Element()), second = doc.AddElement(new Element());
            var data = new InsertedElementData();
            data.AddItem(wall, first);
            InsertedElementDataItem kept = data.AddItem(wall, second);

            // Deleting by the placed element removes only the pair holding first, so the pair with
            // second stays.
            data.Delete(first);

            Assert.Equal(new[] { kept }, data.Items);
            Assert.Same(second, kept.InsertedElement);
        }

        [Fact]
        public void EmptyPrecollectorGivesItsOwnCuts()
        {
            var precollector = new CutsPrecollectorEmpty();
            // A cut is added to the returned list. The second call, even with null arguments, must
            // hand back that same list with its one cut.
            precollector.CollectPossibleCuts(null, new System.Collections.Generic.List<FaceInfo>()).Add(new CutInfo());
            Assert.Same(precollector.Cuts, precollector.CollectPossibleCuts(null, null));
            Assert.Single(precollector.Cuts);
        }

        [Fact]
        public void GroupMembersAreTheGroupsInstancesInsideTheSpace()
        {
            var doc = new Document();
            Group group = doc.AddElement(new Group()), other = doc.AddElement(new Group());
            Space space = doc.AddElement(new Space { Min = XYZ.Zero, Max = new XYZ(10, 10, 3) });
            FamilyInstance inside = PointInstance(doc, new XYZ(5, 5, 2.5), group);
            // Outside the space: x = 12 is beyond its maximum x of 10.
            PointInstance(doc, new XYZ(12, 5, 2.5), group);
            // Inside the space but in the other group.
            PointInstance(doc, new XYZ(5, 5, 2.5), other);
            // In the group and inside the space, yet the expected result leaves this line-located
            // member out.
            Member(doc, new XYZ(1, 1, 1), new XYZ(2, 1, 1)).GroupId = group.Id;

            Assert.Equal(new[] { inside }, new VirtualGridGroupingManager().GetGroupElementsVG(space, group.UniqueId));
        }

        [Fact]
        public void AnElementIsDimensionedInTheActiveViewWithTheRulesType()
        {
            var doc = new Document();
            View view = doc.AddElement(new View { ViewDirection = XYZ.BasisZ });
            DimensionType type = doc.AddElement(new DimensionType { Name = "Framing" });
            // The rule names the dimension type by its id string and its name.
            var rule = new ElementMeasureRule { DimensionType = new DisplayModel(type.Id.ToString(), type.Name) };
            var measurer = new SingleElementMeasurerGeneric(new DocumentContainer(new UIApplication(doc)), rule, new DimensionTypesRepository(doc));
            new Transaction(doc).Start();
            FamilyInstance beam = Member(doc, new XYZ(1, 2, 0), new XYZ(13, 2, 0));

            Dimension dimension = Assert.Single(measurer.Measure(beam));

            Assert.Same(dimension, doc.GetElement(dimension.Id));
            Assert.Equal(view.Id, dimension.OwnerViewId);
            Assert.Same(type, dimension.DimensionType);
            Assert.All(dimension.References.Cast<Reference>(), r => Assert.Equal(beam.Id, r.ElementId));
            // 12 is the distance from x = 1 to x = 13 along y = 2, compared to 9 decimal places.
            Assert.Equal(12, dimension.Value.Value, 9);
            // A null element gives null, not an empty list.
            Assert.Null(measurer.Measure(null));
        }

        [Fact]
        public void SchemaFactoryBuildsAPublicSchemaWithAGuidMap()
        {
            var id = Guid.NewGuid();
            var factory = new SchemaFactory("FramingRule");

            // The generic Create makes the "name" field a map from Guid to the given value type,
            // here int.
            Schema schema = factory.Create<int>(id);

            Assert.Equal(id, schema.GUID);
            Assert.Equal("FramingRule", schema.SchemaName);
            Assert.Equal(AccessLevel.Public, schema.ReadAccessLevel);
            Assert.Equal(AccessLevel.Public, schema.WriteAccessLevel);
            Field field = schema.GetField("name");
            Assert.Equal(ContainerType.Map, field.ContainerType);
            Assert.Equal(typeof(Guid), field.KeyType);
            Assert.Equal(typeof(int), field.ValueType);
            // Called through the IFactory<Schema, Guid> interface, the map's value type is string.
            Assert.Equal(typeof(string), ((IFactory<Schema, Guid>)factory).Create(id).GetField("name").ValueType);
        }

        [Fact]
        public void ParallelLinesCompareEqualWhateverTheirPlaceAndSense()
        {
            // Direction (2, 1, 0).
            Line along = Line.CreateBound(XYZ.Zero, new XYZ(2, 1, 0));
            // Direction (-4, -2, 0), the reverse of along, at another place.
            Line back = Line.CreateBound(new XYZ(0, 5, 3), new XYZ(-4, 3, 3));
            // Direction (-1, 2, 0), square to along.
            Line across = Line.CreateBound(XYZ.Zero, new XYZ(-1, 2, 0));

            // Distinct keeps the first line of each direction, so back is dropped as a duplicate
            // of along.
            var distinct = new[] { along, back, across }.Distinct(new ParallelLinesDirectionEqualityComparer()).ToList();

            Assert.Equal(new[] { along, across }, distinct);
        }

        [Fact]
        public void MovedMeasurementStartsAtThePointWithItsDirectionAndLength()
        {
            // The line's vector is (3, 4, 0), so its length is 5.
            var measurement = new MeasurementBase { MeasureLine = Line.CreateBound(new XYZ(1, 1, 0), new XYZ(4, 5, 0)) };

            // After the move the line starts at (0, 10, 2) and ends at (0, 10, 2) + (3, 4, 0) =
            // (3, 14, 2).
            measurement.MoveTo(new XYZ(0, 10, 2));

            Assert.True(measurement.MeasureLine.GetEndPoint(0).IsAlmostEqualTo(new XYZ(0, 10, 2)));
            Assert.True(measurement.MeasureLine.GetEndPoint(1).IsAlmostEqualTo(new XYZ(3, 14, 2)));
        }
    }
}
