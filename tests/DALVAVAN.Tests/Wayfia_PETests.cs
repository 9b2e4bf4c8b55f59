using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Wayfia_PETests
    {
        // Wayfia_PE runs only behind PIC.licenca_ok, which refuses here; the test begins behind the check, with the
        // route finder that its "Definir Traçado" option runs from the panel to each load, on the model the command sets.
        [Fact]
        public void FindsTheConduitRouteFromThePanelToEachLoad()
        {
            var host = new RevitHost.Host();
            host.Start(Path.Combine(PECommand.Dir, "DALVAVAN.addin"));
            ModelFile.Open(host.Application, Path.Combine(PECommand.Dir, "Wayfia_PE.model"));
            var uiapp = new UIApplication(host.Application);
            V.Doc = uiapp.ActiveUIDocument;
            V.App = uiapp.Application;
            V.UiApp = uiapp;

            Dictionary<ElementId, List<ElementId>> way = PIC.get_way_tub(new ElementId(40L), new List<ElementId> { new ElementId(20L) }, false);

            Assert.Contains(new ElementId(30L), way[new ElementId(20L)]);
        }
    }
}
