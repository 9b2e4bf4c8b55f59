/*
 * Builds a numbered, multi-section report from the form's selections and input boxes, exports the
 * report text box in one of three formats through a save dialog, checks a size limit on three
 * dimension boxes, and solves for missing dimensions from an area the user types. BuildReportLines
 * numbers its sections on from idxRelat, stores the last number it used in idxRelatSPDA, and
 * indexes its four-entry tables by MethodComboBox.SelectedIndex, so that index must lie in 0..3.
 * ExportFile works on ReportText's current lines and never calls BuildReportLines, so the report
 * text must already be in that box. The dimension solver writes the three dimension boxes, copies
 * their parsed, rounded values into AdEquiv, and saves two accompanying texts to a data file under
 * pasta_pe. The remaining handlers pass ReportSelectionList to shared list helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Strings;

namespace SPDA_Risco_PIC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns the report lines, or null after a message when no option in OptionsList is
        /// selected, so callers must check for null. Apart from setting idxRelatSPDA at the end, it
        /// only reads controls and fields.
        /// </summary>
        private List<string> BuildReportLines()
        {
            // level picks a column in every four-entry table below, so a selection outside 0..3
            // makes those lookups throw.
            int level = MethodComboBox.SelectedIndex;
            // Indexes 0, 1 and 2 pick their own names; any other index, including 3, falls through
            // to the last entry.
            string levelName = level == 0 ? StringTable.GetString668() : (level == 1 ? StringTable.GetString667() : (level == 2 ? StringTable.GetString666() : StringTable.GetString665()));

            // selectedFlags has exactly three slots, one per title in optionTitles, so OptionsList
            // is expected to hold at most three items; a fourth would index past the list.
            List<bool> selectedFlags = new List<bool> { false, false, false };
            List<int> selectedOptions = new List<int>();

            // One pass records both the indices of the selected options, in list order, and a
            // per-slot flag that is used only for the empty check.
            for (int i = 0; i < OptionsList.Items.Count; i++)
            {
                if (OptionsList.GetSelected(i))
                    selectedOptions.Add(i);
                selectedFlags[i] = OptionsList.GetSelected(i);
            }
            if (!selectedFlags.Contains(true))
            {
                MessageBox.Show(StringTable.GetString669(), StringTable.GetString670());
                return null;
            }
            List<string> lines = new List<string>();
            lines.Add(StringTable.GetString4());

            // Section numbers continue from idxRelat. For example, idxRelat = 2 makes this heading
            // 3 and the last heading 8, six sections in all.
            int section = idxRelat + 1;
            lines.Add($"{section}{StringTable.GetString671()}{levelName}");
            lines.Add(StringTable.GetString4());

            // plural starts as the GetString4 entry and switches to the plural suffix when any
            // option is selected; because the empty case has already returned, the switch always
            // happens here.
            string plural = StringTable.GetString4();
            if (selectedOptions.Count > 0) plural = StringTable.GetString672();
            section++;
            lines.Add($"{section}{StringTable.GetString673()}{plural}{StringTable.GetString674()}{plural}");

            // Titles are indexed by option position, matching the three OptionsList slots.
            string[] optionTitles = { StringTable.GetString676(), StringTable.GetString677(), StringTable.GetString678() };

            lines.Add(StringTable.GetString4());
            // itemNumber counts only selected options, so sub-items are numbered 1, 2, 3 with no
            // gaps even when an option in between is not selected.
            int itemNumber = 1;
            string emptyValue = StringTable.GetString675();

            foreach (int option in selectedOptions)
            {
                // Each sub-heading joins the current section number, a separator, the running item
                // number and the option title.
                lines.Add($"{section}{StringTable.GetString8()}{itemNumber}{StringTable.GetString118()}{optionTitles[option]}");
                lines.Add(StringTable.GetString4());
                // Option 0 writes a table whose row count grows with level. Nineteen valued rows
                // are common to all levels. Level 0 then ends with a closing row holding
                // emptyValue, level 1 adds 10 rows before its own closing row, level 2 adds 15
                // more, and level 3 adds 15 beyond those plus a final closing row.
                if (option == 0)
                {
                    lines.Add(StringTable.GetString679());
                    lines.Add(StringTable.GetString4());
                    lines.Add($"{StringTable.GetString680()}{levelName}{StringTable.GetString92()}");
                    // Each row is a label plus the entry for the current level, taken from a
                    // four-column array. Each array must keep four entries, one per level, and the
                    // same table entry can appear in several rows and columns.
                    lines.Add(StringTable.GetString681() + new[] { StringTable.GetString682(), StringTable.GetString683(), StringTable.GetString684(), StringTable.GetString685() }[level]);
                    lines.Add(StringTable.GetString686() + new[] { StringTable.GetString687(), StringTable.GetString688(), StringTable.GetString689(), StringTable.GetString684() }[level]);
                    lines.Add(StringTable.GetString690() + new[] { StringTable.GetString691(), StringTable.GetString687(), StringTable.GetString692(), StringTable.GetString689() }[level]);
                    lines.Add(StringTable.GetString693() + new[] { StringTable.GetString694(), StringTable.GetString695(), StringTable.GetString682(), StringTable.GetString696() }[level]);
                    lines.Add(StringTable.GetString697() + new[] { StringTable.GetString698(), StringTable.GetString699(), StringTable.GetString700(), StringTable.GetString688() }[level]);
                    lines.Add(StringTable.GetString701() + new[] { StringTable.GetString702(), StringTable.GetString703(), StringTable.GetString704(), StringTable.GetString705() }[level]);
                    lines.Add(StringTable.GetString706() + new[] { StringTable.GetString707(), StringTable.GetString708(), StringTable.GetString709(), StringTable.GetString700() }[level]);
                    lines.Add(StringTable.GetString710() + new[] { StringTable.GetString711(), StringTable.GetString698(), StringTable.GetString691(), StringTable.GetString704() }[level]);
                    lines.Add(StringTable.GetString712() + new[] { StringTable.GetString713(), StringTable.GetString714(), StringTable.GetString715(), StringTable.GetString709() }[level]);
                    lines.Add(StringTable.GetString716() + new[] { StringTable.GetString717(), StringTable.GetString718(), StringTable.GetString703(), StringTable.GetString691() }[level]);
                    lines.Add(StringTable.GetString719() + new[] { StringTable.GetString720(), StringTable.GetString721(), StringTable.GetString694(), StringTable.GetString699() }[level]);
                    lines.Add(StringTable.GetString722() + new[] { StringTable.GetString723(), StringTable.GetString724(), StringTable.GetString725(), StringTable.GetString715() }[level]);
                    lines.Add(StringTable.GetString726() + new[] { StringTable.GetString727(), StringTable.GetString728(), StringTable.GetString698(), StringTable.GetString703() }[level]);
                    lines.Add(StringTable.GetString729() + new[] { StringTable.GetString730(), StringTable.GetString731(), StringTable.GetString714(), StringTable.GetString694() }[level]);
                    lines.Add(StringTable.GetString732() + new[] { StringTable.GetString733(), StringTable.GetString734(), StringTable.GetString702(), StringTable.GetString708() }[level]);
                    lines.Add(StringTable.GetString735() + new[] { StringTable.GetString736(), StringTable.GetString717(), StringTable.GetString718(), StringTable.GetString725() }[level]);
                    lines.Add(StringTable.GetString737() + new[] { StringTable.GetString738(), StringTable.GetString720(), StringTable.GetString721(), StringTable.GetString739() }[level]);
                    lines.Add(StringTable.GetString740() + new[] { StringTable.GetString741(), StringTable.GetString742(), StringTable.GetString724(), StringTable.GetString739() }[level]);
                    lines.Add(StringTable.GetString743() + new[] { StringTable.GetString744(), StringTable.GetString745(), StringTable.GetString711(), StringTable.GetString714() }[level]);
                    // Because the branches are nested, a level gets the rows of every lower-level
                    // branch plus its own; level 0 stops here.
                    if (level == 0)
                        lines.Add($"{StringTable.GetString746()}{emptyValue}");
                    else
                    {
                        // The level-0 column here is emptyValue because these rows are reached
                        // only when level is 1 or higher.
                        lines.Add(StringTable.GetString747() + new[] { emptyValue, StringTable.GetString748(), StringTable.GetString728(), StringTable.GetString702() }[level]);
                        lines.Add(StringTable.GetString749() + new[] { emptyValue, StringTable.GetString727(), StringTable.GetString731(), StringTable.GetString718() }[level]);
                        lines.Add(StringTable.GetString750() + new[] { emptyValue, StringTable.GetString730(), StringTable.GetString713(), StringTable.GetString721() }[level]);
                        lines.Add(StringTable.GetString751() + new[] { emptyValue, StringTable.GetString752(), StringTable.GetString734(), StringTable.GetString707() }[level]);
                        lines.Add(StringTable.GetString753() + new[] { emptyValue, StringTable.GetString754(), StringTable.GetString717(), StringTable.GetString724() }[level]);
                        lines.Add(StringTable.GetString755() + new[] { emptyValue, StringTable.GetString736(), StringTable.GetString756(), StringTable.GetString711() }[level]);
                        lines.Add(StringTable.GetString757() + new[] { emptyValue, StringTable.GetString758(), StringTable.GetString742(), StringTable.GetString728() }[level]);
                        lines.Add(StringTable.GetString759() + new[] { emptyValue, StringTable.GetString738(), StringTable.GetString745(), StringTable.GetString728() }[level]);
                        lines.Add(StringTable.GetString760() + new[] { emptyValue, StringTable.GetString741(), StringTable.GetString723(), StringTable.GetString731() }[level]);
                        lines.Add(StringTable.GetString761() + new[] { emptyValue, StringTable.GetString744(), StringTable.GetString748(), StringTable.GetString713() }[level]);
                        if (level == 1)
                            lines.Add($"{StringTable.GetString762()}{emptyValue}");
                        else
                        {
                            // Only levels 2 and 3 reach these rows, so the first two columns are
                            // never read and hold emptyValue as placeholders.
                            lines.Add(StringTable.GetString763() + new[] { emptyValue, emptyValue, StringTable.GetString727(), StringTable.GetString734() }[level]);
                            lines.Add(StringTable.GetString764() + new[] { emptyValue, emptyValue, StringTable.GetString765(), StringTable.GetString734() }[level]);
                            lines.Add(StringTable.GetString766() + new[] { emptyValue, emptyValue, StringTable.GetString730(), StringTable.GetString717() }[level]);
                            lines.Add(StringTable.GetString767() + new[] { emptyValue, emptyValue, StringTable.GetString752(), StringTable.GetString756() }[level]);
                            lines.Add(StringTable.GetString768() + new[] { emptyValue, emptyValue, StringTable.GetString733(), StringTable.GetString720() }[level]);
                            lines.Add(StringTable.GetString769() + new[] { emptyValue, emptyValue, StringTable.GetString754(), StringTable.GetString720() }[level]);
                            lines.Add(StringTable.GetString770() + new[] { emptyValue, emptyValue, StringTable.GetString754(), StringTable.GetString742() }[level]);
                            lines.Add(StringTable.GetString771() + new[] { emptyValue, emptyValue, StringTable.GetString736(), StringTable.GetString745() }[level]);
                            lines.Add(StringTable.GetString772() + new[] { emptyValue, emptyValue, StringTable.GetString773(), StringTable.GetString723() }[level]);
                            lines.Add(StringTable.GetString774() + new[] { emptyValue, emptyValue, StringTable.GetString758(), StringTable.GetString723() }[level]);
                            lines.Add(StringTable.GetString775() + new[] { emptyValue, emptyValue, StringTable.GetString738(), StringTable.GetString748() }[level]);
                            lines.Add(StringTable.GetString776() + new[] { emptyValue, emptyValue, StringTable.GetString777(), StringTable.GetString727() }[level]);
                            lines.Add(StringTable.GetString778() + new[] { emptyValue, emptyValue, StringTable.GetString741(), StringTable.GetString727() }[level]);
                            lines.Add(StringTable.GetString779() + new[] { emptyValue, emptyValue, StringTable.GetString780(), StringTable.GetString765() }[level]);
                            lines.Add(StringTable.GetString781() + new[] { emptyValue, emptyValue, StringTable.GetString744(), StringTable.GetString730() }[level]);
                            if (level == 2)
                                lines.Add($"{StringTable.GetString782()}{emptyValue}");
                            else
                            {
                                // Only level 3 reaches this block, so only the last column is ever
                                // read.
                                lines.Add(StringTable.GetString783() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString752() }[level]);
                                lines.Add(StringTable.GetString784() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString752() }[level]);
                                lines.Add(StringTable.GetString785() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString733() }[level]);
                                lines.Add(StringTable.GetString786() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString754() }[level]);
                                lines.Add(StringTable.GetString787() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString736() }[level]);
                                lines.Add(StringTable.GetString788() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString736() }[level]);
                                lines.Add(StringTable.GetString789() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString773() }[level]);
                                lines.Add(StringTable.GetString790() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString758() }[level]);
                                lines.Add(StringTable.GetString791() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString738() }[level]);
                                lines.Add(StringTable.GetString792() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString738() }[level]);
                                lines.Add(StringTable.GetString793() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString777() }[level]);
                                lines.Add(StringTable.GetString794() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString741() }[level]);
                                lines.Add(StringTable.GetString795() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString741() }[level]);
                                lines.Add(StringTable.GetString796() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString780() }[level]);
                                lines.Add(StringTable.GetString797() + new[] { emptyValue, emptyValue, emptyValue, StringTable.GetString744() }[level]);
                                lines.Add($"{StringTable.GetString798()}{emptyValue}");
                            }
                        }
                    }
                }
                else if (option == 1)
                {
                    // Option 1 adds a heading naming the level and one line with a level-specific
                    // value and a trailing unit.
                    lines.Add($"{StringTable.GetString799()}{levelName}{StringTable.GetString92()}");
                    lines.Add(StringTable.GetString4());
                    lines.Add(StringTable.GetString800() + new[] { StringTable.GetString801(), StringTable.GetString802(), StringTable.GetString803(), StringTable.GetString804() }[level] + StringTable.GetString137());
                }
                else if (option == 2)
                {
                    // Option 2 repeats the same level-indexed value twice in one sentence, so both
                    // arrays must stay in step.
                    lines.Add($"{StringTable.GetString805()}{levelName}{StringTable.GetString92()}");
                    lines.Add(StringTable.GetString4());
                    lines.Add(StringTable.GetString806() + new[] { StringTable.GetString642(), StringTable.GetString582(), StringTable.GetString807(), StringTable.GetString801() }[level] + StringTable.GetString808() + new[] { StringTable.GetString642(), StringTable.GetString582(), StringTable.GetString807(), StringTable.GetString801() }[level] + StringTable.GetString137());
                }
                // A separator follows every option block, and itemNumber advances only for
                // selected options.
                lines.Add(StringTable.GetString4());
                itemNumber++;
            }

            lines.Add(StringTable.GetString4());

            section++;
            lines.Add($"{section}{StringTable.GetString809()}");
            // The data section quotes the input boxes exactly as typed, without parsing them.
            lines.Add($"{StringTable.GetString810()}{PrimaryValueBox.Text}{StringTable.GetString142()}");
            lines.Add($"{StringTable.GetString811()}{SecondaryValueBox.Text}{StringTable.GetString137()}");
            lines.Add($"{StringTable.GetString812()}{DistanceBox.Text}{StringTable.GetString137()}");
            lines.Add($"{StringTable.GetString813()}{ConductorTypeBox.Text}");
            lines.Add(StringTable.GetString4());

            // In this array and the later four-entry arrays built from the same entries, levels 0
            // and 1 both use GetString582, so they produce the same text.
            lines.Add(StringTable.GetString814() + levelName + StringTable.GetString815() + new[] { StringTable.GetString582(), StringTable.GetString582(), StringTable.GetString807(), StringTable.GetString801() }[level] + StringTable.GetString816());
            lines.Add(StringTable.GetString4());

            // xDistances[3] here and xDistances[1] on the next line are read as already computed
            // and rounded to whole numbers through num_to_str.
            lines.Add(StringTable.GetString817() + new[] { StringTable.GetString582(), StringTable.GetString582(), StringTable.GetString807(), StringTable.GetString801() }[level] + StringTable.GetString818() + SecondaryValueBox.Text + StringTable.GetString819() + new[] { StringTable.GetString582(), StringTable.GetString582(), StringTable.GetString807(), StringTable.GetString801() }[level] + StringTable.GetString820() + ConductorTypeBox.Text + StringTable.GetString821() + num_to_str(xDistances[3], 0, true) + StringTable.GetString822() + levelName);

            lines.Add(StringTable.GetString823() + new[] { StringTable.GetString582(), StringTable.GetString582(), StringTable.GetString807(), StringTable.GetString801() }[level] + StringTable.GetString818() + DistanceBox.Text + StringTable.GetString819() + new[] { StringTable.GetString582(), StringTable.GetString582(), StringTable.GetString807(), StringTable.GetString801() }[level] + StringTable.GetString820() + ConductorTypeBox.Text + StringTable.GetString821() + num_to_str(xDistances[1], 0, true) + StringTable.GetString92());
            lines.Add(StringTable.GetString824());
            lines.Add(StringTable.GetString4());

            // ResultBox.Text is quoted verbatim.
            lines.Add($"{StringTable.GetString825()}{ResultBox.Text}{StringTable.GetString826()}");
            lines.Add(StringTable.GetString4());
            lines.Add(StringTable.GetString4());

            section++;
            // The heading suffix comes from a three-entry list indexed by
            // ProtectionLevelList.SelectedIndex, so that list needs a selection in 0..2 or this
            // line throws.
            lines.Add($"{section}{StringTable.GetString827()}" + new List<string> { StringTable.GetString828(), StringTable.GetString829(), StringTable.GetString830() }[ProtectionLevelList.SelectedIndex]);

            lines.Add(StringTable.GetString4());
            lines.Add($"{StringTable.GetString119()}{ProtectionLevelList.Text}");
            lines.Add(StringTable.GetString4());

            lines.Add($"{StringTable.GetString831()}{FirstDimensionBox.Text}{StringTable.GetString832()}");
            lines.Add($"{StringTable.GetString833()}{SecondDimensionBox.Text}{StringTable.GetString834()}");
            // Only indexes 0, 1 and 2 add their per-level explanation; the lines after this if
            // chain are written for every selection.
            if (ProtectionLevelList.SelectedIndex == 0)
            {
                lines.Add(StringTable.GetString835());
                lines.Add(StringTable.GetString4());
                lines.Add(StringTable.GetString836());
                lines.Add($"{StringTable.GetString837()}{FirstDimensionBox.Text}{StringTable.GetString819()}{SecondDimensionBox.Text}");
            }
            else if (ProtectionLevelList.SelectedIndex == 1)
            {
                lines.Add(StringTable.GetString838());
                lines.Add(StringTable.GetString4());
                lines.Add(StringTable.GetString839());
                lines.Add($"{StringTable.GetString840()}{FirstDimensionBox.Text}{StringTable.GetString841()}{SecondDimensionBox.Text}");
            }
            else if (ProtectionLevelList.SelectedIndex == 2)
            {
                lines.Add(StringTable.GetString842());
                lines.Add(StringTable.GetString4());
                lines.Add(StringTable.GetString843());
                lines.Add($"{StringTable.GetString844()}{FirstDimensionBox.Text}{StringTable.GetString841()}{SecondDimensionBox.Text}");
            }
            lines.Add($"{StringTable.GetString837()}{SideLengthBox.Text}{StringTable.GetString845()}");

            lines.Add(StringTable.GetString4());
            lines.Add($"{StringTable.GetString846()}{MaxHeightBox.Text}{StringTable.GetString137()}");
            lines.Add(StringTable.GetString4());
            lines.Add($"{StringTable.GetString837()}{ThirdDimensionBox.Text}{StringTable.GetString847()}");
            lines.Add(StringTable.GetString4());
            // ReferenceLength is shown with three decimals and then compared against the parsed
            // MaxHeightBox value.
            lines.Add($"{StringTable.GetString848()}{num_to_str(ReferenceLength, 3, true)}{StringTable.GetString849()}");
            lines.Add(StringTable.GetString4());

            // When ReferenceLength is below the maximum height, the report adds both FirstNote and
            // SecondNote; an equal or greater value writes a single line instead.
            if (ReferenceLength < str_to_num(MaxHeightBox.Text))
            {
                lines.Add(StringTable.GetString850());
                lines.Add(StringTable.GetString4());
                lines.Add($"{StringTable.GetString851()}{FirstNote}{StringTable.GetString137()}");
                lines.Add(StringTable.GetString852());
                lines.Add($"{StringTable.GetString853()}{SecondNote}{StringTable.GetString137()}");
            }
            else
                lines.Add(StringTable.GetString854());

            lines.Add(StringTable.GetString4());
            lines.Add(StringTable.GetString4());

            section++;
            lines.Add($"{section}{StringTable.GetString855()}");
            lines.Add(StringTable.GetString4());
            lines.Add(StringTable.GetString856());

            // The distance threshold is 10, 10, 15 or 20 by level. A distance at or below it needs
            // no intermediate count; a distance above it gets a count and an even spacing.
            if (str_to_num(DistanceBox.Text) > new List<double>() { 10, 10, 15, 20 }[level])
            {
                lines.Add(StringTable.GetString857() + DistanceBox.Text + StringTable.GetString858() + new[] { StringTable.GetString582(), StringTable.GetString582(), StringTable.GetString807(), StringTable.GetString801() }[level] + StringTable.GetString816());
                // spacingCount starts as the ratio of the distance to the threshold.
                double spacingCount = str_to_num(DistanceBox.Text) / new List<double>() { 10, 10, 15, 20 }[level];
                // A fractional part above 0.1 keeps the truncated value; a fractional part of 0.1
                // or less drops one more, and the result is never below 1. At threshold 15,
                // distance 35 gives a ratio of 2.33 and a count of 2, while distance 30 gives 2.0
                // and a count of 1. At threshold 20, distance 21 gives 1.05, which truncates to 0
                // and is raised to 1.
                spacingCount = Math.Max(1, (spacingCount - Math.Truncate(spacingCount) > 0.1 ? Math.Truncate(spacingCount) : (Math.Truncate(spacingCount) - 1)));
                // The singular suffix is used only when the count is exactly 1.
                lines.Add($"{StringTable.GetString859()}{num_to_str(spacingCount, 0)}{(spacingCount == 1 ? StringTable.GetString861() : StringTable.GetString860())}");
                // The spacing divides the distance into count + 1 equal spans: 35 with a count of
                // 2 gives 11.67, and 30 with a count of 1 gives 15.
                lines.Add($"{StringTable.GetString862()}{num_to_str(str_to_num(DistanceBox.Text) / (spacingCount + 1), 2, true)}{StringTable.GetString816()}");
            }
            else
                lines.Add(StringTable.GetString857() + DistanceBox.Text + StringTable.GetString863() + new[] { StringTable.GetString582(), StringTable.GetString582(), StringTable.GetString807(), StringTable.GetString801() }[level] + StringTable.GetString864());

            lines.Add(StringTable.GetString4());
            lines.Add(StringTable.GetString4());

            section++;
            lines.Add($"{section}{StringTable.GetString865()}");
            lines.Add(StringTable.GetString4());

            // Holds one list per class ListBox, indexed 0..2 in the order first, second, third.
            List<List<string>> classLines = new List<List<string>>();

            for (int classIndex = 0; classIndex < 3; classIndex++)
            {
                List<string> classItems = new List<string>();
                ListBox list = FirstClassList;

                if (classIndex == 1) list = SecondClassList;
                if (classIndex == 2) list = ThirdClassList;

                bool hasMarkedItem = false;
                for (int i = 0; i < list.Items.Count; i++)
                {
                    if (list.GetSelected(i))
                    {
                        // Each selected item becomes a prefixed line, and an item whose text
                        // contains the GetString867 marker flags its class.
                        classItems.Add($"{StringTable.GetString866()}{list.Items[i]}");
                        if (classItems[classItems.Count - 1].Contains(StringTable.GetString867())) hasMarkedItem = true;
                    }
                }
                // A flagged first or third class gets a fixed five-line addendum; the second class
                // never gets it, even when flagged.
                if (hasMarkedItem && classIndex != 1)
                    classItems.AddRange(new List<string> { StringTable.GetString4(), StringTable.GetString868(), StringTable.GetString869(), StringTable.GetString870(), StringTable.GetString871() });

                classLines.Add(classItems);
            }

            // The class blocks are written in the order first, third, second, each under its own
            // heading built from the section number, so classLines is indexed 0, 2, 1 here.
            lines.Add($"{StringTable.GetString69()}{section}{StringTable.GetString872()}");
            lines.AddRange(classLines[0]);
            lines.Add(StringTable.GetString4());
            lines.Add($"{StringTable.GetString69()}{section}{StringTable.GetString873()}");
            lines.AddRange(classLines[2]);
            lines.Add(StringTable.GetString4());
            lines.Add($"{StringTable.GetString69()}{section}{StringTable.GetString874()}");
            lines.AddRange(classLines[1]);
            lines.Add(StringTable.GetString4());

            // Records the last section number used, which is always idxRelat + 6.
            idxRelatSPDA = section;

            return lines;
        }

        /// <summary>
        /// Each export button passes its format name from the string table, and ExportFile compares
        /// the upper-cased name with string-table entries to choose which branch runs.
        /// </summary>
        private void OnExportTxtClick(object sender, EventArgs e)
        {
            ExportFile(StringTable.GetString875());
        }

        private void OnExportDwgClick(object sender, EventArgs e)
        {
            ExportFile(StringTable.GetString876());
        }

        private void OnExportDxfClick(object sender, EventArgs e)
        {
            ExportFile(StringTable.GetString877());
        }

        /// <summary>
        /// Exports ReportText's current lines after a save dialog. Each branch whose format matches
        /// rewrites the same lines list, writes it with grava_arq_dat as UTF-8 (overwriting the
        /// file) and then opens the result.
        /// </summary>
        private void ExportFile(string format)
        {
            // ToList makes a separate list, so the footer and markup added below do not change the
            // text box.
            List<string> lines = ReportText.Lines.ToList();

            if (lines == null || lines.Count < 7)
            {
                MessageBox.Show(StringTable.GetString878(), StringTable.GetString3());
                return;
            }

            // The dialog title, filter and default extension are all built from the format name,
            // lower-cased for the filter pattern and the extension; the suggested file name is a
            // fixed prefix plus the project name.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = StringTable.GetString879() + format + StringTable.GetString34();
            dialog.Filter = StringTable.GetString880() + format.ToLower() + StringTable.GetString881() + format.ToLower();
            dialog.DefaultExt = format.ToLower();
            dialog.FilterIndex = 1;
            dialog.OverwritePrompt = true;
            dialog.FileName = StringTable.GetString882() + ProjectNameBox.Text;

            // Cancelling returns before any file is written.
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            string path = dialog.FileName;

            lines.Add(StringTable.GetString4());

            // Text branch: a footer records the save path, then the file is written and handed to
            // the program named by GetString884, with the path as its argument.
            if (format.ToUpper().Equals(StringTable.GetString875()))
            {
                lines.Add($"{StringTable.GetString883()}{path}");

                grava_arq_dat(path, lines, append: false, save_UTF8: true);

                Process.Start(StringTable.GetString884(), path);
            }

            if (format.ToUpper().Equals(StringTable.GetString876()))
            {
                // Second branch: three header lines go in front, the third being the starting
                // style, so every original line shifts down by three.
                string style = StringTable.GetString885();

                lines.Insert(0, StringTable.GetString886());
                lines.Insert(1, StringTable.GetString887());
                lines.Insert(2, style);

                // Finds where the body starts by scanning indexes 3..19. The first non-blank line
                // that starts with a digit is the start; a line that starts with the GetString888
                // marker makes the following line the start. With no match, the start defaults to
                // 6.
                int firstSection = 0;
                for (int i = 3; i < 20; i++)
                {
                    if (i >= lines.Count) break;
                    if (lines[i].Trim().Length > 0)
                    {
                        if (char.IsDigit(lines[i][0])) { firstSection = i; break; }
                        if (lines[i].Trim().ToUpper().StartsWith(StringTable.GetString888())) { firstSection = i + 1; break; }
                    }
                }
                if (firstSection == 0) firstSection = 6;

                string text = StringTable.GetString4();
                int start = 3;
                for (int i = 3; i < 7; i++)
                {
                    if (i < firstSection) { lines[i] += StringTable.GetString889(); ++start; }
                    else text += StringTable.GetString889();
                }
                if (text.Length > 0) lines[firstSection - 1] += text;

                // A style marker is written only where the style changes. A non-blank line
                // starting with a digit selects GetString885, any other non-blank line selects
                // GetString890, and blank lines keep the previous choice. A line equal to the path
                // footer is passed over unchanged.
                string nextStyle = style;
                for (int i = start; i < lines.Count; i++)
                {
                    text = lines[i];
                    if (!text.Equals($"{StringTable.GetString883()}{path}"))
                    {
                        if (!text.Equals(StringTable.GetString4()))
                        {
                            if (char.IsDigit(text[0])) nextStyle = StringTable.GetString885();
                            else nextStyle = StringTable.GetString890();
                        }
                        if (!nextStyle.Equals(style))
                        {
                            style = nextStyle;
                            // A change prefixes the line with the style and the GetString36
                            // separator; every processed line then gets the terminator.
                            lines[i] = style + StringTable.GetString36() + lines[i];
                        }
                        lines[i] += StringTable.GetString889();
                    }
                }

                // The closing footer records the path with each GetString49 occurrence replaced by
                // GetString891, and a final closing line follows it.
                lines.Add(StringTable.GetString883() + path.Replace(StringTable.GetString49(), StringTable.GetString891()) + StringTable.GetString889());
                lines.Add(StringTable.GetString892());

                grava_arq_dat(path, lines, append: false, save_UTF8: true);

                // With UseShellExecute, the written file opens in whatever program the shell
                // associates with it.
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }

            // Third branch, taken when the upper-cased format equals GetString893: a single header
            // line is inserted first.
            if (format.ToUpper().Equals(StringTable.GetString893()))
            {
                lines.Insert(0, StringTable.GetString894());

                // Uses the same body-start search as the second branch, but over indexes 1..17 and
                // with no default; 0 means nothing matched.
                int bodyStart = 0;
                for (int i = 1; i < 18; i++)
                {
                    if (i >= lines.Count) break;
                    if (lines[i].Trim().Length > 0)
                    {
                        if (char.IsDigit(lines[i][0])) { bodyStart = i; break; }
                        if (lines[i].Trim().ToUpper().StartsWith(StringTable.GetString888())) { bodyStart = i + 1; break; }
                    }
                }

                if (bodyStart > 3)
                {
                    for (int i = 1; i < 3; i++) lines[i] = StringTable.GetString895() + lines[i] + StringTable.GetString896();
                    for (int i = 3; i < 5; i++) lines[i] += StringTable.GetString897();
                    bodyStart = 5;
                }
                else bodyStart = 1;

                // The opening marker is inserted at the body start, and current tracks which
                // marker was emitted last.
                string current = StringTable.GetString898();
                lines.Insert(bodyStart, current);
                bodyStart++;

                string next = current;

                for (int i = bodyStart; i < lines.Count; i++)
                {
                    string line = lines[i];

                    if (!line.Equals($"{StringTable.GetString883()}{path}"))
                    {
                        string suffix = StringTable.GetString4();
                        if (!line.Equals(StringTable.GetString4()))
                        {
                            // A numbered heading resets current to the GetString4 entry, asks for
                            // the GetString899 prefix and closes with GetString898; any other
                            // non-blank line asks for the GetString900 prefix.
                            if (char.IsDigit(line[0]))
                            {
                                current = StringTable.GetString4();
                                next = StringTable.GetString899();
                                suffix = StringTable.GetString898();
                            }
                            else next = StringTable.GetString900();
                        }

                        // Each leading GetString35 match removes one character and adds one indent
                        // level. The margin is 8 per level, so two leading matches give a margin
                        // of 16, and an indented line also gets GetString903 in its suffix.
                        int indent = 0;
                        while (line.StartsWith(StringTable.GetString35())) { line = line.Substring(1); indent++; }

                        if (indent > 0)
                        {
                            string indentStart = StringTable.GetString901();
                            int margin = indent * 8;
                            line = $"{indentStart}{margin}{StringTable.GetString902()}{line}";
                            suffix += StringTable.GetString903();
                        }

                        // The prefix is written only when the requested marker differs from
                        // current, which then follows it; every processed line ends with
                        // GetString897.
                        if (!next.Equals(current))
                        {
                            current = next;
                            lines[i] = current + line + suffix + StringTable.GetString897();
                        }
                        else lines[i] = line + suffix + StringTable.GetString897();
                    }
                }

                // The footer quotes the path followed by a closing suffix; unlike the second
                // branch, the path is not rewritten.
                lines.Add($"{StringTable.GetString883()}{path}{StringTable.GetString904()}");

                grava_arq_dat(path, lines, append: false, save_UTF8: true);

                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }

        }

        /// <summary>
        /// When student is set and the product of the three boxes exceeds 300, a message is shown
        /// and all three boxes are reset to their default texts. The check is skipped while all
        /// three boxes hold those defaults. For example, 10 × 6 × 6 = 360 is reset, but 10 × 5 × 6
        /// = 300 is kept because the test is strictly greater.
        /// </summary>
        private void ValidateStudentLimits()
        {
            if (student)
            {
                if (!LengthBox.Text.Equals(StringTable.GetString582()) || !WidthBox.Text.Equals(StringTable.GetString582()) || !HeightBox.Text.Equals(StringTable.GetString905()))
                    if (str_to_num(LengthBox.Text) * str_to_num(WidthBox.Text) * str_to_num(HeightBox.Text) > 300)
                    {
                        MessageBox.Show(StringTable.GetString906(), StringTable.GetString79());
                        LengthBox.Text = StringTable.GetString582();
                        WidthBox.Text = StringTable.GetString582();
                        HeightBox.Text = StringTable.GetString905();
                    }
            }
        }

        /// <summary>
        /// All three change handlers run the same check, so editing any one box can reset all
        /// three.
        /// </summary>
        private void OnLengthChanged(object sender, EventArgs e)
        {
            ValidateStudentLimits();
        }

        private void OnWidthChanged(object sender, EventArgs e)
        {
            ValidateStudentLimits();
        }

        private void OnHeightChanged(object sender, EventArgs e)
        {
            ValidateStudentLimits();
        }

        /// <summary>
        /// Given one or two of the three dimensions and a target area, solves for the missing ones
        /// from area = L·W + 6·H·(L + W) + 28.274333882308138·H². It then writes all three boxes
        /// and collects two texts that are saved alongside.
        /// </summary>
        private void OnComputeEquivalentClick(object sender, EventArgs e)
        {
            // AdEquiv is zeroed first, so every early return below leaves it at zero.
            AdEquiv[0] = 0;
            AdEquiv[1] = 0;
            AdEquiv[2] = 0;

            // Negative entries are clamped to 0, which means missing.
            double length = Math.Max(0, str_to_num(LengthBox.Text));
            double width = Math.Max(0, str_to_num(WidthBox.Text));
            double height = Math.Max(0, str_to_num(HeightBox.Text));

            // With all three dimensions given there is nothing to solve, and with none given there
            // is too little; both cases stop after a message.
            if (length > 0 && width > 0 && height > 0)
            {
                MessageBox.Show(StringTable.GetString907(), StringTable.GetString3());
                return;
            }
            if (length == 0 && width == 0 && height == 0)
            {
                MessageBox.Show(StringTable.GetString908(), StringTable.GetString3());
                return;
            }

            // Cancelling, or entering an area of zero or less, stops here without a message,
            // leaving AdEquiv at zero.
            string input = InputDialog.Show(StringTable.GetString909(), StringTable.GetString910(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(), 0);
            if (input == null || str_to_num(input.Trim()) <= 0)
                return;

            double area = str_to_num(input.Trim());

            // A single horizontal side is taken as a square base: L alone is copied to W and W
            // alone to L, so both cases fall into the height solve.
            if (length > 0 && width == 0 && height == 0) width = length;
            if (width > 0 && length == 0 && height == 0) length = width;

            // Height unknown: solves the quadratic in H with a = 28.274333882308138, b = 6(L + W)
            // and c = L·W − area, keeping the + root. For example, L = W = 10 and area 1000 give b
            // = 120, c = −900, a discriminant of about 116188 and a root of about 3.906.
            if (height == 0)
            {
                double targetArea = area;
                double sideA = length;
                double sideB = width;
                double a = 28.274333882308138;
                double b = 6 * (sideA + sideB);
                double c = sideA * sideB - targetArea;

                double discriminant = (b * b - 4 * a * c);

                if (discriminant < 0) MessageBox.Show(StringTable.GetString911());
                else
                {
                    double root = Math.Sqrt(discriminant);
                    double positiveRoot = ((-b + root) / (2 * a));

                    // Taking the Max with the starting height of 0 turns a negative root, which
                    // occurs when the area is below L·W, into 0, and that case is then reported
                    // with the message.
                    height = Math.Max(height, positiveRoot);

                    height = Math.Max(height, positiveRoot);

                    if (height == 0) MessageBox.Show(StringTable.GetString911());
                }
            }
            else if (length == 0 && width == 0)
            {
                // Only height given: the base is taken as a square of side w, solving w² + 12H·w +
                // (28.274333882308138·H² − area) = 0 and keeping the larger root, clamped at 0,
                // for both length and width. For example, H = 2 and area 1000 give b = 24, c ≈
                // −886.9 and a root of about 20.11.
                double targetArea = area;
                double h = height;

                double a = 1;
                double b = 12 * h;
                double c = 28.274333882308138 * h * h - targetArea;

                double discriminant = (b * b - 4 * a * c);

                if (discriminant < 0) MessageBox.Show(StringTable.GetString911());
                else
                {
                    double root = Math.Sqrt(discriminant);
                    double firstRoot = ((-b + root) / (2 * a));
                    double secondRoot = ((-b - root) / (2 * a));

                    firstRoot = Math.Max(firstRoot, secondRoot);

                    width = Math.Max(0, firstRoot);

                    length = width;
                }
            }
            else if (length == 0)
            {
                // Width and height given: the relation is linear in L, so L = (area − 6H·W −
                // 28.274333882308138·H²) / (W + 6H). For example, W = 10, H = 2 and area 1000 give
                // 766.9 / 22 ≈ 34.86. No clamp is applied, so an area smaller than the subtracted
                // terms gives a negative length.
                double targetArea = area;
                double h = height;
                double otherSide = width;

                double numerator = targetArea - 6 * h * otherSide - 28.274333882308138 * h * h;
                double denominator = otherSide + 6 * h;
                if (denominator == 0)
                    MessageBox.Show(StringTable.GetString911());
                else
                    length = numerator / denominator;
            }
            else if (width == 0)
            {
                // Mirrors the previous case, with length known and width solved.
                double targetArea = area;
                double h = height;
                double otherSide = length;

                double numerator = targetArea - 6 * h * otherSide - 28.274333882308138 * h * h;
                double denominator = otherSide + 6 * h;
                if (denominator == 0)
                    MessageBox.Show(StringTable.GetString911());
                else
                    width = numerator / denominator;
            }

            // Results are shown with four decimals, and AdEquiv is parsed back from the boxes so
            // it matches the displayed, rounded values rather than the full-precision results.
            LengthBox.Text = num_to_str(length, 4, true);
            WidthBox.Text = num_to_str(width, 4, true);
            HeightBox.Text = num_to_str(height, 4, true);

            AdEquiv[0] = str_to_num(LengthBox.Text);
            AdEquiv[1] = str_to_num(WidthBox.Text);
            AdEquiv[2] = str_to_num(HeightBox.Text);

            // Two texts are loaded from a data file under pasta_pe. A missing file, or one with
            // fewer than two lines, falls back to two built-in defaults, and each text has its
            // GetString32 occurrences removed before display.
            List<string> saved = ReadDatFile(pasta_pe + StringTable.GetString912(), false);

            if (saved == null || saved.Count < 2)
                saved = new List<string>() { StringTable.GetString913(), StringTable.GetString914() };

            sAdEquiv[0] = saved[0].Replace(StringTable.GetString32(), StringTable.GetString4());
            sAdEquiv[1] = saved[1].Replace(StringTable.GetString32(), StringTable.GetString4());

            // Each prompt is pre-filled with the current text.
            input = InputDialog.Show(StringTable.GetString915(), StringTable.GetString916(), sAdEquiv[0], StringTable.GetString4(), StringTable.GetString4(), 0);
            // A cancelled dialog keeps the text it showed, so the report always has both texts.
            if (input != null) sAdEquiv[0] = input;

            input = InputDialog.Show(StringTable.GetString917(), StringTable.GetString918(), sAdEquiv[1], StringTable.GetString4(), StringTable.GetString4(), 0);
            if (input != null) sAdEquiv[1] = input;

            // Both texts are written back to the same file, overwriting it, with the UTF-8 flag
            // off, unlike the exports.
            grava_arq_dat(pasta_pe + StringTable.GetString912(), sAdEquiv, false, false);
        }

        /// <summary>
        /// The report-selection handlers pass ReportSelectionList to shared list helpers; this one
        /// and the next two also pass ExportButton.
        /// </summary>
        private void OnReportSelectionClick(object sender, EventArgs e)
        {
            this.AddListItem(this.ReportSelectionList, this.ExportButton);
        }

        private void OnReportSelectionChanged(object sender, EventArgs e)
        {
            EditListItem(this.ReportSelectionList, this.ExportButton);
        }

        /// <summary>
        /// This handler calls RemoveListItems, and the two below call SelectAll and SelectNone, so
        /// what each does follows the helper it calls, whatever the handler's name suggests.
        /// </summary>
        private void OnReportSelectionExport(object sender, EventArgs e)
        {
            RemoveListItems(this.ReportSelectionList, this.ExportButton);
        }

        private void OnReportSelectionSave(object sender, EventArgs e)
        {
            SelectAll(this.ReportSelectionList);
        }

        private void OnReportSelectionPrint(object sender, EventArgs e)
        {
            SelectNone(this.ReportSelectionList);
        }
    }
}
