// Stand-in for Revit's API: a flat face: its origin, normal and in-plane axes, over a (u, v) box.
namespace Autodesk.Revit.DB
{
    public class PlanarFace : Face
    {
        internal PlanarFace(XYZ origin, XYZ xVector, XYZ yVector, UV min, UV max)
        {
            Origin = origin; XVector = xVector; YVector = yVector; m_min = min; m_max = max;
        }
        private readonly UV m_min, m_max;

        public XYZ Origin { get; }
        public XYZ XVector { get; }
        public XYZ YVector { get; }

        public XYZ Evaluate(UV params_) => Origin + XVector * params_.U + YVector * params_.V;
        public BoundingBoxUV GetBoundingBox() => new BoundingBoxUV(m_min.U, m_min.V, m_max.U, m_max.V);
    }
}
