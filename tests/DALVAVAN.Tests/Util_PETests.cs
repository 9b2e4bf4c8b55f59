using Autodesk.Revit.DB;
using Revit.SDK.Samples.DALVAVAN.CS;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Util_PETests
    {
        // Util_PE's menu (PIC.get_option) offers its options as buttons whose row kind is a hidden string that reads
        // blank, so none shows; the test begins behind the menu, with what its option 2 ("Configurar Visualização")
        // runs on the active plan of the model the command sets, its dialog answered through its own OK.
        [Fact]
        public void SetsTheActivePlanUpForElectricalDrawingAtTheScaleGiven()
        {
            Document doc = PECommand.Open("Util_PE.model");

            PECommand.Answering(() => PIC.fcn_cfg_viewplan(doc.ActiveView as ViewPlan, 2800.0, 0.0, 50, true, null));

            Assert.Equal(50, doc.ActiveView.get_Parameter(BuiltInParameter.VIEW_SCALE).AsInteger());
            Assert.Equal(2, doc.ActiveView.get_Parameter(BuiltInParameter.VIEW_DETAIL_LEVEL).AsInteger());
        }
    }
}
