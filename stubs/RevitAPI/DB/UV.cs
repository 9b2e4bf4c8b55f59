// Stand-in for Revit's API: a 2D point or vector, with the vector math done for real.
using System;

namespace Autodesk.Revit.DB
{
    public class UV
    {
        public UV() { }
        public UV(double u, double v) { U = u; V = v; }

        public double U { get; }
        public double V { get; }
        public static UV Zero => new UV(0, 0);

        public UV Add(UV o) => new UV(U + o.U, V + o.V);
        public UV Subtract(UV o) => new UV(U - o.U, V - o.V);
        public UV Multiply(double f) => new UV(U * f, V * f);
        public UV Divide(double f) => new UV(U / f, V / f);
        public UV Negate() => new UV(-U, -V);
        public double DotProduct(UV o) => U * o.U + V * o.V;
        public double CrossProduct(UV o) => U * o.V - V * o.U;
        public double GetLength() => Math.Sqrt(DotProduct(this));
        public double DistanceTo(UV o) => Subtract(o).GetLength();
        public UV Normalize() { double l = GetLength(); return l == 0 ? Zero : Divide(l); }
        public bool IsAlmostEqualTo(UV o) => IsAlmostEqualTo(o, 1e-9);
        public bool IsAlmostEqualTo(UV o, double tolerance) => DistanceTo(o) <= tolerance;
        public double AngleTo(UV o) { double a = Math.Atan2(CrossProduct(o), DotProduct(o)); return a < 0 ? a + 2 * Math.PI : a; }

        public static UV operator +(UV a, UV b) => a.Add(b);
        public static UV operator -(UV a, UV b) => a.Subtract(b);
        public static UV operator *(UV a, double f) => a.Multiply(f);
        public static UV operator /(UV a, double f) => a.Divide(f);

        public override string ToString() => FormattableString.Invariant($"({U:0.000000000}, {V:0.000000000})");
    }
}
