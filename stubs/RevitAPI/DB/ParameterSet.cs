// Stand-in for Revit's API: the set of an element's parameters.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> m_list;
        internal ParameterSet(List<Parameter> list) { m_list = list; }
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
        public ParameterSetIterator ForwardIterator() => new ParameterSetIterator(m_list);
    }

    public class ParameterSetIterator
    {
        private readonly List<Parameter> m_list; private int m_i = -1;
        internal ParameterSetIterator(List<Parameter> list) { m_list = list; }
        public bool MoveNext() => ++m_i < m_list.Count;
        public object Current => m_list[m_i];
    }
}
