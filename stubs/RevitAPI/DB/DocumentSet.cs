// Stand-in for Revit's API: the set of open documents.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class DocumentSet : IEnumerable
    {
        private readonly List<Document> m_list;
        internal DocumentSet(List<Document> list) { m_list = new List<Document>(list); }
        public int Size => m_list.Count;
        public bool IsEmpty => m_list.Count == 0;
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
    }
}
