// Stand-in for Revit's API: a solid (the stand-in holds no solids of its own).
namespace Autodesk.Revit.DB
{
    public class Solid : GeometryObject
    {
    }
}
