// Stand-in for Revit's API: a set of elements (the one a command hands back to show the user).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ElementSet : IEnumerable
    {
        private readonly List<Element> m_list = new List<Element>();
        public int Size => m_list.Count;
        public bool IsEmpty => m_list.Count == 0;
        public bool Insert(Element e) { if (m_list.Contains(e)) return false; m_list.Add(e); return true; }
        public bool Contains(Element e) => m_list.Contains(e);
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
    }
}
