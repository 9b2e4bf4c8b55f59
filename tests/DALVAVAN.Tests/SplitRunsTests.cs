using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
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
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            var host = new RevitHost.Host();
            host.Start(Path.Combine(dir, "DALVAVAN.addin"));
            Document doc = ModelFile.Open(host.Application, Path.Combine(dir, model));
            var before = RevitHost.Host.Snapshot(doc);
            // Should a dialog open all the same, it is cancelled, so no test waits on a person.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => Application.OpenForms.OfType<GetValorForm>().FirstOrDefault()?.Close();
            timer.Start();
            string message = "";
            Result result;
            try { result = host.Run(command, ref message); }
            finally { timer.Dispose(); }

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(before, RevitHost.Host.Snapshot(doc));
            Assert.Equal(new long[] { 30, 31 }, new UIDocument(doc).Selection.GetElementIds().Select(id => id.Value).OrderBy(v => v));
        }
    }
}
