// Stand-in for Revit's API: a circular arc, from its centre, radius, axes and angle range.
using System;

namespace Autodesk.Revit.DB
{
    public class Arc : Curve
    {
        public XYZ Center { get; private set; }
        public double Radius { get; private set; }
        public XYZ XDirection { get; private set; }
        public XYZ YDirection { get; private set; }

        /// <summary>The arc through three points: from end0 to end1 passing through pointOnArc.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            XYZ a = end0.Subtract(pointOnArc), b = end1.Subtract(pointOnArc);
            XYZ axb = a.CrossProduct(b);
            double d = 2 * axb.DotProduct(axb);
            if (d < 1e-18) throw new Autodesk.Revit.Exceptions.ArgumentsInconsistentException("The points are collinear.");
            XYZ center = pointOnArc.Add(b.Multiply(a.DotProduct(a)).Subtract(a.Multiply(b.DotProduct(b))).CrossProduct(axb).Divide(d));
            XYZ n = axb.Normalize().Negate(); // counterclockwise from end0 through pointOnArc
            XYZ x = end0.Subtract(center).Normalize();
            XYZ y = n.CrossProduct(x);
            var arc = new Arc { Center = center, Radius = end0.DistanceTo(center), XDirection = x, YDirection = y, P0 = 0 };
            double aMid = arc.ParamOf(pointOnArc), aEnd = arc.ParamOf(end1);
            if (aMid > aEnd) { arc.YDirection = y.Negate(); aEnd = 2 * Math.PI - aEnd; }
            arc.P1 = aEnd;
            return arc;
        }

        protected override XYZ At(double t) => Center.Add(XDirection.Multiply(Radius * Math.Cos(t))).Add(YDirection.Multiply(Radius * Math.Sin(t)));
        /// <summary>The angle of p about the centre, from XDirection towards YDirection.</summary>
        private double ParamOf(XYZ p)
        {
            XYZ v = p.Subtract(Center);
            double a = Math.Atan2(v.DotProduct(YDirection), v.DotProduct(XDirection));
            return a < 0 ? a + 2 * Math.PI : a;
        }
        public override double Length => Radius * (P1 - P0);

        public override Curve CreateTransformed(Transform t) =>
            new Arc { Center = t.OfPoint(Center), Radius = Radius, XDirection = t.OfVector(XDirection).Normalize(), YDirection = t.OfVector(YDirection).Normalize(), P0 = P0, P1 = P1 };
    }
}
