using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Def_cir_PETests
    {
        [Fact]
        public void MakesACircuitOfTheSelectedFixturesFedByTheSelectedPanel()
        {
            // The saved choices: one phase, with neutral, the circuit's description.
            PECommand.WriteSettings("DEF_CIR.DEF", "1", "1", "Iluminacao");

            Document doc = PECommand.Run("Def_cir_PE.model", "Def_cir_PE", out Result result, PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            ElectricalSystem circuit = new FilteredElementCollector(doc).OfClass(typeof(ElectricalSystem)).Cast<ElectricalSystem>().Single();
            Assert.Equal(40, circuit.BaseEquipment.Id.Value);
            Assert.Equal(new long[] { 20, 21 }, circuit.Elements.Cast<Element>().Select(e => e.Id.Value).OrderBy(v => v));
            Assert.Equal(new[] { "1", "1", "Iluminacao" }, File.ReadAllLines(PECommand.SettingsDir + "DEF_CIR.DEF"));
        }

        [Fact]
        public void RefusesACircuitOfMorePhasesThanThePanelsDistribution()
        {
            // The saved choices: two phases, on a single-phase panel.
            PECommand.WriteSettings("DEF_CIR.DEF", "2", "1", "Chuveiro");

            Document doc = PECommand.Run("Def_cir_PE.model", "Def_cir_PE", out Result result, PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            Assert.Empty(new FilteredElementCollector(doc).OfClass(typeof(ElectricalSystem)));
        }

        [Fact]
        public void MakesACircuitWithALineBasedFixtureToo()
        {
            // The second fixture runs along a line instead of standing at a point.
            PECommand.WriteSettings("DEF_CIR.DEF", "1", "1", "Iluminacao");
            string model = Path.Combine(PECommand.Dir, "Def_cir_PE_line.model");
            File.WriteAllText(model, File.ReadAllText(Path.Combine(PECommand.Dir, "Def_cir_PE.model")).Replace("| 9,4,8.5 |", "| 8,4,8.5 10,4,8.5 |"));

            Document doc = PECommand.Run(model, "Def_cir_PE", out Result result, PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            ElectricalSystem circuit = new FilteredElementCollector(doc).OfClass(typeof(ElectricalSystem)).Cast<ElectricalSystem>().Single();
            Assert.Equal(new long[] { 20, 21 }, circuit.Elements.Cast<Element>().Select(e => e.Id.Value).OrderBy(v => v));
        }

        [Fact]
        public void MakesAThreePhaseCircuitOnADeltaPanelThatHasNoLineToGroundVoltage()
        {
            // The saved choices: three phases, no neutral, the circuit's description.
            PECommand.WriteSettings("DEF_CIR.DEF", "3", "0", "Motor");

            Document doc = PECommand.Run("Def_cir_PE_delta.model", "Def_cir_PE", out Result result, PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            ElectricalSystem circuit = new FilteredElementCollector(doc).OfClass(typeof(ElectricalSystem)).Cast<ElectricalSystem>().Single();
            Assert.Equal(40, circuit.BaseEquipment.Id.Value);
        }

        [Fact]
        public void DefinesASinglePhaseDistributionWithoutChangingTheSharedLineToLineVoltage()
        {
            // The saved choices: one phase with neutral; the panel's new distribution: one phase, 127 V.
            PECommand.WriteSettings("DEF_CIR.DEF", "1", "1", "Tomadas");
            PECommand.WriteSettings("DEF_DIST_SYS.DEF", "1", "1", "220", "127");

            Document doc = PECommand.Run("Def_cir_PE_define.model", "Def_cir_PE", out Result result, PECommand.Ok, PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(220, ((VoltageType)doc.GetElement(new ElementId(52L))).ActualValue);
            DistributionSysType made = (DistributionSysType)doc.GetElement(doc.GetElement(new ElementId(40L)).get_Parameter(BuiltInParameter.RBS_FAMILY_CONTENT_DISTRIBUTION_TYPE).AsElementId());
            Assert.Null(made.VoltageLineToLine);
        }
    }
}
