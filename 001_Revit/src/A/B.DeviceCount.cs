/*
 * Counts electrical items in the active Revit document and reports the totals either to a text
 * file or into the header rows of a schedule view. A second method builds a dictionary of string
 * rows read from files in a folder. The counting method first builds an element list: either whole
 * categories, or one equipment with its circuits and feeder. Each element is then read through
 * several parameter groups, whose values form keys with summed counts. The sorted keys become
 * separator-joined lines, the first a title and the second a column heading, and both outputs use
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using A;
using Autodesk.Revit.DB.Electrical;
using Revit.SDK.Samples.DALVAVAN.CS.Views;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{	
    internal partial class B
	{
        /// <summary>
        /// When element is a valid object, the run is scoped to it. Otherwise the value returned by
        /// a.A for the title and message picks the mode. toFile selects that title and message
        /// text, and at the end decides whether lines go to a file or into a schedule header.
        /// </summary>
        public static void A(Element element, bool toFile)
        {
            Document doc = V.Doc.Document;

            // num is the mode: 1 counts every element of the category list, and 4 counts one
            // equipment and its circuits. The value -1 lasts only until one of the branches below
            // sets it.
            int num = -1;
            // list stays null if no mode fills it, which the empty check after the mode branches
            // catches.
            List<ElementId> list = null;
            if (element != null && element.IsValidObject)
            {
                num = 4;
            }
            else
            {
                string title = asa.auj.aIA();
                string message = asa.auj.aIa();
                // toFile only swaps the title and message strings passed on; the result is handled
                // the same way either way.
                if (toFile)
                {
                    title = asa.auj.aIB();
                    message = asa.auj.aIb();
                }
                num = global::A.a.A(title, message, asa.auj.F(), asa.auj.aHR(), asa.auj.aIC(), null, null);
                // Any result outside 1..2, for example 0 or -1, ends the method with nothing
                // counted. A result of 2 is remapped to 4, so both entry paths share the
                // single-equipment value.
                if (num < 1 || num > 2)
                {
                    return;
                }
                if (num == 2)
                {
                    num = 4;
                }
            }

            // Only these two categories are used in whole-category mode. text defaults to F() and
            // is replaced by the equipment-derived text in mode 4, where it later goes into the
            // scope title.
            List<BuiltInCategory> list2 = new List<BuiltInCategory> { BuiltInCategory.OST_ElectricalEquipment, BuiltInCategory.OST_ElectricalCircuit };
            string text = asa.auj.F();
            if (num == 1)
            {
                list = global::A.a.bdn(list2).ToList();
            }
            else if (num == 4)
            {
                // In mode 4 with no usable element, the equipment is chosen by name. The name keys
                // pass through a.A, an index is obtained, and an index outside 0..Count-1 (such as
                // -1) cancels the run.
                Element equipment = element;
                if (equipment == null || !equipment.IsValidObject)
                {
                    Dictionary<string, Element> equipmentByName = global::A.a.bdn();
                    if (equipmentByName == null || equipmentByName.Count == 0)
                    {
                        TaskDialog.Show(asa.auj.ak(), asa.auj.aHs());
                        return;
                    }
                    List<string> names = equipmentByName.Keys.ToList();
                    names = global::A.a.A(names);
                    int choice = global::A.a.A(asa.auj.aHT(), names);
                    if (choice < 0 || choice >= names.Count)
                    {
                        return;
                    }
                    equipment = equipmentByName[names[choice]];
                }
                // element is reassigned so that the later fed-from checks and the panel row lookup
                // work against the chosen equipment, not the null or invalid argument.
                element = equipment;
                text = global::A.a.A(equipment, true, false, asa.auj.F());
                // The list starts with the equipment itself, then each ElectricalSystem from
                // a.A(equipment), then the system from a.N when valid. An equipment with no
                // circuits still yields a one-item list.
                list = new List<ElementId> { equipment.Id };
                foreach (ElectricalSystem circuit in global::A.a.A(equipment))
                {
                    list.Add(circuit.Id);
                }
                ElectricalSystem feeder = global::A.a.N(equipment);
                if (feeder != null && feeder.IsValidObject)
                {
                    list.Add(feeder.Id);
                }
            }

            // This covers mode 1 yielding no ids and any path that left list null.
            if (list == null || list.Count == 0)
            {
                TaskDialog.Show(asa.auj.ak(), asa.auj.aIc());
                return;
            }

            // The first row from a.A(element, true, null) is dropped before the remaining rows are
            // searched for circuit names. In mode 1, element is null or invalid at this point.
            List<List<string>> panelRows = global::A.a.A(element, true, null);
            if (panelRows != null && panelRows.Count > 0)
            {
                panelRows.RemoveAt(0);
            }

            // counts holds the running total per key, and keys keeps each key once in first-seen
            // order until sorted. found records that at least one parameter group matched.
            Dictionary<string, int> counts = new Dictionary<string, int>();
            List<string> keys = new List<string>();
            bool found = false;
            // includeDemolished has three states: -1 means not yet asked, 1 keeps demolished items
            // and 0 skips them. The question is put only at the first demolished item, and its
            // answer is reused for the rest of the loop.
            int includeDemolished = -1;

            // Repeated keys are summed: AddCount(k,2) followed by AddCount(k,3) leaves counts[k]
            // at 5, with k listed once in keys.
            void AddCount(string key, int count)
            {
                if (counts.ContainsKey(key))
                {
                    counts[key] += count;
                }
                else
                {
                    counts.Add(key, count);
                    keys.Add(key);
                }
            }

            foreach (ElementId id in list)
            {
                Element item = doc.GetElement(id);
                // Ids that resolve to null or invalid elements are skipped. Spare circuits are
                // skipped entirely and add no count.
                if (item == null || !item.IsValidObject)
                {
                    continue;
                }
                ElectricalSystem system = item as ElectricalSystem;
                if (system != null && system.IsValidObject && system.CircuitType == CircuitType.Spare)
                {
                    continue;
                }

                // For a circuit with a valid base equipment, the phase check runs on that
                // equipment rather than on the circuit. baseEquipment stays null for non-circuits
                // and for circuits without one.
                Element source = item;
                Element baseEquipment = null;
                if (system != null && system.IsValidObject && system.BaseEquipment != null && system.BaseEquipment.IsValidObject)
                {
                    source = system.BaseEquipment;
                    baseEquipment = source;
                }

                // fedFromSelected marks a circuit whose base equipment is the chosen element, and
                // it is never true in mode 1. If the circuit name appears in any remaining panel
                // row the flag is cleared, so that circuit goes on to the later parameter groups.
                bool fedFromSelected = num != 1 && element != null && element.IsValidObject && system != null && system.IsValidObject && system.BaseEquipment != null && system.BaseEquipment.Id.Equals(element.Id);
                if (fedFromSelected && panelRows != null && panelRows.Count > 0)
                {
                    foreach (List<string> row in panelRows)
                    {
                        if (row != null && row.Contains(system.Name))
                        {
                            fedFromSelected = false;
                            break;
                        }
                    }
                }

                // An item counts as demolished when its source has phases and a demolished phase
                // set. An a.A result of 2 maps to 1 (keep), and any other value maps to 0 (skip).
                bool demolished = source != null && source.HasPhases() && source.DemolishedPhaseId != ElementId.InvalidElementId;
                if (includeDemolished < 0 && demolished)
                {
                    includeDemolished = global::A.a.A(asa.auj.aHZ(), null, asa.auj.aID(), asa.auj.aId(), asa.auj.aIE(), null, null) == 2 ? 1 : 0;
                }
                if (includeDemolished == 0 && demolished)
                {
                    continue;
                }

                // In the first group, three string parameters and an integer count must all be
                // present, with param1 non-blank and the count above zero. The key joins param1,
                // param3 and param2 with the ap() and aIe() strings.
                Parameter param1 = item.LookupParameter(asa.auj.abT());
                Parameter param2 = item.LookupParameter(asa.auj.rI());
                Parameter param3 = item.LookupParameter(asa.auj.abt());
                Parameter countParam = item.LookupParameter(asa.auj.abv());
                if (param1 != null && param1.HasValue && param1.AsString().Trim().Length > 0 && param2 != null && param2.HasValue && param3 != null && param3.HasValue && countParam != null && countParam.HasValue && countParam.AsInteger() > 0)
                {
                    found = true;
                    int count = countParam.AsInteger();
                    // A count of 1 becomes 2 when the circuit has base equipment and its single
                    // connected element is electrical equipment. An exception while reading that
                    // element leaves the count unchanged.
                    if (count == 1 && baseEquipment != null && baseEquipment.IsValidObject && system != null && system.IsValidObject && system.Elements.Size == 1)
                    {
                        try
                        {
                            Element connected = system.Elements.Cast<Element>().ElementAt(0);
                            if (connected != null && connected.IsValidObject && connected.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                            {
                                count++;
                            }
                        }
                        catch
                        {
                        }
                    }
                    AddCount(param1.AsString() + asa.auj.ap() + param3.AsString() + asa.auj.aIe() + param2.AsString(), count);
                }

                // Circuits fed from the chosen element stop after the first group, so none of the
                // remaining groups add to them.
                if (fedFromSelected)
                {
                    continue;
                }

                // The second group adds a fixed 1 per item, using the same key layout as the first
                // group.
                param1 = item.LookupParameter(asa.auj.abu());
                param2 = item.LookupParameter(asa.auj.abU());
                param3 = item.LookupParameter(asa.auj.abV());
                if (param1 != null && param1.HasValue && param1.AsString().Trim().Length > 0 && param2 != null && param2.HasValue && param3 != null && param3.HasValue)
                {
                    found = true;
                    AddCount(param1.AsString() + asa.auj.ap() + param3.AsString() + asa.auj.aIe() + param2.AsString(), 1);
                }

                // feedsPanel starts true only for a circuit with exactly one connected element,
                // and is reset before the check. It becomes true again only when that element is
                // electrical equipment whose a.C result has at least five entries with the first
                // equal to ab(). Any exception leaves it false.
                bool feedsPanel = system != null && system.IsValidObject && system.Elements.Size == 1;
                if (feedsPanel)
                {
                    try
                    {
                        feedsPanel = false;
                        Element connected = system.Elements.Cast<Element>().ElementAt(0);
                        if (connected != null && connected.IsValidObject && connected.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                        {
                            List<string> info = global::A.a.C(connected);
                            if (info != null && info.Count >= 5 && info[0].Equals(asa.auj.ab()))
                            {
                                feedsPanel = true;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // An electrical equipment item can also pass the same a.C test itself. Items that
                // pass neither test skip the last three groups.
                if (!feedsPanel && item != null && item.IsValidObject && item.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                {
                    List<string> info = global::A.a.C(item);
                    if (info != null && info.Count >= 5 && info[0].Equals(asa.auj.ab()))
                    {
                        feedsPanel = true;
                    }
                }

                if (!feedsPanel)
                {
                    continue;
                }

                // In the third group, the count is parsed from a string with a.j and must be above
                // zero. The key uses aF() and aIF() as separators instead of those of the first
                // two groups.
                param1 = item.LookupParameter(asa.auj.abz());
                param2 = item.LookupParameter(asa.auj.aby());
                param3 = item.LookupParameter(asa.auj.abZ());
                countParam = item.LookupParameter(asa.auj.aCA());
                if (param1 != null && param1.HasValue && param1.AsString().Trim().Length > 0 && param2 != null && param2.HasValue && param3 != null && param3.HasValue && countParam != null && countParam.HasValue && global::A.a.j(countParam.AsString()) > 0)
                {
                    found = true;
                    AddCount(param1.AsString() + asa.auj.aF() + param3.AsString() + asa.auj.aIF() + param2.AsString(), global::A.a.j(countParam.AsString()));
                }

                // This reuses param1..param3 from the third group with a second count parameter
                // and aIf() as separator, so one item can add to two keys.
                countParam = item.LookupParameter(asa.auj.aCa());
                if (param1 != null && param1.HasValue && param2 != null && param2.HasValue && param3 != null && param3.HasValue && countParam != null && countParam.HasValue && global::A.a.j(countParam.AsString()) > 0)
                {
                    found = true;
                    AddCount(param1.AsString() + asa.auj.aF() + param3.AsString() + asa.auj.aIf() + param2.AsString(), global::A.a.j(countParam.AsString()));
                }

                // The fifth group builds a two-part key from param1 and param2 joined by aIG(),
                // with the count parsed from param3.
                param1 = item.LookupParameter(asa.auj.acC());
                param2 = item.LookupParameter(asa.auj.acD());
                param3 = item.LookupParameter(asa.auj.acc());
                if (param1 != null && param1.HasValue && param1.AsString().Trim().Length > 0 && param2 != null && param2.HasValue && param3 != null && param3.HasValue && global::A.a.j(param3.AsString()) > 0)
                {
                    found = true;
                    AddCount(param1.AsString() + asa.auj.aIG() + param2.AsString(), global::A.a.j(param3.AsString()));
                }
            }

            // When no group matched any item, nothing is written, and mode 4 and mode 1 each show
            // their own message.
            if (!found)
            {
                if (num == 4)
                {
                    TaskDialog.Show(asa.auj.ja(), asa.auj.aIg());
                    return;
                }
                TaskDialog.Show(asa.auj.ja(), asa.auj.aIH());
                return;
            }

            // Sorting makes the output order independent of the order in which items were visited.
            keys.Sort();
            // scope wraps the equipment text in mode 4 and is F() in mode 1. It goes into both the
            // default file name and the title line.
            string scope = num == 4 ? asa.auj.aDp() + text + asa.auj.Ce() : asa.auj.F();
            string fileName = global::A.a.A(asa.auj.aIh() + scope + asa.auj.adm());
            if (toFile)
            {
                FileSaveDialog dialog = new FileSaveDialog(asa.auj.aII());
                dialog.InitialFileName = fileName;
                dialog.Title = asa.auj.aIi();
                dialog.Show();
                // A null selected path ends the run before anything is written. Otherwise the
                // chosen model path is converted to a plain file path.
                if (dialog.GetSelectedModelPath() == null)
                {
                    return;
                }
                fileName = ModelPathUtils.ConvertModelPathToUserVisiblePath(dialog.GetSelectedModelPath());
            }

            // The file uses CP() between columns, while the schedule path uses ap(). That is the
            // same string the keys were built with, which lets the header loop split lines on it.
            string separator = toFile ? asa.auj.CP() : asa.auj.ap();
            global::A.a.D();
            List<string> lines = new List<string>();
            // lines[0] is the title and lines[1] the column heading. Each later line holds one
            // key's first two parts, then DJ() followed by its total.
            lines.Add(asa.auj.aIJ() + scope);
            lines.Add(asa.auj.aIj() + separator + asa.auj.aEX() + separator + asa.auj.aIK());
            foreach (string key in keys)
            {
                List<string> parts = global::A.a.bdn(key, asa.auj.ap());
                // A key that yields fewer than two parts is padded with F(), so parts[1] can be
                // read.
                if (parts.Count < 2)
                {
                    parts.Add(asa.auj.F());
                }
                lines.Add(parts[0] + separator + parts[1] + separator + asa.auj.DJ() + counts[key].ToString());
            }

            if (toFile)
            {
                // File output ends the method here; the schedule steps below run only when toFile
                // is false.
                global::A.a.A(fileName, asa.auj.adm(), lines, -1, true, false);
                global::A.a.b(fileName, asa.auj.ahX());
                return;
            }

            ato scheduleQuery = new ato();
            scheduleQuery.bgk = asa.auj.aIJ() + scope;
            // The schedule name starts as the title plus scope and is passed through a.A with 20
            // as the last argument. A null result ends the run silently, while a result that trims
            // to F() ends it with a message.
            scheduleQuery.bgk = global::A.a.A(asa.auj.aIJ(), null, asa.auj.ahY(), scheduleQuery.bgk, 20);
            if (scheduleQuery.bgk == null || scheduleQuery.bgk.Trim() == asa.auj.F())
            {
                if (scheduleQuery.bgk != null)
                {
                    TaskDialog.Show(asa.auj.iz(), asa.auj.ahy());
                }
                return;
            }
            scheduleQuery.bgk = global::A.a.A(scheduleQuery.bgk) + asa.auj.adw();

            // An existing schedule matched by the scheduleQuery.A filter is deleted in its own
            // transaction before a.A is called with the list holding aIk().
            ViewSchedule schedule = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(scheduleQuery.A);
            if (schedule != null)
            {
                using (Transaction transaction = new Transaction(doc, asa.auj.adX()))
                {
                    transaction.Start();
                    doc.Delete(schedule.Id);
                    transaction.Commit();
                }
            }

            global::A.a.A(new List<string> { asa.auj.aIk() }, false, false, null, false, false);
            // The schedule to fill is then found with the atk.bfo.B filter; if none matches, the
            // run stops with a message.
            schedule = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(atk.bfo.B);
            if (schedule == null)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.adY());
                return;
            }

            // Renaming is skipped when the names differ only in letter case.
            if (schedule.Name.ToUpper() != scheduleQuery.bgk.ToUpper())
            {
                using (Transaction transaction = new Transaction(doc, asa.auj.ady()))
                {
                    transaction.Start();
                    schedule.Name = scheduleQuery.bgk;
                    transaction.Commit();
                }
            }

            using (Transaction transaction = new Transaction(doc, asa.auj.aBg()))
            {
                transaction.Start();
                TableSectionData header = schedule.GetTableData().GetSectionData(SectionType.Header);
                // Only a header with exactly three columns is filled. Any other width leaves the
                // header as it is and shows a message, and the transaction is still committed.
                if (header.NumberOfColumns == 3)
                {
                    if (header.NumberOfRows <= 0)
                    {
                        // A header with no rows gets one, so that cell (0,0) exists for the title.
                        header.InsertRow(0);
                    }
                    header.SetCellText(0, 0, lines[0]);
                    // Header row r takes lines[r], split back at ap() and padded with F() to three
                    // cells. Rows that do not exist yet are inserted as needed.
                    for (int row = 1; row < lines.Count; row++)
                    {
                        List<string> cells = global::A.a.bdn(lines[row], asa.auj.ap());
                        if (cells == null)
                        {
                            continue;
                        }
                        while (cells.Count < 3)
                        {
                            cells.Add(asa.auj.F());
                        }
                        if (row >= header.NumberOfRows)
                        {
                            header.InsertRow(row);
                            // From row 3 on, each new row copies its height and per-cell style
                            // from the row above, so added data rows match the first data row.
                            // Rows 1 and 2 keep the inserted defaults.
                            if (row > 2)
                            {
                                for (int column = 0; column < header.NumberOfColumns; column++)
                                {
                                    double height = header.GetRowHeight(row - 1);
                                    header.SetRowHeight(row, height);
                                    TableCellStyle style = header.GetTableCellStyle(row - 1, column);
                                    if (style != null)
                                    {
                                        header.SetCellStyle(row, column, style);
                                    }
                                }
                            }
                        }
                        header.SetCellText(row, 0, cells[0]);
                        header.SetCellText(row, 1, cells[1]);
                        string countText = cells[2];
                        // The leading DJ() marker added when the lines were built is removed by
                        // dropping the first character, leaving only the total.
                        if (countText.StartsWith(asa.auj.DJ()))
                        {
                            countText = countText.Substring(1);
                        }
                        header.SetCellText(row, 2, countText);
                    }
                    // Rows left over beyond the line count are removed from the bottom up, so the
                    // indexes stay valid. A row that cannot be removed is left in place.
                    for (int row = header.NumberOfRows - 1; row >= lines.Count; row--)
                    {
                        try
                        {
                            header.RemoveRow(row);
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    TaskDialog.Show(asa.auj.ak(), asa.auj.adZ());
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns a dictionary that maps the first field of each row to its remaining five fields.
        /// It also holds one extra entry containing the ordered list of those keys.
        /// </summary>
        public static Dictionary<string, List<string>> a()
        {
            List<string> names = new List<string>();
            // The folder comes from a.C(true), or from a.B(true) when that is null.
            string folder = global::A.a.C(true);
            if (folder == null)
            {
                folder = global::A.a.B(true);
            }

            try
            {
                // File names of at least 14 characters keep the part from index 9, dropping 9
                // leading and 4 trailing characters, then upper-cased. For example, a 20-character
                // name yields characters 9 to 15. An exception leaves names holding whatever was
                // added before it.
                foreach (string path in Directory.GetFiles(folder, asa.auj.aIL()))
                {
                    string fileName = Path.GetFileName(path);
                    if (fileName.Length >= 14)
                    {
                        names.Add(fileName.Substring(9, fileName.Length - 13).ToUpper());
                    }
                }
            }
            catch
            {
            }

            // Walking backwards lets RemoveAt drop names whose a.g content is null or empty
            // without skipping the next entry.
            for (int i = names.Count - 1; i >= 0; i--)
            {
                List<string> content = global::A.a.g(asa.auj.aIl() + names[i] + asa.auj.YJ());
                if (content == null || content.Count == 0)
                {
                    names.RemoveAt(i);
                }
            }

            // The first entry of a.g(aIM()) is used only when its upper-cased form is one of the
            // remaining names. If nothing is selected, aIm() is used; otherwise aIN() is prefixed
            // to the selection.
            List<string> current = global::A.a.g(asa.auj.aIM());
            string selected = asa.auj.F();
            if (current != null && current.Count != 0 && names.Contains(current[0].ToUpper()))
            {
                selected = current[0];
            }
            if (selected == asa.auj.F())
            {
                selected = asa.auj.aIm();
            }
            else
            {
                selected = asa.auj.aIN() + selected;
            }

            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();

            // Null results, blank first fields and keys already present are skipped, so the first
            // row for a key wins. Rows with fewer than six fields are padded with F() before the
            // key field is removed, which leaves five values.
            void AddEntry(string line)
            {
                List<string> fields = global::A.a.bdn(line, null);
                if (fields == null || fields[0].Trim().Length == 0 || result.ContainsKey(fields[0]))
                {
                    return;
                }
                while (fields.Count < 6)
                {
                    fields.Add(asa.auj.F());
                }
                string entryKey = fields[0];
                fields.RemoveAt(0);
                result.Add(entryKey, fields);
            }

            List<string> rows = global::A.a.g(asa.auj.vM() + selected + asa.auj.YJ());
            if (rows != null)
            {
                foreach (string row in rows)
                {
                    AddEntry(row);
                }
            }

            // The built-in defaults are added only when the selected source gave no usable rows.
            if (result.Count == 0)
            {
                List<string> defaults = new List<string>
                {
                    asa.auj.aIn(), asa.auj.fV(), asa.auj.aIO(), asa.auj.aIo(), asa.auj.aIP(), asa.auj.aIp(), asa.auj.aIQ(), asa.auj.aIq(), asa.auj.aIR(), asa.auj.aIr(),
                    asa.auj.aIS(), asa.auj.aIs(), asa.auj.aIT(), asa.auj.aIt(), asa.auj.aIU(), asa.auj.aIu(), asa.auj.aIV(), asa.auj.aIv(), asa.auj.aIW(), asa.auj.aIw(),
                    asa.auj.aIX(), asa.auj.aIx(), asa.auj.aIY(), asa.auj.aIy(), asa.auj.aIZ(), asa.auj.aIz(), asa.auj.aiA(), asa.auj.aia(), asa.auj.aiB(), asa.auj.aib(),
                    asa.auj.aiC(), asa.auj.aic(), asa.auj.aiD(), asa.auj.aid(), asa.auj.aiE(), asa.auj.aie(), asa.auj.aiF(), asa.auj.aif(), asa.auj.aiG(), asa.auj.aig()
                };
                foreach (string line in defaults)
                {
                    AddEntry(line);
                }
            }

            // Keys are sorted, then any preferred keys present are moved to the front. Walking the
            // preferred list backwards and inserting at 0 keeps their listed order: with P1 and P2
            // present, the result is P1, P2, then the rest sorted.
            List<string> sortedKeys = result.Keys.ToList();
            sortedKeys.Sort();
            List<string> preferred = new List<string>
            {
                asa.auj.aIn(), asa.auj.fV(), asa.auj.aIO(), asa.auj.aIo(), asa.auj.aIP(), asa.auj.aIp(), asa.auj.aIQ(), asa.auj.aIq(), asa.auj.aIR(), asa.auj.aIr()
            };
            for (int i = preferred.Count - 1; i >= 0; i--)
            {
                if (sortedKeys.Contains(preferred[i]))
                {
                    sortedKeys.Remove(preferred[i]);
                    sortedKeys.Insert(0, preferred[i]);
                }
            }

            // The key for the ordered list starts as F() and grows by E() until it is unused, so
            // it cannot overwrite a data entry.
            string key = asa.auj.F();
            while (result.ContainsKey(key))
            {
                key += asa.auj.E();
            }
            result.Add(key, sortedKeys);
            return result;
        }
    }
}
