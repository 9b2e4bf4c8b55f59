// Stand-in for Revit's API: a system of elements (an electrical circuit is one) and the equipment that feeds it.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class MEPSystem : Element
    {
        private FamilyInstance m_base;
        internal List<ElementId> Members = new List<ElementId>();
        protected internal MEPSystem() { }

        public FamilyInstance BaseEquipment
        {
            get => m_base;
            internal set { var o = m_base; Log(() => m_base = o); m_base = value; }
        }

        public ElementSet Elements
        {
            get
            {
                var set = new ElementSet();
                foreach (Element e in Members.Select(Document.GetElement).Where(e => e != null)) set.Insert(e);
                return set;
            }
        }
    }
}
