using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Xunit;
using V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V;

namespace DALVAVAN.Tests
{
    public class ecpic_139Tests
    {
        [Fact]
        public void OpensTheInsertDialogModelessAndItsOkHandsTheChosenTypeOnThroughTheExternalEvent()
        {
            // No earlier run's settings (their file's name reads blank here, as other commands' do).
            File.Delete(PECommand.SettingsDir + asa.auj.lt());
            Document doc = PECommand.Run("ecpic_139.model", "ecpic_139", out Result result);

            Assert.Equal(Result.Succeeded, result);
            var form = (GetValorForm)V.FormInsTubM;
            Assert.True(form.Visible);
            // The project had no conduit view filter, so one was made for the route choices.
            Assert.Equal(2, V.ltypInsTubM.Count);
            PECommand.Ok(form);

            Assert.Equal(2, V.idx_myEE7ActionParameter);
            GetValorParam handed = V.l_DatInsTubM;
            Assert.Equal(new[] { "Eletroduto PVC" }, handed.m_lst01);
            Assert.Equal(new[] { 25.0, 32.0 }, handed.m_dic01["Eletroduto PVC"].Select(s => System.Math.Round(double.Parse(s, System.Globalization.CultureInfo.InvariantCulture))));
            form.Close();
        }
    }
}
