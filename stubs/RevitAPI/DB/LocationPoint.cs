// Stand-in for Revit's API: an element placed at a point, with a rotation about Z.
namespace Autodesk.Revit.DB
{
    public class LocationPoint : Location
    {
        private XYZ m_point;
        private double m_rotation;

        internal LocationPoint(XYZ point, double rotation = 0) { m_point = point; m_rotation = rotation; }

        public XYZ Point
        {
            get => m_point;
            set { XYZ old = m_point; Owner?.Document?.Modifying(() => m_point = old); Owner?.MoveConnectors(value - m_point); m_point = value; }
        }

        public double Rotation => m_rotation;

        public override bool Move(XYZ translation) { Point = m_point + translation; return true; }

        public override bool Rotate(Line axis, double angle)
        {
            Transform t = Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin);
            double old = m_rotation;
            Owner?.Document?.Modifying(() => m_rotation = old);
            m_rotation += angle;
            Point = t.OfPoint(m_point);
            return true;
        }
    }
}
