// Stand-in for Revit's API: the document's categories (every built-in one, and those its elements carry).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Enumerates each built-in member except INVALID, then every other category an element
    /// carries, each only once.
    /// </summary>
    public class Categories : IEnumerable
    {
        private readonly Document m_doc;
        internal Categories(Document doc) { m_doc = doc; }

        private IEnumerable<Category> All =>
            Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>().Where(b => b != BuiltInCategory.INVALID).Select(b => m_doc.GetCategory(new ElementId(b)))
                .Concat(m_doc.AllElements.Select(e => e.Category).Where(c => c != null)).Distinct();

        public Category get_Item(BuiltInCategory category) => m_doc.GetCategory(new ElementId(category));
        [System.Runtime.CompilerServices.IndexerName("Entry")]
        public Category this[BuiltInCategory category] => get_Item(category);
        public Category NewSubcategory(Category parentCategory, string name) => m_doc.NewSubcategory(parentCategory, name);
        public IEnumerator GetEnumerator() => All.GetEnumerator();
    }
}
