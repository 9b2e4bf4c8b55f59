/*
 * Runs the ecpic_171 command on two models and checks what it leaves selected and marked in the
 * returned document, without and with a prior selection.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace DALVAVAN.Tests
{
    public class ecpic_171Tests
    {
        [Fact]
        public void SelectsAndMarksTheFixturesWithNoCircuitThenThoseWhoseCircuitHasNoPanel()
        {
            Document doc = PECommand.Run("ecpic_171.model", "ecpic_171", out Result result);

            Assert.Equal(Result.Succeeded, result);
            // The ids are compared in order, so both the set and its order (20 then 21) must
            // match.
            Assert.Equal(new long[] { 20, 21 }, new UIDocument(doc).Selection.GetElementIds().Select(id => id.Value));
            TextNote mark = new FilteredElementCollector(doc).OfClass(typeof(TextNote)).Cast<TextNote>().Single();
            // Exactly one text note must exist; its leaders end at X = 3 and X = 6.
            Assert.Equal(new double[] { 3, 6 }, mark.GetLeaders().Select(l => l.End.X));
        }

        [Fact]
        public void WithASelectionChecksOnlyTheSelectedFixtures()
        {
            // This model's selection limits the check, so only 21 remains selected.
            Document doc = PECommand.Run("ecpic_171_selection.model", "ecpic_171", out Result result);

            Assert.Equal(new long[] { 21 }, new UIDocument(doc).Selection.GetElementIds().Select(id => id.Value));
        }
    }
}
