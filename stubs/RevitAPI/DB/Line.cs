// Stand-in for Revit's API: a straight line, bound between two points.
namespace Autodesk.Revit.DB
{
    public class Line : Curve
    {
        public XYZ Origin { get; private set; }
        /// <summary>Unit direction from the first end to the second.</summary>
        public XYZ Direction { get; private set; }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            double len = endpoint1.DistanceTo(endpoint2);
            if (len < 1e-9) throw new Autodesk.Revit.Exceptions.ArgumentsInconsistentException("The curve is too short.");
            return new Line { Origin = endpoint1, Direction = endpoint2.Subtract(endpoint1).Divide(len), P0 = 0, P1 = len };
        }

        protected override XYZ At(double t) => Origin.Add(Direction.Multiply(t));
        public override double Length => P1 - P0;

        public override Curve CreateTransformed(Transform t) =>
            new Line { Origin = t.OfPoint(Origin), Direction = t.OfVector(Direction).Normalize(), P0 = P0, P1 = P1 };
    }
}
