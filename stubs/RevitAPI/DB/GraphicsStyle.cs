// Stand-in for Revit's API: the graphics style of a category (a line style is a subcategory of Lines).
namespace Autodesk.Revit.DB
{
    public class GraphicsStyle : Element
    {
        protected internal GraphicsStyle() { }
        internal GraphicsStyle(Category category, GraphicsStyleType type) { GraphicsStyleCategory = category; GraphicsStyleType = type; SetName(category.Name); }

        public Category GraphicsStyleCategory { get; internal set; }
        public GraphicsStyleType GraphicsStyleType { get; internal set; }
    }
}
