// Stand-in for Revit's API: the document's cable tray sizes.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Electrical
{
    public class CableTraySizes : Element, IEnumerable<MEPSize>
    {
        internal readonly List<MEPSize> Sizes = new List<MEPSize>();
        protected internal CableTraySizes() { }
        public IEnumerator<MEPSize> GetEnumerator() => Sizes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
