using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Insfia_PETests
    {
        [Fact]
        public void MarksEachConductorOfAConduitsWiringAtItsMiddle()
        {
            // The saved choices: all conduits, marks on the conduit line (one family), legend A, no arrow.
            PECommand.WriteSettings("RVT_INS_FIA.DEF", "1", "0", "A", "1", "10", "20", "[Nenhuma]", "1");

            Document doc = PECommand.Run("Insfia_PE.model", "Insfia_PE", out Result result, PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            FamilyInstance mark = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Single(f => f.Category.Id.Value == (long)BuiltInCategory.OST_GenericAnnotation);
            Assert.Equal(61, mark.GetTypeId().Value);
            Assert.True(new XYZ(3, 0, 0).IsAlmostEqualTo(((LocationPoint)mark.Location).Point, 1e-6));
        }
    }
}
