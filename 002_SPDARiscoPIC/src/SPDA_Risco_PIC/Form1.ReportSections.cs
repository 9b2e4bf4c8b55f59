/*
 * Builds a text report from the form's list selections. Each generate takes the selected items of
 * ReportSelectionList, prefixes each with a marker, and wraps them in a numbered section. That
 * section is appended after the kept lines in linhas, plus linhasSPDA when it has lines, and the
 * whole is shown in ReportText on tab 7. The shared fields linhas and idxRelat carry the report
 * and its numbering between clicks. Save exports every list item, selected or not, through
 * grava_arq_dat.
 */
using Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SPDA_Risco_PIC
{
    public partial class Form1 : Form
    {
        private void OnSaveClick(object sender, EventArgs e)
        {
            // The export button is disabled before writing the file.
            ExportButton.Enabled = false;
            grava_arq_dat(pasta_pe + StringTable.GetString54(), ReportSelectionList.Items.Cast<string>().ToList(), true, true);
        }

        private void OnGenerateClick(object sender, EventArgs e)
        {
            BuildReport(false);
        }

        private void OnGenerateAllClick(object sender, EventArgs e)
        {
            BuildReport(true);
        }

        /// <summary>
        /// With restart true, linhas is trimmed back to its leading header and the numbering resets
        /// to 0; with false, the new section follows the existing report.
        /// </summary>
        private void BuildReport(bool restart)
        {
            List<string> previousLines = null;
            var previousIdxRelat = idxRelat;
            if (restart)
            {
                idxRelat = 0;

                // remover linhas anteriores
                int lastKept = 0;
                // Finds the first line starting with the GU() marker; lastKept ends at its index,
                // or at linhas.Count if there is none.
                for (; (lastKept < linhas.Count) && (!(linhas[lastKept].StartsWith(StringTable.GU()))); lastKept++)
                {
                }
                if ((lastKept == linhas.Count) || (linhas[lastKept].StartsWith(StringTable.GU())))
                {
                    lastKept--;
                }
                while ((lastKept >= 0) && (linhas[lastKept].Trim().Equals(StringTable.GetString4())))
                {
                    lastKept--;
                }
                if ((lastKept < 0) || (lastKept > 20)) lastKept = 0;
                // The full copy lets the no-selection branch restore the report.
                previousLines = new List<string>(linhas);
                linhas.Clear();
                for (int lineIndex = 0; (lineIndex <= lastKept) && (lineIndex < previousLines.Count); lineIndex++)
                {
                    linhas.Add(previousLines[lineIndex]);
                }
                // remover linhas anteriores
            }

            List<string> section = new List<string>();
            section.Add(StringTable.GetString4());

            section.Add(StringTable.GetString4());

            List<string> selectedItems = new List<string>();
            ListBox list = ReportSelectionList;
            for (int itemIndex = 0; itemIndex < list.Items.Count; itemIndex++)
            {
                if (list.GetSelected(itemIndex) == true)
                {
                    selectedItems.Add(StringTable.ir() + list.Items[itemIndex]);
                }
            }

            // When SPDA lines exist, numbering continues from idxRelatSPDA, so 2 gives section 3.
            // Only idxRelat and linhas are updated afterwards, and only without SPDA lines, so
            // repeated generates in that mode rebuild the same number.
            int number = idxRelat;
            if ((linhasSPDA != null) && (linhasSPDA.Count > 0))
            {
                number = idxRelatSPDA;
            }

            if (selectedItems.Count > 0)
            {
                number += 1;
                section.Add(number.ToString() + StringTable.iS());
                section.Add(StringTable.GetString4());
                section.AddRange(selectedItems);
                section.Add(StringTable.GetString4());

                ReportText.Clear();

                List<string> allLines = new List<string>(linhas);
                if ((linhasSPDA != null) && (linhasSPDA.Count > 0))
                {
                    allLines.AddRange(linhasSPDA);
                }
                if (section != null)
                {
                    allLines.AddRange(section);
                }

                ReportText.Lines = allLines.ToArray();
                // Moves the caret to the end so the new section scrolls into view.
                ReportText.SelectionStart = ReportText.Text.Length;
                ReportText.SelectionLength = 0;
                ReportText.ScrollToCaret();
                mainTabs.SelectedIndex = 7;

                if ((linhasSPDA == null) || (linhasSPDA.Count == 0))
                {
                    idxRelat = number;
                    linhas = allLines;
                }
            }
            else
            {
                // With nothing selected, a restart's trim and counter reset are undone, leaving
                // the previous report intact.
                if (previousLines != null)
                {
                    linhas.Clear();
                    linhas.AddRange(previousLines);
                    idxRelat = previousIdxRelat;
                }
                MessageBox.Show(StringTable.@is(), StringTable.GetString3());
            }
        }

        private void OnReportClick(object sender, EventArgs e)
        {
            ShowSelectedPicture(sender, e);
        }

        /// <summary>
        ///Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
