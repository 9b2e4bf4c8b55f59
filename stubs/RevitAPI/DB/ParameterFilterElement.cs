// Stand-in for Revit's API: a named view filter over categories.
using System.Collections.Generic;
using System.Linq;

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
        public ElementFilter GetElementFilter() => m_filter;
        private ElementFilter m_filter;

        /// <summary>
        /// From the model file: "@categories=OST_Conduit,..." (the categories it filters) and
        /// "@rules=parameter id:text,..." (text rules that all must hold, each the parameter's value equal to the text).
        /// </summary>
        internal void Read(string key, string value)
        {
            if (key == "@categories") { m_categories = value.Split(',').Select(c => new ElementId((BuiltInCategory)System.Enum.Parse(typeof(BuiltInCategory), c.Trim()))).ToList(); return; }
            m_filter = new LogicalAndFilter(value.Split(',').Select(r => r.Split(new[] { ':' }, 2)).Select(r => (ElementFilter)new ElementParameterFilter(
                new FilterStringRule(new ParameterValueProvider(new ElementId(long.Parse(r[0].Trim()))), new FilterStringEquals(), r[1], false))).ToList());
        }
    }
}
