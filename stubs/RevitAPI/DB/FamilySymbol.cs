// Stand-in for Revit's API: a family type. Its family is the Family element of the same family name.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FamilySymbol : ElementType
    {
        private bool m_active = true;
        protected internal FamilySymbol() { }

        internal ElementId FamilyId => Family?.Id ?? ElementId.InvalidElementId;
        public Family Family => Document?.AllElements.OfType<Family>().FirstOrDefault(f => f.Name == FamilyName);
        public bool IsActive => m_active;
        public void Activate() { if (m_active) return; Document?.Modifying(() => m_active = false); m_active = true; }
    }
}
