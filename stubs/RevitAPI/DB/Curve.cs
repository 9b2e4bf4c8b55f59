// Stand-in for Revit's API: a curve with a parameter range; Line and Arc do the geometry.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public abstract class Curve : GeometryObject
    {
        internal double P0, P1;

        /// <summary>The point at a raw parameter.</summary>
        protected abstract XYZ At(double t);

        public XYZ GetEndPoint(int index) => At(index == 0 ? P0 : P1);
        public abstract double Length { get; }

        public XYZ Evaluate(double parameter, bool normalized) => At(normalized ? P0 + (P1 - P0) * parameter : parameter);

        public IList<XYZ> Tessellate()
        {
            var l = new List<XYZ>();
            int n = this is Line ? 1 : 24;
            for (int i = 0; i <= n; i++) l.Add(At(P0 + (P1 - P0) * i / n));
            return l;
        }

        public abstract Curve CreateTransformed(Transform transform);
    }
}
