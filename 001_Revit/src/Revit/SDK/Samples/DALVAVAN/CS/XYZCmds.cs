using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    // Written from ButtonEE7Parameter's calls: no file holds this class.
    public static class XYZCmds
    {
        /// <summary>
        /// The families an element is nested in, outermost last, or the element itself when it
        /// stands alone, so that deleting the list removes the whole family.
        /// </summary>
        public static List<Element> FindAllParentsOrSelf(Element e, bool isInterActive)
        {
            List<Element> parents = new List<Element>();
            if (e == null) return parents;
            for (Element p = (e as FamilyInstance)?.SuperComponent; p != null; p = (p as FamilyInstance)?.SuperComponent)
            {
                parents.Add(p);
            }
            if (parents.Count == 0) parents.Add(e);
            return parents;
        }
    }
}
