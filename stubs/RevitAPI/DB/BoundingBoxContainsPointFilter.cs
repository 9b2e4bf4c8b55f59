// Stand-in for Revit's API: passes elements whose bounding box, grown by Tolerance, holds the point.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// An element with no bounding box counts as outside, before the inverting.
    /// </summary>
    public class BoundingBoxContainsPointFilter : ElementFilter
    {
        private readonly XYZ m_point; private readonly bool m_inverted;
        public BoundingBoxContainsPointFilter(XYZ point) : this(point, false) { }
        public BoundingBoxContainsPointFilter(XYZ point, bool inverted) { m_point = point; m_inverted = inverted; }
        public double Tolerance { get; set; }

        public override bool PassesFilter(Element element)
        {
            BoundingBoxXYZ b = element.get_BoundingBox(null);
            XYZ t = new XYZ(Tolerance, Tolerance, Tolerance);
            bool inside = b != null && new BoundingBoxXYZ { Min = b.Min - t, Max = b.Max + t }.Contains(m_point);
            return inside != m_inverted;
        }
    }
}
