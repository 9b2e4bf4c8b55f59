// Stand-in for Revit's API: passes elements on one level.
namespace Autodesk.Revit.DB
{
    public class ElementLevelFilter : ElementFilter
    {
        private readonly ElementId m_level; private readonly bool m_inverted;
        public ElementLevelFilter(ElementId levelId) : this(levelId, false) { }
        public ElementLevelFilter(ElementId levelId, bool inverted) { m_level = levelId; m_inverted = inverted; }
        public override bool PassesFilter(Element element) => (element.LevelId == m_level) != m_inverted;
    }
}
