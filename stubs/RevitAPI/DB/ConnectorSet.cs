// Stand-in for Revit's API: a set of connectors.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Holds a copy of the given connectors, which its iterator walks in order.
    /// </summary>
    public class ConnectorSet : IEnumerable
    {
        private readonly List<Connector> m_list;
        internal ConnectorSet(IEnumerable<Connector> list) { m_list = new List<Connector>(list); }
        public int Size => m_list.Count;
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
        public ConnectorSetIterator ForwardIterator() => new ConnectorSetIterator(m_list);
    }

    public class ConnectorSetIterator
    {
        private readonly List<Connector> m_list; private int m_i = -1;
        internal ConnectorSetIterator(List<Connector> list) { m_list = list; }
        public bool MoveNext() => ++m_i < m_list.Count;
        public object Current => m_list[m_i];
    }
}
