// Stand-in for Revit's API: the and/or combinations of filters.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class LogicalOrFilter : ElementFilter
    {
        private readonly List<ElementFilter> m_filters;
        public LogicalOrFilter(IList<ElementFilter> filters) { m_filters = filters.ToList(); }
        public override bool PassesFilter(Element element) => m_filters.Any(f => f.PassesFilter(element));
    }

    public class LogicalAndFilter : ElementFilter
    {
        private readonly List<ElementFilter> m_filters;
        public LogicalAndFilter(IList<ElementFilter> filters) { m_filters = filters.ToList(); }
        public override bool PassesFilter(Element element) => m_filters.All(f => f.PassesFilter(element));
        public IList<ElementFilter> GetFilters() => m_filters.ToList();
    }
}
