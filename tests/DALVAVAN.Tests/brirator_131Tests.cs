using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    /// <summary>
    /// brirator_131 runs PIC_V.B.F(), which selects the VVS tags of a section or plan view, narrowed through its
    /// filter dialog. A tag is known by a type-name prefix that is a hidden string and reads blank here, so no
    /// annotation of a model counts as one and the command ends at its "no VVS tag in the view" notice.
    /// </summary>
    public class brirator_131Tests
    {
        [Fact]
        public void InASectionWithNoVvsTagItSaysSoAndLeavesModelAndSelection()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            var host = new RevitHost.Host();
            host.Start(Path.Combine(dir, "DALVAVAN.addin"));
            Document doc = ModelFile.Open(host.Application, Path.Combine(dir, "brirator_131.model"));
            var before = RevitHost.Host.Snapshot(doc);
            var console = new StringWriter();
            TextWriter output = Console.Out;
            Console.SetOut(console);
            // Should a dialog open all the same, it is cancelled, so no test waits on a person.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => Application.OpenForms.OfType<Form>().FirstOrDefault()?.Close();
            timer.Start();
            string message = "";
            Result result;
            try { result = host.Run("brirator_131", ref message); }
            finally { timer.Dispose(); Console.SetOut(output); }

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains("VVS_3D-Tag Error-1", console.ToString());
            Assert.Equal(before, RevitHost.Host.Snapshot(doc));
            Assert.Equal(new long[] { 20 }, new UIDocument(doc).Selection.GetElementIds().Select(id => id.Value));
        }
    }
}
