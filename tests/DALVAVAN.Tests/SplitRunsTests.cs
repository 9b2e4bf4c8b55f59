using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    /// <summary>
    /// The commands that split cable-tray runs (ecpic_115, and ecpic_132, which starts the same tool) and conduit
    /// runs (ecpic_116) and place fittings at the cuts. Each lists the fitting types as family and type joined by a
    /// separator and drops the names that hold one of its exclusion markers; separator and markers are hidden strings
    /// that read as the same blank here, so every type is dropped and the command ends at its "no fitting type" notice.
    /// </summary>
    public class SplitRunsTests
    {
        [Theory]
        [InlineData("ecpic_115", "SplitRuns_trays.model")]
        [InlineData("ecpic_132", "SplitRuns_trays.model")]
        [InlineData("ecpic_116", "SplitRuns_conduits.model")]
        public void EndsAtTheFittingListWithTheRunsAndTheSelectionUntouched(string command, string model)
        {
            Document doc = PECommand.Run(model, command, out Result result, out string console);

            Assert.Equal(Result.Succeeded, result);
            // its notice, the one window it opens before it stops
            Assert.Single(console.Split('\n'), l => l.StartsWith("[TaskDialog]"));
            Document original = ModelFile.Open(new RevitHost.Host().Application, Path.Combine(PECommand.Dir, model));
            Assert.Equal(RevitHost.Host.Snapshot(original), RevitHost.Host.Snapshot(doc));
            Assert.Equal(new long[] { 30, 31 }, new UIDocument(doc).Selection.GetElementIds().Select(id => id.Value).OrderBy(v => v));
        }
    }
}
