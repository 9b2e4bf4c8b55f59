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
        public TableSectionData GetSectionData(SectionType sectionType) => m_view != null ? new TableSectionData(m_view, sectionType)
            : new TableSectionData(sectionType == SectionType.Body ? m_rows : 0, sectionType == SectionType.Body ? m_columns : 0);
    }

    public class TableSectionData
    {
        internal TableSectionData(ViewSchedule view, SectionType type)
        {
            bool body = type == SectionType.Body;
            NumberOfRows = body ? 1 + view.Definition.Rows(view.Document).Count() : 0;
            NumberOfColumns = body ? view.Definition.VisibleFields().Count() : 0;
        }
        internal TableSectionData(int rows, int columns) { NumberOfRows = rows; NumberOfColumns = columns; }
        public int NumberOfRows { get; }
        public int NumberOfColumns { get; }
    }

    public enum SectionType { None = -1, Header = 0, Body = 1, Summary = 2, Footer = 3 }
}
