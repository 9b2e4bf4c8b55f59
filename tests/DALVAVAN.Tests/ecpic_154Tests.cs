using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Xunit;

namespace DALVAVAN.Tests
{
    public class ecpic_154Tests
    {
        [Fact]
        public void GivesThePickedSwitchTheCodeEnteredAndTagsIt()
        {
            // The tag dialog, the panel list (QD1, whose fixture holds code a), the code dialog (its code kept); the next one is closed.
            string code = null;
            Document doc;
            Result result;
            // Its settings file (whose name reads blank here, as other commands' do) is left to no other test.
            File.Delete(PECommand.SettingsDir + asa.auj.Mz());
            try
            {
                doc = PECommand.Run("ecpic_154.model", "ecpic_154", out result,
                    PECommand.Ok, f => ((ListBoxForm)f).btnOk.PerformClick(),
                    f => { PECommand.Ok(f); code = ((GetValorParam)typeof(GetValorForm).GetField("ave", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).m_val01; });
            }
            finally { File.Delete(PECommand.SettingsDir + asa.auj.Mz()); }

            Assert.Equal(Result.Succeeded, result);
            // Under the blank hidden strings the dialog's rows read alike, so its second value never asks for a window
            // selection: one switch is picked a pass, and the pass after is cancelled.
            Assert.False(string.IsNullOrEmpty(code));
            Assert.Equal(code, doc.GetElement(new ElementId(20)).get_Parameter(BuiltInParameter.RBS_ELEC_SWITCH_ID_PARAM).AsString());
            Assert.Equal("", doc.GetElement(new ElementId(21)).get_Parameter(BuiltInParameter.RBS_ELEC_SWITCH_ID_PARAM).AsString());
            IndependentTag tag = new FilteredElementCollector(doc).OfClass(typeof(IndependentTag)).Cast<IndependentTag>().Single();
            Assert.Equal(20, tag.TaggedElementId.HostElementId.Value);
            Assert.Equal(11, tag.GetTypeId().Value);
        }
    }
}
