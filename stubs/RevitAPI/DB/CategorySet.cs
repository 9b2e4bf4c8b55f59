// Stand-in for Revit's API: a set of categories.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Insert rejects null and duplicates, keeping insertion order.
    /// </summary>
    public class CategorySet : IEnumerable
    {
        private readonly List<Category> m_list = new List<Category>();
        public bool Insert(Category c) { if (c == null || m_list.Contains(c)) return false; m_list.Add(c); return true; }
        public bool Contains(Category c) => m_list.Contains(c);
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
    }
}
