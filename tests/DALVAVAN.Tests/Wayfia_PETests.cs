using System.Collections.Generic;
using Autodesk.Revit.DB;
using Revit.SDK.Samples.DALVAVAN.CS;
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
            PECommand.Open("Wayfia_PE.model");

            Dictionary<ElementId, List<ElementId>> way = PIC.get_way_tub(new ElementId(40L), new List<ElementId> { new ElementId(20L) }, false);

            Assert.Contains(new ElementId(30L), way[new ElementId(20L)]);
        }
    }
}
