using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Imp_PETests
    {
        [Fact]
        public void ImportsTheFloorsWallsFromTheChosenFileWithATypeOfTheirThickness()
        {
            // The saved choices: every part of the file that it holds.
            PECommand.WriteSettings("IMP_PE.DEF", "1", "1", "1", "1", "1", "1", "1");

            Document doc = PECommand.Run("Imp_PE.model", "Imp_PE", out Result result,
                PECommand.OpenFile(Path.Combine(PECommand.Dir, "Imp_PE.rvtpe")), PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            Wall wall = new FilteredElementCollector(doc).OfClass(typeof(Wall)).Cast<Wall>().Single();
            Curve line = ((LocationCurve)wall.Location).Curve;
            Assert.True(XYZ.Zero.IsAlmostEqualTo(line.GetEndPoint(0), 1e-6));
            Assert.True(new XYZ(5000 / 304.8, 0, 0).IsAlmostEqualTo(line.GetEndPoint(1), 1e-6));
            Assert.Equal("Parede_PROS_150mm", wall.WallType.Name);
            Assert.Equal(150 / 304.8, wall.WallType.Width, 6);
        }
    }
}
