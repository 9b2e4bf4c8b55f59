// Stand-in for Revit's API: passes elements of one category.
namespace Autodesk.Revit.DB
{
    public class ElementCategoryFilter : ElementFilter
    {
        private readonly ElementId m_id; private readonly bool m_inverted;
        public ElementCategoryFilter(BuiltInCategory category) : this(new ElementId(category), false) { }
        public ElementCategoryFilter(ElementId categoryId, bool inverted) { m_id = categoryId; m_inverted = inverted; }
        public override bool PassesFilter(Element element) => (element.Category?.Id == m_id) != m_inverted;
    }
}
