// Stand-in for Revit's API: the sizes of one conduit standard, in nominal order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class ConduitSizes : IEnumerable<ConduitSize>
    {
        internal readonly List<ConduitSize> Sizes = new List<ConduitSize>();
        internal ConduitSizes() { }
        public IEnumerator<ConduitSize> GetEnumerator() => Sizes.OrderBy(s => s.NominalDiameter).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
