using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using Xunit;

namespace DALVAVAN.Tests
{
    /// <summary>The short-circuit check (A.B.c) and the licence check a.bdn(int) (a.7.cs) that it sits behind.</summary>
    public class ShortCircuitTests
    {
        private static Document Open(string model)
        {
            var host = new RevitHost.Host();
            host.Start(Path.Combine(PECommand.Dir, "DALVAVAN.addin"));
            Document doc = ModelFile.Open(host.Application, Path.Combine(PECommand.Dir, model));
            var uiapp = new UIApplication(host.Application);
            V.UiApp = uiapp; V.App = host.Application; V.Doc = uiapp.ActiveUIDocument;
            return doc;
        }

        [Fact]
        public void TheLicenceCheckRefusesWithoutTheAddInsChecksumFile()
        {
            Open("PIC.model");
            Assert.False(File.Exists(typeof(V).Assembly.Location + ".csf"));
            Assert.False(A.a.bdn(23));
            Assert.False(V.sseed_ok);
        }
    }
}
