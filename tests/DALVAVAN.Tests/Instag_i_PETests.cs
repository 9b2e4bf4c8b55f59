using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Instag_i_PETests
    {
        [Fact]
        public void TagsEveryOneOfTheLightingDevicesOfThePlanWithTheChosenTagType()
        {
            // The saved choices: the second tag type of the sorted list (id 11), all of the plan, reinsert, no offsets.
            PECommand.WriteSettings("RVT_INS_TAGI.DEF", "1", "1", "1", "0", "0", "0");

            Document doc = PECommand.Run("Instag_i_PE.model", "Instag_i_PE", out Result result, PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            var tags = new FilteredElementCollector(doc).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().ToList();
            Assert.Equal(new long[] { 20, 21 }, tags.Select(t => t.TaggedElementId.HostElementId.Value).OrderBy(v => v));
            Assert.All(tags, t => Assert.Equal(11, t.GetTypeId().Value));
        }
    }
}
