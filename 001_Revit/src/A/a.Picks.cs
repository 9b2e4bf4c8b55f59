using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Revit.SDK.Samples.DALVAVAN.CS;

namespace A
{
    /// <summary>
    /// The members that a.cs (the pick filters, the picks and the circuit helpers) calls and no
    /// other part of a holds. Where class PIC or another part of a does the work, the member hands
    /// on to it; the rest is written from a.cs's calls.
    /// </summary>
    internal partial class a
    {
        /// <summary>The dongle's request data, which the NeoKeyCall import fills (a.LicenceCheck.cs sets its two characters).</summary>
        public struct asi
        {
            public char A;
            public char b;
        }

        /// <summary>The ids of the elements of the categories in the view: PIC.fcn_get_all_sub.</summary>
        public static ICollection<ElementId> B(View view, List<BuiltInCategory> categories) { return PIC.fcn_get_all_sub(view, categories); }

        /// <summary>The family instance that the element is nested in (the outermost one when top is set), as bdn(id, top).</summary>
        public static Element B(Element element, bool top) { return bdn(element.Id, top); }

        /// <summary>The elements of A(id, nestedOnly, deep, electrical, categories).</summary>
        public static List<Element> A(Element element, bool nestedOnly, bool deep, bool electrical, List<BuiltInCategory> categories)
        {
            return A(element.Id, nestedOnly, deep, electrical, categories).Select(id => element.Document.GetElement(id)).ToList();
        }

        /// <summary>The ids of the elements of the categories seen in the view, as A(views, categories, excludeCategory, strictFilter).</summary>
        public static List<ElementId> A(View view, List<BuiltInCategory> categories, bool excludeCategory, bool strictFilter)
        {
            return A(new List<View> { view }, categories, excludeCategory, strictFilter);
        }

        /// <summary>
        /// True for a family instance with an electrical connector (a free one when free is set, a connected one when
        /// connected is set, as PIC.get_lconectores reads the two flags), which a circuit can take. Its connector manager is
        /// read itself: PIC.get_lconectores keeps only conduit and cable-tray connectors.
        /// </summary>
        public static bool b(Element element, bool free, bool connected)
        {
            ConnectorManager manager = (element as FamilyInstance)?.MEPModel?.ConnectorManager;
            return manager != null && manager.Connectors.Cast<Connector>().Any(c => c.Domain == Domain.DomainElectrical && (connected ? c.IsConnected : !free || !c.IsConnected));
        }

        /// <summary>True for a digit (digitsOnly) or for a letter or digit: the end of a name that a number follows.</summary>
        public static bool A(char character, bool digitsOnly) { return digitsOnly ? char.IsDigit(character) : char.IsLetterOrDigit(character); }

        /// <summary>The circuits that the panel feeds, as m(panel), when it has no panel schedule to read them from.</summary>
        public static List<ElectricalSystem> D(Element panel, bool withSpares, bool ordered) { return m(panel); }

        /// <summary>The circuit's row of circuitData read as whole numbers ([0] its type, [1] its flag), or an empty list when it has none.</summary>
        public static List<int> bdn(ElectricalSystem circuit, Dictionary<ElementId, List<string>> circuitData)
        {
            List<string> row;
            return circuitData != null && circuitData.TryGetValue(circuit.Id, out row) && row != null ? row.Select(j).ToList() : new List<int>();
        }
    }
}
