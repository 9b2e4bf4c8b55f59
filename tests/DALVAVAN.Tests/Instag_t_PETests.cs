using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Instag_t_PETests
    {
        [Fact]
        public void TagsEveryOneOfTheElectricalFixturesOfThePlanWithTheChosenTagType()
        {
            // The saved choices: the first tag type (the one load_tags brings from TAGS_EF), all of the plan, reinsert, no offsets.
            PECommand.WriteSettings("RVT_INS_TAGT.DEF", "0", "1", "1", "0", "0", "0");

            Document doc = PECommand.Run("Instag_t_PE.model", "Instag_t_PE", out Result result, PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            var tags = new FilteredElementCollector(doc).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().ToList();
            Assert.Equal(new long[] { 20, 21 }, tags.Select(t => t.TaggedElementId.HostElementId.Value).OrderBy(v => v));
            Assert.All(tags, t => Assert.Equal("Tag_EF_PIC", ((FamilySymbol)doc.GetElement(t.GetTypeId())).FamilyName));
        }
    }
}
