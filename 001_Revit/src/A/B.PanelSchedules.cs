/*
 * Builds a table of circuits for one or more electrical panels, and either writes it into a Revit
 * panel schedule view or gathers it as delimited text lines for a path picked in a save dialog.
 * bfn takes panel-to-circuit data from a.bdn and resolves the panels from the selection or a pick
 * list. It reads stored header labels, column ranks and family groups, and can let the user edit
 * and store them again. For each panel it counts circuit elements by group and size, then builds
 * header, circuit, space and summary lines whose cells each end with the CP() delimiter; those
 * lines feed either table-cell edits inside transactions or the text output at the end.
 */
using System.Collections.Generic;
using System.Linq;

namespace A
{
    internal partial class B
    {
        /// <summary>
        /// exportToFile picks the branch: true collects text lines and asks for a save path once,
        /// false builds a Revit panel schedule for each chosen panel. A cancelled dialog or a
        /// schedule that cannot be found returns from the whole method, so panels after it in
        /// sel_ids are not processed.
        /// </summary>
        public static void bfn(bool exportToFile)
        {
            // The document and selection are read from the static V.Doc rather than passed in.
            Autodesk.Revit.DB.Document Doc = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection sel = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Selection;
            // filters_loaded maps each panel key to its list of electrical systems. When it is
            // null or empty, a message is shown and the method ends before the selection is looked
            // at.
            Dictionary<string, List<Autodesk.Revit.DB.Electrical.ElectricalSystem>> filters_loaded = global::A.a.bdn(false);
            if (filters_loaded == null || filters_loaded.Count == 0)
            {
                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.Bw(), asa.auj.aaP());
                return;
            }
            // Three views of the same set of panels, limited to those that resolve to a live
            // element: element id to key, key to element id, and the keys alone for the pick list.
            // Both dictionaries use Add, so two keys resolving to one element id would make Add
            // throw.
            Dictionary<Autodesk.Revit.DB.ElementId, string> panels_in_model = new Dictionary<Autodesk.Revit.DB.ElementId, string>();
            Dictionary<string, Autodesk.Revit.DB.ElementId> id_panels_in_model = new Dictionary<string, Autodesk.Revit.DB.ElementId>();
            List<string> m_b_p_n_lst = new List<string>();
            for (int i = 0; i < filters_loaded.Count; i++)
            {
                // ElementAt walks the dictionary in its enumeration order; the key itself is also
                // the text offered in the pick list.
                KeyValuePair<string, List<Autodesk.Revit.DB.Electrical.ElectricalSystem>> filter_pair = filters_loaded.ElementAt(i);
                string nameOfKey = filter_pair.Key;
                // The key is split with kL() and its last piece is handed to a.k to find the panel
                // element. Keys whose element is null or no longer valid are left out of all three
                // collections and cannot be scheduled.
                List<string> panel_num = global::A.a.bdn(nameOfKey, asa.auj.kL());
                Autodesk.Revit.DB.Element el = global::A.a.k(panel_num[panel_num.Count - 1]);
                if (el != null && el.IsValidObject)
                {
                    panels_in_model.Add(el.Id, nameOfKey);
                    id_panels_in_model.Add(nameOfKey, el.Id);
                    m_b_p_n_lst.Add(nameOfKey);
                }
            }
            List<Autodesk.Revit.DB.ElementId> sel_ids = new List<Autodesk.Revit.DB.ElementId>();
            // Only selected elements that are known panels are kept. Anything else in the
            // selection is ignored, and if nothing qualifies the pick list below is shown instead.
            if (sel.GetElementIds().Count > 0)
            {
                foreach (Autodesk.Revit.DB.ElementId id in sel.GetElementIds())
                {
                    Autodesk.Revit.DB.Element el = Doc.GetElement(id);
                    if (el != null && el.IsValidObject && panels_in_model.ContainsKey(el.Id))
                    {
                        sel_ids.Add(id);
                    }
                }
            }
            // Both editing flags start false and can only be set through the pick list, so a run
            // started from a selection never opens the editing dialogs further down.
            bool panel_schedule_generated_to_txt_file_after = false;
            bool revit_panel_schedule_generated_after = false;
            if (sel_ids.Count == 0)
            {
                // The sort runs before the options are copied, so the positions shown in the pick
                // list match positions in m_b_p_n_lst, which the chosen entries are later resolved
                // against.
                m_b_p_n_lst.Sort();
                List<string> options = new List<string>(m_b_p_n_lst);
                options.Add(asa.auj.aLD());
                options.Add(asa.auj.aLd());
                // The pick list holds the sorted panel keys plus two extra entries. A null result,
                // or one with fewer than three entries, ends the method without doing anything.
                options = global::A.a.A(asa.auj.PZ(), options, -1, m_b_p_n_lst, asa.auj.aLE(), true);
                if (options == null || options.Count < 3)
                    return;
                // The result is read from its end: the last entry being ab() turns on the Revit
                // editing flag, the one before it the text editing flag, and both are removed so
                // only panel choices remain.
                revit_panel_schedule_generated_after = options[options.Count - 1] == asa.auj.ab();
                options.RemoveAt(options.Count - 1);
                panel_schedule_generated_to_txt_file_after = options[options.Count - 1] == asa.auj.ab();
                options.RemoveAt(options.Count - 1);
                if (options.Count == 0)
                    return;
                // Each remaining entry goes through a.j to an index into m_b_p_n_lst and then to
                // the panel id. An entry that gives an index out of range or an unknown key is
                // dropped by the empty catch, so a partly bad result still schedules the good
                // choices.
                foreach (string st in options)
                {
                    try
                    {
                        sel_ids.Add(id_panels_in_model[m_b_p_n_lst[global::A.a.j(st)]]);
                    }
                    catch
                    {
                    }
                }
            }
            // With neither a usable selection nor a usable choice there is nothing to schedule.
            if (sel_ids.Count == 0)
            {
                return;
            }
            // families collects the names of the model's electrical load classification elements,
            // sorted, with family_label appended last so it can be placed in a group like the real
            // names.
            List<string> families = new List<string>();
            Autodesk.Revit.DB.FilteredElementCollector col_fi = new Autodesk.Revit.DB.FilteredElementCollector(Doc);
            foreach (Autodesk.Revit.DB.Element el in col_fi.OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalLoadClassifications).ToElements())
            {
                families.Add(el.Name);
            }
            families.Sort();
            string family_label = asa.auj.aLe();
            families.Add(family_label);
            Dictionary<string, List<string>> all_families_in_order = new Dictionary<string, List<string>>();
            // These 23 strings are passed only to the display-order editing dialog, after being
            // padded below; adO(), the first of them, also provides the divisor for PctConv in the
            // Revit branch.
            List<string> obj_headerInitial = new List<string>{asa.auj.adO(),
                                                         asa.auj.NU(),
                                                         asa.auj.aLF(),
                                                         asa.auj.aLf(),
                                                         asa.auj.aLG(),
                                                         asa.auj.aLg(),
                                                         asa.auj.aLH(),
                                                         asa.auj.aLh(),
                                                         asa.auj.aLI(),
                                                         asa.auj.aLi(),
                                                         asa.auj.aLJ(),
                                                         asa.auj.aLj(),
                                                         asa.auj.aLK(),
                                                         asa.auj.aLk(),
                                                         asa.auj.aLL(),
                                                         asa.auj.aLl(),
                                                         asa.auj.aM(),
                                                         asa.auj.am(),
                                                         asa.auj.aLM(),
                                                         asa.auj.aLm(),
                                                         asa.auj.aLN(),
                                                         asa.auj.aLn(),
                                                         asa.auj.aLO()
                                                         };
            // Two passes: the first finds the largest a.e over the strings, the second appends E()
            // to each shorter string until its a.e reaches that value. Example: values 8, 12 and
            // 10 all end at 12 or more.
            int max_width = 0;
            for (int i = 0; i < obj_headerInitial.Count; i++)
            {
                max_width = System.Math.Max(global::A.a.e(obj_headerInitial[i]), max_width);
            }
            for (int i = 0; i < obj_headerInitial.Count; i++)
            {
                while (global::A.a.e(obj_headerInitial[i]) < max_width)
                {
                    obj_headerInitial[i] = obj_headerInitial[i] + asa.auj.E();
                }
            }
            // Two label pairs, one per fixed column (keys 0 and 1). Field 0 goes on the first
            // header line and field 1 on the second; stored text can replace both fields.
            List<List<string>> obj_header_rows = new List<List<string>> { new List<string> {asa.auj.aLo(), asa.auj.F()},
                                                new List<string> {asa.auj.NU(), asa.auj.F()}};
            // One row per data column, 21 in all, each with four fields: first header text, second
            // header text, rank and a visibility field. Position k here is the column the
            // per-circuit and summary code address as header_count + k, so rows must keep their
            // positions; only the rank decides where a column appears, and a column is shown when
            // a.j of field 3 is 1.
            List<List<string>> obj_display_order1_2 = new List<List<string>> { new List<string> {asa.auj.aLP(), asa.auj.ip(), asa.auj.BQ(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLP(), asa.auj.aDy(), asa.auj.Bq(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLp(), asa.auj.bT(), asa.auj.Br(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLQ(), asa.auj.aLP(), asa.auj.BS(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.nr(), asa.auj.aG(), asa.auj.aR(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.ado(), asa.auj.F(), asa.auj.Bs(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLq(), asa.auj.aG(), asa.auj.BT(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLR(), asa.auj.Rw(), asa.auj.Bt(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLr(), global::A.a.O(asa.auj.aG()), asa.auj.ar(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLr(), global::A.a.O(asa.auj.rc()), asa.auj.BU(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLr(), global::A.a.O(asa.auj.oS()), asa.auj.Bu(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.ado(), global::A.a.O(asa.auj.aG()) + global::A.a.O(asa.auj.rc()) + global::A.a.O(asa.auj.oS()), asa.auj.BR(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.adp(), asa.auj.af(), asa.auj.ab(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLl(), asa.auj.F(), asa.auj.d(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aM(), asa.auj.F(), asa.auj.BV(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.am(), asa.auj.F(), asa.auj.Bv(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLS(), asa.auj.aG(), asa.auj.aS(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLs(), asa.auj.ag(), asa.auj.DS(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLT(), asa.auj.bT(), asa.auj.Ds(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.agf(), asa.auj.aLt(), asa.auj.DT(), asa.auj.ab()},
                                                                   new List<string> {asa.auj.aLU(), asa.auj.aLu(), asa.auj.@as(), asa.auj.d()} };
            List<string> families_in_use = new List<string>();
            // Stored header labels come from a.g under the aLV() key, with null treated as no
            // stored lines. Row i takes stored line i when there is one; the line, split by a.bdn,
            // replaces both labels only if it has at least two parts whose trimmed, joined text
            // differs from F(), so short or blank lines keep the built-in labels.
            List<string> saved_lines = global::A.a.g(asa.auj.aLV());
            if (saved_lines == null)
                saved_lines = new List<string>();
            for (int i = 0; i < obj_header_rows.Count; i++)
            {
                string line = asa.auj.F();
                if (i < saved_lines.Count)
                    line = saved_lines[i];
                List<string> parts = global::A.a.bdn(line, (string)null);
                if (parts.Count > 1 && parts[0].Trim() + parts[1].Trim() != asa.auj.F())
                {
                    obj_header_rows[i][0] = parts[0];
                    obj_header_rows[i][1] = parts[1];
                }
            }
            // A deep copy taken before stored values are applied, kept so ranks can be put back if
            // the stored ones turn out unusable.
            List<List<string>> default_display_order = new List<List<string>>();
            foreach (List<string> row in obj_display_order1_2)
            {
                default_display_order.Add(new List<string>(row));
            }
            // The same merge for the display rows under the aLv() key, with two more fields. A
            // stored rank is accepted only when a.j gives 0 up to one less than the row count, and
            // a stored visibility only when a.j gives 0 or 1; accepted values are kept as the a.j
            // result turned back into text, rejected ones leave the row as it was.
            saved_lines = global::A.a.g(asa.auj.aLv());
            if (saved_lines == null)
                saved_lines = new List<string>();
            for (int i = 0; i < obj_display_order1_2.Count; i++)
            {
                string line = asa.auj.F();
                if (i < saved_lines.Count)
                    line = saved_lines[i];
                List<string> parts = global::A.a.bdn(line, (string)null);
                if (parts.Count > 1 && parts[0].Trim() + parts[1].Trim() != asa.auj.F())
                {
                    obj_display_order1_2[i][0] = parts[0];
                    obj_display_order1_2[i][1] = parts[1];
                    if (parts.Count > 2 && global::A.a.j(parts[2]) >= 0 && global::A.a.j(parts[2]) < obj_display_order1_2.Count)
                        obj_display_order1_2[i][2] = global::A.a.j(parts[2]).ToString();
                    if (parts.Count > 3 && global::A.a.j(parts[3]) >= 0 && global::A.a.j(parts[3]) < 2)
                        obj_display_order1_2[i][3] = global::A.a.j(parts[3]).ToString();
                }
            }
            // saved_lines is reused as a set of distinct in-range rank strings. If it ends smaller
            // than the row count, some ranks repeat or fall outside the range, and every row's
            // rank is restored from the defaults while labels and visibility stay. Example: with
            // 21 rows, two rows holding 5 leave 20 distinct ranks, so all 21 ranks are reset; this
            // keeps the per-panel rank dictionary from receiving a repeated key.
            saved_lines = new List<string>();
            for (int i = 0; i < obj_display_order1_2.Count; i++)
            {
                int rank = global::A.a.j(obj_display_order1_2[i][2]);
                if (rank >= 0 && rank < obj_display_order1_2.Count && !saved_lines.Contains(rank.ToString()))
                    saved_lines.Add(rank.ToString());
            }
            if (saved_lines.Count != obj_display_order1_2.Count)
            {
                for (int i = 0; i < obj_display_order1_2.Count; i++)
                {
                    obj_display_order1_2[i][2] = default_display_order[i][2];
                }
            }
            // Runs only when the text editing flag is set. The dialog a.A works on deep copies, so
            // a false result leaves the current rows untouched; on true both edited sets are
            // adopted and written back with a.b under the same keys read above, fields joined by
            // ap(), skipping rows with too few fields.
            if (panel_schedule_generated_to_txt_file_after)
            {
                List<List<string>> edited_display_order = new List<List<string>>();
                foreach (List<string> row in obj_display_order1_2)
                {
                    edited_display_order.Add(new List<string>(row));
                }
                List<List<string>> edited_header_rows = new List<List<string>>();
                foreach (List<string> row in obj_header_rows)
                {
                    edited_header_rows.Add(new List<string>(row));
                }
                if (global::A.a.A(obj_headerInitial, edited_display_order, edited_header_rows))
                {
                    obj_header_rows = edited_header_rows;
                    List<string> lines_to_save = new List<string>();
                    for (int i = 0; i < obj_header_rows.Count; i++)
                    {
                        if (obj_header_rows[i].Count >= 2)
                            lines_to_save.Add(obj_header_rows[i][0] + asa.auj.ap() + obj_header_rows[i][1]);
                    }
                    global::A.a.b(asa.auj.aLV(), lines_to_save);
                    obj_display_order1_2 = edited_display_order;
                    lines_to_save = new List<string>();
                    for (int i = 0; i < obj_display_order1_2.Count; i++)
                    {
                        if (obj_display_order1_2[i].Count >= 4)
                            lines_to_save.Add(obj_display_order1_2[i][0] + asa.auj.ap() + obj_display_order1_2[i][1] + asa.auj.ap() + obj_display_order1_2[i][2] + asa.auj.ap() + obj_display_order1_2[i][3]);
                    }
                    global::A.a.b(asa.auj.aLv(), lines_to_save);
                }
            }
            // Family groups come from the aLW() key: the first part of each line names a group and
            // the rest are its member names. A group name seen again is ignored, and lines with
            // fewer than two parts are skipped.
            saved_lines = global::A.a.g(asa.auj.aLW());
            if (saved_lines != null)
            {
                foreach (string line in saved_lines)
                {
                    List<string> parts = global::A.a.bdn(line, (string)null);
                    if (parts != null && parts.Count >= 2)
                    {
                        string group_name = parts[0];
                        parts.RemoveAt(0);
                        if (!all_families_in_order.ContainsKey(group_name))
                            all_families_in_order.Add(group_name, parts);
                    }
                }
            }
            // With no stored groups at all, four built-in groups are used.
            if (all_families_in_order.Count == 0)
            {
                all_families_in_order.Add(asa.auj.fV(), new List<string> { asa.auj.fV(), asa.auj.aLw(), asa.auj.aLX() });
                all_families_in_order.Add(asa.auj.aIn(), new List<string> { asa.auj.aLx(), asa.auj.aLY(), asa.auj.aLy(), asa.auj.aLZ(), asa.auj.aLz(), asa.auj.alA() });
                all_families_in_order.Add(asa.auj.ala(), new List<string> { asa.auj.aIO(), asa.auj.alB() });
                all_families_in_order.Add(asa.auj.alb(), new List<string> { asa.auj.aIP() });
            }
            // families_in_use lists, without repeats, the a.i result for each element on a circuit
            // of a selected panel, skipping null results. It is passed only to the group editing
            // dialog.
            foreach (Autodesk.Revit.DB.ElementId sel_id in sel_ids)
            {
                if (panels_in_model.ContainsKey(sel_id))
                {
                    string panel_name = panels_in_model[sel_id];
                    if (filters_loaded.ContainsKey(panel_name))
                    {
                        List<Autodesk.Revit.DB.Electrical.ElectricalSystem> lst_circuits = filters_loaded[panel_name];
                        for (int i = 0; i < lst_circuits.Count; i++)
                        {
                            foreach (Autodesk.Revit.DB.Element element_in_circuit in lst_circuits[i].Elements)
                            {
                                string family_name = global::A.a.i(element_in_circuit.Id);
                                if (family_name != null && !families_in_use.Contains(family_name))
                                    families_in_use.Add(family_name);
                            }
                        }
                    }
                }
            }
            // Runs only when the Revit editing flag is set. The copied dictionary is a new object
            // but its lists are the same list objects as in all_families_in_order; on a true
            // result the edited dictionary replaces the old one.
            if (revit_panel_schedule_generated_after)
            {
                Dictionary<string, List<string>> edited_groups = new Dictionary<string, List<string>>(all_families_in_order);
                if (global::A.a.A(edited_groups, families, families_in_use))
                {
                    all_families_in_order = edited_groups;
                    List<string> lines_to_save = new List<string>();
                    for (int i = 0; i < all_families_in_order.Count; i++)
                    {
                        KeyValuePair<string, List<string>> group = all_families_in_order.ElementAt(i);
                        // Groups with no members are not written, so they are absent from the
                        // stored groups on the next run.
                        if (group.Value != null && group.Value.Count > 0)
                            lines_to_save.Add(group.Key + asa.auj.ap() + global::A.a.bdn(group.Value, asa.auj.ap()));
                    }
                    global::A.a.b(asa.auj.aLW(), lines_to_save);
                }
            }
            // Null or empty groups are dropped, walking from the last position down so each
            // removal happens after the higher positions were already visited.
            for (int i = all_families_in_order.Count - 1; i >= 0; i--)
            {
                KeyValuePair<string, List<string>> group = all_families_in_order.ElementAt(i);
                if (group.Value == null || group.Value.Count == 0)
                    all_families_in_order.Remove(group.Key);
            }
            // saved_lines is reused for the names in families that no group lists; they are
            // gathered into a catch-all group under the F() key so every name, family_label
            // included, belongs to some group.
            saved_lines = new List<string>();
            foreach (string family in families)
            {
                bool found = false;
                for (int i = 0; i < all_families_in_order.Count; i++)
                {
                    if (all_families_in_order.ElementAt(i).Value.Contains(family))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    saved_lines.Add(family);
            }
            if (saved_lines.Count > 0)
            {
                // If a group already uses the F() key, its members move to a new key made by
                // appending E() to F() until the key is unused, which frees F() for the leftover
                // names. Example: with F() and F()+E() both taken, the old members move to
                // F()+E()+E().
                if (all_families_in_order.ContainsKey(asa.auj.F()))
                {
                    string new_key = asa.auj.F();
                    while (all_families_in_order.ContainsKey(new_key))
                    {
                        new_key = new_key + asa.auj.E();
                    }
                    all_families_in_order.Add(new_key, new List<string>(all_families_in_order[asa.auj.F()]));
                    all_families_in_order.Remove(asa.auj.F());
                }
                all_families_in_order.Add(asa.auj.F(), new List<string>(saved_lines));
            }
            // Dictionaries passed to every a.B and a.b call in this run, for circuits and for the
            // panel's own circuit, across all chosen panels.
            Dictionary<Autodesk.Revit.DB.ElementId, List<string>> id_and_pole_settings_5 = new Dictionary<Autodesk.Revit.DB.ElementId, List<string>>();
            Dictionary<Autodesk.Revit.DB.ElementId, List<string>> id_and_wire_settings_4 = new Dictionary<Autodesk.Revit.DB.ElementId, List<string>>();
            // use_end_size stays false here, so sizes come from a.I with a.h only as a fallback,
            // and the size labels take the ip() suffix.
            bool use_end_size = false;
            // displayorder1Save holds the chosen path once the save dialog has run;
            // PanelSchedulesToSave_1 holds one list of lines per output, each starting with its
            // path, and saved_names keeps per-panel paths distinct.
            string displayorder1Save = asa.auj.F();
            bool separate_files = false;
            List<List<string>> PanelSchedulesToSave_1 = new List<List<string>>();
            List<string> saved_names = new List<string>();
            foreach (Autodesk.Revit.DB.ElementId sel_id in sel_ids)
            {
                // The panel's lines: title, name, two header lines, one line per circuit and per
                // added space, two summary lines, and for text output a footer line and a closing
                // F() line.
                List<string> lst_obj_row = new List<string>();
                if (!panels_in_model.ContainsKey(sel_id))
                    continue;
                string panel_name = panels_in_model[sel_id];
                if (!filters_loaded.ContainsKey(panel_name))
                    continue;
                // instance_F is the panel element; it feeds circuit ordering, the panel settings,
                // its own circuit lookup and the measured values.
                Autodesk.Revit.DB.Element instance_F = Doc.GetElement(sel_id);
                List<Autodesk.Revit.DB.Electrical.ElectricalSystem> lst_circuits = filters_loaded[panel_name];
                // The display name is cut at the first kL(), split on Wf(), and its last piece
                // dropped when there are several, then joined back with Wf() and trimmed. Example:
                // three pieces keep the first two joined by Wf(); a single piece stays whole.
                if (panel_name.Contains(asa.auj.kL()))
                    panel_name = panel_name.Substring(0, panel_name.IndexOf(asa.auj.kL()));
                List<string> panel_numbering_only = global::A.a.bdn(panel_name, asa.auj.Wf());
                if (panel_numbering_only.Count > 1)
                    panel_numbering_only.RemoveAt(panel_numbering_only.Count - 1);
                panel_name = global::A.a.bdn(panel_numbering_only, asa.auj.Wf()).Trim();
                string m_b_s_1_1 = asa.auj.adm();
                // Runs for the first panel that reaches this point during text output; later
                // panels find displayorder1Save already set. The suggested name comes from a.A of
                // alC() for several panels or of alc() plus the panel name for one, with m_b_s_1_1
                // as extension. When the dialog gives no path the method ends before any output is
                // handed on; the separate-files question is asked only when more than one panel is
                // chosen.
                if (displayorder1Save == asa.auj.F() & exportToFile)
                {
                    if (sel_ids.Count > 1)
                    {
                        displayorder1Save = global::A.a.A(asa.auj.alC()) + m_b_s_1_1;
                    }
                    else
                    {
                        displayorder1Save = global::A.a.A(asa.auj.alc() + panel_name) + m_b_s_1_1;
                    }
                    Autodesk.Revit.UI.FileSaveDialog SAVE_dialog = new Autodesk.Revit.UI.FileSaveDialog(asa.auj.alD() + m_b_s_1_1 + asa.auj.aDS() + m_b_s_1_1);
                    SAVE_dialog.InitialFileName = displayorder1Save;
                    SAVE_dialog.Title = asa.auj.ald();
                    SAVE_dialog.Show();
                    if (SAVE_dialog.GetSelectedModelPath() is null)
                        return;
                    displayorder1Save = Autodesk.Revit.DB.ModelPathUtils.ConvertModelPathToUserVisiblePath(SAVE_dialog.GetSelectedModelPath());
                    separate_files = sel_ids.Count > 1 && Autodesk.Revit.UI.TaskDialog.Show(asa.auj.Bw(), asa.auj.alE(), Autodesk.Revit.UI.TaskDialogCommonButtons.Yes | Autodesk.Revit.UI.TaskDialogCommonButtons.No) == Autodesk.Revit.UI.TaskDialogResult.Yes;
                }
                // Regular circuits with a non-blank name are keyed by name; a repeated name gets
                // E() appended until free, so two circuits named the same still get separate
                // lines. The names are then passed through a.A.
                Dictionary<string, Autodesk.Revit.DB.Electrical.ElectricalSystem> dic_circuits = new Dictionary<string, Autodesk.Revit.DB.Electrical.ElectricalSystem>();
                List<string> circuit_names = new List<string>();
                foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem started_circuit in lst_circuits)
                {
                    if (started_circuit != null && started_circuit.IsValidObject && started_circuit.CircuitType == Autodesk.Revit.DB.Electrical.CircuitType.Circuit && started_circuit.Name != null && started_circuit.Name.Trim() != asa.auj.F() && started_circuit.Elements != null)
                    {
                        string nm = started_circuit.Name;
                        while (dic_circuits.ContainsKey(nm))
                        {
                            nm = nm + asa.auj.E();
                        }
                        dic_circuits.Add(nm, started_circuit);
                        circuit_names.Add(nm);
                    }
                }
                circuit_names = global::A.a.A(circuit_names);
                bool space = false;
                int off_spaces = 0;
                double AmpsSpaceAt9p19 = 0;
                List<string> lst_spares = new List<string>();
                // Spare circuits go into the same dic_circuits, so their keys cannot clash with
                // the regular ones. Any spare sets space, which later rules out the added space
                // lines; spares are passed through a.A among themselves when there are several and
                // placed after the regular circuits, and the combined list then goes through a.A
                // with dic_circuits and the panel element.
                foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem started_circuit in lst_circuits)
                {
                    if (started_circuit != null && started_circuit.IsValidObject && started_circuit.Name != null && started_circuit.Name.Trim() != asa.auj.F() && started_circuit.Elements != null && started_circuit.IsValidObject && started_circuit.CircuitType == Autodesk.Revit.DB.Electrical.CircuitType.Spare)
                    {
                        space = true;
                        string nm = started_circuit.Name;
                        while (dic_circuits.ContainsKey(nm))
                        {
                            nm = nm + asa.auj.E();
                        }
                        dic_circuits.Add(nm, started_circuit);
                        lst_spares.Add(nm);
                    }
                }
                if (lst_spares.Count > 1)
                    lst_spares = global::A.a.A(lst_spares);
                if (lst_spares.Count > 0)
                    circuit_names.AddRange(lst_spares);
                circuit_names = global::A.a.A(circuit_names, dic_circuits, instance_F);
                // Panel-level values read later by position: entries 0, 3, 4, 6 and 7. The list is
                // padded to nine entries before the summary lines use it.
                List<string> panel_settings_iof2 = global::A.a.b(instance_F);
                // Added space lines are considered only for panels without spares, and only when
                // a.C gives more than seven entries, a.j of entry 6 is 1 and a.J of entry 7 is
                // above zero; a.J of entry 7 becomes the amount written on each space line.
                if (space == false)
                {
                    List<string> panel_settings_1_1_iof2 = global::A.a.C(instance_F);
                    if (panel_settings_1_1_iof2 != null && panel_settings_1_1_iof2.Count > 7 && global::A.a.j(panel_settings_1_1_iof2[6]) == 1 && global::A.a.J(panel_settings_1_1_iof2[7]) > 0)
                    {
                        // The number of space lines starts at 2 and rises by one for each
                        // threshold the circuit count passes (6, 12, 30, 39, 45, 52, 59, 65, 72,
                        // 79), so it tops out at 12. Example: 40 circuits pass 6, 12, 30 and 39,
                        // giving 6 space lines.
                        int space_location = 2;
                        int circuits_total = circuit_names.Count;
                        if (circuits_total > 6)
                            space_location = space_location + 1;
                        if (circuits_total > 12)
                            space_location = space_location + 1;
                        if (circuits_total > 30)
                            space_location = space_location + 1;
                        if (circuits_total > 39)
                            space_location = space_location + 1;
                        if (circuits_total > 45)
                            space_location = space_location + 1;
                        if (circuits_total > 52)
                            space_location = space_location + 1;
                        if (circuits_total > 59)
                            space_location = space_location + 1;
                        if (circuits_total > 65)
                            space_location = space_location + 1;
                        if (circuits_total > 72)
                            space_location = space_location + 1;
                        if (circuits_total > 79)
                            space_location = space_location + 1;
                        off_spaces = space_location;
                        AmpsSpaceAt9p19 = global::A.a.J(panel_settings_1_1_iof2[7]);
                    }
                }
                // Maps a group key to size rows. Each row holds the size at entry 0 and, at entry
                // i + 1, how many elements of circuit i have that size; rows have
                // circuit_names.Count + 1 entries, so three circuits give rows like [size, 0, 0,
                // 0].
                Dictionary<string, List<List<double>>> electricalPanelDic = new Dictionary<string, List<List<double>>>();
                for (int i = 0; i < circuit_names.Count; i++)
                {
                    string name = circuit_names[i];
                    foreach (Autodesk.Revit.DB.Element element_in_e_p in dic_circuits[name].Elements)
                    {
                        // The size is a.I of the element, falling back to a.h when that is zero;
                        // an element for which both are zero is not counted at all.
                        double start_sizing = global::A.a.I(element_in_e_p.Id);
                        double end_sizing = global::A.a.h(element_in_e_p.Id);
                        if (start_sizing == 0)
                            start_sizing = end_sizing;
                        if (start_sizing == 0)
                            continue;
                        // The group starts as the a.i name passed through A with the groups. When
                        // a.H holds for the element, the first group whose members include
                        // family_label takes over; a result that is not a group key becomes F(),
                        // and electrical equipment elements are put under ale() whatever came
                        // before.
                        string panelType = global::A.a.i(element_in_e_p.Id);
                        panelType = A(panelType, all_families_in_order);
                        if (global::A.a.H(element_in_e_p) && all_families_in_order != null)
                        {
                            for (int u = 0; u < all_families_in_order.Count; u++)
                            {
                                if (all_families_in_order.ElementAt(u).Value.Contains(family_label))
                                {
                                    panelType = all_families_in_order.ElementAt(u).Key;
                                    break;
                                }
                            }
                        }
                        if (!all_families_in_order.ContainsKey(panelType))
                            panelType = asa.auj.F();
                        if (element_in_e_p.Category.Id.Value == (long)Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalEquipment)
                            panelType = asa.auj.ale();
                        double start = start_sizing;
                        if (use_end_size)
                            start = end_sizing;
                        // A new group starts with one row for this size. The count then goes to
                        // the first row for which a.A(start, row[0], .51) is true; when none is, a
                        // new row is appended, so sizes that a.A does not pair stay in separate
                        // rows.
                        if (!electricalPanelDic.ContainsKey(panelType))
                        {
                            List<double> lst = new List<double>();
                            lst.Add(start);
                            while (lst.Count <= circuit_names.Count)
                            {
                                lst.Add(0);
                            }
                            electricalPanelDic.Add(panelType, new List<List<double>> { lst });
                        }
                        List<List<double>> dic_1 = electricalPanelDic[panelType];
                        int index = 0;
                        while (index < dic_1.Count && !global::A.a.A(start, dic_1[index][0], .51))
                        {
                            index++;
                        }
                        if (index == dic_1.Count)
                        {
                            List<double> lst2 = new List<double>();
                            lst2.Add(start);
                            while (lst2.Count <= circuit_names.Count)
                            {
                                lst2.Add(0);
                            }
                            dic_1.Add(lst2);
                        }
                        List<double> lst_1 = dic_1[index];
                        lst_1[i + 1] = lst_1[i + 1] + 1;
                    }
                }
                // Groups are rebuilt in the order of all_families_in_order, and groups that are
                // not among its keys are not carried over. Within a group rows are arranged by
                // size with a selection sort: each pass copies the row with the smallest
                // non-negative size, then sets that size to -1 in the old list so later passes
                // skip it, while the copy keeps the real size. Example: sizes 20, 12, 30 come out
                // as 12, 20, 30.
                List<List<double>> lst_1_lst = new List<List<double>>();
                Dictionary<string, List<List<double>>> temp_e_p_1 = new Dictionary<string, List<List<double>>>();
                for (int u = 0; u < all_families_in_order.Count; u++)
                {
                    string key = all_families_in_order.ElementAt(u).Key;
                    if (electricalPanelDic.ContainsKey(key))
                    {
                        List<List<double>> SizingPanel_1_1 = electricalPanelDic[key];
                        List<List<double>> new_SizingPanel_1 = new List<List<double>>();
                        for (int i = 0; i < SizingPanel_1_1.Count; i++)
                        {
                            int index_that_has_less_first_item = -1;
                            for (int j = 0; j < SizingPanel_1_1.Count; j++)
                            {
                                if (SizingPanel_1_1[j][0] < 0)
                                    continue;
                                if (index_that_has_less_first_item < 0 || SizingPanel_1_1[j][0] < SizingPanel_1_1[index_that_has_less_first_item][0])
                                    index_that_has_less_first_item = j;
                            }
                            new_SizingPanel_1.Add(new List<double>(SizingPanel_1_1[index_that_has_less_first_item]));
                            SizingPanel_1_1[index_that_has_less_first_item][0] = -1;
                        }
                        temp_e_p_1.Add(key, new_SizingPanel_1);
                    }
                }
                electricalPanelDic = temp_e_p_1;
                // lst_1_lst flattens the sorted rows group by group; its position p is the size
                // column whose key is p + 2.
                for (int i = 0; i < electricalPanelDic.Count; i++)
                {
                    KeyValuePair<string, List<List<double>>> KeyValuePair_1 = electricalPanelDic.ElementAt(i);
                    foreach (List<double> lst_2 in KeyValuePair_1.Value)
                    {
                        lst_1_lst.Add(new List<double>(lst_2));
                    }
                }
                // Each column gets a key: 0 and 1 are the two fixed label columns, then one key
                // per size row in lst_1_lst order, so header_count is 2 plus the number of size
                // rows. The first size row of a group shows the group key on the first header line
                // and the others show F(); the second line shows the size from a.A with the ip()
                // suffix.
                Dictionary<int, List<string>> dic_row_header_2 = new Dictionary<int, List<string>>();
                dic_row_header_2.Add(dic_row_header_2.Count, new List<string>(obj_header_rows[0]));
                dic_row_header_2.Add(dic_row_header_2.Count, new List<string>(obj_header_rows[1]));
                for (int i = 0; i < electricalPanelDic.Count; i++)
                {
                    for (int j = 0; j < electricalPanelDic.ElementAt(i).Value.Count; j++)
                    {
                        string first_system = asa.auj.F();
                        KeyValuePair<string, List<List<double>>> KeyValuePair_1_2 = electricalPanelDic.ElementAt(i);
                        if (j == 0)
                        {
                            first_system = KeyValuePair_1_2.Key;
                        }
                        string value = global::A.a.A(KeyValuePair_1_2.Value[j][0], 0, true);
                        if (use_end_size)
                        {
                            value = value + asa.auj.rZ();
                        }
                        else
                        {
                            value = value + asa.auj.ip();
                        }
                        dic_row_header_2.Add(dic_row_header_2.Count, new List<string> { first_system, value });
                    }
                }
                // Display rows follow as keys header_count + i; they refer to the same list
                // objects as obj_display_order1_2, not copies.
                int header_count = dic_row_header_2.Count;
                for (int i = 0; i < obj_display_order1_2.Count; i++)
                {
                    dic_row_header_2.Add(header_count + i, obj_display_order1_2[i]);
                }
                // Column order: every label and size key first, in key order, then the display
                // rows sorted by rank.
                List<int> middle_circuits_order_2_3 = new List<int>();
                for (int i = 0; i < header_count; i++)
                {
                    middle_circuits_order_2_3.Add(i);
                }
                List<string> panel_order_2_1_2 = new List<string>();
                Dictionary<string, int> dic_panel_order_2_1 = new Dictionary<string, int>();
                // Ranks are padded on the left with d() to three characters before the string
                // sort. The dictionary Add needs the padded ranks to be distinct, which the
                // earlier rank check supports by restoring defaults when stored ranks repeat.
                for (int i = 0; i < obj_display_order1_2.Count; i++)
                {
                    string value = obj_display_order1_2[i][2];
                    while (value.Length < 3)
                    {
                        value = asa.auj.d() + value;
                    }
                    panel_order_2_1_2.Add(value);
                    dic_panel_order_2_1.Add(value, i);
                }
                panel_order_2_1_2.Sort();
                foreach (string rank in panel_order_2_1_2)
                {
                    middle_circuits_order_2_3.Add(header_count + dic_panel_order_2_1[rank]);
                }
                // _2x_ closes each cell of the header, circuit and summary lines, and text
                // containing it is changed to Cs() first so it cannot split a cell. ESCAPE_CHAR is
                // passed along to a.A for numeric cells.
                string _2x_ = asa.auj.CP();
                string ESCAPE_CHAR = global::A.a.D();
                if (exportToFile)
                {
                    lst_obj_row.Add(asa.auj.PZ() + _2x_ + (circuit_names.Count + 6 + off_spaces + 1).ToString());
                }
                else
                {
                    lst_obj_row.Add(asa.auj.PZ());
                }
                lst_obj_row.Add(panel_name.Replace(_2x_, asa.auj.Cs()));
                // Header line i takes field i of each column's row. The first two positions are
                // always included; other columns are included when their row has at most three
                // fields, as label and size rows do, or when a.j of field 3 is 1. The same test is
                // repeated for circuit and summary lines so their cells line up with the headers.
                for (int i = 0; i < 2; i++)
                {
                    string lineData = asa.auj.F();
                    for (int j = 0; j < middle_circuits_order_2_3.Count; j++)
                    {
                        if (j <= 1 || dic_row_header_2[middle_circuits_order_2_3[j]].Count <= 3 || global::A.a.j(dic_row_header_2[middle_circuits_order_2_3[j]][3]) == 1)
                            lineData = lineData + dic_row_header_2[middle_circuits_order_2_3[j]][i].Replace(_2x_, asa.auj.Cs()) + _2x_;
                    }
                    lst_obj_row.Add(lineData);
                }
                // 24 strings indexed by a.j of pole entry 2; if the indexed string contains aB(),
                // column header_count + 19 shows alF() instead of bj().
                List<string> sumRow_lst = new List<string> { asa.auj.P(), asa.auj.p(), asa.auj.Q(), asa.auj.q(), asa.auj.R(), asa.auj.r(), asa.auj.S(), asa.auj.s(), asa.auj.T(), asa.auj.t(), asa.auj.U(), asa.auj.u(), asa.auj.V(), asa.auj.v(), asa.auj.W(), asa.auj.w(), asa.auj.X(), asa.auj.x(), asa.auj.Y(), asa.auj.y(), asa.auj.Z(), asa.auj.z(), asa.auj.aA(), asa.auj.aa() };
                // sum_list holds, per column key, the total of a.J over that column's cells, and
                // it only gets keys for columns that are shown.
                Dictionary<int, double> sum_list = new Dictionary<int, double>();
                // Phase presence flags and running phase loads. The loads grow from the phase
                // columns header_count + 8 to + 10, but only while those columns are shown, and
                // from the space lines added to them.
                bool has_phase_a_h = false;
                bool has_phase_b_h = false;
                bool has_phase_c_h = false;
                double load_phaseAa = 0;
                double load_phaseBa = 0;
                double load_phaseCa = 0;
                // Positions below circuit_names.Count are real circuits; the off_spaces positions
                // after them are added spaces with no circuit, where cir stays null.
                for (int lst_circuit_id_1 = 0; lst_circuit_id_1 < circuit_names.Count + off_spaces; lst_circuit_id_1++)
                {
                    string cn = null;
                    Autodesk.Revit.DB.Electrical.ElectricalSystem cir = null;
                    List<string> lst_wire_info_2 = null;
                    List<string> lst_pole_settings_3 = null;
                    string value = asa.auj.F();
                    if (lst_circuit_id_1 < circuit_names.Count)
                    {
                        cn = circuit_names[lst_circuit_id_1];
                        cir = dic_circuits[cn];
                        // lst_wire_info_2 comes from a.B and lst_pole_settings_3 from a.b; later
                        // cells read them by fixed position, wire entries 0 to 8 and pole entries
                        // 2, 4 and 8 to 12.
                        lst_wire_info_2 = global::A.a.B(cir, id_and_wire_settings_4);
                        lst_pole_settings_3 = global::A.a.b(cir, id_and_pole_settings_5);
                        value = asa.auj.bj();
                        if (lst_pole_settings_3 != null && lst_pole_settings_3.Count > 2)
                        {
                            int ind_lst = global::A.a.j(lst_pole_settings_3[2]);
                            if (ind_lst >= 0 && ind_lst < sumRow_lst.Count && sumRow_lst[ind_lst].Contains(asa.auj.aB()))
                            {
                                value = asa.auj.alF();
                            }
                        }
                        // A circuit sets has_phase_a_h, has_phase_b_h or has_phase_c_h when a.J of
                        // any of wire entries 6, 7 and 8 equals 1, 2 or 3 respectively.
                        if (global::A.a.J(lst_wire_info_2[6]) == 1 || global::A.a.J(lst_wire_info_2[7]) == 1 || global::A.a.J(lst_wire_info_2[8]) == 1)
                        {
                            has_phase_a_h = true;
                        }
                        if (global::A.a.J(lst_wire_info_2[6]) == 2 || global::A.a.J(lst_wire_info_2[7]) == 2 || global::A.a.J(lst_wire_info_2[8]) == 2)
                        {
                            has_phase_b_h = true;
                        }
                        if (global::A.a.J(lst_wire_info_2[6]) == 3 || global::A.a.J(lst_wire_info_2[7]) == 3 || global::A.a.J(lst_wire_info_2[8]) == 3)
                        {
                            has_phase_c_h = true;
                        }
                    }
                    else
                    {
                        // Each space line goes into wire slot 6, 7 or 8, picking the present phase
                        // with the smallest running load; on ties B wins, then C, then A. Example:
                        // loads A 500, B 300, C 400 give slot 7.
                        int offSpaceFin = 6;
                        if (has_phase_b_h && load_phaseBa <= (has_phase_a_h ? load_phaseAa : load_phaseBa) && load_phaseBa <= (has_phase_c_h ? load_phaseCa : load_phaseBa))
                        {
                            offSpaceFin = 7;
                        }
                        else if (has_phase_c_h && load_phaseCa <= (has_phase_a_h ? load_phaseAa : load_phaseCa) && load_phaseCa <= (has_phase_b_h ? load_phaseBa : load_phaseCa))
                        {
                            offSpaceFin = 8;
                        }
                        cn = asa.auj.alf();
                        lst_wire_info_2 = new List<string> { asa.auj.ab(), asa.auj.ab(), asa.auj.ab(), asa.auj.ajm(), asa.auj.aS(), asa.auj.alG(), asa.auj.F(), asa.auj.F(), asa.auj.F() };
                        // These checks move the slot to a phase that is present: 6 without A moves
                        // to 7, 7 without B to 8, 8 without C wraps to 6, with the first two
                        // checks repeated once. With no phase present at all the slot ends at 8.
                        // Example: only A and C present, loads A 100 and C 50 give slot 8; A 50
                        // and C 100 give slot 6.
                        if (offSpaceFin == 6 && !has_phase_a_h)
                            offSpaceFin = offSpaceFin + 1;
                        if (offSpaceFin == 7 && !has_phase_b_h)
                            offSpaceFin = offSpaceFin + 1;
                        if (offSpaceFin == 8 && !has_phase_c_h)
                            offSpaceFin = 6;
                        if (offSpaceFin == 6 && !has_phase_a_h)
                            offSpaceFin = offSpaceFin + 1;
                        if (offSpaceFin == 7 && !has_phase_b_h)
                            offSpaceFin = offSpaceFin + 1;
                        // The space amount is added to the chosen phase's running load, so the
                        // next space line sees it and the spaces spread across phases; it is also
                        // written into that slot so the phase cells of this line show it.
                        if (offSpaceFin == 6)
                        {
                            load_phaseAa += AmpsSpaceAt9p19;
                        }
                        if (offSpaceFin == 7)
                        {
                            load_phaseBa += AmpsSpaceAt9p19;
                        }
                        if (offSpaceFin == 8)
                        {
                            load_phaseCa += AmpsSpaceAt9p19;
                        }
                        lst_wire_info_2[offSpaceFin] = global::A.a.A(AmpsSpaceAt9p19, 2, true);
                    }
                    // A space line, or a short a.b result, is padded to 13 entries so the fixed
                    // pole positions read below exist.
                    if (lst_pole_settings_3 == null)
                        lst_pole_settings_3 = new List<string>();
                    while (lst_pole_settings_3.Count < 13)
                    {
                        lst_pole_settings_3.Add(asa.auj.F());
                    }
                    string m_b_p_n = asa.auj.F();
                    // Each shown column adds one cell. The branch depends on the column key: 0 the
                    // circuit name, 1 wire entry 5, keys below header_count the element count for
                    // that size and circuit, and header_count + k the field described by display
                    // row k.
                    for (int i = 0; i < middle_circuits_order_2_3.Count; i++)
                    {
                        if (i <= 1 || dic_row_header_2[middle_circuits_order_2_3[i]].Count <= 3 || global::A.a.j(dic_row_header_2[middle_circuits_order_2_3[i]][3]) == 1)
                        {
                            string fillit = asa.auj.F();
                            // A column's total is created with 0 at its first shown cell, so once
                            // one line has run, the keys of sum_list are exactly the shown column
                            // keys.
                            if (!sum_list.ContainsKey(middle_circuits_order_2_3[i]))
                                sum_list.Add(middle_circuits_order_2_3[i], 0);
                            if (middle_circuits_order_2_3[i] == 0)
                            {
                                if (cir != null)
                                {
                                    fillit = cir.Name;
                                }
                                else
                                {
                                    fillit = cn;
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == 1)
                            {
                                fillit = lst_wire_info_2[5];
                            }
                            else if (middle_circuits_order_2_3[i] > 1 && middle_circuits_order_2_3[i] < header_count)
                            {
                                // Size cells read lst_1_lst at position key - 2 and entry
                                // lst_circuit_id_1 + 1; space lines leave them as F().
                                if (cir != null)
                                {
                                    int i_p = middle_circuits_order_2_3[i] - 2;
                                    if (i_p < lst_1_lst.Count)
                                    {
                                        fillit = global::A.a.A(lst_1_lst[i_p][lst_circuit_id_1 + 1], 1, true, ESCAPE_CHAR);
                                    }
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == header_count)
                            {
                                // True and apparent load are converted from Revit internal units
                                // to watts and volt-amperes; a space line shows the space amount
                                // in both columns.
                                if (cir != null)
                                {
                                    fillit = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir.TrueLoad, Autodesk.Revit.DB.UnitTypeId.Watts), 2, true, ESCAPE_CHAR);
                                }
                                else
                                {
                                    fillit = global::A.a.A(AmpsSpaceAt9p19, 2, true, ESCAPE_CHAR);
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 1)
                            {
                                if (cir != null)
                                {
                                    fillit = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir.ApparentLoad, Autodesk.Revit.DB.UnitTypeId.VoltAmperes), 2, true, ESCAPE_CHAR);
                                }
                                else
                                {
                                    fillit = global::A.a.A(AmpsSpaceAt9p19, 2, true, ESCAPE_CHAR);
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 2)
                            {
                                // The factor comes from the circuit's g() parameter when it is a
                                // positive double. When that is absent, not positive or exactly 1,
                                // entry 2 of a.A for the last element on the circuit whose a.D
                                // equals the electrical equipment category value is used if
                                // positive, otherwise a.D of the circuit. The factor times 100
                                // goes to a.A, so 0.8 is passed as 80.
                                if (cir != null)
                                {
                                    double multiphasefactor_1 = 1;
                                    Autodesk.Revit.DB.Parameter param_multiphasefactor_2 = cir.LookupParameter(asa.auj.g());
                                    if (param_multiphasefactor_2 is not null && param_multiphasefactor_2.HasValue && param_multiphasefactor_2.StorageType == Autodesk.Revit.DB.StorageType.Double && param_multiphasefactor_2.AsDouble() > 0)
                                    {
                                        multiphasefactor_1 = param_multiphasefactor_2.AsDouble();
                                    }
                                    if (multiphasefactor_1 == 1)
                                    {
                                        List<double> obj_lightING_1 = null;
                                        if (cir.Elements != null)
                                        {
                                            foreach (Autodesk.Revit.DB.Element el in cir.Elements)
                                            {
                                                if (global::A.a.D(el) == (long)Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalEquipment)
                                                {
                                                    List<double> LISt_2_1 = global::A.a.A(el.Id);
                                                    if (LISt_2_1 != null && LISt_2_1.Count > 2 && LISt_2_1[2] > 0)
                                                    {
                                                        obj_lightING_1 = LISt_2_1;
                                                    }
                                                }
                                            }
                                        }
                                        if (obj_lightING_1 is not null && obj_lightING_1.Count > 2 && obj_lightING_1[2] > 0)
                                        {
                                            multiphasefactor_1 = obj_lightING_1[2];
                                        }
                                        else
                                        {
                                            multiphasefactor_1 = global::A.a.D(cir);
                                        }
                                    }
                                    fillit = global::A.a.A(multiphasefactor_1 * 100, 1, true, ESCAPE_CHAR);
                                }
                                else
                                {
                                    fillit = asa.auj.b();
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 3)
                            {
                                // TrueLoad / ApparentLoad is computed only when both are positive;
                                // otherwise, and for space lines, the cell keeps ab().
                                fillit = asa.auj.ab();
                                if (cir != null && cir.TrueLoad > 0 && cir.ApparentLoad > 0)
                                {
                                    try
                                    {
                                        fillit = global::A.a.A(cir.TrueLoad / cir.ApparentLoad, 2, true, ESCAPE_CHAR);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 4)
                            {
                                // Circuit current is converted to amperes. A space line divides
                                // the space amount by a.J of panel setting 3 when that is
                                // positive, e.g. 20 over 120 passes 0.1666… to a.A.
                                if (cir != null)
                                {
                                    fillit = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir.ApparentCurrent, Autodesk.Revit.DB.UnitTypeId.Amperes), 2, true, ESCAPE_CHAR);
                                }
                                else if (panel_settings_iof2 != null && panel_settings_iof2.Count > 3 && global::A.a.J(panel_settings_iof2[3]) > 0)
                                {
                                    fillit = global::A.a.A(AmpsSpaceAt9p19 / global::A.a.J(panel_settings_iof2[3]), 2, true, ESCAPE_CHAR);
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 5)
                            {
                                // Wire entry 0, with Wf(), the count and agB() appended when a.j
                                // of pole entry 8 is above 1.
                                fillit = lst_wire_info_2[0];
                                if (global::A.a.j(lst_pole_settings_3[8]) > 1)
                                {
                                    fillit = fillit + asa.auj.Wf() + global::A.a.j(lst_pole_settings_3[8]).ToString() + asa.auj.agB();
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 6)
                            {
                                fillit = lst_wire_info_2[4];
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 7)
                            {
                                fillit = global::A.a.A(global::A.a.J(lst_wire_info_2[3]), 2, true, ESCAPE_CHAR);
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 8 && cir != null)
                            {
                                fillit = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir.ApparentLoadPhaseA, Autodesk.Revit.DB.UnitTypeId.VoltAmperes), 2, true, ESCAPE_CHAR);
                                load_phaseAa += global::A.a.J(fillit);
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 8 && lst_wire_info_2 != null && lst_wire_info_2.Count > 6)
                            {
                                fillit = lst_wire_info_2[6];
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 9 && cir != null)
                            {
                                fillit = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir.ApparentLoadPhaseB, Autodesk.Revit.DB.UnitTypeId.VoltAmperes), 2, true, ESCAPE_CHAR);
                                load_phaseBa += global::A.a.J(fillit);
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 9 && lst_wire_info_2 != null && lst_wire_info_2.Count > 7)
                            {
                                fillit = lst_wire_info_2[7];
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 10 && cir != null)
                            {
                                fillit = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir.ApparentLoadPhaseC, Autodesk.Revit.DB.UnitTypeId.VoltAmperes), 2, true, ESCAPE_CHAR);
                                load_phaseCa += global::A.a.J(fillit);
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 10 && lst_wire_info_2 != null && lst_wire_info_2.Count > 8)
                            {
                                fillit = lst_wire_info_2[8];
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 11 && cir != null)
                            {
                                fillit = global::A.a.o(cir.PhaseLabel);
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 11 && lst_wire_info_2 != null && lst_wire_info_2.Count > 8)
                            {
                                if (lst_wire_info_2[6].Trim() != asa.auj.F())
                                {
                                    fillit = global::A.a.O(asa.auj.aG());
                                }
                                else if (lst_wire_info_2[7].Trim() != asa.auj.F())
                                {
                                    fillit = global::A.a.O(asa.auj.rc());
                                }
                                else if (lst_wire_info_2[8].Trim() != asa.auj.F())
                                {
                                    fillit = global::A.a.O(asa.auj.oS());
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 12 && cir != null)
                            {
                                Autodesk.Revit.DB.Parameter p_v_1 = cir.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.RBS_ELEC_VOLTAGE);
                                if (p_v_1 is not null && p_v_1.HasValue && p_v_1.StorageType == Autodesk.Revit.DB.StorageType.Double && p_v_1.AsDouble() > 0)
                                {
                                    fillit = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(p_v_1.AsDouble(), Autodesk.Revit.DB.UnitTypeId.Volts), 0, true, ESCAPE_CHAR);
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 12 && panel_settings_iof2 != null && panel_settings_iof2.Count > 3 && global::A.a.J(panel_settings_iof2[3]) > 0)
                            {
                                fillit = panel_settings_iof2[3];
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 13)
                            {
                                Autodesk.Revit.DB.Parameter m_b_p_p_1 = null;
                                if (cir != null)
                                {
                                    m_b_p_p_1 = cir.LookupParameter(asa.auj.alg());
                                }
                                if (m_b_p_p_1 is not null && m_b_p_p_1.HasValue && m_b_p_p_1.StorageType == Autodesk.Revit.DB.StorageType.String && m_b_p_p_1.AsString().Trim() != asa.auj.F())
                                {
                                    fillit = m_b_p_p_1.AsString().Trim();
                                }
                                else
                                {
                                    int wire_count = global::A.a.j(lst_wire_info_2[0]);
                                    for (int j = 0; j < wire_count; j++)
                                    {
                                        fillit = fillit + asa.auj.@or();
                                    }
                                    if (global::A.a.j(lst_wire_info_2[1]) > 0)
                                    {
                                        fillit = fillit + asa.auj.oR();
                                    }
                                    if (global::A.a.j(lst_wire_info_2[2]) > 0)
                                    {
                                        fillit = fillit + asa.auj.@in();
                                    }
                                }
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 14)
                            {
                                fillit = global::A.a.A(global::A.a.J(lst_pole_settings_3[9]), 2, true, ESCAPE_CHAR);
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 15)
                            {
                                fillit = global::A.a.A(global::A.a.J(lst_pole_settings_3[10]), 2, true, ESCAPE_CHAR);
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 16)
                            {
                                fillit = global::A.a.A(global::A.a.J(lst_pole_settings_3[11]), 2, true, ESCAPE_CHAR);
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 17)
                            {
                                fillit = global::A.a.A(global::A.a.J(lst_pole_settings_3[4]), 2, true, ESCAPE_CHAR);
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 18)
                            {
                                fillit = global::A.a.A(global::A.a.J(lst_pole_settings_3[12]), 2, true, ESCAPE_CHAR);
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 19)
                            {
                                fillit = value;
                            }
                            else if (middle_circuits_order_2_3[i] == header_count + 20)
                            {
                                fillit = asa.auj.rJ();
                                Autodesk.Revit.DB.Parameter par_cir = null;
                                if (cir != null)
                                {
                                    par_cir = cir.LookupParameter(asa.auj.abT());
                                }
                                if (par_cir is not null && par_cir.HasValue && par_cir.StorageType == Autodesk.Revit.DB.StorageType.String && par_cir.AsString().ToUpper().Contains(asa.auj.alH()))
                                {
                                    fillit = par_cir.AsString().Substring(par_cir.AsString().ToUpper().IndexOf(asa.auj.alH()) + 6, 1);
                                }
                            }
                            // The column total is updated from the cell text before the blanking
                            // test below, so blanking does not change what was summed.
                            sum_list[middle_circuits_order_2_3[i]] = sum_list[middle_circuits_order_2_3[i]] + global::A.a.J(fillit);
                            // A cell is blanked when its trimmed text starts with '0', a.A accepts
                            // its last character and a.J of it is 0.
                            if (fillit.Length > 0 && fillit.Trim()[0] == '0' && global::A.a.A(fillit.Trim()[fillit.Trim().Length - 1]) && global::A.a.J(fillit.Trim()) == 0)
                                fillit = asa.auj.F();
                            m_b_p_n = m_b_p_n + fillit.Replace(_2x_, asa.auj.Cs()) + _2x_;
                        }
                    }
                    lst_obj_row.Add(m_b_p_n);
                }
                string value1 = asa.auj.F();
                string value2 = asa.auj.F();
                string Vol_sm_1_1 = asa.auj.F();
                string power_sma_2_2 = asa.auj.F();
                List<string> panel_pole_info_3_2 = null;
                List<string> panel_load_info_4_2 = null;
                // The panel's own circuit, from a.K of the panel id, supplies the second summary
                // line; when there is none, several cells fall back to panel settings or to the
                // column totals.
                Autodesk.Revit.DB.Electrical.ElectricalSystem cir2_3 = global::A.a.K(instance_F.Id);
                string SUMMARY_LOAD_CLASS = asa.auj.F();
                if (cir2_3 != null)
                {
                    panel_pole_info_3_2 = global::A.a.B(cir2_3, id_and_wire_settings_4);
                    panel_load_info_4_2 = global::A.a.b(cir2_3, id_and_pole_settings_5);
                    // The panel circuit's apparent and true load also feed the footer text; both
                    // stay F() without a panel circuit.
                    Vol_sm_1_1 = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir2_3.ApparentLoad, Autodesk.Revit.DB.UnitTypeId.VoltAmperes), 2, true, ESCAPE_CHAR);
                    power_sma_2_2 = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir2_3.TrueLoad, Autodesk.Revit.DB.UnitTypeId.Watts), 2, true, ESCAPE_CHAR);
                    // SUMMARY_LOAD_CLASS follows the same sumRow_lst test as the circuit cells,
                    // applied to the panel circuit's pole entry 2.
                    SUMMARY_LOAD_CLASS = asa.auj.bj();
                    if (panel_load_info_4_2 != null && panel_load_info_4_2.Count > 2)
                    {
                        int multiphase_1 = global::A.a.j(panel_load_info_4_2[2]);
                        if (multiphase_1 >= 0 && multiphase_1 < sumRow_lst.Count && sumRow_lst[multiphase_1].Contains(asa.auj.aB()))
                        {
                            SUMMARY_LOAD_CLASS = asa.auj.alF();
                        }
                    }
                }
                // MeasuredRow is a.A of the panel id. Entry 2 times 100 with bT() becomes value1,
                // entry 1 becomes value2, and entry 0 is used for the current column; entries that
                // are absent or not positive leave those values as F().
                List<double> MeasuredRow = global::A.a.A(instance_F.Id);
                if (MeasuredRow != null && MeasuredRow.Count > 2 && MeasuredRow[2] > 0)
                {
                    value1 = global::A.a.A(MeasuredRow[2] * 100, 1, true, ESCAPE_CHAR) + asa.auj.bT();
                }
                if (MeasuredRow != null && MeasuredRow.Count > 1 && MeasuredRow[1] > 0)
                {
                    value2 = global::A.a.A(MeasuredRow[1], 1, true, ESCAPE_CHAR);
                }
                // Padding to 9, 9 and 13 entries lets the summary code read fixed positions
                // without range checks. panel_pole_info_3_2 comes from the same a.B call as the
                // circuits' wire info and panel_load_info_4_2 from the same a.b call as their pole
                // settings, and each is read at the same positions as its circuit counterpart.
                if (panel_settings_iof2 == null)
                    panel_settings_iof2 = new List<string>();
                while (panel_settings_iof2.Count < 9)
                {
                    panel_settings_iof2.Add(asa.auj.F());
                }
                if (panel_pole_info_3_2 == null)
                    panel_pole_info_3_2 = new List<string>();
                while (panel_pole_info_3_2.Count < 9)
                {
                    panel_pole_info_3_2.Add(asa.auj.F());
                }
                if (panel_load_info_4_2 == null)
                    panel_load_info_4_2 = new List<string>();
                while (panel_load_info_4_2.Count < 13)
                {
                    panel_load_info_4_2.Add(asa.auj.F());
                }
                // Two summary lines built with the same visibility test: cell_con_2 from the
                // column totals and _2xo from panel values. Totals read sum_list inside try blocks
                // because sum_list has no keys when the panel has no circuit or space lines, and
                // the lookup would then throw.
                string cell_con_2 = asa.auj.F();
                string _2xo = asa.auj.F();
                for (int i = 0; i < middle_circuits_order_2_3.Count; i++)
                {
                    if (i <= 1 || dic_row_header_2[middle_circuits_order_2_3[i]].Count <= 3 || global::A.a.j(dic_row_header_2[middle_circuits_order_2_3[i]][3]) == 1)
                    {
                        string sml_stv_val_1_4 = asa.auj.F();
                        string _m_agval_1_4 = asa.auj.F();
                        if (middle_circuits_order_2_3[i] == 0)
                        {
                            sml_stv_val_1_4 = asa.auj.alh();
                            _m_agval_1_4 = asa.auj.alI();
                        }
                        else if (middle_circuits_order_2_3[i] == 1)
                        {
                            sml_stv_val_1_4 = asa.auj.F();
                        }
                        else if (middle_circuits_order_2_3[i] > 1 && middle_circuits_order_2_3[i] < header_count)
                        {
                            try
                            {
                                sml_stv_val_1_4 = global::A.a.A(sum_list[middle_circuits_order_2_3[i]], 1, true, ESCAPE_CHAR);
                            }
                            catch
                            {
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count)
                        {
                            try
                            {
                                sml_stv_val_1_4 = global::A.a.A(sum_list[middle_circuits_order_2_3[i]], 2, true, ESCAPE_CHAR);
                            }
                            catch
                            {
                            }
                            // The panel cell for true load, and for apparent load below, prefers
                            // the panel circuit; without one it repeats the column total.
                            if (cir2_3 != null)
                            {
                                _m_agval_1_4 = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir2_3.TrueLoad, Autodesk.Revit.DB.UnitTypeId.Watts), 2, true, ESCAPE_CHAR);
                            }
                            else
                            {
                                try
                                {
                                    _m_agval_1_4 = global::A.a.A(sum_list[middle_circuits_order_2_3[i]], 2, true, ESCAPE_CHAR);
                                }
                                catch
                                {
                                }
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 1)
                        {
                            try
                            {
                                sml_stv_val_1_4 = global::A.a.A(sum_list[middle_circuits_order_2_3[i]], 2, true, ESCAPE_CHAR);
                            }
                            catch
                            {
                            }
                            if (cir2_3 != null)
                            {
                                _m_agval_1_4 = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir2_3.ApparentLoad, Autodesk.Revit.DB.UnitTypeId.VoltAmperes), 2, true, ESCAPE_CHAR);
                            }
                            else
                            {
                                try
                                {
                                    _m_agval_1_4 = global::A.a.A(sum_list[middle_circuits_order_2_3[i]], 2, true, ESCAPE_CHAR);
                                }
                                catch
                                {
                                }
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 2)
                        {
                            // Factor from measured entry 2 times 100 and current from measured
                            // entry 0; each is left blank when not positive.
                            if (MeasuredRow != null && MeasuredRow.Count > 2 && MeasuredRow[2] > 0)
                            {
                                _m_agval_1_4 = global::A.a.A(MeasuredRow[2] * 100, 1, true, ESCAPE_CHAR);
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 3)
                        {
                            if (cir2_3 != null)
                            {
                                try
                                {
                                    _m_agval_1_4 = global::A.a.A(cir2_3.TrueLoad / cir2_3.ApparentLoad, 2, true, ESCAPE_CHAR);
                                }
                                catch
                                {
                                }
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 4)
                        {
                            if (MeasuredRow != null && MeasuredRow.Count > 0 && MeasuredRow[0] > 0)
                            {
                                _m_agval_1_4 = global::A.a.A(MeasuredRow[0], 2, true, ESCAPE_CHAR);
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 5)
                        {
                            if (cir2_3 != null)
                            {
                                _m_agval_1_4 = panel_pole_info_3_2[0];
                            }
                            else
                            {
                                _m_agval_1_4 = panel_settings_iof2[0];
                            }
                            // The count suffix comes from panel_load_info_4_2 entry 8 even when
                            // the base text came from panel settings.
                            if (global::A.a.j(panel_load_info_4_2[8]) > 1)
                            {
                                _m_agval_1_4 = _m_agval_1_4 + asa.auj.Wf() + global::A.a.j(panel_load_info_4_2[8]).ToString() + asa.auj.agB();
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 6)
                        {
                            if (cir2_3 != null)
                            {
                                _m_agval_1_4 = panel_pole_info_3_2[4];
                            }
                            else
                            {
                                _m_agval_1_4 = panel_settings_iof2[7];
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 7)
                        {
                            if (cir2_3 != null)
                            {
                                _m_agval_1_4 = global::A.a.A(global::A.a.J(panel_pole_info_3_2[3]), 2, true, ESCAPE_CHAR);
                            }
                            else
                            {
                                _m_agval_1_4 = global::A.a.A(global::A.a.J(panel_settings_iof2[6]), 2, true, ESCAPE_CHAR);
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 8)
                        {
                            if (cir2_3 != null)
                            {
                                _m_agval_1_4 = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir2_3.ApparentLoadPhaseA, Autodesk.Revit.DB.UnitTypeId.VoltAmperes), 2, true, ESCAPE_CHAR);
                            }
                            try
                            {
                                sml_stv_val_1_4 = global::A.a.A(sum_list[middle_circuits_order_2_3[i]], 2, true, ESCAPE_CHAR);
                            }
                            catch
                            {
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 9)
                        {
                            if (cir2_3 != null)
                            {
                                _m_agval_1_4 = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir2_3.ApparentLoadPhaseB, Autodesk.Revit.DB.UnitTypeId.VoltAmperes), 2, true, ESCAPE_CHAR);
                            }
                            try
                            {
                                sml_stv_val_1_4 = global::A.a.A(sum_list[middle_circuits_order_2_3[i]], 2, true, ESCAPE_CHAR);
                            }
                            catch
                            {
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 10)
                        {
                            if (cir2_3 != null)
                            {
                                _m_agval_1_4 = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cir2_3.ApparentLoadPhaseC, Autodesk.Revit.DB.UnitTypeId.VoltAmperes), 2, true, ESCAPE_CHAR);
                            }
                            try
                            {
                                sml_stv_val_1_4 = global::A.a.A(sum_list[middle_circuits_order_2_3[i]], 2, true, ESCAPE_CHAR);
                            }
                            catch
                            {
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 11)
                        {
                            if (cir2_3 != null)
                            {
                                _m_agval_1_4 = global::A.a.o(cir2_3.PhaseLabel);
                            }
                            else if (global::A.a.J(panel_settings_iof2[0]) == 1)
                            {
                                _m_agval_1_4 = asa.auj.aG();
                            }
                            else if (global::A.a.J(panel_settings_iof2[0]) == 2)
                            {
                                _m_agval_1_4 = asa.auj.afg();
                            }
                            else
                            {
                                _m_agval_1_4 = asa.auj.afE();
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 12)
                        {
                            if (cir2_3 != null)
                            {
                                Autodesk.Revit.DB.Parameter par_1 = cir2_3.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.RBS_ELEC_VOLTAGE);
                                if (par_1 is not null && par_1.HasValue && par_1.StorageType == Autodesk.Revit.DB.StorageType.Double && par_1.AsDouble() > 0)
                                {
                                    _m_agval_1_4 = global::A.a.A(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(par_1.AsDouble(), Autodesk.Revit.DB.UnitTypeId.Volts), 0, true, ESCAPE_CHAR);
                                }
                            }
                            else if (global::A.a.J(panel_settings_iof2[0]) == 1)
                            {
                                _m_agval_1_4 = panel_settings_iof2[3];
                            }
                            else
                            {
                                _m_agval_1_4 = panel_settings_iof2[4];
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 13)
                        {
                            Autodesk.Revit.DB.Parameter param_1 = null;
                            if (cir2_3 != null)
                            {
                                param_1 = cir2_3.LookupParameter(asa.auj.alg());
                            }
                            if (param_1 is not null && param_1.HasValue && param_1.StorageType == Autodesk.Revit.DB.StorageType.String && param_1.AsString().Trim() != asa.auj.F())
                            {
                                _m_agval_1_4 = param_1.AsString().Trim();
                            }
                            else
                            {
                                int wire_count = global::A.a.j(panel_pole_info_3_2[0]);
                                for (int j = 0; j < wire_count; j++)
                                {
                                    _m_agval_1_4 = _m_agval_1_4 + asa.auj.@or();
                                }
                                if (global::A.a.j(panel_pole_info_3_2[1]) > 0)
                                {
                                    _m_agval_1_4 = _m_agval_1_4 + asa.auj.oR();
                                }
                                if (global::A.a.j(panel_pole_info_3_2[2]) > 0)
                                {
                                    _m_agval_1_4 = _m_agval_1_4 + asa.auj.@in();
                                }
                            }
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 14)
                        {
                            _m_agval_1_4 = global::A.a.A(global::A.a.J(panel_load_info_4_2[9]), 2, true, ESCAPE_CHAR);
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 15)
                        {
                            _m_agval_1_4 = global::A.a.A(global::A.a.J(panel_load_info_4_2[10]), 2, true, ESCAPE_CHAR);
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 16)
                        {
                            _m_agval_1_4 = global::A.a.A(global::A.a.J(panel_load_info_4_2[11]), 2, true, ESCAPE_CHAR);
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 17)
                        {
                            _m_agval_1_4 = global::A.a.A(global::A.a.J(panel_load_info_4_2[4]), 2, true, ESCAPE_CHAR);
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 18)
                        {
                            _m_agval_1_4 = global::A.a.A(global::A.a.J(panel_load_info_4_2[12]), 2, true, ESCAPE_CHAR);
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 19)
                        {
                            _m_agval_1_4 = SUMMARY_LOAD_CLASS;
                        }
                        else if (middle_circuits_order_2_3[i] == header_count + 20)
                        {
                            _m_agval_1_4 = asa.auj.rJ();
                            Autodesk.Revit.DB.Parameter param_2 = null;
                            if (cir2_3 != null)
                            {
                                param_2 = cir2_3.LookupParameter(asa.auj.abT());
                            }
                            if (param_2 is not null && param_2.HasValue && param_2.StorageType == Autodesk.Revit.DB.StorageType.String && param_2.AsString().ToUpper().Contains(asa.auj.alH()))
                            {
                                _m_agval_1_4 = param_2.AsString().Substring(param_2.AsString().ToUpper().IndexOf(asa.auj.alH()) + 6, 1);
                            }
                        }
                        // The same zero-blanking test as the circuit cells, applied to the panel
                        // value only; the total text is not blanked.
                        if (_m_agval_1_4.Length > 0 && _m_agval_1_4.Trim()[0] == '0' && global::A.a.A(_m_agval_1_4.Trim()[_m_agval_1_4.Trim().Length - 1]) && global::A.a.J(_m_agval_1_4.Trim()) == 0)
                        {
                            _m_agval_1_4 = asa.auj.F();
                        }
                        cell_con_2 = cell_con_2 + sml_stv_val_1_4.Replace(_2x_, asa.auj.Cs()) + _2x_;
                        _2xo = _2xo + _m_agval_1_4.Replace(_2x_, asa.auj.Cs()) + _2x_;
                    }
                }
                // The totals line comes before the panel-values line.
                lst_obj_row.Add(cell_con_2);
                lst_obj_row.Add(_2xo);
                // Revit schedule branch. The name starts as alc() plus the panel name and goes
                // through a.A with 20 as last argument; a null result ends the method silently, a
                // blank one shows a message first. The result then goes through a.A again and gets
                // adw() appended.
                if (!exportToFile)
                {
                    string schedule_name = asa.auj.alc() + panel_name;
                    schedule_name = global::A.a.A(asa.auj.ali(), (string)null, asa.auj.ahY(), schedule_name, 20);
                    if (schedule_name == null || schedule_name.Trim() == asa.auj.F())
                    {
                        if (schedule_name != null)
                        {
                            Autodesk.Revit.UI.TaskDialog.Show(asa.auj.iz(), asa.auj.ahy());
                        }
                        return;
                    }
                    schedule_name = global::A.a.A(schedule_name) + asa.auj.adw();
                    // An existing panel schedule view whose name matches, ignoring case, is
                    // deleted in its own transaction before the new one is made.
                    Autodesk.Revit.DB.ViewSchedule schedule = new Autodesk.Revit.DB.FilteredElementCollector(Doc).OfClass(typeof(Autodesk.Revit.DB.ViewSchedule)).Cast<Autodesk.Revit.DB.ViewSchedule>().FirstOrDefault(ex_fkn => ex_fkn.Name.ToUpper() == schedule_name.ToUpper() && ex_fkn.ViewType == Autodesk.Revit.DB.ViewType.PanelSchedule);
                    if (schedule is not null)
                    {
                        using (Autodesk.Revit.DB.Transaction transaction_1 = new Autodesk.Revit.DB.Transaction(Doc, asa.auj.adX()))
                        {
                            transaction_1.Start();
                            Doc.Delete(schedule.Id);
                            transaction_1.Commit();
                        }
                    }
                    List<int> ListFilled_1_2 = new List<int>();
                    List<List<string>> PopulatedRows_2_3 = new List<List<string>>();
                    string schedule_template = asa.auj.alJ();
                    List<double> lst_widths = new List<double>();
                    // Each line is split on CP(), the same delimiter as _2x_; a blank last piece,
                    // if the split yields one, is dropped.
                    for (int i = 0; i < lst_obj_row.Count; i++)
                    {
                        List<string> spl = global::A.a.bdn(lst_obj_row[i], asa.auj.CP());
                        if (spl.Count > 1 && spl[spl.Count - 1].Trim().Equals(asa.auj.F()))
                            spl.RemoveAt(spl.Count - 1);
                        PopulatedRows_2_3.Add(spl);
                        // For measuring only, the first header line is copied and each label
                        // followed by empty cells is replaced in all its cells by BQ() repeated to
                        // the label's a.e shared across the span, rounded up when the fraction is
                        // above 0.3. Example: 10 over 3 cells is 3.33 giving 4; over 4 cells 2.5
                        // gives 3; over 5 cells 2 stays 2. PopulatedRows_2_3 keeps the original
                        // texts.
                        if (i == 2)
                        {
                            spl = new List<string>(spl);
                            int x = -1;
                            while (x < spl.Count - 2)
                            {
                                x++;
                                if (spl[x] == asa.auj.F())
                                    continue;
                                if (spl[x + 1] != asa.auj.F())
                                    continue;
                                int fin_1 = x + 1;
                                while (fin_1 < spl.Count - 1 && spl[fin_1 + 1] == asa.auj.F())
                                {
                                    fin_1++;
                                }
                                double max_col_size_1 = (double)global::A.a.e(spl[x]) / (fin_1 - x + 1);
                                if (max_col_size_1 - System.Math.Truncate(max_col_size_1) > .3)
                                {
                                    max_col_size_1 = System.Math.Truncate(max_col_size_1) + 1;
                                }
                                else
                                    max_col_size_1 = System.Math.Truncate(max_col_size_1);
                                string after_distribu = asa.auj.F();
                                while (after_distribu.Length < max_col_size_1)
                                {
                                    after_distribu = after_distribu + asa.auj.BQ();
                                }
                                while (x <= fin_1)
                                {
                                    spl[x] = after_distribu;
                                    x++;
                                }
                            }
                        }
                        // Each column width is the largest a.e of its cells over all lines,
                        // rounded up when the fraction is above 0.1: 7.05 stays 7, 7.2 becomes 8.
                        for (int j = 0; j < spl.Count; j++)
                        {
                            double MAX_FONT_BIGGEST_PHRASE = global::A.a.e(spl[j]);
                            if (MAX_FONT_BIGGEST_PHRASE - System.Math.Truncate(MAX_FONT_BIGGEST_PHRASE) > .1)
                            {
                                MAX_FONT_BIGGEST_PHRASE = System.Math.Truncate(MAX_FONT_BIGGEST_PHRASE) + 1;
                            }
                            else
                                MAX_FONT_BIGGEST_PHRASE = System.Math.Truncate(MAX_FONT_BIGGEST_PHRASE);
                            while (lst_widths.Count <= j)
                            {
                                lst_widths.Add(0);
                            }
                            lst_widths[j] = System.Math.Max(lst_widths[j], MAX_FONT_BIGGEST_PHRASE);
                        }
                    }
                    // The summed widths pick the template: above 200 alj(), above 175 alK(), above
                    // 150 alk(), otherwise alJ(). Example: a total of 180 picks alK().
                    double fixed_width = 0;
                    foreach (double dd in lst_widths)
                    {
                        fixed_width += dd;
                    }
                    if (fixed_width > 200)
                    {
                        schedule_template = asa.auj.alj();
                    }
                    else if (fixed_width > 175)
                    {
                        schedule_template = asa.auj.alK();
                    }
                    else if (fixed_width > 150)
                    {
                        schedule_template = asa.auj.alk();
                    }
                    // a.A receives wa() plus the template name; the schedule is then looked up
                    // again by the same case-insensitive name, and if it is not found a message is
                    // shown and the method ends.
                    global::A.a.A(new List<string> { asa.auj.wa() + schedule_template }, false, false, (Autodesk.Revit.DB.Transaction)null, false, false);
                    schedule = new Autodesk.Revit.DB.FilteredElementCollector(Doc).OfClass(typeof(Autodesk.Revit.DB.ViewSchedule)).Cast<Autodesk.Revit.DB.ViewSchedule>().FirstOrDefault(ex_fkn => ex_fkn.Name.ToUpper() == schedule_name.ToUpper() && ex_fkn.ViewType == Autodesk.Revit.DB.ViewType.PanelSchedule);
                    if (schedule == null)
                    {
                        Autodesk.Revit.UI.TaskDialog.Show(asa.auj.Bw(), asa.auj.adY());
                        return;
                    }
                    if (schedule.Name.ToUpper() != schedule_name.ToUpper())
                    {
                        using (Autodesk.Revit.DB.Transaction transaction_1 = new Autodesk.Revit.DB.Transaction(Doc, asa.auj.ady()))
                        {
                            transaction_1.Start();
                            schedule.Name = schedule_name;
                            transaction_1.Commit();
                        }
                    }
                    // All table edits run in one transaction, which is committed even when the
                    // header has no columns and only a message is shown.
                    using (Autodesk.Revit.DB.Transaction t_1_1 = new Autodesk.Revit.DB.Transaction(Doc, asa.auj.aBg()))
                    {
                        t_1_1.Start();
                        Autodesk.Revit.DB.TableData MyTD_1 = schedule.GetTableData();
                        Autodesk.Revit.DB.TableSectionData MyBody_1 = MyTD_1.GetSectionData(Autodesk.Revit.DB.SectionType.Header);
                        if (MyBody_1.NumberOfColumns > 0)
                        {
                            // PctConv is column 0's header width in pixels divided by a.bdn of
                            // adO(); below it turns a.bdn results and the constant 5 into pixel
                            // widths. The body section is used only to widen its column 0 by the
                            // same pixels the header gains, with failures ignored.
                            double PctConv = MyBody_1.GetColumnWidthInPixels(0) / global::A.a.bdn(asa.auj.adO(), true);
                            Autodesk.Revit.DB.TableSectionData t_as_1 = MyTD_1.GetSectionData(Autodesk.Revit.DB.SectionType.Body);
                            // An empty header gets a first row so row 0 can be written.
                            if (0 >= MyBody_1.NumberOfRows)
                                MyBody_1.InsertRow(0);
                            int numbSTabCML = 0;
                            // numbSTabCML becomes the largest cell count over all lines, title
                            // through summaries.
                            for (int kk_k = 0; kk_k < PopulatedRows_2_3.Count; kk_k++)
                            {
                                numbSTabCML = System.Math.Max(numbSTabCML, PopulatedRows_2_3[kk_k].Count);
                            }
                            // Columns beyond the widest output row are removed from the template.
                            // A removal failure is swallowed and ends the removal.
                            while (numbSTabCML < MyBody_1.NumberOfColumns)
                            {
                                try
                                {
                                    MyBody_1.RemoveColumn(numbSTabCML);
                                }
                                catch
                                {
                                    break;
                                }
                            }
                            // Rows 0 and 1 hold the title and panel name, each merged across all
                            // columns; the same bold, centred, middle-aligned style object is
                            // applied to both.
                            MyBody_1.SetCellText(0, 0, PopulatedRows_2_3[0][0]);
                            MyBody_1.SetCellText(1, 0, PopulatedRows_2_3[1][0]);
                            MyBody_1.MergeCells(new Autodesk.Revit.DB.TableMergedCell(0, 0, 0, MyBody_1.NumberOfColumns - 1));
                            MyBody_1.MergeCells(new Autodesk.Revit.DB.TableMergedCell(1, 0, 1, MyBody_1.NumberOfColumns - 1));
                            Autodesk.Revit.DB.TableCellStyle bodyCELLS_1 = MyBody_1.GetTableCellStyle(0, 0);
                            bodyCELLS_1.IsFontBold = true;
                            bodyCELLS_1.FontHorizontalAlignment = Autodesk.Revit.DB.HorizontalAlignmentStyle.Center;
                            bodyCELLS_1.FontVerticalAlignment = Autodesk.Revit.DB.VerticalAlignmentStyle.Middle;
                            MyBody_1.SetCellStyle(0, 0, bodyCELLS_1);
                            MyBody_1.SetCellStyle(1, 0, bodyCELLS_1);
                            // From here numbSTabCML tracks the actual column count and grows as
                            // columns are inserted.
                            numbSTabCML = MyBody_1.NumberOfColumns;
                            for (int jdk = 2; jdk < PopulatedRows_2_3.Count; jdk++)
                            {
                                List<string> k2_k = PopulatedRows_2_3[jdk];
                                if (k2_k == null || k2_k.Count == 0)
                                    continue;
                                while (k2_k.Count < 2)
                                {
                                    k2_k.Add(asa.auj.F());
                                }
                                // Rows are added as needed; rows after 3 copy the height of row 3,
                                // and rows after 4 also copy each column's style from the row
                                // above, so new circuit rows take the look of the rows before
                                // them.
                                if (jdk >= MyBody_1.NumberOfRows)
                                {
                                    MyBody_1.InsertRow(jdk);
                                    if (jdk > 3)
                                    {
                                        for (int mma = 0; mma < numbSTabCML; mma++)
                                        {
                                            double rowHgt_C_k = MyBody_1.GetRowHeight(3);
                                            MyBody_1.SetRowHeight(jdk, rowHgt_C_k);
                                            if (jdk > 4)
                                            {
                                                Autodesk.Revit.DB.TableCellStyle MyTable1 = MyBody_1.GetTableCellStyle(jdk - 1, mma);
                                                if (MyTable1 is not null)
                                                {
                                                    MyBody_1.SetCellStyle(jdk, mma, MyTable1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // A line with more cells than columns adds columns at the right
                                // one at a time: each is PctConv * 5 pixels wide, copies the style
                                // of its left neighbour in this row, widens body column 0 by the
                                // same amount, and the title and name merges are extended to
                                // include it.
                                int complex_width = System.Convert.ToInt32(PctConv * 5);
                                while (k2_k.Count > numbSTabCML)
                                {
                                    int add_k2_k = numbSTabCML;
                                    try
                                    {
                                        t_as_1.SetColumnWidthInPixels(0, t_as_1.GetColumnWidthInPixels(0) + complex_width);
                                    }
                                    catch
                                    {
                                    }
                                    MyBody_1.InsertColumn(add_k2_k);
                                    numbSTabCML = numbSTabCML + 1;
                                    MyBody_1.SetColumnWidthInPixels(add_k2_k, complex_width);
                                    bodyCELLS_1 = MyBody_1.GetTableCellStyle(jdk, add_k2_k - 1);
                                    MyBody_1.SetCellStyle(jdk, add_k2_k, bodyCELLS_1);
                                    MyBody_1.MergeCells(new Autodesk.Revit.DB.TableMergedCell(0, 0, 0, add_k2_k));
                                    MyBody_1.MergeCells(new Autodesk.Revit.DB.TableMergedCell(1, 0, 1, add_k2_k));
                                }
                                // A cell's text loses its first character when it starts with
                                // DJ(). Cells on rows 2 and 3 and in column 0 are set bold and
                                // centred where overriding is allowed.
                                for (int n = 0; n < k2_k.Count; n++)
                                {
                                    string String_NN = k2_k[n];
                                    if (String_NN.StartsWith(asa.auj.DJ()))
                                    {
                                        String_NN = String_NN.Substring(1);
                                    }
                                    MyBody_1.SetCellText(jdk, n, String_NN);
                                    if (jdk < 4 || n == 0)
                                    {
                                        bodyCELLS_1 = MyBody_1.GetTableCellStyle(jdk, n);
                                        bodyCELLS_1.IsFontBold = true;
                                        bodyCELLS_1.FontHorizontalAlignment = Autodesk.Revit.DB.HorizontalAlignmentStyle.Center;
                                        bodyCELLS_1.FontVerticalAlignment = Autodesk.Revit.DB.VerticalAlignmentStyle.Middle;
                                        if (MyBody_1.AllowOverrideCellStyle(jdk, n))
                                        {
                                            MyBody_1.SetCellStyle(jdk, n, bodyCELLS_1);
                                        }
                                    }
                                    // On the first header line each column's width is set from
                                    // content: num_big starts at 3 and takes the largest a.bdn of
                                    // the column's text on any line from row 2, where on row 2 a
                                    // label is divided by the number of cells it spans. Example: a
                                    // label measuring 12 spanning 3 cells counts as 4. The width
                                    // becomes num_big * PctConv pixels, body column 0 changes by
                                    // the same difference, and the cell merges with the one below
                                    // when that is blank.
                                    if (jdk == 2)
                                    {
                                        double num_big = 3;
                                        int jhj_big = MyBody_1.GetColumnWidthInPixels(n);
                                        for (int u = 2; u < PopulatedRows_2_3.Count; u++)
                                        {
                                            string String_Temp_2x = PopulatedRows_2_3[u][n];
                                            if (String_Temp_2x.StartsWith(asa.auj.DJ()))
                                            {
                                                String_Temp_2x = String_Temp_2x.Substring(1);
                                            }
                                            int far_far_1 = n;
                                            if (u == 2 && !String_Temp_2x.Equals(asa.auj.F()))
                                            {
                                                while (far_far_1 < PopulatedRows_2_3[u].Count - 1 && PopulatedRows_2_3[u][far_far_1 + 1].Trim().Equals(asa.auj.F()))
                                                {
                                                    far_far_1++;
                                                }
                                            }
                                            if (n < PopulatedRows_2_3[u].Count)
                                            {
                                                num_big = System.Math.Max(num_big, global::A.a.bdn(String_Temp_2x, false) / (1 + (far_far_1 - n)));
                                            }
                                        }
                                        int int_CS = System.Convert.ToInt32(num_big * PctConv);
                                        int DIFF = int_CS - jhj_big;
                                        try
                                        {
                                            t_as_1.SetColumnWidthInPixels(0, t_as_1.GetColumnWidthInPixels(0) + DIFF);
                                        }
                                        catch
                                        {
                                        }
                                        MyBody_1.SetColumnWidthInPixels(n, int_CS);
                                        if (jdk < PopulatedRows_2_3.Count - 1 && PopulatedRows_2_3[jdk + 1][n].Trim().Equals(asa.auj.F()))
                                        {
                                            MyBody_1.MergeCells(new Autodesk.Revit.DB.TableMergedCell(jdk, n, jdk + 1, n));
                                        }
                                    }
                                    // A blank cell on row 2 is merged with the nearest non-blank
                                    // cell to its left, and each column passed through is recorded
                                    // in ListFilled_1_2. Example: cells A, blank, blank: the first
                                    // blank records 1 and 0 and merges 0 to 1, the second records
                                    // 2 and merges 0 to 2.
                                    if (jdk == 2 && String_NN.Trim().Equals(asa.auj.F()))
                                    {
                                        int bestIndex = n;
                                        if (!ListFilled_1_2.Contains(bestIndex))
                                        {
                                            ListFilled_1_2.Add(bestIndex);
                                        }
                                        while (bestIndex > 0 && k2_k[bestIndex].Trim().Equals(asa.auj.F()))
                                        {
                                            bestIndex = bestIndex - 1;
                                            if (!ListFilled_1_2.Contains(bestIndex))
                                            {
                                                ListFilled_1_2.Add(bestIndex);
                                            }
                                        }
                                        MyBody_1.MergeCells(new Autodesk.Revit.DB.TableMergedCell(jdk, bestIndex, jdk, n));
                                    }
                                    // On row 3, columns not recorded have their top border line
                                    // style set to InvalidElementId where overriding is allowed,
                                    // removing the line between their two header cells.
                                    if (jdk == 3 && !ListFilled_1_2.Contains(n))
                                    {
                                        bodyCELLS_1 = MyBody_1.GetTableCellStyle(jdk, n);
                                        bodyCELLS_1.BorderTopLineStyle = Autodesk.Revit.DB.ElementId.InvalidElementId;
                                        if (MyBody_1.AllowOverrideCellStyle(jdk, n))
                                        {
                                            MyBody_1.SetCellStyle(jdk, n, bodyCELLS_1);
                                        }
                                    }
                                }
                            }
                            // A footer row is added only when value1 is not blank. It copies row
                            // 3's height and row 0's cell styles; its text is alL(), the true and
                            // apparent panel loads each wrapped by No() and all() or alM(), SY(),
                            // then alm() with value1 and value2, merged across all columns.
                            int num = PopulatedRows_2_3.Count;
                            if (!value1.Trim().Equals(asa.auj.F()))
                            {
                                if (num >= MyBody_1.NumberOfRows)
                                {
                                    MyBody_1.InsertRow(num);
                                    for (int u = 0; u < numbSTabCML; u++)
                                    {
                                        double rowHgt_C_2 = MyBody_1.GetRowHeight(3);
                                        MyBody_1.SetRowHeight(num, rowHgt_C_2);
                                        Autodesk.Revit.DB.TableCellStyle MyTable_2 = MyBody_1.GetTableCellStyle(0, u);
                                        if (MyTable_2 is not null)
                                        {
                                            MyBody_1.SetCellStyle(num, u, MyTable_2);
                                        }
                                    }
                                }
                                string value_ab = asa.auj.F();
                                if (!Vol_sm_1_1.Trim().Equals(asa.auj.F()) || !power_sma_2_2.Trim().Equals(asa.auj.F()))
                                {
                                    value_ab = asa.auj.alL();
                                    if (!power_sma_2_2.Trim().Equals(asa.auj.F()))
                                    {
                                        value_ab = value_ab + asa.auj.No() + power_sma_2_2 + asa.auj.all();
                                    }
                                    if (!Vol_sm_1_1.Trim().Equals(asa.auj.F()))
                                    {
                                        value_ab = value_ab + asa.auj.No() + Vol_sm_1_1 + asa.auj.alM();
                                    }
                                    value_ab = value_ab + asa.auj.SY();
                                }
                                value_ab = value_ab + asa.auj.alm() + value1;
                                if (!value2.Trim().Equals(asa.auj.F()))
                                {
                                    value_ab = value_ab + asa.auj.No() + value2 + asa.auj.alM();
                                }
                                MyBody_1.SetCellText(num, 0, value_ab);
                                MyBody_1.MergeCells(new Autodesk.Revit.DB.TableMergedCell(num, 0, num, MyBody_1.NumberOfColumns - 1));
                                num = num + 1;
                            }
                            // Template rows left below the written content are removed. A removal
                            // failure is swallowed and ends the removal.
                            while (num < MyBody_1.NumberOfRows)
                            {
                                try
                                {
                                    MyBody_1.RemoveRow(num);
                                }
                                catch
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Reached when the header section has no columns, so nothing was
                            // written into the table.
                            Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ak(), asa.auj.adZ());
                        }
                        t_1_1.Commit();
                    }
                }
                else
                {
                    // Text output adds the footer text whether or not value1 is blank, followed by
                    // an F() line.
                    string value_ab = asa.auj.F();
                    if (!Vol_sm_1_1.Trim().Equals(asa.auj.F()) || !power_sma_2_2.Trim().Equals(asa.auj.F()))
                    {
                        value_ab = asa.auj.alL();
                        if (!power_sma_2_2.Trim().Equals(asa.auj.F()))
                        {
                            value_ab = value_ab + asa.auj.No() + power_sma_2_2 + asa.auj.all();
                        }
                        if (!Vol_sm_1_1.Trim().Equals(asa.auj.F()))
                        {
                            value_ab = value_ab + asa.auj.No() + Vol_sm_1_1 + asa.auj.alM();
                        }
                        value_ab = value_ab + asa.auj.SY();
                    }
                    value_ab = value_ab + asa.auj.alm() + value1;
                    if (!value2.Trim().Equals(asa.auj.F()))
                    {
                        value_ab = value_ab + asa.auj.No() + value2 + asa.auj.alM();
                    }
                    lst_obj_row.Add(value_ab);
                    lst_obj_row.Add(asa.auj.F());
                    // With separate files, each panel's path is the chosen path without its
                    // extension plus aF() and the panel name; a repeated path gets Wf(), a counter
                    // and Cc() before the extension. Example: two panels with the same display
                    // name give the plain path, then the one with counter 1. The path is put first
                    // in the panel's lines.
                    if (separate_files)
                    {
                        string custo = displayorder1Save.Substring(0, displayorder1Save.Length - m_b_s_1_1.Length) + asa.auj.aF() + panel_name;
                        int suffix_index = 0;
                        while (saved_names.Contains(custo + (suffix_index == 0 ? asa.auj.F() : asa.auj.Wf() + suffix_index.ToString() + asa.auj.Cc()) + m_b_s_1_1))
                        {
                            suffix_index++;
                        }
                        custo = custo + (suffix_index == 0 ? asa.auj.F() : asa.auj.Wf() + suffix_index.ToString() + asa.auj.Cc()) + m_b_s_1_1;
                        saved_names.Add(custo);
                        lst_obj_row.Insert(0, custo);
                        PanelSchedulesToSave_1.Add(lst_obj_row);
                    }
                    else if (PanelSchedulesToSave_1.Count == 0)
                    {
                        lst_obj_row.Insert(0, displayorder1Save);
                        PanelSchedulesToSave_1.Add(lst_obj_row);
                    }
                    else
                    {
                        PanelSchedulesToSave_1[0].AddRange(lst_obj_row);
                    }
                }
            }
            // Each entry's first string is taken off as its path; the remaining lines go to a.A
            // with vQ(), then the path goes to a.b with alN().
            if (exportToFile)
            {
                foreach (List<string> data in PanelSchedulesToSave_1)
                {
                    displayorder1Save = data[0];
                    data.RemoveAt(0);
                    global::A.a.A(displayorder1Save, asa.auj.vQ(), data, -1, true, false);
                    global::A.a.b(displayorder1Save, asa.auj.alN());
                }
            }
        }
    }
}
