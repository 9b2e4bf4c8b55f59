/*
 * Builds a cumulative report of the circuits fed from one electrical equipment element in Revit,
 * following downstream equipment recursively. The recursive a turns the circuit tree below an
 * equipment element into flat rows of value/name pairs, one row for each path that ends in a
 * circuit. b picks the root equipment from the current selection or from a list of panels and
 * calls a. It then adds a running-total column beside each value and puts column labels on top.
 * Finally it either writes the table to a file chosen in a save dialog, or replaces and fills the
 * header section of a schedule view, with each document change in its own transaction.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using System.Linq;
using System;



namespace A
{
    partial class B
    {
        /// <summary>
        /// Returns null when the element is not valid electrical equipment or D gives it no
        /// circuits; otherwise one row per path. Each row alternates a value and a name. Example:
        /// circuit C1 (2.5) feeds panel Q, whose circuits C2 (1.2) and C3 (0.8) feed no equipment;
        /// a(Q) is [1.2, C2], [0.8, C3], and the rows for C1 become [2.5, Q, 1.2, C2] and [2.5, Q,
        /// 0.8, C3]. A circuit feeding no equipment gives just [value, circuitName].
        /// </summary>
        public static List<List<string>> a(Element equipment)
        {
            // Null here lets callers, including the recursive call below, treat the element as
            // having no rows, so the path stops at the circuit that feeds it.
            if (equipment == null || equipment.IsValidObject == false || equipment.Category == null || equipment.Category.Id.Value != (long)BuiltInCategory.OST_ElectricalEquipment)
            {
                return null;
            }

            // The two flags passed to D decide which circuits are listed; every circuit returned
            // gets at least one row.
            List<ElectricalSystem> circuits = global::A.a.D(equipment, false, true);
            if (circuits == null || circuits.Count == 0)
            {
                return null;
            }

            List<List<string>> rows = new List<List<string>>();

            foreach (ElectricalSystem circuit in circuits)
            {
                List<string> row = new List<string>();

                List<string> circuitData = global::A.a.c(circuit);
                double value = 0;
                // Index 12 is read only when c returns at least 13 entries; otherwise the value
                // stays 0.
                if (circuitData != null && circuitData.Count > 12)
                {
                    value = global::A.a.J(circuitData[12]);
                }
                // A negative result from J is reported as 0 before the value is formatted with 4
                // digits.
                value = Math.Max(value, 0);
                row.Add(global::A.a.A(value, 4));

                row.Add(circuit.Name);

                // Tracks whether any downstream row was added for this circuit; if none, the
                // circuit's own two-cell row is kept instead, so no circuit is lost from the
                // report.
                bool hasChildRows = false;
                if (circuit.Elements.Size > 0)
                {
                    foreach (Element child in circuit.Elements)
                    {
                        // Only electrical equipment elements are descended into; other loads on
                        // the circuit add nothing beyond the circuit row.
                        if (child != null && child.IsValidObject && child.Category != null && child.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                        {
                            List<List<string>> childRows = a(child);
                            if (childRows != null && childRows.Count != 0)
                            {
                                string childName = global::A.a.A(child, false, false, asa.auj.F());
                                foreach (List<string> childRow in childRows)
                                {
                                    // Each downstream row gets its own copy of this circuit's row.
                                    // Its last cell, the circuit name, is replaced by the fed
                                    // equipment's name, so the path reads value, equipment, value,
                                    // equipment and so on, and only the final pair keeps a circuit
                                    // name. Rows from a always have an even number of cells, since
                                    // each level adds a pair.
                                    List<string> combined = new List<string>(row);
                                    combined[combined.Count - 1] = childName;
                                    combined.AddRange(childRow);
                                    rows.Add(combined);
                                    hasChildRows = true;
                                }
                            }
                        }
                    }
                }

                if (hasChildRows == false)
                {
                    rows.Add(row);
                }
            }

            return rows;
        }

        /// <summary>
        /// exportToFile true writes a delimited file, false fills a schedule view. Each refusal, No
        /// answer or failed lookup before the schedule work returns early with at most a message.
        /// </summary>
        public static void b(bool exportToFile)
        {
            // nameFilter.bgy carries the report name through both outputs, and nameFilter.A later
            // serves as the predicate that finds the existing schedule to replace.
            aua nameFilter = new aua();
            Document document = V.Doc.Document;

            UIDocument uidoc = V.Doc;
            Selection selection = uidoc.Selection;
            // The command shows a message and stops when bdn(22) returns false.
            if (global::A.a.bdn(22) == false)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.lu());
                return;
            }
            // The user must confirm with Yes before any work is done.
            if (TaskDialog.Show(asa.auj.Bw(), asa.auj.anM(), TaskDialogCommonButtons.No | TaskDialogCommonButtons.Yes) == TaskDialogResult.No)
            {
                return;
            }
            // Keys are the panel names offered in the picker; each value is a list of circuits,
            // and the first one's BaseEquipment becomes the report root.
            Dictionary<string, List<ElectricalSystem>> panels = global::A.a.bdn(false);
            if (panels == null || panels.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.anm());
                return;
            }

            Element equipment = null;
            // Selected equipment is used only when exactly one selected element is electrical
            // equipment with a non-empty circuit list from A; zero or several such elements fall
            // back to the picker.
            if (selection.GetElementIds().Count > 0)
            {
                int selectedCount = 0;
                foreach (ElementId id in selection.GetElementIds())
                {
                    Element selected = document.GetElement(id);
                    if (selected != null && selected.IsValidObject && selected.Category != null && selected.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                    {
                        List<ElectricalSystem> systems = global::A.a.A(selected, false);
                        if (systems != null && systems.Count != 0)
                        {
                            equipment = selected;
                            selectedCount++;
                        }
                    }
                }
                if (selectedCount != 1)
                {
                    equipment = null;
                }
            }

            if (equipment == null)
            {
                List<string> panelNames = new List<string>();
                // Only panels with at least one circuit are offered, so the chosen key always has
                // a first circuit to read BaseEquipment from.
                for (int panelIndex = 0; panelIndex < panels.Count; panelIndex++)
                {
                    if (panels.ElementAt(panelIndex).Value != null)
                    {
                        if (panels.ElementAt(panelIndex).Value.Count > 0)
                        {
                            panelNames.Add(panels.ElementAt(panelIndex).Key);
                        }
                    }
                }
                if (panelNames.Count == 0)
                {
                    TaskDialog.Show(asa.auj.Bw(), asa.auj.anm());
                    return;
                }

                panelNames.Sort();
                int choice = global::A.a.A(asa.auj.anN(), panelNames);
                // An index outside the list ends the command without a report.
                if (choice < 0 || choice >= panelNames.Count)
                {
                    return;
                }

                // BaseEquipment may be null; the following check ends the command in that case.
                equipment = panels[panelNames[choice]][0].BaseEquipment;
            }

            if (equipment == null)
            {
                return;
            }

            List<List<string>> rows = a(equipment);
            if (rows == null || rows.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aHV());
                return;
            }

            // The report name is the ann prefix plus the root equipment name; it later names both
            // the exported file and the schedule.
            string equipmentName = global::A.a.A(equipment, false, false, asa.auj.F());
            nameFilter.bgy = asa.auj.ann() + equipmentName;

            // Each row becomes a line that starts with the root equipment name, followed by one
            // triple per value/name pair: the value, the running total up to it, and the name.
            int position = 0;
            for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
            {
                List<string> line = new List<string> { equipmentName };
                position = 0;
                while (position < rows[rowIndex].Count)
                {
                    string text;
                    int digits, previousDigits;
                    text = rows[rowIndex][position];
                    // The value starts at 4 digits and is cut to 3, then 2, each time J of the
                    // text reformatted with one digit fewer equals J of the current text; digits
                    // is at most 4 and at least 2.
                    digits = 4;
                    if (global::A.a.J(text) == global::A.a.J(global::A.a.A(global::A.a.J(text), digits - 1, false)))
                    {
                        digits--;
                        text = global::A.a.A(global::A.a.J(text), digits, false);
                    }
                    if (global::A.a.J(text) == global::A.a.J(global::A.a.A(global::A.a.J(text), digits - 1, false)))
                    {
                        digits--;
                        text = global::A.a.A(global::A.a.J(text), digits, false);
                    }
                    line.Add(text);
                    // Line holds more than 4 cells only from the second pair on. The first pair
                    // repeats its value as its own total. Later pairs take the previous total at
                    // Count-3, trim it the same way, add the new value and format the sum with the
                    // larger digit count. Trace: after [eq, 2.5, 2.5, Q], adding 1.2 makes count
                    // 5, line[2] is 2.5, and the total cell becomes 3.7.
                    if (line.Count > 4)
                    {
                        text = line[line.Count - 3];
                        previousDigits = 4;
                        if (global::A.a.J(text) == global::A.a.J(global::A.a.A(global::A.a.J(text), previousDigits - 1, false)))
                        {
                            previousDigits--;
                            text = global::A.a.A(global::A.a.J(text), previousDigits, false);
                        }
                        if (global::A.a.J(text) == global::A.a.J(global::A.a.A(global::A.a.J(text), previousDigits - 1, false)))
                        {
                            previousDigits--;
                            text = global::A.a.A(global::A.a.J(text), previousDigits, false);
                        }
                        line.Add(global::A.a.A(global::A.a.J(text) + global::A.a.J(line[line.Count - 1]), Math.Max(digits, previousDigits), false));
                    }
                    else
                    {
                        line.Add(text);
                    }
                    // position+1 is the name of the pair and always exists, because rows from a
                    // have an even cell count.
                    line.Add(rows[rowIndex][position + 1]);
                    position += 2;
                }
                rows[rowIndex] = line;
            }
            // position is reused here for the widest line length plus one.
            position = 0;
            foreach (List<string> existingRow in rows)
            {
                position = Math.Max(position, existingRow.Count);
            }
            position += 1;
            // With the widest line at 1 + 3k cells, the header gets k label triples, then adO, and
            // its first cell is replaced by Sx. For k = 2 this gives [Sx, ano, anP, anO, ano, anP,
            // adO], so ano, anP and anO line up over value, total and name, and the last name
            // column has its own label. Shorter rows have fewer cells than the header.
            List<string> header = new List<string>();
            while (header.Count < position - 2)
            {
                header.AddRange(new List<string> { asa.auj.anO(), asa.auj.ano(), asa.auj.anP() });
            }
            header.Add(asa.auj.adO());
            header[0] = asa.auj.Sx();
            rows.Insert(0, header);
            // The report name is passed through A.a.A once here; the export file name and the
            // schedule name both use this result.
            nameFilter.bgy = global::A.a.A(nameFilter.bgy);
            if (exportToFile == true)
            {
                ProjectInfo projectInfo = V.Doc.Document.ProjectInformation;
                string folder = V.Doc.Document.PathName;
                // Characters are stripped from the end of the model path until it ends in the kg
                // or G character, leaving the folder with its trailing separator. An empty path
                // skips the loop and gives an empty folder.
                while (folder.Length > 1 && !(folder.Substring(folder.Length - 1).Equals(asa.auj.kg()) == true || folder.Substring(folder.Length - 1).Equals(asa.auj.G()) == true))
                {
                    folder = folder.Substring(0, folder.Length - 1);
                }
                string filePath = null;
                // The project name is used unless it is blank after trimming; then the document
                // title is used.
                string fileName = projectInfo.Name.Trim();
                if (fileName.Length == 0)
                {
                    fileName = V.Doc.Document.Title;
                }
                // The file name joins the project name, the aF text and the report name, passes
                // through A.a.A, and then gets the adm extension.
                fileName = global::A.a.A(fileName + asa.auj.aF() + nameFilter.bgy);
                filePath = folder + fileName + asa.auj.adm();

                FileSaveDialog saveDialog = new FileSaveDialog(asa.auj.adN());
                saveDialog.InitialFileName = filePath;
                saveDialog.Title = asa.auj.adn();
                saveDialog.Show();
                // A null selected path from the dialog means nothing is written, and the command
                // still returns without building a schedule.
                if (saveDialog.GetSelectedModelPath() != null)
                {
                    filePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(saveDialog.GetSelectedModelPath());
                }
                else
                {
                    filePath = null;
                }
            

                if (filePath != null)
                {
                    // The first column gets type d and every other column gets ab, one type per
                    // header cell.
                    List<string> columnTypes = new List<string>() { asa.auj.d() };
                    while (columnTypes.Count < rows[0].Count)
                    {
                        columnTypes.Add(asa.auj.ab());
                    }
                    List<string> fileLines;
                    fileLines = new List<string>();
                    // File layout: column count and data-row count (header excluded) joined by CP,
                    // then the type line, then the report name, then every row including the
                    // header, with each cell followed by CP and semicolons in cells turned into
                    // colons.
                    fileLines.Add(rows[0].Count.ToString() + asa.auj.CP() + (rows.Count - 1).ToString());
                    string typeLine = global::A.a.bdn(columnTypes, asa.auj.CP());
                    fileLines.Add(typeLine + asa.auj.CP());
                    fileLines.Add(nameFilter.bgy);
                    for (int lineIndex = 0; lineIndex < rows.Count; lineIndex++)
                    {
                        List<string> rowCells = rows[lineIndex];
                        string lineText = asa.auj.F();
                        foreach (string cell in rowCells)
                        {
                            lineText += cell.Replace(';', ':') + asa.auj.CP();
                        }
                        fileLines.Add(lineText);
                    }
                    global::A.a.A(filePath, asa.auj.adm(), fileLines, 0, true, false);
                    global::A.a.b(filePath, asa.auj.adv());
                }
                return;
            }

            // The report name becomes row 0, so in the schedule rows[0] is the title and rows[1]
            // the column labels, one row lower than in the export.
            rows.Insert(0, new List<string> { nameFilter.bgy });
            // The adw suffix is added after the title row was built, so only the schedule's name
            // carries it, not the title cell.
            nameFilter.bgy += asa.auj.adw();
            // A schedule matched by nameFilter.A is deleted in its own transaction before a
            // schedule is loaded by the anl name.
            ViewSchedule schedule = new FilteredElementCollector(document).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(nameFilter.A);
            if (schedule != null)
            {
                using (Transaction deleteTransaction = new Transaction(document, asa.auj.adX()))
                {
                    deleteTransaction.Start();
                    document.Delete(schedule.Id);
                    deleteTransaction.Commit();
                }
            }

            // After this call a schedule named by anl, compared case-insensitively, must exist, or
            // the command stops with a message.
            global::A.a.A(new List<string> { asa.auj.anl() }, false, false, null, false, false);
            schedule = new FilteredElementCollector(document).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(loaded => loaded.Name.ToUpper() == asa.auj.anl().ToUpper());
            if (schedule == null)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.adY());
                return;
            }
            // The loaded schedule is renamed to the suffixed report name unless the names already
            // match, ignoring case.
            if (schedule.Name.ToUpper() != nameFilter.bgy.ToUpper())
            {
                using (Transaction renameTransaction = new Transaction(document, asa.auj.ady()))
                {
                    renameTransaction.Start();
                    schedule.Name = nameFilter.bgy;
                    renameTransaction.Commit();
                }
            }

            // All table edits below share this one transaction, which is committed even when the
            // header section has no columns.
            using (Transaction fillTransaction = new Transaction(document, asa.auj.aBg()))
            {
                fillTransaction.Start();
                TableData tableData = schedule.GetTableData();
                TableSectionData headerSection = tableData.GetSectionData(SectionType.Header);
                if (headerSection.NumberOfColumns > 0)
                {
                    // charWidth is the pixel width of column 0 divided by bdn's measure of the adO
                    // text; it turns bdn measures into pixel widths below.
                    double charWidth = headerSection.GetColumnWidthInPixels(0) / global::A.a.bdn(asa.auj.adO(), true);
                    TableSectionData bodySection = tableData.GetSectionData(SectionType.Body);
                    // Row 0 must exist to hold the merged title.
                    if (0 >= headerSection.NumberOfRows)
                    {
                        headerSection.InsertRow(0);
                    }

                    // Header columns beyond the widest row are removed from the right end; if
                    // Revit refuses a removal, the loop stops.
                    int columnCount = 0;
                    for (int countIndex = 0; countIndex < rows.Count; countIndex++)
                    {
                        columnCount = Math.Max(columnCount, rows[countIndex].Count);
                    }
                    while (columnCount < headerSection.NumberOfColumns)
                    {
                        headerSection.GetColumnWidthInPixels(columnCount);
                        bodySection.GetColumnWidthInPixels(0);
                        try
                        {
                            headerSection.RemoveColumn(columnCount);
                        }
                        catch
                        {
                            break;
                        }
                        bodySection.GetColumnWidthInPixels(0);
                    }
                    // The title goes into cell (0,0) and is merged across every current column,
                    // bold and centred.
                    headerSection.SetCellText(0, 0, rows[0][0]);
                    headerSection.MergeCells(new TableMergedCell(0, 0, 0, headerSection.NumberOfColumns - 1));
                    TableCellStyle style = headerSection.GetTableCellStyle(0, 0);
                    style.IsFontBold = true;
                    style.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
                    style.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
                    headerSection.SetCellStyle(0, 0, style);

                    columnCount = headerSection.NumberOfColumns;
                    // Row r of rows is written to header row r. Section rows that are missing are
                    // inserted; rows after 3 take row 3's height, and rows after 4 copy the style
                    // of the row above, cell by cell.
                    for (int row = 1; row < rows.Count; row++)
                    {
                        List<string> cells = rows[row];
                        if (cells != null)
                        {
                            if (cells.Count == 0)
                            {
                                continue;
                            }
                            // Rows are padded to at least two cells.
                            while (cells.Count < 2)
                            {
                                cells.Add(asa.auj.F());
                            }
                            if (row >= headerSection.NumberOfRows)
                            {
                                headerSection.InsertRow(row);
                                if (row > 3)
                                {
                                    for (int column = 0; column < columnCount; column++)
                                    {
                                        double rowHeight = headerSection.GetRowHeight(3);
                                        headerSection.SetRowHeight(row, rowHeight);
                                        if (row > 4)
                                        {
                                            TableCellStyle previousStyle = headerSection.GetTableCellStyle(row - 1, column);
                                            if (previousStyle != null)
                                            {
                                                headerSection.SetCellStyle(row, column, previousStyle);
                                            }
                                        }
                                    }
                                }
                            }
                            // Each added column is 5 character widths wide. Body column 0 is
                            // widened by the same amount first, with failures ignored, and the
                            // title merge is extended over the new column so the title keeps
                            // spanning the full width.
                            int newColumnWidth = System.Convert.ToInt32(charWidth * 5);
                            while (cells.Count > columnCount)
                            {
                                int newColumn = columnCount;
                                try
                                {
                                    bodySection.SetColumnWidthInPixels(0, bodySection.GetColumnWidthInPixels(0) + newColumnWidth);
                                }
                                catch
                                {
                                    ;
                                }
                                headerSection.InsertColumn(newColumn);
                                columnCount++;
                                headerSection.SetColumnWidthInPixels(newColumn, newColumnWidth);
                                style = headerSection.GetTableCellStyle(row, newColumn - 1);
                                headerSection.SetCellStyle(row, newColumn, style);
                                headerSection.MergeCells(new TableMergedCell(0, 0, 0, newColumn));
                            }
                            for (int cellIndex = 0; cellIndex < cells.Count; cellIndex++)
                            {
                                string cellText = cells[cellIndex];
                                // When a cell starts with the DJ text, its first character is
                                // dropped before display and before measuring.
                                if (cellText.StartsWith(asa.auj.DJ()))
                                {
                                    cellText = cellText.Substring(1);
                                }
                                headerSection.SetCellText(row, cellIndex, cellText);
                                // Row 1 holds the column labels and is styled bold and centred
                                // wherever the cell allows a style override.
                                if (row == 1)
                                {
                                    style = headerSection.GetTableCellStyle(row, cellIndex);
                                    style.IsFontBold = true;
                                    style.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
                                    style.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
                                    if (headerSection.AllowOverrideCellStyle(row, cellIndex))
                                    {
                                        headerSection.SetCellStyle(row, cellIndex, style);
                                    }
                                }
                                // Column widths are set only while writing row 1. Each width comes
                                // from the largest bdn measure of that column over rows 1 onward,
                                // at least 3, with the Rt text appended to the label. That measure
                                // gets 2 added, and 4 more for the last column. The scan stops at
                                // the first row with no cell in this column. Example: a longest
                                // measure of 10 gives 12, which is 84 pixels when charWidth is 7.
                                if (row == 1)
                                {
                                    double maxLength = 3;
                                    int currentWidth = headerSection.GetColumnWidthInPixels(cellIndex);
                                    for (int otherRow = 1; otherRow < rows.Count; otherRow++)
                                    {
                                        if (cellIndex >= rows[otherRow].Count)
                                        {
                                            break;
                                        }
                                        string otherText;
                                        otherText = rows[otherRow][cellIndex];
                                        if (otherText.StartsWith(asa.auj.DJ()))
                                        {
                                            otherText = otherText.Substring(1);
                                        }
                                        if (otherRow == 1)
                                        {
                                            otherText += asa.auj.Rt();
                                        }
                                        if (cellIndex < rows[otherRow].Count)
                                        {
                                            maxLength = Math.Max(maxLength, global::A.a.bdn(otherText, false));
                                        }
                                    }
                                    maxLength += 2;
                                    if (cellIndex == cells.Count - 1)
                                    {
                                        maxLength += 4;
                                    }
                                    // widthChange is the difference between the target and the
                                    // current column width.
                                    int targetWidth = System.Convert.ToInt32(maxLength * charWidth);
                                    int widthChange = targetWidth - currentWidth;

                                    try
                                    {
                                        // Body column 0 is resized by the same change plus 2
                                        // pixels, with failures ignored, before the header column
                                        // gets its target width.
                                        bodySection.SetColumnWidthInPixels(0, bodySection.GetColumnWidthInPixels(0) + widthChange + 2);
                                    }
                                    catch
                                    {
                                        ;
                                    }
                                    headerSection.SetColumnWidthInPixels(cellIndex, targetWidth);
                                }
                            }
                        }
                    }
                    // Section rows left past the end of the report are removed from the end; a
                    // refused removal stops the loop.
                    while (rows.Count < headerSection.NumberOfRows)
                    {
                        try
                        {
                            headerSection.RemoveRow(rows.Count);
                        }
                        catch
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // With no header columns nothing is filled and only a message is shown.
                    TaskDialog.Show(asa.auj.ak(), asa.auj.adZ());
                }
                fillTransaction.Commit();
            }
        }
    }
}
