using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Xunit;

namespace DALVAVAN.Tests
{
    public class Instag_l_PETests
    {
        [Fact]
        public void TagsEveryOneOfTheLightingFixturesOfThePlanWithTheChosenTagType()
        {
            // The saved choices: the second tag type of the sorted list (id 11), all of the plan, reinsert, centred,
            // with offsets of 5 cm plotted that centring sets aside.
            PECommand.WriteSettings("RVT_INS_TAGL.DEF", "1", "1", "1", "1", "5", "5");

            Document doc = PECommand.Run("Instag_l_PE.model", "Instag_l_PE", out Result result, PECommand.Ok);

            Assert.Equal(Result.Succeeded, result);
            var tags = new FilteredElementCollector(doc).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().ToList();
            Assert.Equal(new long[] { 20, 21 }, tags.Select(t => t.TaggedElementId.HostElementId.Value).OrderBy(v => v));
            Assert.All(tags, t => Assert.Equal(11, t.GetTypeId().Value));
            Assert.All(tags, t => Assert.True(((LocationPoint)doc.GetElement(t.TaggedLocalElementId).Location).Point.IsAlmostEqualTo(t.TagHeadPosition)));
        }

        [Fact]
        public void TaggingAgainWithoutReinsertingLeavesOneTagAFixture()
        {
            Document doc = PECommand.Open("Instag_l_PE.model");
            for (int run = 0; run < 2; run++)
                PIC.fcn_ins_tag(BuiltInCategory.OST_LightingFixtures, BuiltInCategory.OST_LightingFixtureTags, null, "Tag Luminaria", "Circuito Apenas", true, false, false, 0, 0, null, false, TagOrientation.Horizontal);

            Assert.Equal(2, new FilteredElementCollector(doc).OfClass(typeof(IndependentTag)).ToElementIds().Count);
        }
    }
}
