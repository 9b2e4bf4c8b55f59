// Stand-in for Revit's API: a schedule view. Its body lists the elements of its category, one row each (row 0
// holds the headings), with a column for each field that is not hidden; a cell shows the element's parameter
// of the field's name. The model file gives the category and fields as "@fields=OST_Category:Name[/FieldType],...".
using System;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ViewSchedule : View
    {
        protected internal ViewSchedule() { ViewType = ViewType.Schedule; }

        public ScheduleDefinition Definition { get; } = new ScheduleDefinition();

        internal void SetFields(string spec)
        {
            string[] cf = spec.Split(new[] { ':' }, 2);
            Definition.CategoryId = new ElementId((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), cf[0]));
            foreach (string f in cf[1].Split(','))
            {
                string[] nt = f.Split('/');
                Definition.AddField(this, nt[0].Trim(), nt.Length > 1 ? (ScheduleFieldType)Enum.Parse(typeof(ScheduleFieldType), nt[1]) : ScheduleFieldType.Instance);
            }
        }

        /// <summary>A new schedule of the category's elements, with no fields yet.</summary>
        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId)
        {
            var schedule = new ViewSchedule();
            schedule.Definition.CategoryId = categoryId;
            return document.AddElement(schedule);
        }

        public TableData GetTableData() => new TableData(this);

        /// <summary>The header's rows, the title row first (its cells blank until set).</summary>
        internal System.Collections.Generic.List<HeaderRow> Header => m_header ?? (m_header = new System.Collections.Generic.List<HeaderRow> { new HeaderRow(Definition.VisibleFields().Count()) });
        private System.Collections.Generic.List<HeaderRow> m_header;

        /// <summary>The sections' column widths in pixels, and the header's merged cells.</summary>
        internal System.Collections.Generic.Dictionary<SectionType, System.Collections.Generic.List<int>> Widths { get; } = new System.Collections.Generic.Dictionary<SectionType, System.Collections.Generic.List<int>>();
        internal System.Collections.Generic.List<TableMergedCell> Merges { get; } = new System.Collections.Generic.List<TableMergedCell>();

        internal class HeaderRow
        {
            internal HeaderRow(int columns)
            {
                Texts = Enumerable.Repeat("", columns).ToArray();
                Styles = Enumerable.Range(0, columns).Select(i => new TableCellStyle()).ToArray();
            }
            internal string[] Texts;
            internal TableCellStyle[] Styles;
            internal void Insert(int column)
            {
                var t = Texts.ToList(); t.Insert(column, ""); Texts = t.ToArray();
                var s = Styles.ToList(); s.Insert(column, new TableCellStyle()); Styles = s.ToArray();
            }
            internal void RemoveAt(int column)
            {
                var t = Texts.ToList(); t.RemoveAt(column); Texts = t.ToArray();
                var s = Styles.ToList(); s.RemoveAt(column); Styles = s.ToArray();
            }
            internal double Height = 0.02;
        }

        public string GetCellText(SectionType sectionType, int row, int column)
        {
            if (sectionType != SectionType.Body) return "";
            ScheduleField field = Definition.VisibleFields().ElementAt(column);
            if (row == 0) return field.GetName();
            Element e = Definition.Rows(Document).ElementAt(row - 1);
            Parameter p = e.LookupParameter(field.GetName());
            return p == null ? "" : p.AsValueString() ?? "";
        }
    }
}
