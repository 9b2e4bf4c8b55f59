using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Imp_dwg_PETests
    {
        [Fact]
        public void ImportsTheChosenDwgIntoThePlanAtThePickedPointWithTheScaleOfItsUnit()
        {
            // The saved choices: inverted colours, not a ProElétrica detail, drawn in centimetres, scaled by 2.
            PECommand.WriteSettings("RVT_INS_DWG.DEF", "2", "0", "1", "2", "50");
            string dwg = Path.Combine(PECommand.Dir, "detalhe.DWG");
            File.WriteAllText(dwg, "");

            Document doc = PECommand.Run("Imp_dwg_PE.model", "Imp_dwg_PE", out Result result, PECommand.OpenFile(dwg), PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            ImportInstance import = new FilteredElementCollector(doc).OfClass(typeof(ImportInstance)).Cast<ImportInstance>().Single();
            Assert.Equal(dwg, import.LookupParameter("File").AsString());
            Assert.Equal(100, import.OwnerViewId.Value);
            Assert.True(new XYZ(3, 4, 0).IsAlmostEqualTo(((LocationPoint)import.Location).Point));
            // millimetres of the project x 2 x 10 (centimetres)
            Assert.Equal(20, import.LookupParameter("Scale").AsDouble(), 6);
            Assert.Equal("Inverted", import.LookupParameter("ColorMode").AsString());
        }

        [Fact]
        public void AProElétricaDetailIsImportedInMillimetresAtItsOwnScale()
        {
            // The saved choices: monochrome, a ProElétrica detail (which sets aside the unit and the scale given).
            PECommand.WriteSettings("RVT_INS_DWG.DEF", "0", "1", "2", "3", "50");
            string dwg = Path.Combine(PECommand.Dir, "detalhe.DWG");
            File.WriteAllText(dwg, "");

            Document doc = PECommand.Run("Imp_dwg_PE.model", "Imp_dwg_PE", out Result result, PECommand.OpenFile(dwg), PECommand.Ok);

            ImportInstance import = new FilteredElementCollector(doc).OfClass(typeof(ImportInstance)).Cast<ImportInstance>().Single();
            Assert.Equal(1, import.LookupParameter("Scale").AsDouble(), 6);
            Assert.Equal("BlackAndWhite", import.LookupParameter("ColorMode").AsString());
        }
    }
}
