// Stand-in for Revit's API: the base of the and/or combinations of filters, which holds the filters combined.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract class ElementLogicalFilter : ElementFilter
    {
        protected readonly List<ElementFilter> m_filters;
        protected ElementLogicalFilter(IList<ElementFilter> filters) { m_filters = filters.ToList(); }
        public IList<ElementFilter> GetFilters() => m_filters.ToList();
    }
}
