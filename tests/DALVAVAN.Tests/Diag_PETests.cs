/*
 * Both tests write Diag_PE's saved settings, run the command through PECommand on a panel model
 * and check the generic annotation symbols it places. The second runs on a copy of the first
 * test's model that adds a neutral conductor and two more types to one symbol family.
 */
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Diag_PETests
    {
        [Fact]
        public void DrawsThePanelsSingleLineDiagramWithItsSymbolsAtThePickedPoint()
        {
            // The saved choices: the first type of each symbol family, the first legend, no wires.
            PECommand.WriteSettings("RVT_DIAG_U.DEF", "Unifilar_CIR_PIC", "Unifilar_GEN_PIC", "Unifilar_IDR_PIC", "Unifilar_MED_PIC",
                "Unifilar_RES_PIC", "Unifilar_ENT_PIC", "Unifilar_DPS_PIC", "0", "50", "0", "1", "1", "1.5", "1", "1200");

            // The dialogs are answered in order: a list's first or shown item, a GetValorForm's
            // OK, then another list. Any later window is closed.
            Document doc = PECommand.Run("Diag_PE.model", "Diag_PE", out Result result, PECommand.ListOk, PECommand.Ok, PECommand.ListOk);

            Assert.Equal(Result.Succeeded, result);
            var symbols = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(f => f.Category.Id.Value == (long)BuiltInCategory.OST_GenericAnnotation).ToList();
            // the general breaker (Unifilar_GEN_PIC) at the picked point, and the panel's name (Unifilar_NOM_PIC) beside it
            Assert.Contains(symbols, f => f.GetTypeId().Value == 67 && ((LocationPoint)f.Location).Point.IsAlmostEqualTo(XYZ.Zero));
            Assert.Contains(symbols, f => f.GetTypeId().Value == 79);
        }

        [Fact]
        public void TakesTheSymbolTypeThatEndsInTheCircuitsConductorCode()
        {
            // These are the first test's settings, so only the model differs.
            PECommand.WriteSettings("RVT_DIAG_U.DEF", "Unifilar_CIR_PIC", "Unifilar_GEN_PIC", "Unifilar_IDR_PIC", "Unifilar_MED_PIC",
                "Unifilar_RES_PIC", "Unifilar_ENT_PIC", "Unifilar_DPS_PIC", "0", "50", "0", "1", "1", "1.5", "1", "1200");
            // The circuit has a neutral (code "FN"); a two-phase type is listed before the one that ends in its code.
            string model = Path.Combine(PECommand.Dir, "Diag_PE_types.model");
            // Replace acts on every occurrence, so two new types, 80 and 81, follow each line
            // holding the GEN family tag. The copy is rewritten on each run.
            File.WriteAllText(model, File.ReadAllText(Path.Combine(PECommand.Dir, "Diag_PE.model")).Replace("@PolesNumber=1;", "@PolesNumber=1;@NeutralConductorsNumber=1;")
                .Replace("@family=Unifilar_GEN_PIC", "@family=Unifilar_GEN_PIC\n80 | FamilySymbol | OST_GenericAnnotation | Unif-2F | | | | | @family=Unifilar_GEN_PIC\n81 | FamilySymbol | OST_GenericAnnotation | Unif-FN | | | | | @family=Unifilar_GEN_PIC"));

            Document doc = PECommand.Run(model, "Diag_PE", out Result result, PECommand.ListOk, PECommand.Ok, PECommand.ListOk);

            Assert.Equal(Result.Succeeded, result);
            // Single fails unless exactly one annotation sits at the origin.
            FamilyInstance circuit = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Single(f => f.Category.Id.Value == (long)BuiltInCategory.OST_GenericAnnotation && ((LocationPoint)f.Location).Point.IsAlmostEqualTo(XYZ.Zero));
            // Type 81 is Unif-FN, not 80, which is listed before it.
            Assert.Equal(81, circuit.GetTypeId().Value);
        }
    }
}
