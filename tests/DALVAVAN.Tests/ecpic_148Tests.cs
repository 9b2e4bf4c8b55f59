using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Xunit;
using auj = asa.auj;
using V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V;

namespace DALVAVAN.Tests
{
    /// <summary>
    /// ecpic_148 routes its runs behind its licence check (a.bdn(19)), which refuses here: the command runs to the
    /// refusal, and the tests of its runs begin behind it, on the document and choices it would pass.
    /// </summary>
    public class ecpic_148Tests
    {
        /// <summary>Runs the command to its licence refusal; the document is then the one its runs work on.</summary>
        private static Document RunToTheCheck() => RunToTheCheck(out _, out _);

        private static Document RunToTheCheck(out bool asked, out string console)
        {
            File.Delete(PECommand.SettingsDir + auj.lt());
            bool shown = false;
            Document doc = PECommand.Run("ecpic_148.model", "ecpic_148", out Result result, out console, form => { shown = true; PECommand.Ok(form); });
            Assert.Equal(Result.Succeeded, result);
            asked = shown;
            return doc;
        }

        private static Connector Connector(Document doc, long element, int id) =>
            ((FamilyInstance)doc.GetElement(new ElementId(element))).MEPModel.ConnectorManager.Connectors.Cast<Connector>().First(c => c.Id == id);

        private static IEnumerable<long> JoinedTo(IEnumerable<Element> runs) =>
            runs.SelectMany(r => ((MEPCurve)r).ConnectorManager.Connectors.Cast<Connector>()).SelectMany(c => c.AllRefs.Cast<Connector>())
                .Select(c => c.Owner.Id.Value * 10 + c.Id);

        [Fact]
        public void StopsAtItsLicenceCheckAfterTheDialogWithTheModelUntouched()
        {
            // The conduit type's standard, read by its raw id, gives it sizes, so the type is offered in the dialog.
            Document doc = RunToTheCheck(out bool asked, out string console);

            Assert.True(asked);
            Assert.Contains("[TaskDialog]", console);
            Assert.Empty(new FilteredElementCollector(doc).OfClass(typeof(Conduit)).ToElements());
        }

        [Fact]
        public void ARunJoinsTheConnectorThePickNamedRatherThanTheNearerOne()
        {
            Document doc = RunToTheCheck();
            Level level = doc.GetElement(new ElementId(1)) as Level;
            Element start = doc.GetElement(new ElementId(20)), end = doc.GetElement(new ElementId(21));

            // The outlet's connector on its far side (-X) from the other outlet, as a connector pick gives it.
            List<Element> runs = A.a.A("Eletroduto PVC", "25", start, end, null, null, 0.0, false, level, null, null, auj.ls() + auj.lw(), new List<string>(), null, null, true, Connector(doc, 20, 2), null);

            Assert.NotNull(runs);
            Assert.Contains(202L, JoinedTo(runs));
            Assert.DoesNotContain(201L, JoinedTo(runs));
        }

        [Fact]
        public void TheCornerRouteTurnsWhereTheStartsHeadingMeetsTheLineAcrossTheEnd()
        {
            Document doc = RunToTheCheck();
            Level level = doc.GetElement(new ElementId(1)) as Level;

            // Curve mode 2: the first outlet's free connector nearest the heading to the other outlet faces +X, so
            // the run goes along X to below the second outlet, then turns to it.
            List<Element> runs = A.B.A(doc.GetElement(new ElementId(20)), doc.GetElement(new ElementId(21)), null, null, 0.0, 2, auj.ls(), "Eletroduto PVC", "25", level, new List<string>(), false, null, null);

            Assert.NotNull(runs);
            var ends = runs.OfType<Conduit>().Select(r => ((LocationCurve)r.Location).Curve).SelectMany(c => new[] { c.GetEndPoint(0), c.GetEndPoint(1) });
            Assert.Contains(ends, p => System.Math.Abs(p.X - 10) < 0.5 && System.Math.Abs(p.Y) < 0.5);
            Assert.Contains(201L, JoinedTo(runs));
            Assert.Contains(211L, JoinedTo(runs));
        }

        [Fact]
        public void TheArcRouteLaysStraightPiecesAlongAnArcFromConnectorToConnector()
        {
            Document doc = RunToTheCheck();
            Level level = doc.GetElement(new ElementId(1)) as Level;
            Element start = doc.GetElement(new ElementId(20)), end = doc.GetElement(new ElementId(21));

            // Curve mode 5 between the outlets' facing connectors (+X of the first, -Y of the second); its dialog of
            // segments keeps the default of ten.
            List<Element> runs = null;
            PECommand.Answering(() => runs = A.B.A(start, end, null, null, 0.0, 5, auj.ls(), "Eletroduto PVC", "25", level, new List<string>(), false, Connector(doc, 20, 1), Connector(doc, 21, 1)));

            Assert.NotNull(runs);
            Assert.Equal(10, runs.Count);
            Assert.All(runs, r => Assert.IsType<Conduit>(r));
            Assert.Contains(201L, JoinedTo(runs));
            Assert.Contains(211L, JoinedTo(runs));
        }
    }
}
