// Stand-in for Revit's API: a plane by origin and normal.
namespace Autodesk.Revit.DB
{
    public class Plane : GeometryObject
    {
        public XYZ Origin { get; private set; }
        public XYZ Normal { get; private set; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin) => new Plane { Origin = origin, Normal = normal.Normalize() };
    }
}
