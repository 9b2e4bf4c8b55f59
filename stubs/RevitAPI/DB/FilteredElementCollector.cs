// Stand-in for Revit's API: collects the document's elements (all, those of a view, or a given set) and narrows them by filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> m_set;

        public FilteredElementCollector(Document document) { m_set = document.AllElements.ToList(); }

        /// <summary>The elements seen in a view: those it owns, and model elements (no view types, families, views, levels or other
        /// views' elements); a plan of a level sees only what stands on that level or on none.</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            ElementId level = (document.GetElement(viewId) as View)?.GenLevel?.Id;
            m_set = document.AllElements.Where(e => e.OwnerViewId == viewId
                || (!e.ViewSpecific && !(e is ElementType) && !(e is Family) && !(e is View) && !(e is Level) && e.Category != null
                    && (level == null || e.LevelId == ElementId.InvalidElementId || e.LevelId == level))).ToList();
        }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            m_set = elementIds.Select(document.GetElement).Where(e => e != null).ToList();
        }

        public FilteredElementCollector WherePasses(ElementFilter filter) { m_set = m_set.Where(filter.PassesFilter).ToList(); return this; }
        public FilteredElementCollector OfClass(Type type) => WherePasses(new ElementClassFilter(type));
        public FilteredElementCollector OfCategory(BuiltInCategory category) => WherePasses(new ElementCategoryFilter(category));
        public FilteredElementCollector WhereElementIsElementType() => WherePasses(new ElementIsElementTypeFilter());
        public FilteredElementCollector WhereElementIsNotElementType() => WherePasses(new ElementIsElementTypeFilter(true));

        public IList<Element> ToElements() => m_set.ToList();
        public ICollection<ElementId> ToElementIds() => m_set.Select(e => e.Id).ToList();
        public Element FirstElement() => m_set.FirstOrDefault();
        public int GetElementCount() => m_set.Count();

        public IEnumerator<Element> GetEnumerator() => m_set.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
