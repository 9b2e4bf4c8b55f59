// Stand-in for Revit's API: a loaded family; its symbols are the FamilySymbol elements that name it.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Family : Element
    {
        protected internal Family() { }
        public ElementId FamilyCategoryId => Category?.Id ?? ElementId.InvalidElementId;
        public ISet<ElementId> GetFamilySymbolIds() =>
            new HashSet<ElementId>(Document.AllElements.OfType<FamilySymbol>().Where(s => s.FamilyId == Id).Select(s => s.Id));
    }
}
