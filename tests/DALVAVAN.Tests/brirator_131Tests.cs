using System;
using System.IO;
using System.Linq;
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
            // Should a dialog open all the same, PECommand.Run closes it, so no test waits on a person.
            Document doc = PECommand.Run("brirator_131.model", "brirator_131", out Result result, out string console);

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains("VVS_3D-Tag Error-1", console);
            Document original = ModelFile.Open(new RevitHost.Host().Application, Path.Combine(PECommand.Dir, "brirator_131.model"));
            Assert.Equal(RevitHost.Host.Snapshot(original), RevitHost.Host.Snapshot(doc));
            Assert.Equal(new long[] { 20 }, new UIDocument(doc).Selection.GetElementIds().Select(id => id.Value));
        }
    }
}
