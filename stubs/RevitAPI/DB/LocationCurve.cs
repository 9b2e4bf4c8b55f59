// Stand-in for Revit's API: an element laid along a curve (conduits, trays, wires, lines).
namespace Autodesk.Revit.DB
{
    public class LocationCurve : Location
    {
        private Curve m_curve;

        internal LocationCurve(Curve curve) { m_curve = curve; }

        public Curve Curve
        {
            get => m_curve;
            set { Curve old = m_curve; Owner?.Document?.Modifying(() => m_curve = old); m_curve = value; }
        }

        public override bool Move(XYZ translation)
        {
            Curve = m_curve.CreateTransformed(Transform.CreateTranslation(translation));
            Owner?.MoveConnectors(translation);
            return true;
        }

        public override bool Rotate(Line axis, double angle)
        {
            // Unlike Move, this leaves the connectors in place; in Revit they turn with the
            // element.
            Curve = m_curve.CreateTransformed(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin));
            return true;
        }
    }
}
