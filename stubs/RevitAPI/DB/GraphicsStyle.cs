// Stand-in for Revit's API: a graphics style of a category.
namespace Autodesk.Revit.DB
{
    public class GraphicsStyle : Element
    {
        protected internal GraphicsStyle() { }
    }
}
