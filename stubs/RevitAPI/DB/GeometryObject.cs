// Stand-in for Revit's API: the base of geometry objects (curves, solids, faces).
namespace Autodesk.Revit.DB
{
    public abstract class GeometryObject
    {
    }
}
