// Stand-in for Revit's API: a schedule's table and the size of its sections (only the body has rows here).
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class TableData
    {
        private readonly ViewSchedule m_view;
        internal TableData(ViewSchedule view) { m_view = view; }
        public TableSectionData GetSectionData(SectionType sectionType) => new TableSectionData(m_view, sectionType);
    }

    public class TableSectionData
    {
        internal TableSectionData(ViewSchedule view, SectionType type)
        {
            bool body = type == SectionType.Body;
            NumberOfRows = body ? 1 + view.Definition.Rows(view.Document).Count() : 0;
            NumberOfColumns = body ? view.Definition.VisibleFields().Count() : 0;
        }
        public int NumberOfRows { get; }
        public int NumberOfColumns { get; }
    }

    public enum SectionType { None = -1, Header = 0, Body = 1, Summary = 2, Footer = 3 }
}
