// Stand-in for Revit's API: passes element types (or, inverted, everything else).
namespace Autodesk.Revit.DB
{
    public class ElementIsElementTypeFilter : ElementFilter
    {
        private readonly bool m_inverted;
        public ElementIsElementTypeFilter() : this(false) { }
        public ElementIsElementTypeFilter(bool inverted) { m_inverted = inverted; }
        public override bool PassesFilter(Element element) => (element is ElementType) != m_inverted;
    }
}
