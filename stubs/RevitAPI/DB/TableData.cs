// Stand-in for Revit's API: a schedule's table and the size of its sections (only the body has rows here).
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class TableData
    {
        private readonly ViewSchedule m_view;
        private readonly int m_rows, m_columns;
        internal TableData(ViewSchedule view) { m_view = view; }
        /// <summary>A table of a view that is no schedule (a panel's schedule), given its body's size.</summary>
        internal TableData(int rows, int columns) { m_rows = rows; m_columns = columns; }
        /// <summary>
        /// For a view that is no schedule, every section but the body has no rows or columns here,
        /// whereas a panel schedule in Revit also has a header section with rows.
        /// </summary>
        public TableSectionData GetSectionData(SectionType sectionType) => m_view != null ? new TableSectionData(m_view, sectionType)
            : new TableSectionData(sectionType == SectionType.Body ? m_rows : 0, sectionType == SectionType.Body ? m_columns : 0);
    }

    public class TableSectionData
    {
        private readonly ViewSchedule m_view, m_owner;
        private readonly SectionType m_type;
        private readonly int m_rows, m_columns;
        internal TableSectionData(ViewSchedule view, SectionType type)
        {
            bool body = type == SectionType.Body;
            m_owner = view; m_type = type;
            if (type == SectionType.Header) m_view = view;
            m_rows = body ? 1 + view.Definition.Rows(view.Document).Count() : 0;
            m_columns = body || m_view != null ? view.Definition.VisibleFields().Count() : 0;
        }
        internal TableSectionData(int rows, int columns) { m_rows = rows; m_columns = columns; }
        /// <summary>The body's rows (given), or the header's, which the schedule keeps (its title row first).</summary>
        public int NumberOfRows => m_view != null ? m_view.Header.Count : m_rows;
        public int FirstRowNumber => 0;
        public int LastRowNumber => NumberOfRows - 1;
        /// <summary>The header spans the body's columns.</summary>
        public int NumberOfColumns => m_view != null ? Widths.Count : m_columns;

        /// <summary>The section's column widths in pixels, which the schedule keeps (a new column is 100 wide).</summary>
        private System.Collections.Generic.List<int> Widths => m_owner == null ? new System.Collections.Generic.List<int>(new int[m_columns])
            : m_owner.Widths.TryGetValue(m_type, out var w) ? w : (m_owner.Widths[m_type] = Enumerable.Repeat(100, m_columns).ToList());

        public int GetColumnWidthInPixels(int column) => Widths[column];

        public void SetColumnWidthInPixels(int column, int width)
        {
            var w = Widths; int old = w[column];
            m_owner.Log(() => w[column] = old);
            w[column] = width;
        }

        /// <summary>A header column, in every row, and its width.</summary>
        public void InsertColumn(int index)
        {
            var w = Widths;
            if (m_view == null || index < 0 || index > w.Count) throw new System.ArgumentOutOfRangeException("index");
            Columns(rows => { w.Insert(index, 100); foreach (var r in rows) r.Insert(index); }, rows => { w.RemoveAt(index); foreach (var r in rows) r.RemoveAt(index); });
        }

        public void RemoveColumn(int index)
        {
            var w = Widths;
            if (m_view == null || index < 0 || index >= w.Count) throw new System.ArgumentOutOfRangeException("index");
            var saved = m_view.Header.Select(r => (r.Texts[index], r.Styles[index])).ToList(); int width = w[index];
            Columns(rows => { w.RemoveAt(index); foreach (var r in rows) r.RemoveAt(index); },
                rows => { w.Insert(index, width); for (int i = 0; i < rows.Count; i++) { rows[i].Insert(index); rows[i].Texts[index] = saved[i].Item1; rows[i].Styles[index] = saved[i].Item2; } });
        }

        private void Columns(System.Action<System.Collections.Generic.List<ViewSchedule.HeaderRow>> change, System.Action<System.Collections.Generic.List<ViewSchedule.HeaderRow>> undo)
        {
            var rows = m_view.Header.ToList();
            Edit(() => undo(rows));
            change(rows);
        }

        /// <summary>Header cells shown as one (the schedule keeps the merges).</summary>
        public void MergeCells(TableMergedCell mergedCell)
        {
            Row(mergedCell.Top);
            Edit(() => m_view.Merges.Remove(mergedCell));
            m_view.Merges.Add(mergedCell);
        }

        /// <summary>A header cell's style may be set.</summary>
        public bool AllowOverrideCellStyle(int row, int column) => m_view != null && row >= 0 && row < m_view.Header.Count && column >= 0 && column < Widths.Count;

        // Only the header takes edits: its rows hold a text and a style a cell, and a height.
        private ViewSchedule.HeaderRow Row(int row)
        {
            if (m_view == null) throw new Autodesk.Revit.Exceptions.InvalidOperationException("Only a schedule's header takes edits here.");
            if (row < 0 || row >= m_view.Header.Count) throw new System.ArgumentOutOfRangeException("row");
            return m_view.Header[row];
        }
        private void Edit(System.Action undo) => m_view.Log(undo);

        public void InsertRow(int index)
        {
            if (m_view == null) throw new Autodesk.Revit.Exceptions.InvalidOperationException("Only a schedule's header takes edits here.");
            if (index < 0 || index > m_view.Header.Count) throw new System.ArgumentOutOfRangeException("index");
            var added = new ViewSchedule.HeaderRow(NumberOfColumns);
            Edit(() => m_view.Header.Remove(added));
            m_view.Header.Insert(index, added);
        }

        public void RemoveRow(int index)
        {
            ViewSchedule.HeaderRow removed = Row(index);
            Edit(() => m_view.Header.Insert(index, removed));
            m_view.Header.RemoveAt(index);
        }

        public void SetCellText(int row, int column, string text)
        {
            ViewSchedule.HeaderRow r = Row(row); string old = r.Texts[column];
            Edit(() => r.Texts[column] = old);
            r.Texts[column] = text;
        }

        public double GetRowHeight(int row) => Row(row).Height;

        public void SetRowHeight(int row, double height)
        {
            ViewSchedule.HeaderRow r = Row(row); double old = r.Height;
            Edit(() => r.Height = old);
            r.Height = height;
        }

        public TableCellStyle GetTableCellStyle(int row, int column) => new TableCellStyle(Row(row).Styles[column]);

        /// <summary>
        /// The copied bold and alignment settings apply as they are, since this stub keeps no
        /// override options, whereas Revit's TableCellStyle has override options that decide which
        /// of its settings a cell takes.
        /// </summary>
        public void SetCellStyle(int row, int column, TableCellStyle style)
        {
            ViewSchedule.HeaderRow r = Row(row); TableCellStyle old = r.Styles[column];
            Edit(() => r.Styles[column] = old);
            r.Styles[column] = new TableCellStyle(style);
        }
    }

    /// <summary>A block of a table's cells shown as one.</summary>
    public class TableMergedCell
    {
        public TableMergedCell(int top, int left, int bottom, int right) { Top = top; Left = left; Bottom = bottom; Right = right; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Bottom { get; set; }
        public int Right { get; set; }
    }

    public enum SectionType { None = -1, Header = 0, Body = 1, Summary = 2, Footer = 3 }
}
