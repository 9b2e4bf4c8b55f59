/*
 * Runs a multi-page Windows Forms wizard: it checks the launch token and locates the data folder
 * at load, previews images, steps through tab pages, keeps grouped selections in several list
 * boxes and normalizes numeric text boxes. OnFormLoad accepts the command line, sets pasta_pe
 * (which ShowSelectedPicture later reads images from), fills the combo and report list, resets the
 * project and may open one named on the command line. Each grouped list box has its own
 * selectionsNeedReloadN guard flag and savedSelectionsN list, which persist between clicks.
 * StoreHoveredIndex and UpdateVaButtons share pd and suppressSelectionEvents. SetSpdaPanelEnabled
 * sets inCalcSPDA, which decides whether the dimension handlers call UpdateDownConductors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Globalization;
using System.Linq;

using Strings;

namespace SPDA_Risco_PIC
{
    public partial class Form1 : Form
    {
        // Métodos auxiliares para manipulação de arquivos e listas
        public static List<string> ReadDatFile(string sarq, bool so_string)
        {
            // Returns null when the path is null or the file does not exist. Otherwise the whole
            // file is read with the system default encoding and split by str_to_list on a
            // separator from the string table. With so_string set, only lines wrapped in the
            // GetString31 delimiter are kept, with one character removed from each end, so a line
            // written as delimiter, text, delimiter comes back as just the text.
            List<string> ltxt = null;
            if (sarq != null && System.IO.File.Exists(sarq))
            {
                string std = System.IO.File.ReadAllText(sarq, System.Text.Encoding.Default);
                if (std != null)
                {
                    ltxt = str_to_list(std, Strings.StringTable.GetString36());
                }

                if (so_string && ltxt != null && ltxt.Count > 0)
                {
                    // The loop runs from the end so that RemoveAt cannot shift entries that have
                    // not been checked yet.
                    for (int iii = ltxt.Count - 1; iii >= 0; iii--)
                    {
                        if (ltxt[iii].Trim().StartsWith(Strings.StringTable.GetString31()) && ltxt[iii].Trim().EndsWith(Strings.StringTable.GetString31()))
                        {
                            // The line is trimmed before the ends are cut, so spaces outside the
                            // delimiters are ignored. This Substring and the next each remove
                            // exactly one character.
                            ltxt[iii] = ltxt[iii].Trim().Substring(1);
                            ltxt[iii] = ltxt[iii].Substring(0, ltxt[iii].Length - 1);
                        }
                        else
                        {
                            ltxt.RemoveAt(iii);
                        }
                    }
                }
            }
            return ltxt;
        }

        public static bool grava_arq_dat(string sarq, List<string> ldat, bool padraoCAD, bool aviso)
        {
            bool foi = false;
            try
            {
                // The file is opened for overwrite (append is false), using the encoding named by
                // a string-table entry. Any exception while opening or writing is swallowed and
                // leaves foi false, so the caller gets false rather than an exception.
                System.IO.TextWriter tw = new System.IO.StreamWriter(sarq, false, System.Text.Encoding.GetEncoding(Strings.StringTable.GetString37()));
                if (padraoCAD)
                {
                    // In padraoCAD mode the file gets a header line, then every entry wrapped in
                    // the same delimiter that ReadDatFile strips when so_string is true, then
                    // closing text written without a trailing newline.
                    tw.WriteLine(Strings.StringTable.GetString38());
                    foreach (string stxt in ldat)
                    {
                        tw.WriteLine(Strings.StringTable.GetString31() + stxt + Strings.StringTable.GetString31());
                    }
                    tw.Write(Strings.StringTable.GetString39());
                }
                else
                {
                    // In plain mode every entry is written unchanged, one per line.
                    foreach (string stxt in ldat)
                    {
                        tw.WriteLine(stxt);
                    }
                }
                tw.Close();
                foi = true;
            }
            catch { }
            // The warning names the file and appears only when the write failed and the caller
            // asked for it through aviso. Otherwise the return value is the only sign of failure.
            if (!foi && aviso)
            {
                MessageBox.Show(Strings.StringTable.GetString40() + sarq + Strings.StringTable.GetString41(), Strings.StringTable.GetString42());
            }
            return foi;
        }

        public static int get_list(List<string> lopt, string tit)
        {
            // Retorna o índice da seleção ou -1
            int seli = 0;
            // Shows SelecaoForm modally over the options. On OK the chosen text is mapped back
            // with IndexOf, so if options repeat, the first matching index is returned. Any other
            // dialog result gives -1. The using block disposes the dialog on both paths.
            using (SelecaoForm sf = new SelecaoForm(lopt.ToArray(), tit, seli))
            {
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    return lopt.IndexOf(sf.ItemSelecionado);
                }
            }
            return -1;
        }

        private void OnFormLoad(object A_0, EventArgs A_1)
        {
            // The form only continues when the first argument is an 18-digit token that encodes a
            // time no more than about a minute old. Otherwise it shows a message and exits.
            args = Environment.GetCommandLineArgs();
            // The flag starts true whenever there is any argument after the program path. It is
            // then reset, and set true again only if the token passes every check below.
            bool foi_chamado_externo = args.Length > 1;
            if (foi_chamado_externo)
            {
                foi_chamado_externo = false;
                string bau = args[1];
                bool so_numeros = true;
                for (int iii = 0; iii < bau.Length; iii++)
                {
                    if (!Char.IsDigit(bau[iii]))
                    {
                        so_numeros = false;
                    }
                }
                // A non-digit character or a length other than 18 leaves the flag false, and the
                // form exits further down.
                if (so_numeros && bau.Length == 18)
                {
                    // Twelve digits are picked in a fixed order to rebuild the time text:
                    // positions 1, 4, 7, 10, 13 and 16 forward, then 15, 12, 9, 6, 3 and 0
                    // backward.
                    string sano = bau[1].ToString() + bau[4].ToString() + bau[7].ToString() + bau[10].ToString() + bau[13].ToString() + bau[16].ToString() + bau[15].ToString() + bau[12].ToString() + bau[9].ToString() + bau[6].ToString() + bau[3].ToString() + bau[0].ToString();
                    // student is true only when digits 5 and 14, joined as text, equal a code from
                    // the string table.
                    student = (bau[5].ToString() + bau[14].ToString()) == Strings.StringTable.GetString43();
                    try
                    {
                        int si = 20;
                        // The prefix from si plus the twelve picked digits form a
                        // fourteen-character string, parsed with a format from the string table
                        // under the invariant culture. A parse failure falls into the empty catch
                        // and the launch is refused.
                        DateTime dt = DateTime.ParseExact(si.ToString() + sano, Strings.StringTable.GetString44(), System.Globalization.CultureInfo.InvariantCulture);
                        TimeSpan t = DateTime.Now - dt;
                        // Elapsed minutes are truncated. So 90 seconds (1.5 minutes) gives 1 and
                        // is accepted, while 120 seconds gives 2 and is refused. A time in the
                        // future gives a negative count, which also passes.
                        foi_chamado_externo = Math.Truncate(t.TotalMinutes) <= 1;
                        // num_cnv holds the truncated minute count, clamped to at least 1, and
                        // int_cnv the same count as an int. Both are set whenever parsing
                        // succeeds, even if the age check then fails.
                        num_cnv = Convert.ToInt32(Math.Truncate(t.TotalMinutes));
                        num_cnv = Math.Max(num_cnv, 1);
                        int_cnv = Convert.ToInt32(num_cnv);
                    }
                    catch { }
                }
            }
            if (!foi_chamado_externo)
            {
                // Application.Exit does not stop this handler, so the return is what keeps the
                // rest of the setup from running after a refused launch.
                System.Windows.Forms.MessageBox.Show(Strings.StringTable.GetString45(), Strings.StringTable.GetString46());
                System.Windows.Forms.Application.Exit();
                return;
            }
            pasta_pe = Strings.StringTable.GetString47();
            // pasta_pe starts as a string-table path whose first character is replaced by the
            // first character of the program path in args[0].
            pasta_pe = args[0][0].ToString() + pasta_pe.Substring(1);
            // lloi lists files matching the table pattern in the program's own folder. If the
            // table folder is missing but the program folder has such files, the program folder is
            // used instead.
            List<string> lloi = System.IO.Directory.GetFiles(Path.GetDirectoryName(args[0]), Strings.StringTable.GetString48()).ToList();
            if (!System.IO.Directory.Exists(pasta_pe) && lloi != null && lloi.Count > 0)
            {
                pasta_pe = Path.GetDirectoryName(args[0]);
            }
            // A trailing separator is added when missing, because later paths are built by plain
            // concatenation onto pasta_pe.
            if (!pasta_pe.EndsWith(Strings.StringTable.GetString49()))
            {
                pasta_pe += Strings.StringTable.GetString49();
            }
            // If neither candidate folder exists, the folder name is shown and the form exits the
            // same way as for a refused token.
            if (!System.IO.Directory.Exists(pasta_pe))
            {
                System.Windows.Forms.MessageBox.Show(Strings.StringTable.GetString50() + pasta_pe, Strings.StringTable.GetString46());
                System.Windows.Forms.Application.Exit();
                return;
            }
            // The picture box's design size is saved here so ShowSelectedPicture can restore it
            // after showing an image at full size.
            largura_picture = pictureBox.Width;
            altura_picture = pictureBox.Height;
            // The files are sorted by path. Any file whose upper-cased path contains a table
            // marker is then removed from its place and appended, so such files come after the
            // others.
            lloi = System.IO.Directory.GetFiles(pasta_pe, Strings.StringTable.GetString48()).ToList();
            lloi.Sort();
            for (int iii = 0; iii < lloi.Count; iii++)
            {
                if (lloi[iii].ToUpper().Contains(Strings.StringTable.GetString51()))
                {
                    lloi.Add(lloi[iii]);
                    lloi.RemoveAt(iii);
                }
            }
            projectCombo.Items.Clear();
            foreach (string soi in lloi)
            {
                try
                {
                    // Each combo entry is a table prefix plus the file name with its first five
                    // and last four characters cut. For example, with pasta_pe 10 characters long
                    // and a 30-character full path, 11 characters are kept, starting at offset 15.
                    // A name too short for this makes Substring throw, and the catch skips that
                    // file.
                    projectCombo.Items.Add(Strings.StringTable.GetString52() + soi.Substring(pasta_pe.Length + 5, soi.Length - pasta_pe.Length - 9));
                }
                catch { }
            }
            // This extra entry is always last. ShowSelectedPicture treats the last index as this
            // entry and shows the projectSetting2 input instead of an image.
            projectCombo.Items.Add(Strings.StringTable.GetString53());
            // The report list is read in so_string mode from a file under pasta_pe. When that file
            // is missing or yields no entries, nine built-in entries from the string table are
            // used.
            List<string> lv = ReadDatFile(pasta_pe + Strings.StringTable.GetString54(), true);
            if (lv == null || lv.Count == 0)
            {
                lv = new List<string>() { Strings.StringTable.GetString55(), Strings.StringTable.GetString56(), Strings.StringTable.GetString57(), Strings.StringTable.GetString58(), Strings.StringTable.GetString59(), Strings.StringTable.GetString60(), Strings.StringTable.GetString61(), Strings.StringTable.GetString62(), Strings.StringTable.GetString63() };
            }
            ReportSelectionList.Items.Clear();
            // Converte List<string> para array
            object[] items = lv.ToArray();
            ReportSelectionList.Items.AddRange(items);
            // projectLabel2 and projectSetting2 start hidden and disabled. Only choosing the last
            // combo entry reveals them.
            projectLabel2.Enabled = false;
            projectSetting2.Enabled = false;
            projectLabel2.Visible = false;
            projectSetting2.Visible = false;
            projeto_atual = Strings.StringTable.GetString4();
            // The form is reset to a blank project before any project named on the command line is
            // opened.
            ResetProject();

            // ******** código adicional, para chamada externa *********
            if (args.Length > 2 && args[2].Trim().ToUpper().Equals(Strings.StringTable.GetString64()))
            {
                // A third argument equal to a table keyword, compared trimmed and upper-cased,
                // calls OpenProject. Otherwise, if the third argument names an existing file,
                // OnOpenProjectClick is called. Both calls pass a null sender and null event args.
                OpenProject(null, null);
            }
            else if (args.Length > 2 && System.IO.File.Exists(args[2]))
            {
                OnOpenProjectClick(null, null);
            }
            // args is cleared once setup is done, so the command line is acted on only during
            // load.
            args = null;
        }

        private void ShowSelectedPicture(object A_0, EventArgs A_1)
        {
            // The image is cleared first, so a failed load, or having no selection at all (index
            // -1), leaves the box empty.
            pictureBox.Image = null;
            if (projectCombo.SelectedIndex >= 0 && projectCombo.SelectedIndex < projectCombo.Items.Count - 1)
            {
                try
                {
                    projectLabel2.Enabled = false;
                    projectSetting2.Enabled = false;
                    projectLabel2.Visible = false;
                    projectSetting2.Visible = false;
                    // The path is pasta_pe, a table subpath, the combo text without its first
                    // seven characters, and a table suffix. The seven must match the length of the
                    // prefix that OnFormLoad puts in front of each entry. Load errors for missing
                    // or unreadable files are swallowed by the catch.
                    Image bao = Image.FromFile(pasta_pe + Strings.StringTable.GetString65() + projectCombo.SelectedItem.ToString().Substring(7) + Strings.StringTable.GetString66());
                    // With reportCheckBox ticked, the box is resized to the image's pixel size and
                    // shows it unscaled. Otherwise the box returns to its saved design size and
                    // uses Zoom, which fits the image inside while keeping its aspect ratio.
                    if (reportCheckBox.Checked)
                    {
                        pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
                        pictureBox.Width = bao.Width;
                        pictureBox.Height = bao.Height;
                        pictureBox.Image = bao;
                    }
                    else
                    {
                        pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
                        pictureBox.Width = largura_picture;
                        pictureBox.Height = altura_picture;
                        pictureBox.Image = bao;
                    }
                }
                catch { }
            }
            else if (projectCombo.SelectedIndex == projectCombo.Items.Count - 1)
            {
                // The last combo entry has no image. It reveals the projectSetting2 input and
                // moves focus there so the value can be typed at once.
                projectLabel2.Enabled = true;
                projectSetting2.Enabled = true;
                projectLabel2.Visible = true;
                projectSetting2.Visible = true;
                projectSetting2.Focus();
            }
        }

        private void StepPoForward1(object A_0, EventArgs A_1)
        {
            // Every StepPo Forward handler adds one to mainTabs.SelectedIndex and every Back
            // handler subtracts one. The numbered copies have identical bodies, so the page a
            // button leads to depends only on the page shown when it is clicked.
            mainTabs.SelectedIndex += 1;
        }

        private void StepPoForward2(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex += 1;
        }

        private void StepPoBack1(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex -= 1;
        }

        private void StepPoForward3(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex += 1;
        }

        private void StepPoBack2(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex -= 1;
        }

        private void StepPoForward4(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex += 1;
        }

        private void StepPoBack3(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex -= 1;
        }

        private void StepPoForward5(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex += 1;
        }

        private void StepPoBack4(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex -= 1;
        }

        private void StepPoForward6(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex += 1;
        }

        private void StepPoBack5(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex -= 1;
        }

        private void StepPoForward7(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex += 1;
        }

        private void StepPoForward8(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex += 1;
        }

        private void StepPoBack6(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex -= 1;
        }

        private void StepPoBack7(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex -= 1;
        }

        private void StepPoBack8(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex -= 1;
        }

        private void StepPoForward9(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex += 1;
        }

        private void StepPoBack9(object A_0, EventArgs A_1)
        {
            mainTabs.SelectedIndex -= 1;
        }

        private void StepXwForward(object A_0, EventArgs A_1)
        {
            // Same one-page stepping as the StepPo handlers, applied to quickEntryTabs.
            quickEntryTabs.SelectedIndex += 1;
        }

        private void StepXwBack(object A_0, EventArgs A_1)
        {
            quickEntryTabs.SelectedIndex -= 1;
        }

        private void StepTzForward1(object A_0, EventArgs A_1)
        {
            // Same one-page stepping, applied to zoneTabs by both of the StepTz forward and back
            // handlers.
            zoneTabs.SelectedIndex += 1;
        }

        private void StepTzBack1(object A_0, EventArgs A_1)
        {
            zoneTabs.SelectedIndex -= 1;
        }

        private void StepTzBack2(object A_0, EventArgs A_1)
        {
            zoneTabs.SelectedIndex -= 1;
        }

        private void StepTzForward2(object A_0, EventArgs A_1)
        {
            zoneTabs.SelectedIndex += 1;
        }

        private void SyncListGroupsSu(object A_0, EventArgs A_1)
        {
            // Selecting an item in projectCheckList24 selects its whole group and clears every
            // other item. The flag is raised while SetSelected runs, so nested calls caused by
            // those changes return at once instead of recursing.
            if (selectionsNeedReload1)
            {
                return;
            }
            selectionsNeedReload1 = true;
            int ori = 0;
            // The newly clicked item is found as a selected index missing from savedSelections1,
            // and the last such index wins. If there is none, for example when the user only
            // deselects, ori stays 0 and item 0 is selected.
            for (int iii = 0; iii < projectCheckList24.SelectedIndices.Count; iii++)
            {
                if (!savedSelections1.Contains(projectCheckList24.SelectedIndices[iii]))
                {
                    ori = projectCheckList24.SelectedIndices[iii];
                }
            }
            savedSelections1 = new List<int>();
            // Groups here: items 5 to 7 go together, every item from 8 up goes together, and items
            // 0 to 4 each stand alone. Clicking 6 selects 5, 6 and 7; clicking 9 selects 8 through
            // the last item.
            for (int iii = 0; iii < projectCheckList24.Items.Count; iii++)
            {
                bool ok = false;
                if (ori == iii)
                {
                    ok = true;
                }
                else if (ori >= 5 && ori <= 7 && iii >= 5 && iii <= 7)
                {
                    ok = true;
                }
                else if (ori >= 8 && iii >= 8)
                {
                    ok = true;
                }
                projectCheckList24.SetSelected(iii, ok);
                if (ok)
                {
                    savedSelections1.Add(iii);
                }
            }
            // savedSelections1 now matches the list, so the next click can be told apart by
            // comparing with it.
            selectionsNeedReload1 = false;
        }

        private void SyncListGroupsSw(object A_0, EventArgs A_1)
        {
            if (selectionsNeedReload2)
            {
                return;
            }
            selectionsNeedReload2 = true;
            // Same guard, click detection and saved-list scheme as SyncListGroupsSu, applied to
            // projectCheckList25.
            int ori = 0;
            for (int iii = 0; iii < projectCheckList25.SelectedIndices.Count; iii++)
            {
                if (!savedSelections2.Contains(projectCheckList25.SelectedIndices[iii]))
                {
                    ori = projectCheckList25.SelectedIndices[iii];
                }
            }
            savedSelections2 = new List<int>();
            // Groups here: 3 to 5, 6 to 8, 9 to 11, 12 to 14 and 15 to 18. Items 0 to 2 and any
            // from 19 stand alone. Clicking 16 selects 15 through 18.
            for (int iii = 0; iii < projectCheckList25.Items.Count; iii++)
            {
                bool ok = false;
                if (ori == iii)
                {
                    ok = true;
                }
                else if (ori >= 3 && ori <= 5 && iii >= 3 && iii <= 5)
                {
                    ok = true;
                }
                else if (ori >= 6 && ori <= 8 && iii >= 6 && iii <= 8)
                {
                    ok = true;
                }
                else if (ori >= 9 && ori <= 11 && iii >= 9 && iii <= 11)
                {
                    ok = true;
                }
                else if (ori >= 12 && ori <= 14 && iii >= 12 && iii <= 14)
                {
                    ok = true;
                }
                else if (ori >= 15 && ori <= 18 && iii >= 15 && iii <= 18)
                {
                    ok = true;
                }
                projectCheckList25.SetSelected(iii, ok);
                if (ok)
                {
                    savedSelections2.Add(iii);
                }
            }
            selectionsNeedReload2 = false;
        }

        private void SyncListGroupsSy(object A_0, EventArgs A_1)
        {
            if (selectionsNeedReload3)
            {
                return;
            }
            selectionsNeedReload3 = true;
            int ori = 0;
            for (int iii = 0; iii < projectCheckList26.SelectedIndices.Count; iii++)
            {
                if (!savedSelections3.Contains(projectCheckList26.SelectedIndices[iii]))
                {
                    ori = projectCheckList26.SelectedIndices[iii];
                }
            }
            savedSelections3 = new List<int>();
            // Groups here: 2 to 4, 5 to 7, 8 to 10, 11 to 13 and 14 to 17. Items 0, 1 and any from
            // 18 stand alone. Clicking 14 selects 14 through 17.
            for (int iii = 0; iii < projectCheckList26.Items.Count; iii++)
            {
                bool ok = false;
                if (ori == iii)
                {
                    ok = true;
                }
                else if (ori >= 2 && ori <= 4 && iii >= 2 && iii <= 4)
                {
                    ok = true;
                }
                else if (ori >= 5 && ori <= 7 && iii >= 5 && iii <= 7)
                {
                    ok = true;
                }
                else if (ori >= 8 && ori <= 10 && iii >= 8 && iii <= 10)
                {
                    ok = true;
                }
                else if (ori >= 11 && ori <= 13 && iii >= 11 && iii <= 13)
                {
                    ok = true;
                }
                else if (ori >= 14 && ori <= 17 && iii >= 14 && iii <= 17)
                {
                    ok = true;
                }
                projectCheckList26.SetSelected(iii, ok);
                if (ok)
                {
                    savedSelections3.Add(iii);
                }
            }
            selectionsNeedReload3 = false;
        }

        private void SyncListGroupsTt(object A_0, EventArgs A_1)
        {
            if (selectionsNeedReload4)
            {
                return;
            }
            selectionsNeedReload4 = true;
            int ori = 0;
            for (int iii = 0; iii < projectCheckList33.SelectedIndices.Count; iii++)
            {
                if (!savedSelections4.Contains(projectCheckList33.SelectedIndices[iii]))
                {
                    ori = projectCheckList33.SelectedIndices[iii];
                }
            }
            savedSelections4 = new List<int>();
            // Groups here are the pairs 0-1, 2-3 and 4-5, then every item from 6 up as one group.
            // Because ori defaults to 0, a pure deselection leaves items 0 and 1 selected.
            for (int iii = 0; iii < projectCheckList33.Items.Count; iii++)
            {
                bool ok = false;
                if (ori == iii)
                {
                    ok = true;
                }
                else if (ori >= 0 && ori <= 1 && iii >= 0 && iii <= 1)
                {
                    ok = true;
                }
                else if (ori >= 2 && ori <= 3 && iii >= 2 && iii <= 3)
                {
                    ok = true;
                }
                else if (ori >= 4 && ori <= 5 && iii >= 4 && iii <= 5)
                {
                    ok = true;
                }
                else if (ori >= 6 && iii >= 6)
                {
                    ok = true;
                }
                projectCheckList33.SetSelected(iii, ok);
                if (ok)
                {
                    savedSelections4.Add(iii);
                }
            }
            selectionsNeedReload4 = false;
        }

        private void SyncListGroupsTy(object A_0, EventArgs A_1)
        {
            if (selectionsNeedReload5)
            {
                return;
            }
            selectionsNeedReload5 = true;
            int ori = 0;
            for (int iii = 0; iii < projectCheckList34.SelectedIndices.Count; iii++)
            {
                if (!savedSelections5.Contains(projectCheckList34.SelectedIndices[iii]))
                {
                    ori = projectCheckList34.SelectedIndices[iii];
                }
            }
            savedSelections5 = new List<int>();
            // Same pairing as SyncListGroupsTt (0-1, 2-3, 4-5, then 6 onward), applied to
            // projectCheckList34, whose items UpdateTableTy rewrites.
            for (int iii = 0; iii < projectCheckList34.Items.Count; iii++)
            {
                bool ok = false;
                if (ori == iii)
                {
                    ok = true;
                }
                else if (ori >= 0 && ori <= 1 && iii >= 0 && iii <= 1)
                {
                    ok = true;
                }
                else if (ori >= 2 && ori <= 3 && iii >= 2 && iii <= 3)
                {
                    ok = true;
                }
                else if (ori >= 4 && ori <= 5 && iii >= 4 && iii <= 5)
                {
                    ok = true;
                }
                else if (ori >= 6 && iii >= 6)
                {
                    ok = true;
                }
                projectCheckList34.SetSelected(iii, ok);
                if (ok)
                {
                    savedSelections5.Add(iii);
                }
            }
            selectionsNeedReload5 = false;
        }

        private void UpdateQgValue(object A_0, EventArgs A_1)
        {
            // The text is read as an integer and written back with no decimals. A positive value
            // also fills projectSetting3 with a tenth of it at one decimal, so 250 gives 25. Zero
            // or less leaves projectSetting3 unchanged.
            double txt = str_to_int(projectSetting2.Text);
            projectSetting2.Text = num_to_str(txt, 0);
            if (txt > 0.0)
            {
                projectSetting3.Text = num_to_str(0.1 * txt, 1, true);
            }
        }

        private void FormatQeText(object A_0, EventArgs A_1)
        {
            // The number is reparsed and written back at four decimals through num_to_str, so
            // later str_to_num reads see one consistent form. The Format*Text handlers below do
            // the same for their own boxes.
            projectSetting3.Text = num_to_str(str_to_num(projectSetting3.Text), 4, true);
        }

        private void UpdateQjProduct(object A_0, EventArgs A_1)
        {
            // Nothing happens while the box holds the table value GetString4, the same value
            // projeto_atual is reset to at load.
            if (LengthBox.Text == Strings.StringTable.GetString4())
            {
                return;
            }
            LengthBox.Text = num_to_str(str_to_num(LengthBox.Text), 4, true);
            // The product is written only when both dimensions are positive. For example, 20 and
            // 12.5 give 250; if either is zero, PrimaryValueBox keeps its old value.
            // UpdateDownConductors runs only while inCalcSPDA is true.
            if (str_to_num(LengthBox.Text) > 0.0 && str_to_num(WidthBox.Text) > 0.0)
            {
                PrimaryValueBox.Text = num_to_str(str_to_num(LengthBox.Text) * str_to_num(WidthBox.Text), 4, true);
                if (inCalcSPDA)
                {
                    UpdateDownConductors();
                }
            }
        }

        private void UpdateQuProduct(object A_0, EventArgs A_1)
        {
            // Mirrors UpdateQjProduct for WidthBox, so editing either dimension recomputes the
            // same product in PrimaryValueBox.
            if (WidthBox.Text == Strings.StringTable.GetString4())
            {
                return;
            }
            WidthBox.Text = num_to_str(str_to_num(WidthBox.Text), 4, true);
            if (str_to_num(LengthBox.Text) > 0.0 && str_to_num(WidthBox.Text) > 0.0)
            {
                PrimaryValueBox.Text = num_to_str(str_to_num(LengthBox.Text) * str_to_num(WidthBox.Text), 4, true);
                if (inCalcSPDA)
                {
                    UpdateDownConductors();
                }
            }
        }

        private void UpdateQsValue(object A_0, EventArgs A_1)
        {
            if (HeightBox.Text == Strings.StringTable.GetString4())
            {
                return;
            }
            HeightBox.Text = num_to_str(str_to_num(HeightBox.Text), 4, true);
            if (str_to_num(HeightBox.Text) > 0.0)
            {
                // A positive height is also copied into DistanceBox, replacing whatever that box
                // held, before the down conductors are refreshed.
                DistanceBox.Text = num_to_str(str_to_num(HeightBox.Text), 4, true);
                if (inCalcSPDA)
                {
                    UpdateDownConductors();
                }
            }
        }

        private void FormatQqText(object A_0, EventArgs A_1)
        {
            // UpdateControlsForTab enables projectGroupA14 only when this box and projectSetting8
            // and projectSetting9 all read above zero.
            projectSetting7.Text = num_to_str(str_to_num(projectSetting7.Text), 4, true);
        }

        private void FormatQoText(object A_0, EventArgs A_1)
        {
            projectSetting8.Text = num_to_str(str_to_num(projectSetting8.Text), 4, true);
        }

        private void FormatQmText(object A_0, EventArgs A_1)
        {
            projectSetting9.Text = num_to_str(str_to_num(projectSetting9.Text), 4, true);
        }

        private void FormatRbText(object A_0, EventArgs A_1)
        {
            // projectSetting10 with projectSetting11 and projectSetting12 control whether
            // UpdateControlsForTab enables projectGroupA15.
            projectSetting10.Text = num_to_str(str_to_num(projectSetting10.Text), 4, true);
        }

        private void FormatQzText(object A_0, EventArgs A_1)
        {
            projectSetting11.Text = num_to_str(str_to_num(projectSetting11.Text), 4, true);
        }

        private void FormatQxText(object A_0, EventArgs A_1)
        {
            projectSetting12.Text = num_to_str(str_to_num(projectSetting12.Text), 4, true);
        }

        private void FormatRtText(object A_0, EventArgs A_1)
        {
            projectSetting16.Text = num_to_str(str_to_num(projectSetting16.Text), 4, true);
        }

        private void FormatSgText(object A_0, EventArgs A_1)
        {
            projectSetting20.Text = num_to_str(str_to_num(projectSetting20.Text), 4, true);
        }

        private void FormatTbText(object A_0, EventArgs A_1)
        {
            projectSetting27.Text = num_to_str(str_to_num(projectSetting27.Text), 4, true);
        }

        public static string formatListPldx(string strx, string sUwx, string sValx)
        {
            // Splices a new value and a trailing text into a list item. iii locates the
            // GetString67 marker, and the old value runs from four characters after it up to the
            // GetString34 marker. pldx is the tail from the first GetString68 marker.
            int iii = strx.IndexOf(Strings.StringTable.GetString67());
            string pldx = strx.Substring(strx.IndexOf(Strings.StringTable.GetString68()));
            // Characters are dropped from the right until pldx ends with the marker again, which
            // cuts whatever followed the last occurrence. The loop stops at one character if that
            // never happens.
            while (pldx.Length > 1 && !pldx.EndsWith(Strings.StringTable.GetString68()))
            {
                pldx = pldx.Substring(0, pldx.Length - 1);
            }
            string sni = strx.Substring(iii + 4);
            string sQtde = Strings.StringTable.GetString4();
            // The old value is collected one character at a time until the GetString34 marker is
            // reached. It stops with one character left if the marker is absent.
            while (sni.Length > 1 && !sni.StartsWith(Strings.StringTable.GetString34()))
            {
                sQtde += sni.Substring(0, 1);
                sni = sni.Substring(1);
            }
            // diffi compares the old and new value lengths so the padding in front of pldx changes
            // and later text keeps its column. Replacing a 4-character value with a 5-character
            // one gives -1, so one leading pad (two characters) is removed. A shorter new value
            // adds one pad per missing character.
            int diffi = sQtde.Length - sUwx.Length;
            if (diffi > 0)
            {
                for (int ii = 0; ii < diffi; ii++)
                {
                    pldx = Strings.StringTable.GetString69() + pldx;
                }
            }
            else if (diffi < 0)
            {
                for (int ii = 0; ii < Math.Abs(diffi); ii++)
                {
                    if (pldx.StartsWith(Strings.StringTable.GetString69()))
                    {
                        pldx = pldx.Substring(2);
                    }
                }
            }
            // The result is the original text up to four characters past the GetString67 marker,
            // then the new value, the GetString34 marker, the adjusted tail and sValx. Text
            // between the GetString34 marker and the first GetString68 marker, and anything after
            // the last GetString68 marker, is dropped.
            return strx.Substring(0, iii + 4) + sUwx + Strings.StringTable.GetString34() + pldx + sValx;
        }

        public static int getIdxLstUw(double Uwx)
        {
            // Returns the index, 0 to 4, of the nearest of 1.0, 1.5, 2.5, 4.0 and 6.0. The strict
            // comparison keeps the earlier entry on ties: 2.0 is 0.5 from both 1.5 and 2.5 and
            // gives 1. 3.3 gives 3 (0.7 from 4.0 against 0.8 from 2.5). Anything above 6 gives 4,
            // and anything at or below 1 gives 0.
            List<List<double>> lsti = new List<List<double>>() {
                new List<double>() { Math.Abs(Uwx - 1.0), 0.0 },
                new List<double>() { Math.Abs(Uwx - 1.5), 1.0 },
                new List<double>() { Math.Abs(Uwx - 2.5), 2.0 },
                new List<double>() { Math.Abs(Uwx - 4.0), 3.0 },
                new List<double>() { Math.Abs(Uwx - 6.0), 4.0 }
            };
            double val = lsti[0][0];
            int idx = (int)lsti[0][1];
            for (int iii = 1; iii < lsti.Count; iii++)
            {
                if (lsti[iii][0] < val)
                {
                    val = lsti[iii][0];
                    idx = (int)lsti[iii][1];
                }
            }
            return idx;
        }

        private void UpdateTableTt(object A_0, EventArgs A_1)
        {
            // Normalizes projectSetting28, then rewrites items 1, 3, 5 and 7 of projectCheckList33
            // through formatListPldx with the value at two decimals. Item 1 always ends with a
            // fixed table text; items 3, 5 and 7 end with a factor chosen by getIdxLstUw. The list
            // must hold at least eight items.
            double val = str_to_num(projectSetting28.Text);
            projectSetting28.Text = num_to_str(val, 4, true);
            int idxlst = getIdxLstUw(val);
            string sval = num_to_str(val, 2, true);
            string strItem = projectCheckList33.Items[1].ToString();
            // An item lacking either marker is first replaced by its table template, so
            // formatListPldx always finds both markers.
            if (!strItem.Contains(Strings.StringTable.GetString67()) || !strItem.Contains(Strings.StringTable.GetString68()))
            {
                strItem = Strings.StringTable.GetString70();
            }
            strItem = formatListPldx(strItem, sval, Strings.StringTable.GetString71());
            projectCheckList33.Items[1] = strItem;
            strItem = projectCheckList33.Items[3].ToString();
            // Each factor list is indexed by the nearest reference value. For 4.0 (index 3), items
            // 3, 5 and 7 get 0.9, 0.3 and 0.04; for 1.0 (index 0) they get 1.0, 0.9 and 0.6.
            List<double> lst = new List<double>() { 1.0, 1.0, 0.95, 0.9, 0.8 };
            if (!strItem.Contains(Strings.StringTable.GetString67()) || !strItem.Contains(Strings.StringTable.GetString68()))
            {
                strItem = Strings.StringTable.GetString72();
            }
            strItem = formatListPldx(strItem, sval, num_to_str(lst[idxlst], 2, true));
            projectCheckList33.Items[3] = strItem;
            strItem = projectCheckList33.Items[5].ToString();
            lst = new List<double>() { 0.9, 0.8, 0.6, 0.3, 0.1 };
            if (!strItem.Contains(Strings.StringTable.GetString67()) || !strItem.Contains(Strings.StringTable.GetString68()))
            {
                strItem = Strings.StringTable.GetString73();
            }
            strItem = formatListPldx(strItem, sval, num_to_str(lst[idxlst], 2, true));
            projectCheckList33.Items[5] = strItem;
            strItem = projectCheckList33.Items[7].ToString();
            lst = new List<double>() { 0.6, 0.4, 0.2, 0.04, 0.02 };
            if (!strItem.Contains(Strings.StringTable.GetString67()) || !strItem.Contains(Strings.StringTable.GetString68()))
            {
                strItem = Strings.StringTable.GetString74();
            }
            strItem = formatListPldx(strItem, sval, num_to_str(lst[idxlst], 2, true));
            projectCheckList33.Items[7] = strItem;
        }

        private void UpdateTableTy(object A_0, EventArgs A_1)
        {
            // Same rewrite as UpdateTableTt, driven by projectSetting30 and applied to
            // projectCheckList34, with the same templates and the same three factor lists.
            double val = str_to_num(projectSetting30.Text);
            projectSetting30.Text = num_to_str(val, 4, true);
            int idxlst = getIdxLstUw(val);
            string sval = num_to_str(val, 2, true);
            string strItem = projectCheckList34.Items[1].ToString();
            if (!strItem.Contains(Strings.StringTable.GetString67()) || !strItem.Contains(Strings.StringTable.GetString68()))
            {
                strItem = Strings.StringTable.GetString70();
            }
            strItem = formatListPldx(strItem, sval, Strings.StringTable.GetString71());
            projectCheckList34.Items[1] = strItem;
            strItem = projectCheckList34.Items[3].ToString();
            List<double> lst = new List<double>() { 1.0, 1.0, 0.95, 0.9, 0.8 };
            if (!strItem.Contains(Strings.StringTable.GetString67()) || !strItem.Contains(Strings.StringTable.GetString68()))
            {
                strItem = Strings.StringTable.GetString72();
            }
            strItem = formatListPldx(strItem, sval, num_to_str(lst[idxlst], 2, true));
            projectCheckList34.Items[3] = strItem;
            strItem = projectCheckList34.Items[5].ToString();
            lst = new List<double>() { 0.9, 0.8, 0.6, 0.3, 0.1 };
            if (!strItem.Contains(Strings.StringTable.GetString67()) || !strItem.Contains(Strings.StringTable.GetString68()))
            {
                strItem = Strings.StringTable.GetString73();
            }
            strItem = formatListPldx(strItem, sval, num_to_str(lst[idxlst], 2, true));
            projectCheckList34.Items[5] = strItem;
            strItem = projectCheckList34.Items[7].ToString();
            lst = new List<double>() { 0.6, 0.4, 0.2, 0.04, 0.02 };
            if (!strItem.Contains(Strings.StringTable.GetString67()) || !strItem.Contains(Strings.StringTable.GetString68()))
            {
                strItem = Strings.StringTable.GetString74();
            }
            strItem = formatListPldx(strItem, sval, num_to_str(lst[idxlst], 2, true));
            projectCheckList34.Items[7] = strItem;
        }

        private void FormatTeText(object A_0, EventArgs A_1)
        {
            projectSetting29.Text = num_to_str(str_to_num(projectSetting29.Text), 4, true);
        }

        private void FormatTlText(object A_0, EventArgs A_1)
        {
            projectSetting31.Text = num_to_str(str_to_num(projectSetting31.Text), 4, true);
        }

        private void ShowInfoDialog(object A_0, EventArgs A_1)
        {
            // ShowInfoDialog and ShowInfoDialogAlt show the same message and title, so either can
            // be attached wherever that notice is wanted.
            MessageBox.Show(Strings.StringTable.GetString75(), Strings.StringTable.GetString76());
        }

        private void ShowInfoDialogAlt(object A_0, EventArgs A_1)
        {
            MessageBox.Show(Strings.StringTable.GetString75(), Strings.StringTable.GetString76());
        }

        private void SyncListGroupsVg(object A_0, EventArgs A_1)
        {
            if (selectionsNeedReload6)
            {
                return;
            }
            // Same guard, click detection and saved-list scheme as the other SyncListGroups
            // handlers, for zoneCheckList12.
            selectionsNeedReload6 = true;
            int ori = 0;
            for (int iii = 0; iii < zoneCheckList12.SelectedIndices.Count; iii++)
            {
                if (!savedSelections6.Contains(zoneCheckList12.SelectedIndices[iii]))
                {
                    ori = zoneCheckList12.SelectedIndices[iii];
                }
            }
            savedSelections6 = new List<int>();
            // Groups here: 0 to 2, 3 to 6, 7 to 9, then every item from 10 up. Clicking 4 selects
            // 3 through 6.
            for (int iii = 0; iii < zoneCheckList12.Items.Count; iii++)
            {
                bool ok = false;
                if (ori == iii)
                {
                    ok = true;
                }
                else if (ori >= 0 && ori <= 2 && iii >= 0 && iii <= 2)
                {
                    ok = true;
                }
                else if (ori >= 3 && ori <= 6 && iii >= 3 && iii <= 6)
                {
                    ok = true;
                }
                else if (ori >= 7 && ori <= 9 && iii >= 7 && iii <= 9)
                {
                    ok = true;
                }
                else if (ori >= 10 && iii >= 10)
                {
                    ok = true;
                }
                zoneCheckList12.SetSelected(iii, ok);
                if (ok)
                {
                    savedSelections6.Add(iii);
                }
            }
            selectionsNeedReload6 = false;
        }

        private void SyncListGroupsVm(object A_0, EventArgs A_1)
        {
            if (selectionsNeedReload7)
            {
                return;
            }
            selectionsNeedReload7 = true;
            int ori = 0;
            for (int iii = 0; iii < zoneCheckList14.SelectedIndices.Count; iii++)
            {
                if (!savedSelections7.Contains(zoneCheckList14.SelectedIndices[iii]))
                {
                    ori = zoneCheckList14.SelectedIndices[iii];
                }
            }
            savedSelections7 = new List<int>();
            // Same grouping as SyncListGroupsVg (0 to 2, 3 to 6, 7 to 9, 10 onward), applied to
            // zoneCheckList14 with its own flag and saved list.
            for (int iii = 0; iii < zoneCheckList14.Items.Count; iii++)
            {
                bool ok = false;
                if (ori == iii)
                {
                    ok = true;
                }
                else if (ori >= 0 && ori <= 2 && iii >= 0 && iii <= 2)
                {
                    ok = true;
                }
                else if (ori >= 3 && ori <= 6 && iii >= 3 && iii <= 6)
                {
                    ok = true;
                }
                else if (ori >= 7 && ori <= 9 && iii >= 7 && iii <= 9)
                {
                    ok = true;
                }
                else if (ori >= 10 && iii >= 10)
                {
                    ok = true;
                }
                zoneCheckList14.SetSelected(iii, ok);
                if (ok)
                {
                    savedSelections7.Add(iii);
                }
            }
            selectionsNeedReload7 = false;
        }

        private void StoreHoveredIndex(object A_0, MouseEventArgs A_1)
        {
            // Records the optionsList item under the mouse for UpdateVaButtons. IndexFromPoint
            // returns ListBox.NoMatches (-1) when the point is below the last item.
            pd = optionsList.IndexFromPoint(A_1.Location);
        }

        private void UpdateVaButtons(object A_0, EventArgs A_1)
        {
            // Item 0 of optionsList is kept exclusive with the other items.
            // suppressSelectionEvents stops this handler reacting to its own SetSelected calls.
            if (suppressSelectionEvents)
            {
                return;
            }
            int ori = -1;
            bool todos = false;
            // When the mouse was on item 0 while other items were also selected, the list is cut
            // back to item 0 alone. On this path zoneGroupA and zoneGroupB keep their current
            // enabled state.
            if (pd == 0 && optionsList.SelectedIndices.Count > 1)
            {
                suppressSelectionEvents = true;
                // Desmarca todos, mantendo o item 0 selecionado
                for (int iii = 0; iii < optionsList.Items.Count; iii++)
                {
                    optionsList.SetSelected(iii, iii == 0);
                }
                suppressSelectionEvents = false;
                pd = -1;
                return;
            }
            // pd is cleared here so an old mouse position cannot trigger the item-0 branch on a
            // later change.
            pd = -1;
            for (int iii = 0; iii < optionsList.SelectedIndices.Count; iii++)
            {
                if (optionsList.SelectedIndices[iii] == 0)
                {
                    todos = true;
                }
                ori = Math.Max(ori, optionsList.SelectedIndices[iii]);
            }
            // ok is true only when an item other than 0 is selected. For example, selecting 3
            // while 0 is selected gives ori 3, so 0 is deselected and both groups are enabled.
            // Having only 0 selected, or nothing, disables them.
            bool ok = ori > 0;
            if (ok && todos)
            {
                suppressSelectionEvents = true;
                optionsList.SetSelected(0, false);
                suppressSelectionEvents = false;
            }
            zoneGroupA.Enabled = ok;
            zoneGroupB.Enabled = ok;
        }

        private void SyncListGroupsVt(object A_0, EventArgs A_1)
        {
            if (selectionsNeedReload8)
            {
                return;
            }
            selectionsNeedReload8 = true;
            int ori = 0;
            for (int iii = 0; iii < zoneCheckList17.SelectedIndices.Count; iii++)
            {
                if (!savedSelections8.Contains(zoneCheckList17.SelectedIndices[iii]))
                {
                    ori = zoneCheckList17.SelectedIndices[iii];
                }
            }
            savedSelections8 = new List<int>();
            // Groups here: 1 and 2, and 3 and 4. Item 0 and any item from 5 stand alone, so
            // clicking 2 selects 1 and 2.
            for (int iii = 0; iii < zoneCheckList17.Items.Count; iii++)
            {
                bool ok = false;
                if (ori == iii)
                {
                    ok = true;
                }
                else if (ori >= 1 && ori <= 2 && iii >= 1 && iii <= 2)
                {
                    ok = true;
                }
                else if (ori >= 3 && ori <= 4 && iii >= 3 && iii <= 4)
                {
                    ok = true;
                }
                zoneCheckList17.SetSelected(iii, ok);
                if (ok)
                {
                    savedSelections8.Add(iii);
                }
            }
            selectionsNeedReload8 = false;
        }

        private void FormatWuAndCopyToXi(object A_0, EventArgs A_1)
        {
            zoneSetting25.Text = num_to_str(str_to_num(zoneSetting25.Text), 4, true);
            // These two boxes mirror each other: whichever is edited is normalized to four
            // decimals and then copied into the other.
            zoneSetting31.Text = zoneSetting25.Text;
        }

        private void FormatXiAndCopyToWu(object A_0, EventArgs A_1)
        {
            zoneSetting31.Text = num_to_str(str_to_num(zoneSetting31.Text), 4, true);
            zoneSetting25.Text = zoneSetting31.Text;
        }

        private void FormatUyText(object A_0, EventArgs A_1)
        {
            zoneSetting10.Text = num_to_str(str_to_num(zoneSetting10.Text), 4, true);
        }

        private void FormatUiAsInt(object A_0, EventArgs A_1)
        {
            // The text is replaced by str_to_int's result written back as text. The next three
            // handlers do the same for zoneSetting1 to zoneSetting3.
            zoneSetting0.Text = str_to_int(zoneSetting0.Text).ToString();
        }

        private void FormatUtAsInt(object A_0, EventArgs A_1)
        {
            zoneSetting1.Text = str_to_int(zoneSetting1.Text).ToString();
        }

        private void FormatUrAsInt(object A_0, EventArgs A_1)
        {
            zoneSetting2.Text = str_to_int(zoneSetting2.Text).ToString();
        }

        private void FormatUpAsInt(object A_0, EventArgs A_1)
        {
            zoneSetting3.Text = str_to_int(zoneSetting3.Text).ToString();
        }

        private void FormatWwText(object A_0, EventArgs A_1)
        {
            zoneSetting24.Text = num_to_str(str_to_num(zoneSetting24.Text), 4, true);
        }

        private void FormatXgText(object A_0, EventArgs A_1)
        {
            zoneSetting27.Text = num_to_str(str_to_num(zoneSetting27.Text), 4, true);
        }

        private void FormatXcText(object A_0, EventArgs A_1)
        {
            zoneSetting28.Text = num_to_str(str_to_num(zoneSetting28.Text), 4, true);
        }

        private void FormatXaText(object A_0, EventArgs A_1)
        {
            zoneSetting29.Text = num_to_str(str_to_num(zoneSetting29.Text), 4, true);
        }

        private void FormatXkText(object A_0, EventArgs A_1)
        {
            zoneSetting30.Text = num_to_str(str_to_num(zoneSetting30.Text), 4, true);
        }

        private void FormatXgTextAlt(object A_0, EventArgs A_1)
        {
            zoneSetting32.Text = num_to_str(str_to_num(zoneSetting32.Text), 4, true);
        }

        private void SetWbEnabledFromCheck(object A_0, EventArgs A_1)
        {
            // Each detail group is enabled exactly while its check box is ticked, and the next
            // three handlers follow the same rule.
            zoneDetailsGroupA.Enabled = zoneCheck4.Checked;
        }

        private void SetWoEnabledFromCheck(object A_0, EventArgs A_1)
        {
            zoneDetailsGroupD.Enabled = zoneCheck5.Checked;
        }

        private void SetWlEnabledFromCheck(object A_0, EventArgs A_1)
        {
            zoneDetailsGroupC.Enabled = zoneCheck6.Checked;
        }

        private void SetWgEnabledFromCheck(object A_0, EventArgs A_1)
        {
            zoneDetailsGroupB.Enabled = zoneCheck7.Checked;
        }

        /// <summary>
        /// Shows or enables the SPDA panel controls together, with quickEntryTitleLabel as the opposite, and records
        /// the state in inCalcSPDA that the size handlers check.
        /// </summary>
        private void SetSpdaPanelEnabled(bool ba)
        {
            quickEntryTabs.Enabled = ba;
            methodLabel.Enabled = ba;
            OptionsList.Enabled = ba;
            optionsLabel.Enabled = ba;
            MethodComboBox.Enabled = ba;
            confirmButton.Enabled = ba;
            drawingHelpButton.Enabled = ba;
            quickEntryTabs.Visible = ba;
            methodLabel.Visible = ba;
            OptionsList.Visible = ba;
            optionsLabel.Visible = ba;
            MethodComboBox.Visible = ba;
            confirmButton.Visible = ba;
            drawingHelpButton.Visible = ba;
            quickEntryTitleLabel.Visible = !ba;
            inCalcSPDA = ba;
        }

        private void UpdateControlsForTab(object A_0, EventArgs A_1)
        {
            // On page 1, projectGroupA14 is enabled only when projectSetting7, 8 and 9 are all
            // positive, and projectGroupA15 only when projectSetting10, 11 and 12 are all
            // positive.
            if (mainTabs.SelectedIndex == 1)
            {
                projectGroupA14.Enabled = (str_to_num(projectSetting7.Text) > 0.0 && str_to_num(projectSetting8.Text) > 0.0 && str_to_num(projectSetting9.Text) > 0.0);
                projectGroupA15.Enabled = (str_to_num(projectSetting10.Text) > 0.0 && str_to_num(projectSetting11.Text) > 0.0 && str_to_num(projectSetting12.Text) > 0.0);
            }
            else if (mainTabs.SelectedIndex == 7)
            {
                // On page 7 the SPDA panel is hidden unless a calculation is already in progress,
                // and focus then moves to reloadButton. Every other page, including 0, goes
                // through ApplyZonePageState.
                if (!inCalcSPDA)
                {
                    SetSpdaPanelEnabled(false);
                }
                reloadButton.Focus();
            }
            else
            {
                ApplyZonePageState();
            }
        }
    }
}
