/*
 * Tests that reloadButton builds the risk report from a project's inputs. Project prepares a 5 x 4
 * building with one stored zone and a flash value, and gets the height from the equivalent-area
 * solver. Tests then set factors, reload, and look for the resulting numbers in the report,
 * finding headings by their trimmed number with Heading. Other tests cover the stop when the flash
 * density is missing, the extra sections for a nearby structure, the L3 factor list, and the
 * formatting of the L4 area boxes.
 */
using System.Linq;
using System.Windows.Forms;
using SPDA_Risco_PIC;
using Xunit;
using static SPDA.Tests.Form1Harness;

namespace SPDA.Tests
{
    // The report's captions are hidden strings and read blank, and the designer's list items carry
    // no factors, so the checks look at the numbers that the inputs and the formulas fix.
    public class RiskReportTests
    {
        // Headings are numbers followed by blank captions: "6", "6 1" (parts joined by a blank).
        static int Heading(string[] lines, string number) => System.Array.FindIndex(lines, l => l.Trim() == number);

        // A 5 x 4 building whose height comes from the equivalent-area solver, one zone, N_G from
        // the manual value.
        static Form1 Project()
        {
            Form1 form = Build();
            // The queued name is the zone stored next, later found at the end of a report line.
            Answer(Input("Zone A"));
            Click(form, "storeZoneButton");
            Control<ComboBox>(form, "projectCombo").SelectedIndex = 0;
            // This value, 50, gives N_G = 0.1 x 50 = 5.00 in the report.
            Type(form, "projectSetting2", "50");
            Type(form, "LengthBox", "5");
            Type(form, "WidthBox", "4");
            // Three inputs, in order: the target collection area, then two names that appear as
            // report lines.
            Answer(Input("436.47"), Input("Plant A"), Input("Hall B"));
            Click(form, "computeEquivalentButton");
            // Solving 5*4 + 6*h*(5+4) + pi*(3h)^2 = 436.47 gives h = 3, written with four
            // decimals.
            Assert.Equal("3.0000", Control<TextBox>(form, "HeightBox").Text);
            return form;
        }

        [Fact]
        public void ReloadComputesTheReportFromTheInputs()
        {
            Form1 form = Project();
            // 0.5 is below 1, so the report shows the reciprocal of the next factor, 4: 0.25 as
            // 2.5000E-001.
            Type(form, "projectSetting28", "0.5");
            Type(form, "projectSetting29", "4");
            // These zone values come back in the report with five decimals: 10.00000 and
            // 100.00000.
            Type(form, "zoneSetting0", "10");
            Type(form, "zoneSetting1", "100");
            Control<CheckBox>(form, "zoneCheck4").Checked = true;

            Click(form, "reloadButton");

            string[] lines = Report(form);
            Assert.Contains(lines, l => l.Trim() == "5.00");                 // N_G = 0.1 x 50
            Assert.Contains(lines, l => l.Trim() == "Plant A");
            Assert.Contains(lines, l => l.Trim() == "Hall B");
            // Collection area 5*4 + 6*3*(5+4) + pi*(3*3)^2.
            Assert.Contains(lines, l => l.Trim() == "436.47");
            // A factor below 1 is taken as the reciprocal of the next one: 1/4.
            Assert.Contains(lines, l => l.Trim() == "2.5000E-001");
            Assert.Contains(lines, l => l.EndsWith("Zone A"));
            Assert.Contains(lines, l => l.Trim() == "10.00000");
            Assert.Contains(lines, l => l.Trim() == "100.00000");
            // The designer's loss lists carry no factor, so R1 is 0 and within its limit (ratio 1).
            int r1 = Heading(lines, "6 1");
            Assert.True(r1 > Heading(lines, "6"));
            // Three lines under the R1 heading sit the risk value 0.00 and its limit; the next
            // line holds the ratio.
            Assert.Equal("0.00" + Hidden(503) + "-5", lines[r1 + 3].Trim());
            Assert.Equal("1.00000", lines[r1 + 4].Trim());
            // A successful reload fills the zone notes and enables saving, with the tabs still
            // usable.
            Assert.NotEqual("", Control<TextBox>(form, "zoneNotesBox").Text);
            Assert.True(Control<Button>(form, "saveProjectButton").Enabled);
            Assert.True(Control<TabControl>(form, "mainTabs").Enabled);
            Assert.Empty(Unexpected);
        }

        [Fact]
        public void WithoutFlashDensityTheReportStopsAndTheFormStaysUsable()
        {
            // No flash value is typed, so reload shows a message, answered OK, and leaves the
            // report empty.
            Form1 form = Build();
            Type(form, "LengthBox", "5");
            Type(form, "WidthBox", "4");
            Type(form, "HeightBox", "3");
            Answer(Box(DialogResult.OK));
            Click(form, "reloadButton");
            Assert.Equal(0, Pending);
            Assert.Equal("", Control<RichTextBox>(form, "ReportText").Text);
            Assert.True(Control<TabControl>(form, "mainTabs").Enabled);
            // Saving stays disabled because no report was built.
            Assert.False(Control<Button>(form, "saveProjectButton").Enabled);
        }

        [Fact]
        public void AStructureNearbyAddsTwoSectionsOnlyWhenAllItsSidesAreGiven()
        {
            Form1 form = Project();
            Click(form, "reloadButton");
            // With no structure nearby there is a section 4 but no section 7.
            Assert.True(Heading(Report(form), "4") > 0);
            Assert.Equal(-1, Heading(Report(form), "7"));

            // Two of the three sides only: reload shows a message and still adds no section 7.
            Type(form, "projectSetting7", "8");
            Type(form, "projectSetting8", "6");
            Answer(Box(DialogResult.OK));
            Click(form, "reloadButton");
            Assert.Equal(0, Pending);
            Assert.Equal(-1, Heading(Report(form), "7"));

            Type(form, "projectSetting9", "2");
            Click(form, "reloadButton");
            string[] lines = Report(form);
            int structure = Heading(lines, "4");
            // With all three sides given, section 4 lists them two lines below its heading, with
            // two decimals.
            Assert.Equal(new[] { "8.00", "6.00", "2.00" }, lines.Skip(structure + 2).Take(3).Select(l => l.Trim()));
            // Section 7 now exists and comes after 6, which follows 5.
            Assert.True(Heading(lines, "7") > Heading(lines, "6"));
            Assert.True(Heading(lines, "6") > Heading(lines, "5"));
        }

        [Fact]
        public void TheL3BlockReadsItsOwnFactorList()
        {
            Form1 form = Project();
            // With this box checked, the report lists the L3 group's caption rather than the L2
            // group's.
            Control<CheckBox>(form, "zoneCheck6").Checked = true;
            Control<ListBox>(form, "zoneListL26").SelectedIndex = 0;
            Click(form, "reloadButton");
            string[] lines = Report(form);
            Assert.Contains(lines, l => l.EndsWith(Control<GroupBox>(form, "zoneGroup26").Text));
            Assert.DoesNotContain(lines, l => l.EndsWith(Control<GroupBox>(form, "zoneGroup22").Text));
        }

        [Fact]
        public void TheL4AreaBoxesFormatThemselvesWhenLeft()
        {
            Form1 form = Build();
            // Typing into one box and then the other leaves the first, and each shows four
            // decimals afterwards.
            Type(form, "zoneSetting32", "7");
            Type(form, "zoneSetting27", "12");
            Assert.Equal("12.0000", Control<TextBox>(form, "zoneSetting27").Text);
            Assert.Equal("7.0000", Control<TextBox>(form, "zoneSetting32").Text);
        }
    }
}
