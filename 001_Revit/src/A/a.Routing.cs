using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Revit.SDK.Samples.DALVAVAN.CS;
using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    /// <summary>
    /// The members of a that the conduit and tray insert (ecpic_139, ecpic_148) calls and no other
    /// part of a holds. Where class PIC does the work under its readable name, the member hands on
    /// to it; the rest is written from the callers.
    /// </summary>
    internal partial class a
    {
        /// <summary>The free connectors kept between runs of the insert: PIC.licon_glb.</summary>
        public static Dictionary<string, Connector> bdm
        {
            get { return PIC.licon_glb; }
            set { PIC.licon_glb = value; }
        }

        /// <summary>The view picker over several view types: PIC.get_open_view.</summary>
        public static List<View> A(List<ViewType> viewTypes, int withLevel, int onlyOpen, bool setFocus, int userSelect, string prompt)
        {
            return PIC.get_open_view(viewTypes, withLevel, onlyOpen, setFocus, userSelect, prompt);
        }

        /// <summary>A length in internal units, in millimetres: PIC.unit_int_to_mm.</summary>
        public static double b(double length) { return PIC.unit_int_to_mm(length); }

        /// <summary>The list joined into one text with the separator: PIC.list_to_str.</summary>
        public static string bdn(List<string> items, string separator) { return PIC.list_to_str(items, separator); }

        /// <summary>
        /// The project's length unit as the dialogs show it: its name, the factor from millimetres
        /// to it, and the decimals it is shown with (metres 0.001 and 2, centimetres 0.1 and 1,
        /// else millimetres 1 and 0).
        /// </summary>
        public static List<string> k()
        {
            ForgeTypeId unit = PIC_V.V.Doc.Document.GetUnits().GetFormatOptions(SpecTypeId.Length).GetUnitTypeId();
            string factor = unit == UnitTypeId.Meters ? "0.001" : unit == UnitTypeId.Centimeters ? "0.1" : "1";
            string decimals = unit == UnitTypeId.Meters ? "2" : unit == UnitTypeId.Centimeters ? "1" : "0";
            return new List<string> { unit.TypeId, factor, decimals };
        }

        /// <summary>
        /// Gives a project that has no view filter over conduits one, named after the category and
        /// with no rules, so that the insert's route choices can name it. Works in the document
        /// given (the active one when null) and in the transaction given (its own when null).
        /// </summary>
        public static void A(Document document, Transaction transaction, bool conduits)
        {
            document = document ?? PIC_V.V.Doc.Document;
            ElementId conduit = new ElementId(BuiltInCategory.OST_Conduit);
            if (!conduits || new FilteredElementCollector(document).OfClass(typeof(ParameterFilterElement)).Cast<ParameterFilterElement>().Any(f => f.GetCategories().Contains(conduit))) return;
            Transaction own = transaction == null ? new Transaction(document, nameof(ParameterFilterElement)) : null;
            own?.Start();
            ParameterFilterElement.Create(document, Category.GetCategory(document, BuiltInCategory.OST_Conduit).Name, new List<ElementId> { conduit });
            own?.Commit();
        }
    }
}
