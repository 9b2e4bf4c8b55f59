// Stand-in for Revit's API: a named view filter over categories.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ParameterFilterElement : Element
    {
        private List<ElementId> m_categories = new List<ElementId>();
        protected internal ParameterFilterElement() { }

        /// <summary>A filter of that name over the categories, with no rules yet.</summary>
        public static ParameterFilterElement Create(Document document, string name, ICollection<ElementId> categories) =>
            document.AddElement(new ParameterFilterElement { Name = name, m_categories = new List<ElementId>(categories) });

        public ICollection<ElementId> GetCategories() => new List<ElementId>(m_categories);
    }
}
