using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Instub_PETests
    {
        [Fact]
        public void JoinsTheTwoSelectedOutletsWithARunOfTheChosenConduitType()
        {
            // The saved choices: the first conduit type and its first size, straight to the points.
            PECommand.WriteSettings("RVT_INS_TUB.DEF", "0", "0", "3", "0", "0", "0");

            Document doc = PECommand.Run("Instub_PE.model", "Instub_PE", out Result result, PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            var run = new FilteredElementCollector(doc).OfClass(typeof(Conduit)).Cast<Conduit>().ToList();
            Assert.NotEmpty(run);
            Assert.All(run, c => Assert.Equal(80, c.GetTypeId().Value));
            var joined = run.SelectMany(c => c.ConnectorManager.Connectors.Cast<Connector>()).SelectMany(k => k.AllRefs.Cast<Connector>()).Select(k => k.Owner.Id.Value);
            Assert.Contains(20L, joined);
            Assert.Contains(21L, joined);
        }

        [Fact]
        public void OutletsJustBelowTheCeilingHeightAreJoinedByOneStraightRun()
        {
            Document doc = PECommand.Open("Instub_PE.model");
            Level level = (Level)doc.GetElement(new ElementId(1L));

            // Both outlets stand at 304.8 mm, 5 mm below the height, closer than a diameter (20 mm).
            var run = Revit.SDK.Samples.DALVAVAN.CS.PIC.fcn_ins_tub("Eletroduto PVC", "20", doc.GetElement(new ElementId(20L)), doc.GetElement(new ElementId(21L)), null, null, 309.8, true, level, null, null, " TET", new System.Collections.Generic.List<string>());

            Assert.Single(run.OfType<Conduit>());
        }
    }
}
