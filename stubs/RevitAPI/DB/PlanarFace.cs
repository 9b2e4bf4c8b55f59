// Stand-in for Revit's API: a flat face, by its origin and normal.
namespace Autodesk.Revit.DB
{
    public class PlanarFace : Face
    {
        internal PlanarFace(XYZ origin, XYZ normal) { Origin = origin; FaceNormal = normal; }
        public XYZ Origin { get; }
        public XYZ FaceNormal { get; }
    }
}
