// Stand-in for Revit's API: a level, at its elevation (feet).
namespace Autodesk.Revit.DB
{
    public class Level : Element
    {
        private double m_elevation;
        protected internal Level() { }

        public double Elevation
        {
            get => m_elevation;
            set { double old = m_elevation; Document?.Modifying(() => m_elevation = old); m_elevation = value; }
        }
        public double ProjectElevation => m_elevation;
    }
}
