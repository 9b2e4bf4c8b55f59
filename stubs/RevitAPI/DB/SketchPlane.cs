// Stand-in for Revit's API: a sketch plane.
namespace Autodesk.Revit.DB
{
    public class SketchPlane : Element
    {
        protected internal SketchPlane() { }
    }
}
