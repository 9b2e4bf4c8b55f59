// Stand-in for Revit's API: a wall, laid along its location line, with its width; what it hosts are its inserts.
// The stand-in's walls carry no solid geometry.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Wall : HostObject
    {
        protected internal Wall() { }

        public double Width { get; internal set; }

        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts) =>
            Document.AllElements.Where(e => (e is FamilyInstance fi && fi.Host == this) || (addRectOpenings && e is Opening o && o.Host == this)).Select(e => e.Id).ToList();
    }
}
