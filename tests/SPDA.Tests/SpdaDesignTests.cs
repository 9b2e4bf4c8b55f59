using System.Linq;
using System.Windows.Forms;
using SPDA_Risco_PIC;
using Xunit;
using static SPDA.Tests.Form1Harness;

namespace SPDA.Tests
{
    public class SpdaDesignTests
    {
        static string Text(Form1 form, string box) => Control<TextBox>(form, box).Text;

        static string[] Items(Form1 form, string list) => Control<ListBox>(form, list).Items.Cast<string>().ToArray();

        // Building 5 x 5 x 4 (within the student edition's limit), LPS class from item 3, the
        // risk report built, then the SPDA page opened from the report page.
        static Form1 Design()
        {
            Form1 form = Reported("5", "5", "4");
            Control<ListBox>(form, "projectCheckList24").SetSelected(3, true);
            Control<TextBox>(form, "ConductorTypeBox").Text = "4";
            Click(form, "saveProjectButton");
            return form;
        }

        [Fact]
        public void TheSpdaPageCountsConductorsAndAppendsItsSectionToTheReport()
        {
            Form1 form = Design();
            Assert.Equal(8, Control<TabControl>(form, "mainTabs").SelectedIndex);
            Assert.Equal(1, Control<ComboBox>(form, "MethodComboBox").SelectedIndex);
            Assert.Equal("20.00", Text(form, "SecondaryValueBox"));
            // Spacing 10 m: perimeter 20 / 10 + 4 = 6; height 4 / 10 + 4 = 4.4 rounds up to 5.
            Assert.Equal("6", Text(form, "ResultBox"));
            // Editing the perimeter recounts when the box is left: 35 / 10 + 4 = 7.5 -> 8.
            Type(form, "SecondaryValueBox", "35");
            Assert.Equal("8", Text(form, "ResultBox"));
            Assert.Equal("35.0000", Text(form, "SecondaryValueBox"));

            // The protection geometry starts from the equivalent radius, perimeter 20 / 2 pi.
            // (Its level and dimension branches compare hidden strings, which read alike here.)
            Assert.Equal("3.18", Text(form, "angleBox"));

            Answer(Input("Earth ring"));
            Click(form, "firstClassCloseButton");
            Assert.True(Control<Button>(form, "saveButton").Enabled);

            // Appending saves the selections first: that .dat write needs a hidden encoding name
            // and fails with its message here.
            int riskLines = Report(form).Length;
            Answer(Box(DialogResult.OK));
            Click(form, "confirmButton");
            Assert.Equal(0, Pending);
            string[] lines = Report(form);
            Assert.Equal(7, Control<TabControl>(form, "mainTabs").SelectedIndex);
            Assert.Equal(Form1.linhas, lines.Take(riskLines));
            Assert.Equal("7", lines[riskLines + 1].Trim());
            Assert.Contains(lines, l => l == Hidden(825) + "8" + Hidden(826));
            Assert.Contains(lines, l => l == Hidden(866) + "Earth ring");
            Assert.Contains(lines, l => l == Hidden(848) + "3.180" + Hidden(849));
        }

        [Fact]
        public void WithoutAProtectionClassThePageStaysClosed()
        {
            Form1 form = Build();
            Control<ListBox>(form, "projectCheckList24").SetSelected(0, true);
            Answer(Box(DialogResult.OK));
            Click(form, "saveProjectButton");
            Assert.Equal(0, Pending);
            Assert.Equal(0, Control<TabControl>(form, "mainTabs").SelectedIndex);
            Assert.False(Control<TabControl>(form, "quickEntryTabs").Enabled);
        }

        [Fact]
        public void ClassListButtonsAddEditRemoveAndSelect()
        {
            Form1 form = Design();
            ListBox list = Control<ListBox>(form, "FirstClassList");
            int count = list.Items.Count;
            Click(form, "firstClassDeleteButton");
            Assert.Equal(count, list.SelectedIndices.Count);
            Click(form, "firstClassResetButton");
            Assert.Empty(list.SelectedIndices.Cast<int>());

            // Added items are sorted in and selected; a repeat is ignored.
            Answer(Input("B"), Input("A"), Input("B"));
            Click(form, "firstClassCloseButton");
            Click(form, "firstClassCloseButton");
            Click(form, "firstClassCloseButton");
            Assert.Equal(count + 2, list.Items.Count);
            Assert.Equal(new[] { "A", "B" }, Items(form, "FirstClassList").Skip(count));
            Assert.Equal("A", list.SelectedItem);

            // Editing takes exactly one selected item.
            Answer(Input("C"));
            Click(form, "firstClassComputeButton");
            Assert.Equal(new[] { "B", "C" }, Items(form, "FirstClassList").Skip(count));
            Assert.Equal("C", list.SelectedItem);
            Click(form, "firstClassResetButton");
            Answer(Box(DialogResult.OK));
            Click(form, "firstClassComputeButton");
            Assert.Equal(0, Pending);

            // Removing asks first; No keeps the item.
            list.SelectedItem = "B";
            Answer(Box(DialogResult.No));
            Click(form, "firstClassHelpButton");
            Assert.Equal(count + 2, list.Items.Count);
            Answer(Box(DialogResult.Yes));
            Click(form, "firstClassHelpButton");
            Assert.Equal(new[] { "C" }, Items(form, "FirstClassList").Skip(count));
            Assert.Equal(0, Pending);
        }

        [Fact]
        public void LeavingTheThirdDimensionFormatsItAndKeepsTheRadius()
        {
            Form1 form = Design();
            Type(form, "ThirdDimensionBox", "12");
            Assert.Equal("12.0000", Text(form, "ThirdDimensionBox"));
            Assert.Equal(3.18, Form1.str_to_num(Text(form, "angleBox")));
        }

        [Fact]
        public void AppendingReplacesTheSpdaSectionAndRebuildingRestartsTheNumbering()
        {
            Form1 form = Design();
            string[] risk = Form1.linhas.ToArray();
            Answer(Box(DialogResult.OK), Box(DialogResult.OK));
            Click(form, "confirmButton");
            string[] once = Report(form);
            Click(form, "confirmButton");
            Assert.Equal(once, Report(form));
            Assert.Equal(risk, once.Take(risk.Length));

            // The marker that ends the kept head reads blank here, so only the first line stays.
            Answer(Box(DialogResult.OK));
            Click(form, "drawingHelpButton");
            string[] rebuilt = Report(form);
            Assert.Equal(risk[0], rebuilt[0]);
            Assert.Equal("1", rebuilt[2].Trim());
            Assert.Equal(once.Length - risk.Length + 1, rebuilt.Length);
            Assert.Equal(0, Pending);
        }
    }
}
