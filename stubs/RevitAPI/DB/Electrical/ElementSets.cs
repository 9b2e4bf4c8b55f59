// Stand-in for Revit's API: the sets of voltage types and distribution system types of the electrical setup.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Electrical
{
    public class VoltageTypeSet : IEnumerable
    {
        private readonly List<VoltageType> m_list;
        internal VoltageTypeSet(IEnumerable<VoltageType> items) { m_list = new List<VoltageType>(items); }
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
    }

    public class DistributionSysTypeSet : IEnumerable
    {
        private readonly List<DistributionSysType> m_list;
        internal DistributionSysTypeSet(IEnumerable<DistributionSysType> items) { m_list = new List<DistributionSysType>(items); }
        public IEnumerator GetEnumerator() => m_list.GetEnumerator();
    }
}
