// Stand-in for Revit's API: a placed family instance, with its symbol, host and connectors.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        protected internal FamilyInstance() { }

        public FamilySymbol Symbol => Document?.GetElement(GetTypeId()) as FamilySymbol;
        public Element Host { get; internal set; }
        public Element SuperComponent { get; internal set; }
        public ICollection<ElementId> GetSubComponentIds() =>
            Document == null ? new List<ElementId>() : Document.AllElements.Where(e => e is FamilyInstance f && f.SuperComponent == this).Select(e => e.Id).ToList();
        public MEPModel MEPModel => new MEPModel(this);
        public bool FacingFlipped { get; private set; }
        public bool HandFlipped { get; private set; }
        /// <summary>
        /// Returns nothing here, while Revit's flipFacing returns whether the flip succeeded.
        /// </summary>
        public void flipFacing() { Log(() => FacingFlipped = !FacingFlipped); FacingFlipped = !FacingFlipped; }
        public void flipHand() { Log(() => HandFlipped = !HandFlipped); HandFlipped = !HandFlipped; }
    }
}
