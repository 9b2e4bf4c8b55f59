// Stand-in for Revit's API: a face of a solid; PlanarFace is a flat one.
namespace Autodesk.Revit.DB
{
    public abstract class Face : GeometryObject
    {
    }
}
