// Stand-in for Revit's API: a curve with a parameter range; Line and Arc do the geometry.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public abstract class Curve : GeometryObject
    {
        internal double P0, P1;
        public bool IsBound { get; internal set; } = true;

        /// <summary>The point at a raw parameter.</summary>
        protected abstract XYZ At(double t);
        /// <summary>The raw parameter of the point of the full curve nearest p.</summary>
        protected abstract double ParamOf(XYZ p);

        public XYZ GetEndPoint(int index) => At(index == 0 ? P0 : P1);
        public abstract double Length { get; }

        public XYZ Evaluate(double parameter, bool normalized) => At(normalized ? P0 + (P1 - P0) * parameter : parameter);

        public IntersectionResult Project(XYZ point)
        {
            double t = ParamOf(point);
            if (IsBound) t = Math.Max(Math.Min(P0, P1), Math.Min(Math.Max(P0, P1), t));
            XYZ q = At(t);
            return new IntersectionResult { XYZPoint = q, Parameter = t, Distance = q.DistanceTo(point) };
        }

        public double Distance(XYZ point) => Project(point).Distance;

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
