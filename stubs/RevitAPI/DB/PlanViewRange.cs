// Stand-in for Revit's API: a plan view's range: for each plane, the level it is measured from and the offset.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class PlanViewRange
    {
        private readonly Dictionary<PlanViewPlane, ElementId> m_levels = new Dictionary<PlanViewPlane, ElementId>();
        private readonly Dictionary<PlanViewPlane, double> m_offsets = new Dictionary<PlanViewPlane, double>();

        internal PlanViewRange Copy()
        {
            var r = new PlanViewRange();
            foreach (var kv in m_levels) r.m_levels[kv.Key] = kv.Value;
            foreach (var kv in m_offsets) r.m_offsets[kv.Key] = kv.Value;
            return r;
        }

        public double GetOffset(PlanViewPlane plane) => m_offsets.TryGetValue(plane, out double d) ? d : 0;
        public void SetOffset(PlanViewPlane plane, double offset) => m_offsets[plane] = offset;
    }
}
