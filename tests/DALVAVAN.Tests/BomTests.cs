using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.UI;
using BIM;
using Xunit;

namespace DALVAVAN.Tests
{
    /// <summary>
    /// The bill of materials of conduits and cable trays (ecpic_126 to a text file, ecpic_127 to a schedule; both
    /// B.A(bool)). Its option dialog answers with its first choice. It counts the parameters whose names are its fixed
    /// names or hold its size markers; those are hidden strings that read blank here, and a parameter's name is
    /// trimmed, so nothing is counted and both modes end at the "nothing found" notice, before the file or the schedule.
    /// </summary>
    public class BomTests
    {
        static string ConnectedIdParameter => SchedulingParameter.TXT_DRADEREX_ConnectedConduitsOrCableTraysID;

        [Theory]
        [InlineData("ecpic_126")]
        [InlineData("ecpic_127")]
        public void InAPlanTakesTheRunsInViewAndGivesTheFirstFittingItsConnectedIdThenFindsNothingToCount(string command)
        {
            Document doc = PECommand.Run("Bom.model", command, out Result result);

            Assert.Equal(Result.Succeeded, result);
            Parameter connectedId = doc.GetElement(new ElementId(40L)).LookupParameter(ConnectedIdParameter);
            Assert.Equal(StorageType.Double, connectedId.StorageType);
            Assert.Equal(0.0, connectedId.AsDouble());
            Assert.Empty(new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).ToElements());
            Document original = ModelFile.Open(new RevitHost.Host().Application, Path.Combine(PECommand.Dir, "Bom.model"));
            Assert.Equal(new long[] { 40 }, RevitHost.Host.Snapshot(doc).Except(RevitHost.Host.Snapshot(original)).Select(e => e.Key));
        }

        [Fact]
        public void OutsideAPlanTakesTheSelectedRunsAndLeavesAFittingWithNoConnectedIdOutOfTheCount()
        {
            Document doc = PECommand.Run("Bom_section.model", "ecpic_126", out Result result);

            Assert.Equal(Result.Succeeded, result);
            Document original = ModelFile.Open(new RevitHost.Host().Application, Path.Combine(PECommand.Dir, "Bom_section.model"));
            Assert.Equal(RevitHost.Host.Snapshot(original), RevitHost.Host.Snapshot(doc));
        }
    }
}
