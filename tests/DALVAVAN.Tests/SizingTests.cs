using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Xunit;

namespace DALVAVAN.Tests
{
    /// <summary>
    /// The fill sizing commands (ecpic_140, ecpic_142, ecpic_143, brirator_141) through B.a(mode) and B.A(ids, mode):
    /// the runs of the selection are listed in the sizing dialog (dtForm), answered through its controls, and the sizes
    /// it gives are written to the runs. B.A loads the wire-type cache (B.bfn(0)) when it is empty, but the keys of that
    /// table are hidden strings that all read blank and so clash; each test starts with the cache loaded, as an earlier
    /// command of the session leaves it.
    /// </summary>
    public class SizingTests
    {
        static Document Run(string command, Dictionary<string, List<string>> wireTypes, string[] settings, params Action<Form>[] answers) =>
            Run("Sizing.model", command, wireTypes, settings, answers);

        static Document Run(string model, string command, Dictionary<string, List<string>> wireTypes, string[] settings, params Action<Form>[] answers)
        {
            File.Delete(PECommand.SettingsDir + EX.Resource1.bd_f_dtFiap);
            if (settings != null) PECommand.WriteSettings(EX.Resource1.bd_f_dtFiap, settings);
            Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.dTipFiaLog = wireTypes ?? new Dictionary<string, List<string>>();
            Document doc = PECommand.Run(model, command, out Result result, answers);
            Assert.Equal(Result.Succeeded, result);
            return doc;
        }

        static void Ok(Form form) => form.Control<Button>("m_btOk").PerformClick();

        static double Mm(Document doc, long id, BuiltInParameter p) => Math.Round(doc.GetElement(new ElementId(id)).get_Parameter(p).AsDouble() * 304.8, 1);

        static double Conduit(Document doc) => Mm(doc, 31, BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);

        static string Tray(Document doc) => Mm(doc, 41, BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM) + "x" + Mm(doc, 41, BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);

        // Three 35 mm2 conductors fill 105 mm2, 40 % of 262.5 mm2: 20 mm (16.4 inside) is too small, 25 mm holds them.
        // Twelve 95 mm2 fill 1140 mm2; at 40 % plus 50 % reserve a tray of the least height from 50 mm needs 4275 mm2,
        // so 50 x 100. Mode 1 (and 5, the first choice of ecpic_140) sizes conduits, 2 (and 10) cable trays.
        [Theory]
        [InlineData("ecpic_140", 25.0, "50x50")]
        [InlineData("ecpic_143", 25.0, "50x50")]
        [InlineData("ecpic_142", 20.0, "50x100")]
        [InlineData("brirator_141", 20.0, "50x100")]
        public void SizesTheSelectedRunsOfTheKindItsModeNames(string command, double conduit, string tray)
        {
            Document doc = Run(command, null, null, Ok);

            Assert.Equal(conduit, Mm(doc, 30, BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM));
            Assert.Equal(conduit, Conduit(doc));
            Assert.Equal(tray, Mm(doc, 40, BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM) + "x" + Mm(doc, 40, BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM));
            Assert.Equal(tray, Tray(doc));
        }

        // The settings file holds, in order, the limits for 1, 2 and more conductors, the tray's fill and reserve, the
        // least conduit diameter, the wire type, the outdoor mark and the tray height.
        [Theory]
        [InlineData("ecpic_143", new[] { "53", "31", "20" }, "32", null)]                          // 105 mm2 within 20 %: 525 mm2
        [InlineData("ecpic_143", new[] { "53", "31", "40", "40", "50", "32" }, "32", null)]        // 25 mm holds them, but the least is 32
        [InlineData("brirator_141", new[] { "53", "31", "40", "40", "50", "20", "", "", "100" }, null, "100x50")] // 100 high: 42.75 wide
        [InlineData("brirator_141", new[] { "53", "31", "40", "80", "0" }, null, "50x50")]          // 1425 mm2: the trays keep their size
        public void TheLimitsAnEarlierRunLeftDecideTheSize(string command, string[] settings, string conduit, string tray)
        {
            Document doc = Run(command, null, settings, Ok);

            if (conduit != null) Assert.Equal(double.Parse(conduit), Conduit(doc));
            if (tray != null) Assert.Equal(tray, Tray(doc));
        }

        [Fact]
        public void LimitsTypedInTheDialogSizeTheRunsAndAreKeptForTheNextRun()
        {
            Document doc = Run("ecpic_143", null, null, form =>
            {
                form.Controls["tb_2"].Text = "20";
                Ok(form);
            });

            Assert.Equal(32.0, Conduit(doc));
            Assert.Equal("20", File.ReadAllLines(PECommand.SettingsDir + EX.Resource1.bd_f_dtFiap)[2]);
        }

        // With 1.5 mm of insulation a 35 mm2 conductor is 9.7 mm across: three fill 220.5 mm2, which needs 32 mm at 40 %.
        [Fact]
        public void TheInsulationOfTheWireTypeChosenWidensTheConductors()
        {
            var wireTypes = new Dictionary<string, List<string>> { { "EPR", new List<string> { "EPR 0,6/1 kV", "1.5" } } };
            Document doc = Run("ecpic_143", wireTypes, null, form =>
            {
                form.Control<ComboBox>("m_cbTipFio").SelectedItem = "EPR";
                Ok(form);
            });

            Assert.Equal(32.0, Conduit(doc));
        }

        [Fact]
        public void WithNothingSelectedTheRunOfTheConduitPickedIsSized()
        {
            Document doc = Run("Sizing_pick.model", "ecpic_143", null, null, Ok);

            Assert.Equal(25.0, Mm(doc, 30, BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM));
            Assert.Equal(25.0, Conduit(doc));
        }

        [Fact]
        public void CancellingTheDialogLeavesTheRuns()
        {
            Document doc = Run("brirator_141", null, null, form => form.Control<Button>("m_btCancel").PerformClick());

            Assert.Equal(20.0, Conduit(doc));
            Assert.Equal("50x50", Tray(doc));
        }
    }
}
