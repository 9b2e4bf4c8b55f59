/*
 * Tests the entry list on the report page, driven through the harness on a form already reported
 * for a 5 x 4 x 3 building. Each test clicks buttons by control name and compares the list items
 * or the report's lines. Entries added, changed or removed in the list become text sections
 * appended after the risk report. Repeated generating numbers each new section after the last one,
 * and generate all restarts the numbering at 1.
 */
using System.Linq;
using System.Windows.Forms;
using SPDA_Risco_PIC;
using Xunit;
using static SPDA.Tests.Form1Harness;

namespace SPDA.Tests
{
    // The harness's entry list is "1", "2", "3"; the entry prefix and heading captions read blank.
    public class ReportEntriesTests
    {
        static string[] Entries(Form1 form) => Control<ListBox>(form, "ReportSelectionList").Items.Cast<string>().ToArray();

        [Fact]
        public void EntriesAreKeptAndGeneratedAsTheNextReportSection()
        {
            Form1 form = Reported("5", "4", "3");
            ListBox list = Control<ListBox>(form, "ReportSelectionList");
            // Copy of the risk report, used later to check that generating leaves these lines
            // untouched at the head.
            string[] risk = Report(form);

            // The queued input becomes the new entry's text, appended after the harness's three
            // entries.
            Answer(Input("Soil"));
            Click(form, "reportSelectionButton");
            Assert.Equal(new[] { "1", "2", "3", "Soil" }, Entries(form));
            Assert.True(Control<Button>(form, "ExportButton").Enabled);
            // The change button rewrites the entry just added, which is still selected, in place.
            Answer(Input("Earth"));
            Click(form, "reportSelectionChangeButton");
            Assert.Equal(new[] { "1", "2", "3", "Earth" }, Entries(form));
            // The print button clears the selection, so only the item set next is chosen.
            Click(form, "reportSelectionPrintButton");
            list.SelectedItem = "2";
            // Removing is confirmed with Yes and drops the selected "2" only.
            Answer(Box(DialogResult.Yes));
            Click(form, "reportSelectionExportButton");
            Assert.Equal(new[] { "1", "3", "Earth" }, Entries(form));
            // The save button selects every entry, three after the removal.
            Click(form, "reportSelectionSaveButton");
            Assert.Equal(3, list.SelectedIndices.Count);
            Click(form, "reportSelectionPrintButton");
            list.SelectedItem = "Earth";

            Click(form, "generateButton");
            Assert.Equal(7, Control<TabControl>(form, "mainTabs").SelectedIndex);
            Assert.Equal(risk, Report(form).Take(risk.Length));
            // The appended section is two blank lines, the heading numbered 7, a blank line, then
            // the prefixed entry.
            Assert.Equal(new[] { "", "", "7" + Hidden("iS"), "", Hidden("ir") + "Earth" }, Report(form).Skip(risk.Length));
            Assert.Equal(0, Pending);
        }

        [Fact]
        public void NumberingFollowsTheReportOrTheSpdaSectionAndRestartsForGenerateAll()
        {
            Form1 form = Reported("5", "4", "3");
            ListBox list = Control<ListBox>(form, "ReportSelectionList");
            list.SelectedItem = "1";
            Click(form, "generateButton");
            Click(form, "generateButton");
            string[] twice = Report(form);
            // Two generates give headings 7 and 8; the newest heading sits three lines from the
            // end and the older one six lines before it.
            Assert.Equal(twice.Length - 3, System.Array.IndexOf(twice, "8" + Hidden("iS")));
            Assert.Equal(twice.Length - 9, System.Array.IndexOf(twice, "7" + Hidden("iS")));

            // Generate all keeps only the report's head (its end marker reads blank here, so
            // just the first line) and numbers the entries from 1.
            Click(form, "generateAllButton");
            Assert.Equal(new[] { twice[0], "", "", "1" + Hidden("iS"), "", Hidden("ir") + "1" }, Report(form));

            // After an SPDA section (2 to 7 here), entries follow it and replace each other.
            Control<ListBox>(form, "projectCheckList24").SetSelected(3, true);
            Click(form, "saveProjectButton");
            Answer(Box(DialogResult.OK));
            // The OK answers the message shown while confirm appends the SPDA section.
            Click(form, "confirmButton");
            Click(form, "generateButton");
            Click(form, "generateButton");
            string[] afterSpda = Report(form);
            Assert.Equal(afterSpda.Length - 3, System.Array.IndexOf(afterSpda, "8" + Hidden("iS")));
            // No heading 9, so the second generate replaced the first entry section after the SPDA
            // section.
            Assert.DoesNotContain("9" + Hidden("iS"), afterSpda);
            Assert.Equal(0, Pending);
        }

        [Fact]
        public void WithNoEntrySelectedNothingIsGenerated()
        {
            Form1 form = Reported("5", "4", "3");
            string[] risk = Report(form);
            // With nothing selected, generate shows a message, answered OK, and adds no lines.
            Answer(Box(DialogResult.OK));
            Click(form, "generateButton");
            Assert.Equal(0, Pending);
            Assert.Equal(risk, Report(form));
        }

        [Fact]
        public void GenerateAllWithNoEntrySelectedKeepsTheSectionsAlreadyGenerated()
        {
            Form1 form = Reported("5", "4", "3");
            ListBox list = Control<ListBox>(form, "ReportSelectionList");
            list.SelectedItem = "1";
            Click(form, "generateButton");
            list.ClearSelected();
            Answer(Box(DialogResult.OK));
            // Generate all with nothing selected keeps section 7, so the next generate still
            // numbers its section 8.
            Click(form, "generateAllButton");
            list.SelectedItem = "2";
            Click(form, "generateButton");
            string[] report = Report(form);
            Assert.Equal(report.Length - 9, System.Array.IndexOf(report, "7" + Hidden("iS")));
            Assert.Equal(report.Length - 3, System.Array.IndexOf(report, "8" + Hidden("iS")));
            Assert.Equal(0, Pending);
        }
    }
}
