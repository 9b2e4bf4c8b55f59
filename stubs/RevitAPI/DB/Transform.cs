// Stand-in for Revit's API: an affine transform (origin plus three basis vectors), applied for real.
using System;

namespace Autodesk.Revit.DB
{
    public class Transform
    {
        private Transform(XYZ o, XYZ x, XYZ y, XYZ z) { Origin = o; BasisX = x; BasisY = y; BasisZ = z; }

        public XYZ Origin { get; set; }
        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }

        public static Transform Identity => new Transform(XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);
        public static Transform CreateTranslation(XYZ v) => new Transform(v, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);

        /// <summary>Rotation by angle (radians) about the axis through point (Rodrigues' formula).</summary>
        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ point)
        {
            XYZ k = axis.Normalize();
            Func<XYZ, XYZ> rot = v => v.Multiply(Math.Cos(angle)).Add(k.CrossProduct(v).Multiply(Math.Sin(angle))).Add(k.Multiply(k.DotProduct(v) * (1 - Math.Cos(angle))));
            XYZ x = rot(XYZ.BasisX), y = rot(XYZ.BasisY), z = rot(XYZ.BasisZ);
            return new Transform(point.Subtract(rot(point)), x, y, z);
        }

        public XYZ OfVector(XYZ v) => BasisX.Multiply(v.X).Add(BasisY.Multiply(v.Y)).Add(BasisZ.Multiply(v.Z));
        public XYZ OfPoint(XYZ p) => Origin.Add(OfVector(p));
    }
}
