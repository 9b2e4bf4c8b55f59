using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Xunit;
using V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V;

namespace DALVAVAN.Tests
{
    /// <summary>
    /// ecpic_139's modeless dialog hands its choices on to the insert E_.Execute (ButtonEE7Parameter's action 2), which
    /// stops at its licence check (a.bdn(19)), refused here: the tests of its runs begin behind it, on the document the
    /// dialog hands on.
    /// </summary>
    public class ecpic_139Tests
    {
        /// <summary>Runs the command and presses its dialog's OK; gives what the insert wrote to the console.</summary>
        private static Document RunToTheOk(out string console)
        {
            // No earlier run's settings (their file's name reads blank here, as other commands' do).
            File.Delete(PECommand.SettingsDir + asa.auj.lt());
            Document doc = PECommand.Run("ecpic_139.model", "ecpic_139", out Result result);
            Assert.Equal(Result.Succeeded, result);
            var form = (GetValorForm)V.FormInsTubM;
            Assert.True(form.Visible);
            var writer = new StringWriter();
            TextWriter output = Console.Out;
            Console.SetOut(writer);
            try { PECommand.Ok(form); }
            finally { Console.SetOut(output); form.Close(); }
            console = writer.ToString();
            return doc;
        }

        private static double Mm(Element run, BuiltInParameter size) => Math.Round(run.get_Parameter(size).AsDouble() * 304.8);

        private static IEnumerable<long> JoinedTo(IEnumerable<Element> runs) =>
            runs.SelectMany(r => ((MEPCurve)r).ConnectorManager.Connectors.Cast<Connector>()).SelectMany(c => c.AllRefs.Cast<Connector>())
                .Select(c => c.Owner.Id.Value);

        [Fact]
        public void OpensTheInsertDialogModelessAndItsOkHandsTheChosenTypeOnToTheInsertWhichStopsAtItsLicenceCheck()
        {
            Document doc = RunToTheOk(out string console);

            // The project had no conduit view filter, so one was made for the route choices.
            Assert.Equal(2, V.ltypInsTubM.Count);
            Assert.Equal(2, V.idx_myEE7ActionParameter);
            GetValorParam handed = V.l_DatInsTubM;
            Assert.Equal(new[] { "Eletroduto PVC", "Leito" }, handed.m_lst01);
            Assert.Equal(new[] { 25.0, 32.0 }, handed.m_dic01["Eletroduto PVC"].Select(s => Math.Round(double.Parse(s, System.Globalization.CultureInfo.InvariantCulture))));
            // The insert's refusal (its texts are hidden strings and read blank), and no run.
            Assert.Contains("[TaskDialog]", console);
            Assert.Empty(new FilteredElementCollector(doc).OfClass(typeof(MEPCurve)).ToElements());
        }

        [Fact]
        public void BehindTheCheckARunJoinsTheTwoPickedElementsInTheChosenTypeAndSizes()
        {
            Document doc = RunToTheOk(out _);
            Level level = doc.GetElement(new ElementId(1)) as Level;
            Element first = doc.GetElement(new ElementId(20)), second = doc.GetElement(new ElementId(21));
            string route = TXT_Var.SH0 + TXT_Var.SH5;

            // A conduit type takes the chosen size as its diameter; a tray type (after the conduit types in the
            // dialog's list) takes both chosen sizes.
            List<Element> conduits = A.a.A("Eletroduto PVC", "32", first, second, null, null, 0.0, false, level, null, null, route, new List<string>(), null, null, true, null, null);
            List<Element> trays = A.a.A("Leito", "100", "50", first, second, null, null, 0.0, false, level, null, null, route, new List<string>(), null, null, null, null);

            Assert.NotEmpty(conduits);
            Assert.All(conduits, r => Assert.Equal(61, r.GetTypeId().Value));
            Assert.All(conduits, r => Assert.Equal(32.0, Mm(r, BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM)));
            Assert.NotEmpty(trays);
            Assert.All(trays, r => Assert.Equal(64, r.GetTypeId().Value));
            Assert.All(trays, r => Assert.Equal(new[] { 50.0, 100.0 }, new[] { Mm(r, BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM), Mm(r, BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM) }.OrderBy(d => d)));
            Assert.Contains(20L, JoinedTo(conduits)); Assert.Contains(21L, JoinedTo(conduits));
            Assert.Contains(20L, JoinedTo(trays)); Assert.Contains(21L, JoinedTo(trays));
        }
    }
}
