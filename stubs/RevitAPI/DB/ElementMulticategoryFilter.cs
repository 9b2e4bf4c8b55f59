// Stand-in for Revit's API: passes elements of any of several categories.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementMulticategoryFilter : ElementFilter
    {
        private readonly HashSet<long> m_ids; private readonly bool m_inverted;
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories) : this(categories, false) { }
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories, bool inverted) { m_ids = new HashSet<long>(categories.Select(c => (long)c)); m_inverted = inverted; }
        public ElementMulticategoryFilter(ICollection<ElementId> categoryIds) : this(categoryIds, false) { }
        public ElementMulticategoryFilter(ICollection<ElementId> categoryIds, bool inverted) { m_ids = new HashSet<long>(categoryIds.Select(c => c.Value)); m_inverted = inverted; }
        public override bool PassesFilter(Element element) => (element.Category != null && m_ids.Contains(element.Category.Id.Value)) != m_inverted;
    }
}
