/*
 * Exercises PIC's static helpers on models opened through PECommand.Open; the PIC calls take no
 * document, so each test opens its model first and PIC works on that one. The shared store PIC_V.V
 * carries state between calls: the application whose language a test switches, and the licence
 * flag the last test reads. The dialog tests queue a timer through Answer before the blocking
 * PIC.get_list call, and the timer answers the dialog once it opens. The remaining tests are pure
 * geometry and file round trips and need no model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using Xunit;

namespace DALVAVAN.Tests
{
    /// <summary>PIC's rules on a model, its data files and its list dialog, with PIC_V.V set as a command sets it.</summary>
    public class PicModelTests
    {
        [Fact]
        public void ParameterAddBindsASharedParameterToTheCategoryThenWritesAndReadsIt()
        {
            Document doc = PECommand.Open("PIC.model");
            // v_type 1 marks an integer value carried in v1_i; the 7 written here is read back
            // below.
            var rb = new resBuf { v_type = 1, v1_i = 7 };
            // The write flag (fourth argument) is true, so the parameter is bound to the lighting
            // fixtures category and the value is set on element 20 only.
            PIC.fcn_parameter_add(new ElementId(20L), "XDATA_NCIR", rb, true, true, BuiltInCategory.OST_LightingFixtures, "", BuiltInParameterGroup.INVALID);

            Assert.Equal(7, doc.GetElement(new ElementId(20L)).LookupParameter("XDATA_NCIR").AsInteger());
            // The binding is per category, so element 21 has the parameter but holds no value,
            // while element 30, outside the category, has no such parameter at all.
            Assert.False(doc.GetElement(new ElementId(21L)).LookupParameter("XDATA_NCIR").HasValue);
            Assert.Null(doc.GetElement(new ElementId(30L)).LookupParameter("XDATA_NCIR"));
            Assert.True(PIC.fcn_parameter_exist(BuiltInCategory.OST_LightingFixtures, "XDATA_NCIR"));
            // With the write flag false the same call reads instead, and the integer comes back in
            // v1_i_yn rather than v1_i.
            resBuf read = PIC.fcn_parameter_add(new ElementId(20L), "XDATA_NCIR", new resBuf { v_type = 1 }, false, true, BuiltInCategory.OST_LightingFixtures, "", BuiltInParameterGroup.INVALID);
            Assert.Equal(7, read.v1_i_yn);
            // For element 30 with a v_type 0 value in the electrical equipment category, the call
            // gives null.
            Assert.Null(PIC.fcn_parameter_add(new ElementId(30L), "XDATA_X", new resBuf { v_type = 0 }, true, true, BuiltInCategory.OST_ElectricalEquipment, "", BuiltInParameterGroup.INVALID));
        }

        [Fact]
        public void ElectricalDataIsFoundByKindAndPrefixInTheElectricalGroupsAndWrittenBack()
        {
            Document doc = PECommand.Open("PIC.model");
            var tug = new ElementId(40L);
            // Kind 0 with no prefix finds 220 on this load; with the "VB" prefix it finds 127 in
            // another parameter.
            Assert.Equal(220, PIC.fcn_dat_elet(tug, false, 0, 0));
            Assert.Equal(127, PIC.fcn_dat_elet(tug, false, 0, 0, "", "VB"));
            Assert.Equal(2, PIC.fcn_dat_elet(tug, false, 0, 1));
            PIC.fcn_dat_elet(tug, true, 2.6, 1);
            PIC.fcn_dat_elet(tug, true, 127, 0, "", "VA");
            Element e = doc.GetElement(tug);
            Assert.Equal(3, e.LookupParameter("Polos").AsInteger());
            Assert.Equal(127, e.LookupParameter("VA").AsDouble());
            // Kind -1 skips the electrical kinds and reads the parameter by the name given, here
            // "Nota" = 5.0.
            Assert.Equal(5.0, PIC.fcn_dat_elet(tug, false, 0, -1, "Nota"));
            // An id with no element gives null rather than throwing.
            Assert.Null(PIC.fcn_dat_elet(new ElementId(999L), false, null, 0));
        }

        [Fact]
        public void ANamedParameterIsWrittenUnderItsNameAndTheMarkIsLeftAsItIs()
        {
            Document doc = PECommand.Open("PIC.model");
            // A kind -1 write goes to the named parameter only; the mark on element 41 keeps "T1".
            PIC.fcn_dat_elet(new ElementId(41L), true, new resBuf { v_type = 3, v3_s = "C2" }, -1, "Circuito");

            Element e = doc.GetElement(new ElementId(41L));
            Assert.Equal("C2", e.LookupParameter("Circuito").AsString());
            Assert.Equal("T1", e.get_Parameter(BuiltInParameter.DOOR_NUMBER).AsString());
        }

        [Fact]
        public void TheStandardVoltagesAndSystemsAreAddedAndTheExistingVoltageKeepsItsValue()
        {
            Document doc = PECommand.Open("PIC.model");
            // Both arguments null; the standard voltages and distribution systems are added to the
            // open model.
            PIC.set_electrical_params(null, null);

            var voltages = new FilteredElementCollector(doc).OfClass(typeof(VoltageType)).Cast<VoltageType>().ToList();
            // Voltage type 50 already held 220, so no second 220 is added, and the sorted list is
            // exactly 127, 220 and 380.
            Assert.Equal(220, voltages.Single(t => t.Id.Value == 50).ActualValue);
            Assert.Equal(new double[] { 127, 220, 380 }, voltages.Select(t => t.ActualValue).OrderBy(x => x));
            Assert.Null(new FilteredElementCollector(doc).OfClass(typeof(DistributionSysType)).Cast<DistributionSysType>().Single(s => s.Name == "127/220V Mofásico (F+N+T)").VoltageLineToLine);
        }

        [Fact]
        public void ARunIsListedInOrderFromThePanelWhicheverPieceItIsFoundFrom()
        {
            Document doc = PECommand.Open("PIC.model");
            // The search starts at piece 203, the far end, yet the list runs from the panel (35)
            // through 201 and 202 to 203.
            List<Element> run = PIC.get_trecho_tub(doc.GetElement(new ElementId(203L)), false, false, true);

            Assert.Equal(new long[] { 35, 201, 202, 203 }, run.Select(e => e.Id.Value));
        }

        [Fact]
        public void DataFilesRoundTripAndAMissingOrEmptyFileReadsNull()
        {
            string f = Path.GetTempFileName();
            try
            {
                // The empty middle line survives the write and the read.
                PIC.grava_arq_dat(f, new List<string> { "QD-1", "", "220" });
                Assert.Equal(new List<string> { "QD-1", "", "220" }, PIC.le_arq_dat(f));
                // An empty list writes a file that reads back as null, the same as a missing file
                // after the delete.
                PIC.grava_arq_dat(f, new List<string>());
                Assert.Null(PIC.le_arq_dat(f));
            }
            finally { File.Delete(f); }
            Assert.Null(PIC.le_arq_dat(f));
        }

        [Fact]
        public void StringsInTheUserInterfacesLanguage()
        {
            PECommand.Open("PIC.model");
            // In the default English UI, "Family" comes back unchanged, and "Circuit Number" comes
            // back as Revit's own label for that parameter.
            Assert.Equal("Family", PIC.fcn_string_in_lang("Family"));
            Assert.Equal(LabelUtils.GetLabelFor(BuiltInParameter.RBS_ELEC_CIRCUIT_NUMBER), PIC.fcn_string_in_lang("Circuit Number"));
            // Switching the language of the application held in V.App changes the text returned by
            // the next call.
            V.App.Language = LanguageType.Brazilian_Portuguese;
            Assert.Equal("Família", PIC.fcn_string_in_lang("Family"));
        }

        [Fact]
        public void AnglesCompareAcrossTheSeamAndSegmentsIntersectOnlyWithin()
        {
            // The two angles are 0.002 rad apart across the 0/2π seam and count as equal; π/90 (2
            // degrees) apart does not.
            Assert.True(PIC.equal_ang_rad(0.001, 2 * Math.PI - 0.001));
            Assert.False(PIC.equal_ang_rad(0, Math.PI / 90));
            // a–b lies at height 5 and c–d at height 0; in plan they cross at (1,1), and the point
            // comes back at height 0.
            XYZ a = new XYZ(0, 0, 5), b = new XYZ(2, 2, 5), c = new XYZ(0, 2, 0), d = new XYZ(2, 0, 0);
            Assert.True(new XYZ(1, 1, 0).IsAlmostEqualTo(PIC.inters_pic(a, b, c, d, true)));
            // Cut short at (0.5,0.5), a–b no longer reaches (1,1), so the segment test (true)
            // gives null; the line test (false) still finds a point.
            Assert.Null(PIC.inters_pic(a, new XYZ(0.5, 0.5, 0), c, d, true));
            Assert.NotNull(PIC.inters_pic(a, new XYZ(0.5, 0.5, 0), c, d, false));
            // c to c+(b−a) is parallel to a–b, so even unbounded lines give null.
            Assert.Null(PIC.inters_pic(a, b, c, c + (b - a), false));
        }

        /// <summary>Answers the list dialog through its own controls once it shows.</summary>
        private static void Answer(Action<ListBox> choose, bool ok)
        {
            // get_list blocks in a modal dialog; the WinForms timer ticks on that dialog's message
            // loop every 50 ms until the form exists.
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                ListBoxForm f = System.Windows.Forms.Application.OpenForms.OfType<ListBoxForm>().FirstOrDefault();
                if (f == null) return;
                // Stopping before answering keeps a later tick from answering a second time.
                t.Stop();
                choose(f.Controls.OfType<ListBox>().Single());
                ((Button)(ok ? f.AcceptButton : f.CancelButton)).PerformClick();
            };
            t.Start();
        }

        [Fact]
        public void TheListDialogGivesTheChosenItemsOrIndexAndCancelGivesNothing()
        {
            var items = new List<string> { "QD-1", "QD-2", "QD-3" };
            Answer(l => { l.SetSelected(0, true); l.SetSelected(2, true); }, true);
            // With the multi-select flag true, the chosen strings come back (items 0 and 2).
            Assert.Equal(new List<string> { "QD-1", "QD-3" }, PIC.get_list("Quadros", "", new List<string>(items), true));
            Answer(l => l.SelectedIndex = 1, true);
            // This overload returns the index of the selected item instead of its text.
            Assert.Equal(1, PIC.get_list("Quadros", "", items, 10, 5));
            Answer(l => { }, false);
            // Cancel gives -1.
            Assert.Equal(-1, PIC.get_list("Quadros", items));
        }

        [Fact]
        public void ANewConduitTypeIsACopyOfTheTemplateWithItsOwnStandardAndSizes()
        {
            Document doc = PECommand.Open("PIC.model");
            var template = (Autodesk.Revit.DB.Electrical.ConduitType)doc.GetElement(new ElementId(80L));
            // The new type is copied from conduit type 80, which the test loads as template, and
            // gets one size, "TUB_C  32".
            var type = PIC.create_type_tub("Novo", "32", 0, 0, 0, null, new List<string> { "TUB_C  32" });

            Assert.Equal("Novo", type.Name);
            Assert.NotEqual(template.Id, type.Id);
            var settings = Autodesk.Revit.DB.Electrical.ConduitSizeSettings.GetConduitSizeSettings(doc);
            // The ABNT standard ends up with two sizes, while the template keeps its standard, 91.
            Assert.Equal(2, settings.First(kv => kv.Key == "ABNT").Value.Count());
            Assert.Equal(91L, template.get_Parameter(BuiltInParameter.RBS_CONDUIT_STANDARD_TYPE_PARAM).AsElementId().Value);
        }

        [Fact]
        public void RoutesFromThePanelRunInOrderAndReachATargetNestedAloneInItsBox()
        {
            PECommand.Open("Way.model");
            // Each target maps to the ids from panel 40 to it; 51 is reached through 32 alone.
            var ways = PIC.get_way_tub(new ElementId(40L), new List<ElementId> { new ElementId(20L), new ElementId(51L) }, false);

            Assert.Equal(new long[] { 40, 30, 31, 20 }, ways[new ElementId(20L)].Select(id => id.Value));
            Assert.Equal(new long[] { 40, 32, 51 }, ways[new ElementId(51L)].Select(id => id.Value));
        }

        [Fact]
        public void TheLicenceCheckRefusesWithoutTheChecksumFiles()
        {
            PECommand.Open("PIC.model");
            // With no checksum files present the check refuses and leaves V.sseed_ok false.
            Assert.False(PIC.licenca_ok());
            Assert.False(V.sseed_ok);
        }
    }
}
