/*
 * Loads a saved project into projectData and the zone dictionary dZonas, and supplies helpers that
 * turn texts and list selections into numbered report lines. OpenProject searches the same folder
 * on drive letters A to Z for project files. It picks one from the command line or through
 * get_list, then reads the file again and checks it again. It fills projectData from the eleven
 * fixed lines and builds one zone from each group of up to seven lines after them. The three
 * shorter BuildReportLines overloads all end in the seven-argument form. ExpandAliases rewrites
 * whole words by alias rules, CollectSelectedFactors and CollectSelectedValues pull trailing
 * tokens from selected list items, and OnReloadClick rebuilds the report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Strings;
using System.Linq;

namespace SPDA_Risco_PIC
{
    public partial class Form1 : Form
    {
        private void OpenProject(object sender, EventArgs e)
        {
            string requestedName;
            requestedName = null;
            // A command line with more than three arguments, whose third argument trimmed and
            // upper-cased equals GetString64, names the project in its fourth argument and skips
            // salvarPrj. On the interactive path salvarPrj runs first, and the method stops when
            // it returns true.
            if (((Form1.args != null) && (Form1.args.Length > 3)) && Form1.args[2].Trim().ToUpper().Equals(StringTable.GetString64()))
            {
                requestedName = Form1.args[3].Trim();
            }
            else if (this.salvarPrj(sender, e))
            {
                return;
            }
            List<string> names;
            Dictionary<string, string> files;
            names = new List<string>();
            files = new Dictionary<string, string>();
            string text;
            text = StringTable.GetString4();
            string name;
            name = StringTable.GetString4();
            List<string> lines;
            lines = null;
            int selected;
            // Character codes 65 to 90 are 'A' to 'Z', so the same folder and pattern are searched
            // on every drive letter. An exception anywhere in one drive's scan ends that drive's
            // scan, and the search goes on with the next letter.
            for (int drive = 65; drive <= 90; drive++)
            {
                string folder;
                string prefix;
                string extension;
                char letter;
                letter = (char)drive;
                folder = (letter.ToString() + StringTable.GetString107());
                prefix = StringTable.GetString108();
                extension = StringTable.GetString109();
                try
                {
                    foreach (string file in Directory.GetFiles(folder, (prefix + extension)))
                    {
                        text = File.ReadAllText(file, Encoding.Default);
                        text = text.Replace(StringTable.GetString32(), StringTable.GetString4());
                        if (text.StartsWith(StringTable.GetString38()))
                        {
                            lines = Form1.str_to_list(text, StringTable.GetString36());
                            lines.RemoveAt(0);
                            if (lines.Count >= 11)
                            {
                                // Display names come from the first project line. A blank one
                                // becomes GetString110, and a name already in files gets
                                // GetString35 appended until it is unique, so names and files keep
                                // one entry per qualifying file.
                                name = Form1.removeAspasDupla(lines[0]);
                                if (name.Trim().Equals(StringTable.GetString4()))
                                {
                                    name = StringTable.GetString110();
                                }
                                while (files.ContainsKey(name))
                                {
                                    name += StringTable.GetString35();
                                }
                                files.Add(name, file);
                                names.Add(name);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            // If no qualifying file is found on any drive, the method shows a message and returns
            // without resetting anything.
            if (names.Count == 0)
            {
                MessageBox.Show(StringTable.GetString111(), StringTable.GetString3());
                return;
            }
            selected = -1;
            if (requestedName != null)
            {
                // The requested name is matched case-insensitively and the loop doesn't break, so
                // the last matching name wins. With no match, or no requested name, the user picks
                // through get_list, and -1 from it ends the method.
                for (int i = 0; i < names.Count; i++)
                {
                    if (names[i].ToUpper() == requestedName.ToUpper())
                    {
                        selected = i;
                    }
                }
            }
            if (selected == -1)
            {
                selected = get_list(names, StringTable.GetString112());
            }
            if (selected == -1)
            {
                return;
            }
            // Only the path was kept, so the chosen file is read again. If it no longer passes the
            // same header and line-count checks, the method returns before the current project is
            // touched.
            text = File.ReadAllText(files[names[selected]], Encoding.Default);
            text = text.Replace(StringTable.GetString32(), StringTable.GetString4());
            if (!text.StartsWith(StringTable.GetString38()))
            {
                return;
            }
            lines = Form1.str_to_list(text, StringTable.GetString36());
            lines.RemoveAt(0);
            if (lines.Count < 11)
            {
                return;
            }
            // The current project is cleared before parsing starts, so both a successful load and
            // the catch below start from a reset state.
            projeto_atual = StringTable.GetString4();
            this.ResetProject();
            try
            {
                // projectData starts as a copy of defaultProjectData padded with GetString4 to
                // projectDataCount entries, so slots the file doesn't set keep these values.
                projectData = new List<string>(defaultProjectData);
                while (projectData.Count < projectDataCount)
                {
                    projectData.Add(StringTable.GetString4());
                }
                projectData[0] = Form1.removeAspasDupla(lines[0]);
                name = Form1.removeAspasDupla(lines[1]);
                if (projectCombo.Items.Contains(name))
                {
                    projectData[1] = projectCombo.Items.IndexOf(name).ToString();
                }
                else
                {
                    if (name.Contains(StringTable.GetString113()))
                    {
                        projectData[1] = (projectCombo.Items.Count - 1).ToString();
                        projectData[2] = Form1.num_to_str(Form1.str_to_num(name.Substring(name.IndexOf(StringTable.GetString113()) + 4)), 2, true);
                    }
                }
                List<string> fields;
                fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[2]).Trim(), 6);
                projectData[7] = Form1.num_to_str(Form1.str_to_num(fields[0]), 2, true);
                projectData[8] = Form1.num_to_str(Form1.str_to_num(fields[1]), 2, true);
                projectData[9] = Form1.num_to_str(Form1.str_to_num(fields[2]), 2, true);
                projectData[10] = Form1.num_to_str(Form1.str_to_num(fields[3]), 2, true);
                projectData[11] = Form1.num_to_str(Form1.str_to_num(fields[4]), 2, true);
                projectData[12] = Form1.num_to_str(Form1.str_to_num(fields[5]), 2, true);
                int zoneCount;
                zoneCount = Form1.str_to_int(Form1.removeAspasDupla(lines[3]));
                List<string> generalFields;
                generalFields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[4]).Trim(), 19);
                fields = generalFields;
                projectData[3] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[1])), 2, true);
                projectData[4] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[2])), 2, true);
                projectData[5] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[3])), 2, true);
                projectData[6] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[4])), 2, true);
                fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[5]).Trim(), 3);
                projectData[13] = Form1.removeAspasDupla(fields[0]);
                projectData[14] = Form1.removeAspasDupla(fields[1]);
                projectData[15] = Form1.removeAspasDupla(fields[2]);
                fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[6]).Trim(), 8);
                projectData[16] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[0])), 2, true);
                projectData[17] = Form1.removeAspasDupla(fields[1]);
                projectData[18] = Form1.removeAspasDupla(fields[2]);
                projectData[19] = Form1.removeAspasDupla(fields[3]);
                projectData[20] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[4])), 2, true);
                projectData[21] = Form1.removeAspasDupla(fields[5]);
                projectData[22] = Form1.removeAspasDupla(fields[6]);
                projectData[23] = Form1.removeAspasDupla(fields[7]);
                fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[7]).Trim(), 1);
                projectData[24] = Form1.removeAspasDupla(fields[0]);
                fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[8]).Trim(), 2);
                projectData[25] = Form1.removeAspasDupla(fields[0]);
                projectData[26] = Form1.removeAspasDupla(fields[1]);
                fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[9]).Trim(), 5);
                projectData[27] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[0])), 8, true);
                projectData[28] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[1])), 8, true);
                projectData[29] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[2])), 8, true);
                projectData[30] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[3])), 8, true);
                projectData[31] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[4])), 8, true);
                fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[10]).Trim(), 3);
                projectData[32] = Form1.removeAspasDupla(fields[0]);
                projectData[33] = Form1.removeAspasDupla(fields[1]);
                projectData[34] = Form1.removeAspasDupla(fields[2]);
                // Entry 10 is stored as the text of str_to_int's result, not as read.
                projectData[35] = Form1.str_to_int(Form1.removeAspasDupla(generalFields[10])).ToString();
                projectData[36] = Form1.removeAspasDupla(generalFields[13]);
                // LoadProjectFields runs only after every project slot has been set, and before
                // any zone is built.
                this.LoadProjectFields();
                if (zoneCount > 0)
                {
                    // isLoading is set before the first zone is added and cleared only after
                    // LoadSelectedZone has run for the selected zone.
                    isLoading = true;
                    string zoneName;
                    zoneName = StringTable.GetString4();
                    int lineIndex;
                    // Zone records start right after the eleven fixed lines. Each zone reads up to
                    // seven consecutive lines with 10, 6, 5, 2, 2, 3 and 9 fields, and lineIndex
                    // carries on from one zone to the next.
                    lineIndex = 11;
                    for (int zoneIndex = 0; zoneIndex < zoneCount; zoneIndex++)
                    {
                        List<string> zone;
                        // Every zone starts from a copy of datZonaDef padded with GetString4 to
                        // nDatZona entries.
                        zone = new List<string>(datZonaDef);
                        while (zone.Count < nDatZona)
                        {
                            zone.Add(StringTable.GetString4());
                        }
                        // If the lines run out partway through a zone, the loop stops. That zone
                        // is not yet added to dZonas, so it is dropped along with any zones still
                        // counted.
                        if (lines.Count <= lineIndex)
                        {
                            break;
                        }
                        fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[lineIndex]).Trim(), 10);
                        lineIndex++;
                        zoneName = Form1.removeAspasDupla(fields[0]);
                        // A zone name already in dZonas gets GetString35 appended until it is
                        // unique, as file names do above.
                        while (dZonas.ContainsKey(zoneName))
                        {
                            zoneName += StringTable.GetString35();
                        }
                        zone[0] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[1])), 8, true);
                        zone[1] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[2])), 8, true);
                        zone[2] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[3])), 8, true);
                        zone[3] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[4])), 8, true);
                        zone[4] = Form1.removeAspasDupla(fields[5]);
                        zone[5] = Form1.removeAspasDupla(fields[6]);
                        zone[6] = Form1.removeAspasDupla(fields[7]);
                        zone[7] = Form1.removeAspasDupla(fields[8]);
                        zone[8] = Form1.removeAspasDupla(fields[9]);
                        if (lines.Count <= lineIndex)
                        {
                            break;
                        }
                        fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[lineIndex]).Trim(), 6);
                        lineIndex++;
                        zone[9] = Form1.removeAspasDupla(fields[0]);
                        zone[10] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[1])), 8, true);
                        zone[11] = Form1.removeAspasDupla(fields[2]);
                        int level;
                        // The value is grouped into 0, 3, 7 or 10: up to 2 gives 0, 3 to 5 gives
                        // 3, 6 and 7 give 7, and anything higher gives 10. So 4 is stored as 3 and
                        // 9 as 10.
                        level = Form1.str_to_int(Form1.removeAspasDupla(fields[3]));
                        if (level <= 2)
                        {
                            level = 0;
                        }
                        else if (level <= 5)
                        {
                            level = 3;
                        }
                        else if (level <= 7)
                        {
                            level = 7;
                        }
                        else
                        {
                            level = 10;
                        }
                        zone[12] = level.ToString();
                        zone[13] = Form1.removeAspasDupla(fields[4]);
                        // The sixth field is grouped into 0, 3, 7 or 10 in the same way.
                        level = Form1.str_to_int(Form1.removeAspasDupla(fields[5]));
                        if (level <= 2)
                        {
                            level = 0;
                        }
                        else if (level <= 5)
                        {
                            level = 3;
                        }
                        else if (level <= 7)
                        {
                            level = 7;
                        }
                        else
                        {
                            level = 10;
                        }
                        zone[14] = level.ToString();
                        if (lines.Count <= lineIndex)
                        {
                            break;
                        }
                        fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[lineIndex]).Trim(), 5);
                        lineIndex++;
                        // Values of 3 or more drop by one, so 3 becomes 2 and 5 becomes 4; values
                        // 0 to 2 stay as they are.
                        level = Form1.str_to_int(Form1.removeAspasDupla(fields[0]));
                        if (level >= 3)
                        {
                            level -= 1;
                        }
                        zone[15] = level.ToString();
                        zone[16] = Form1.removeAspasDupla(fields[1]);
                        // Grouped into 0, 1 or 3: 4 or more gives 3, 1 to 3 gives 1, and anything
                        // below 1 gives 0.
                        level = Form1.str_to_int(Form1.removeAspasDupla(fields[2]));
                        if (level >= 4)
                        {
                            level = 3;
                        }
                        else if (level >= 1)
                        {
                            level = 1;
                        }
                        else
                        {
                            level = 0;
                        }
                        zone[17] = level.ToString();
                        zone[18] = Form1.removeAspasDupla(fields[3]);
                        // Grouped into 0 to 4: 6 or more gives 4, 5 gives 3, 3 and 4 give 2, 1 and
                        // 2 give 1, and below 1 gives 0.
                        level = Form1.str_to_int(Form1.removeAspasDupla(fields[4]));
                        if (level >= 6)
                        {
                            level = 4;
                        }
                        else if (level >= 5)
                        {
                            level = 3;
                        }
                        else if (level >= 3)
                        {
                            level = 2;
                        }
                        else if (level >= 1)
                        {
                            level = 1;
                        }
                        else
                        {
                            level = 0;
                        }
                        zone[19] = level.ToString();
                        if (lines.Count <= lineIndex)
                        {
                            break;
                        }
                        fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[lineIndex]).Trim(), 2);
                        lineIndex++;
                        zone[20] = Form1.removeAspasDupla(fields[0]);
                        zone[21] = Form1.removeAspasDupla(fields[1]);
                        if (lines.Count <= lineIndex)
                        {
                            break;
                        }
                        fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[lineIndex]).Trim(), 2);
                        lineIndex++;
                        zone[22] = Form1.removeAspasDupla(fields[0]);
                        zone[23] = Form1.removeAspasDupla(fields[1]);
                        if (lines.Count <= lineIndex)
                        {
                            break;
                        }
                        // This line is read even when zone[6] is zero. In that case its values are
                        // replaced by GetString4, GetString4 and GetString10.
                        fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[lineIndex]).Trim(), 3);
                        lineIndex++;
                        if (Form1.str_to_int(zone[6].Trim()) == 0)
                        {
                            fields = new List<string>(new[]
    {
    StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString10()
    });
                        }
                        zone[24] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[0])), 8, true);
                        zone[25] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[1])), 8, true);
                        zone[26] = Form1.removeAspasDupla(fields[2]);
                        if (lines.Count <= lineIndex)
                        {
                            break;
                        }
                        // When zone[7] is zero, the nine fields read here are replaced by five
                        // GetString4 and four GetString10 entries.
                        fields = Form1.slsp_to_list(Form1.removeAspasDupla(lines[lineIndex]).Trim(), 9);
                        lineIndex++;
                        if (Form1.str_to_int(zone[7].Trim()) == 0)
                        {
                            fields = new List<string>(new[]
    {
    StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString4(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10(), StringTable.GetString10()
    });
                        }
                        zone[27] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[0])), 8, true);
                        zone[28] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[1])), 8, true);
                        zone[29] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[2])), 8, true);
                        zone[30] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[3])), 8, true);
                        zone[31] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[4])), 8, true);
                        zone[32] = Form1.num_to_str(Form1.str_to_num(Form1.removeAspasDupla(fields[5])), 8, true);
                        zone[33] = Form1.removeAspasDupla(fields[6]);
                        zone[34] = Form1.removeAspasDupla(fields[7]);
                        zone[35] = Form1.removeAspasDupla(fields[8]);
                        // A zone enters dZonas, under its deduplicated name, only when TryAddZone
                        // accepts that name.
                        if (this.TryAddZone(zoneName))
                        {
                            dZonas.Add(zoneName, zone);
                        }
                    }
                    // After loading, the first entry enumerated from dZonas is selected in
                    // zoneList and made current. ApplyZonePageState and LoadSelectedZone then
                    // refresh the zone page.
                    zoneName = dZonas.ElementAt(0).Key;
                    zoneList.SelectedIndex = zoneList.Items.IndexOf(zoneName);
                    ZonaAtual = zoneName;
                    this.ApplyZonePageState();
                    this.LoadSelectedZone();
                    isLoading = false;
                }
            }
            catch
            {
                // Any exception while filling the project or its zones resets the project again
                // and shows GetString114. This includes an index past the end of a list.
                projeto_atual = StringTable.GetString4();
                this.ResetProject();
                MessageBox.Show(StringTable.GetString114());
            }
        }

        /// <summary>
        /// Reads a text box's text as a number through str_to_num.
        /// </summary>
        private double ReadNumber(TextBox textBox)
        {
            return Form1.str_to_num(textBox.Text);
        }

        /// <summary>
        /// Returns null for a null source. Otherwise it returns a list with the original source,
        /// the rewritten text and, when one is set, a suffix.
        /// </summary>
        private List<string> ExpandAliases(string source, List<string> aliases)
        {
            if (source == null)
            {
                return null;
            }
            List<List<string>> rules;
            rules = new List<List<string>>();
            string suffix;
            suffix = StringTable.GetString4();
            foreach (string alias in aliases)
            {
                List<string> parts;
                // Each alias is split on GetString115, and only entries whose first two parts are
                // both non-blank count. A first part equal to GetString116 sets the suffix, and
                // the last such entry wins. Any other counting entry becomes a rule from part 0 to
                // part 1, kept in list order.
                parts = Form1.str_to_list(alias, StringTable.GetString115());
                if ((((parts.Count >= 2) && !parts[0].Trim().Equals(StringTable.GetString4()))) && !parts[1].Trim().Equals(StringTable.GetString4()))
                {
                    if (parts[0].Trim().Equals(StringTable.GetString116()))
                    {
                        suffix = parts[1];
                    }
                    else
                    {
                        rules.Add(parts);
                    }
                }
            }
            // When a suffix is set and source contains GetString116 anywhere but at its start, the
            // suffix is prefixed with the text before that marker followed by GetString117.
            if ((!suffix.Trim().Equals(StringTable.GetString4()) && source.Contains(StringTable.GetString116())) && !source.StartsWith(StringTable.GetString116()))
            {
                suffix = ((source.Substring(0, source.IndexOf(StringTable.GetString116())) + StringTable.GetString117()) + suffix);
            }
            List<string> result;
            // The original source is stored before the loop because the loop consumes the source
            // variable.
            result = new List<string>(new[]
    {
    source
    });
            string expanded;
            expanded = StringTable.GetString4();
            while (!source.Equals(StringTable.GetString4()))
            {
                bool replaced;
                replaced = false;
                // Rules are tried only at a letter that starts a word: expanded equals GetString4,
                // or its last character is neither a letter nor a digit. The first rule whose text
                // is followed by the end of source, or by a non-letter non-digit, wins. With a
                // rule from ab to xy, ab+abc becomes xy+abc, because the inner ab is followed by a
                // letter.
                if (char.IsLetter(source[0]))
                {
                    if ((expanded == StringTable.GetString4() || (!char.IsDigit(expanded[expanded.Length - 1]) && !char.IsLetter(expanded[expanded.Length - 1]))))
                    {
                        foreach (List<string> rule in rules)
                        {
                            if ((source.Length >= rule[0].Length) && source.Substring(0, rule[0].Length).Equals(rule[0]))
                            {
                                if ((source.Length == rule[0].Length || (!char.IsDigit(source[rule[0].Length]) && !char.IsLetter(source[rule[0].Length]))))
                                {
                                    expanded += rule[1];
                                    source = source.Substring(rule[0].Length);
                                    replaced = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // When no rule applies, one character is copied unchanged, so every pass shortens
                // source by at least one character.
                if (!replaced)
                {
                    expanded += source[0].ToString();
                    source = source.Substring(1);
                }
            }
            result.Add(expanded);
            if (!suffix.Trim().Equals(StringTable.GetString4()))
            {
                result.Add(suffix);
            }
            return result;
        }

        /// <summary>
        /// Wraps each text as a one-column row, so texts[0] becomes the heading and the rest become
        /// body lines. trim is passed through, with no list box, group box or extras.
        /// </summary>
        private List<string> BuildReportLines(int number, List<int> parents, List<string> texts, bool trim)
        {
            List<List<string>> rows;
            rows = new List<List<string>>();
            foreach (string text in texts)
            {
                rows.Add(new List<string>(new[]
    {
    text
    }));
            }
            List<string> result;
            result = this.BuildReportLines(number, parents, null, null, rows, null, trim);
            return result;
        }

        /// <summary>
        /// Same as the seven-argument form with trim set to true.
        /// </summary>
        private List<string> BuildReportLines(int number, List<int> parents, ListBox listBox, GroupBox groupBox, List<List<string>> rows, List<List<string>> extras)
        {
            List<string> result;
            result = this.BuildReportLines(number, parents, listBox, groupBox, rows, extras, true);
            return result;
        }

        /// <summary>
        /// Single-column form; trim ends up true through the six-argument overload.
        /// </summary>
        private List<string> BuildReportLines(int number, List<int> parents, List<string> texts)
        {
            List<List<string>> rows;
            rows = new List<List<string>>();
            foreach (string text in texts)
            {
                rows.Add(new List<string>(new[]
    {
    text
    }));
            }
            List<string> result;
            result = this.BuildReportLines(number, parents, null, null, rows, null);
            return result;
        }

        /// <summary>
        /// Builds one numbered block: a blank line, a heading line, another blank line, then one
        /// indented body line from column 0 of each later non-null row. The heading is indent,
        /// number, the parent numbers and GetString118, followed by rows[0][0]. The result has no
        /// lines when number is not positive or rows is null or empty.
        /// </summary>
        private List<string> BuildReportLines(int number, List<int> parents, ListBox listBox, GroupBox groupBox, List<List<string>> rows, List<List<string>> extras, bool trim)
        {
            List<string> lines;
            lines = new List<string>();
            string numbering;
            numbering = StringTable.GetString4();
            string indent;
            indent = StringTable.GetString4();
            // Each parent adds one GetString69 to the indent, and GetString8 plus its number to
            // the numbering. With number 4 and parents 2 and 1, the heading shows 4, then
            // GetString8 and 2, then GetString8 and 1, behind two indents.
            if ((((parents != null) && parents.Count > 0)))
            {
                for (int i = 0; i < parents.Count; i++)
                {
                    indent += StringTable.GetString69();
                    numbering += StringTable.GetString8() + parents[i].ToString();
                }
            }
            // Only the outer lists are copied; the inner row lists are still the caller's.
            List<List<string>> rowsCopy, extrasCopy;
            rowsCopy = null;
            if ((rows != null))
            {
                rowsCopy = new List<List<string>>(rows);
            }
            extrasCopy = null;
            if ((extras != null))
            {
                extrasCopy = new List<List<string>>(extras);
            }
            if (number > 0 && rowsCopy != null && rowsCopy.Count > 0)
            {
                lines.Add(StringTable.GetString4());
                lines.Add((((indent + number.ToString()) + numbering) + StringTable.GetString118()) + rowsCopy[0][0]);
                lines.Add(StringTable.GetString4());
                for (int row = 1; row < rowsCopy.Count; row++)
                {
                    if ((rowsCopy[row] != null))
                    {
                        if (trim)
                        {
                            lines.Add(((indent + StringTable.GetString119()) + rowsCopy[row][0].Trim()));
                        }
                        else
                        {
                            lines.Add(((indent + StringTable.GetString119()) + rowsCopy[row][0]));
                        }
                        // After the last row, if that row isn't null, each non-null extras entry
                        // from index 1 on adds a line. The line holds the entry's label from
                        // column 0, then the last row's value at the column index parsed from
                        // column 1. extras[0] is never used.
                        if (((row == rowsCopy.Count - 1) && (extrasCopy != null)) && extrasCopy.Count > 0)
                        {
                            for (int extra = 1; extra < extrasCopy.Count; extra++)
                            {
                                if ((extrasCopy[extra] != null))
                                {
                                    lines.Add((((indent + StringTable.GetString119()) + extrasCopy[extra][0]) + rowsCopy[row][Form1.str_to_int(extrasCopy[extra][1])]));
                                }
                            }
                        }
                    }
                }
            }
            return lines;
        }

        /// <summary>
        /// Returns selectionGroup's text, the text of each selected optionsList item, and finally
        /// the product of the numbers that end those items.
        /// </summary>
        private List<string> CollectSelectedFactors()
        {
            List<string> values;
            values = new List<string>();
            values.Add(this.selectionGroup.Text);
            for (int i = 0; i < this.optionsList.Items.Count; i++)
            {
                if (this.optionsList.GetSelected(i))
                {
                    values.Add(this.optionsList.Items[i].ToString());
                }
            }
            if (values.Count > 0)
            {
                double product;
                // -1 means no factor has been read yet. The first factor replaces it and later
                // factors multiply in, so items ending in 1.5 and 2 give 3. With nothing selected
                // the loop doesn't run, and -1 is appended.
                product = -1;
                for (int i = 1; i < values.Count; i++)
                {
                    string item;
                    item = values[i].Trim();
                    string token;
                    token = StringTable.GetString4();
                    // Collects the characters after the last space or tab, which is the final
                    // token of the trimmed item.
                    while (item.Length > 0 && ((!item[item.Length - 1].Equals(' ') && !item[item.Length - 1].Equals('\t'))))
                    {
                        token = item[item.Length - 1].ToString() + token;
                        item = item.Substring(0, item.Length - 1);
                    }
                    double factor;
                    factor = Form1.str_to_num(token);
                    product = product < 0 ? factor : product * factor;
                }
                values.Add(Form1.num_to_str(product, 8, true));
            }
            else
            {
                values.Add(StringTable.GetString4());
            }
            return values;
        }

        /// <summary>
        /// Returns the group box text when a group box is given, then the selected items, then
        /// count tokens cut from the end of the last of those values.
        /// </summary>
        private List<string> CollectSelectedValues(ListBox listBox, GroupBox groupBox, int count)
        {
            List<string> values;
            values = new List<string>();
            if ((groupBox != null))
            {
                values.Add(groupBox.Text);
            }
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                if (listBox.GetSelected(i))
                {
                    values.Add(listBox.Items[i].ToString());
                }
            }
            if (values.Count > 0)
            {
                List<string> tokens;
                tokens = new List<string>();
                // Each pass cuts the final space- or tab-separated token from the last value and
                // inserts it at the front of tokens, so the tokens keep their order. With a last
                // item "Zone A 3 0.5" and count 2, the item becomes "Zone A" and 3 and 0.5 are
                // appended. If the selection is empty, the group box text is the one split.
                for (int i = 0; i < count; i++)
                {
                    string item;
                    item = values[values.Count - 1].Trim();
                    string token;
                    token = StringTable.GetString4();
                    while (item.Length > 0 && ((!item[item.Length - 1].Equals(' ') && !item[item.Length - 1].Equals('\t'))))
                    {
                        token = item[item.Length - 1].ToString() + token;
                        item = item.Substring(0, item.Length - 1);
                    }
                    values[values.Count - 1] = item.Trim();
                    tokens.Insert(0, token);
                }
                values.AddRange(tokens);
            }
            else
            {
                // With no group box and nothing selected, the result is a single GetString4.
                values.Add(StringTable.GetString4());
            }
            return values;
        }

        private void OnReloadClick(object sender, EventArgs e)
        {
            // Rebuilds the report from the current selections through BuildReport.
            this.BuildReport();
        }
    }
}
