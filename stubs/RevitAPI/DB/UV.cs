// Stand-in for Revit's API: a 2D point in a face's (u, v) parameters.
namespace Autodesk.Revit.DB
{
    public class UV
    {
        public UV(double u, double v) { U = u; V = v; }

        public double U { get; }
        public double V { get; }
    }
}
