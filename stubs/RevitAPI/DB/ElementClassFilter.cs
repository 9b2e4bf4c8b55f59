// Stand-in for Revit's API: passes elements of a class (or a class derived from it).
using System;

namespace Autodesk.Revit.DB
{
    public class ElementClassFilter : ElementFilter
    {
        private readonly Type m_type; private readonly bool m_inverted;
        public ElementClassFilter(Type type) : this(type, false) { }
        public ElementClassFilter(Type type, bool inverted) { m_type = type; m_inverted = inverted; }
        public override bool PassesFilter(Element element) => m_type.IsInstanceOfType(element) != m_inverted;
    }
}
