using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using Xunit;

namespace DALVAVAN.Tests
{
    /// <summary>The short-circuit check (A.B.c) and the licence check a.bdn(int) (a.LicenceCheck.cs) that it sits behind.</summary>
    public class ShortCircuitTests
    {
        /// <summary>The board's own row as B.c(bool) starts it (the start fault value, its name, then blanks; 13 slots
        /// when mode is not 0), then the fault calculation B.A(board, rows, mode) that fills the rows of the boards below.</summary>
        private static Dictionary<ElementId, List<string>> Walk(Document doc, string startValue, int mode)
        {
            // The circuits' load data as the add-in stores it: [0] phases, [3] conductor section.
            Store(doc, 50, "3", "16");
            Store(doc, 51, "1", "4");
            Store(doc, 52, "1", "1.5");
            Element board = doc.GetElement(new ElementId(40L));
            var row = new List<string> { startValue, "QGBT" };
            while (row.Count < (mode != 0 ? 13 : 11)) row.Add("");
            var rows = new Dictionary<ElementId, List<string>> { { board.Id, row } };
            A.B.A(board, rows, mode);
            return rows;
        }

        private static void Store(Document doc, long circuit, string phases, string section)
        {
            using (var t = new Transaction(doc, "load"))
            {
                t.Start();
                var text = new resBuf { v_type = 3, v3_s = string.Join(asa.auj.Cn(), phases, "0", "0", section) };
                A.a.A(new ElementId(circuit), asa.auj.SI(), text, true, false, new List<BuiltInCategory> { BuiltInCategory.OST_ElectricalCircuit }, "", new ForgeTypeId(""), t);
                t.Commit();
            }
        }

        [Theory]
        [InlineData("ecpic_144")]
        [InlineData("ecpic_147")]
        public void EachCommandRunsToTheLicenceRefusalAndChangesNothing(string command)
        {
            Document doc = PECommand.Run("ShortCircuit.model", command, out Result result);
            Assert.Equal(Result.Succeeded, result);
            Assert.Empty(new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).ToElements());
        }

        [Fact]
        public void TheFaultCalculationWalksTheBoardsBelowWithTheirCableAndUpstreamBoard()
        {
            var rows = Walk(PECommand.Open("ShortCircuit.model"), "5", 0);

            Assert.Equal(new long[] { 40, 41, 42 }, rows.Keys.Select(id => id.Value));
            List<string> qd1 = rows[new ElementId(41L)], qd2 = rows[new ElementId(42L)];
            // QD1: fed from QGBT (5 kA at its start) by a three-phase circuit at 127 V x sqrt(3).
            Assert.Equal(new[] { "QD1", "5", "QGBT", "220", "3", "40" }, new[] { qd1[1], qd1[2], qd1[3], qd1[4], qd1[5], qd1[10] });
            // QD2: fed from QD1, whose fault value it starts from, by a single-phase circuit at its own 127 V.
            Assert.Equal(new[] { "QD2", qd1[0], "QD1", "127", "1", "41" }, new[] { qd2[1], qd2[2], qd2[3], qd2[4], qd2[5], qd2[10] });
            Assert.All(rows.Values, r => Assert.Equal(11, r.Count));
        }

        [Fact]
        public void InTheTimeModesEachRowCarriesTheCableTypeAndTheDefaultTime()
        {
            var rows = Walk(PECommand.Open("ShortCircuit.model"), "5", 1);
            Assert.All(rows.Values.Skip(1), r => Assert.Equal(13, r.Count));
        }

        [Fact]
        public void TheListingModeWalksEveryCircuitNotOnlyThoseFeedingABoard()
        {
            Assert.Contains(52L, Walk(PECommand.Open("ShortCircuit.model"), "5", 2).Keys.Select(id => id.Value));
        }

        [Fact]
        public void TheTripFactorFallsInStepsAsTheUpstreamFaultRises()
        {
            Document doc = PECommand.Open("ShortCircuit.model");
            var factors = new[] { "1", "3", "4.5", "6", "10", "20", "25" }.Select(kA => Walk(doc, kA, 0)[new ElementId(41L)][9]);
            Assert.Equal(new[] { "1", "0.9", "0.8", "0.7", "0.5", "0.3", "0.25" }, factors);
        }

        [Fact]
        public void TheLicenceCheckRefusesWithoutTheAddInsChecksumFile()
        {
            PECommand.Open("PIC.model");
            Assert.False(File.Exists(typeof(V).Assembly.Location + ".csf"));
            Assert.False(A.a.bdn(23));
            Assert.False(V.sseed_ok);
        }
    }
}
