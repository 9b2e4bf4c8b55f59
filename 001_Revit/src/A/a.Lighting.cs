using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI.Selection;
using Revit.SDK.Samples.DALVAVAN.CS;
using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    /// <summary>
    /// The members of a that the switch-code command (ecpic_154) and the unconnected-fixture check
    /// (ecpic_171) call and no other part of a holds. Where class PIC does the work under its
    /// readable name, the member hands on to it; the rest is written from the callers.
    /// </summary>
    internal partial class a
    {
        /// <summary>The view picker: PIC.get_open_view.</summary>
        public static List<View> A(ViewType viewType, int withLevel, int onlyOpen, bool setFocus, int userSelect, string prompt)
        {
            return PIC.get_open_view(viewType, withLevel, onlyOpen, setFocus, userSelect, prompt);
        }

        /// <summary>The width a text takes in a dialog: PIC.strlen_real.</summary>
        public static int e(string text) { return PIC.strlen_real(text); }

        /// <summary>A number as text: PIC.num_to_str.</summary>
        public static string A(double value, bool toMillimetres, double factor, int decimals) { return PIC.num_to_str(value, toMillimetres, factor, decimals); }

        /// <summary>Loads the tag families of the category: PIC.load_tags.</summary>
        public static void A(BuiltInCategory tagCategory) { PIC.load_tags(tagCategory); }

        /// <summary>The add-in's folder, or its parent where the settings are kept: PIC.get_path_app.</summary>
        public static string B(bool settingsFolder) { return PIC.get_path_app(settingsFolder); }

        /// <summary>The ids of every element of the categories: PIC.fcn_get_all.</summary>
        public static ICollection<ElementId> bdn(List<BuiltInCategory> categories) { return PIC.fcn_get_all(categories); }

        /// <summary>A list to choose one item from, the item at index chosen first; the index taken, or -1 on cancel: PIC.get_list.</summary>
        public static int A(string title, List<string> items, int index)
        {
            return PIC.get_list(title, asa.auj.F(), items, 0, index);
        }

        /// <summary>The dialog of text boxes, one a label, with no entry check (the six-argument form with none).</summary>
        public static List<string> A(string title, List<string> labels, List<string> values, List<int> widths)
        {
            return A(title, labels, values, widths, labels.Select(l => string.Empty).ToList(), null);
        }

        /// <summary>
        /// The circuits that have a panel, grouped under their panel's name (a panel's circuits under
        /// one key); with withoutPanel set, those with no panel too, under a blank key.
        /// </summary>
        public static Dictionary<string, List<ElectricalSystem>> bdn(bool withoutPanel)
        {
            Dictionary<string, List<ElectricalSystem>> byPanel = new Dictionary<string, List<ElectricalSystem>>();
            foreach (ElectricalSystem circuit in new FilteredElementCollector(PIC_V.V.Doc.Document).OfClass(typeof(ElectricalSystem)).Cast<ElectricalSystem>())
            {
                if (circuit.BaseEquipment == null && !withoutPanel) continue;
                string key = circuit.BaseEquipment == null ? asa.auj.F() : circuit.PanelName;
                if (!byPanel.ContainsKey(key)) byPanel[key] = new List<ElectricalSystem>();
                byPanel[key].Add(circuit);
            }
            return byPanel;
        }

        /// <summary>True for a lighting fixture.</summary>
        public static bool H(Element element) { return IsOf(element, BuiltInCategory.OST_LightingFixtures); }

        /// <summary>True for a lighting device (a switch).</summary>
        public static bool g(Element element) { return IsOf(element, BuiltInCategory.OST_LightingDevices); }

        private static bool IsOf(Element element, BuiltInCategory category)
        {
            return element != null && element.Category != null && element.Category.Id.Value == (long)category;
        }

        /// <summary>The element's switch code (its Switch ID), or null when it has none.</summary>
        public static string D(ElementId id)
        {
            Element element = PIC_V.V.Doc.Document.GetElement(id);
            return element?.get_Parameter(BuiltInParameter.RBS_ELEC_SWITCH_ID_PARAM)?.AsString();
        }

        /// <summary>
        /// Gives the element the switch code, in the transaction given or in its own. Returns the
        /// element, or null when it has no Switch ID to set.
        /// </summary>
        public static Element A(ElementId id, string switchCode, Transaction transaction)
        {
            Document document = PIC_V.V.Doc.Document;
            Element element = document.GetElement(id);
            Parameter parameter = element?.get_Parameter(BuiltInParameter.RBS_ELEC_SWITCH_ID_PARAM);
            if (parameter == null || parameter.IsReadOnly) return null;
            Transaction own = transaction == null ? new Transaction(document, nameof(switchCode)) : null;
            own?.Start();
            parameter.Set(switchCode);
            own?.Commit();
            return element;
        }

        /// <summary>
        /// The next switch code not yet in use: the first of a, b, ... z, aa, ab, ... that codes
        /// does not hold.
        /// </summary>
        public static string bdn(List<string> codes)
        {
            for (int n = 0; ; n++)
            {
                string code = string.Empty;
                for (int k = n; k >= 0; k = k / 26 - 1) code = (char)('a' + k % 26) + code;
                if (codes == null || !codes.Contains(code)) return code;
            }
        }

        /// <summary>The point an element stands at (its location, as J gives it), where a mark points to.</summary>
        public static XYZ A(Element element, View view, bool includeHidden)
        {
            return element == null ? null : J(element);
        }

        /// <summary>A text with leaders to the points: PIC.fcn_ins_leader.</summary>
        public static Element A(Document document, string text, XYZ textPoint, List<XYZ> points, double widthCm, int red, int green, int blue, bool frame, bool arc, string arrow, string textType)
        {
            return PIC.fcn_ins_leader(document, text, textPoint, points, widthCm, red, green, blue, frame, arc, arrow, textType);
        }

        /// <summary>
        /// The point the user picks for a mark's text (prompt, snapping to end and middle points
        /// when snap is set), raised or lowered by offsetMm; null when the pick is cancelled.
        /// </summary>
        public static XYZ A(string prompt, bool snap, double offsetMm)
        {
            ObjectSnapTypes snaps = snap ? ObjectSnapTypes.Endpoints | ObjectSnapTypes.Midpoints : ObjectSnapTypes.None;
            try
            {
                XYZ point = PIC_V.V.Doc.Selection.PickPoint(snaps, prompt ?? asa.auj.F());
                return new XYZ(point.X, point.Y, point.Z + PIC.mm_to_unit_int(offsetMm));
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException) { return null; }
        }

        /// <summary>Tags the element: PIC.fcn_ins_tag_r.</summary>
        public static Element A(BuiltInCategory elementCategory, BuiltInCategory tagCategory, Element element, string tagFamily, string tagType, bool all, bool update, bool delete, double dx, double dy, XYZ point, bool withLeader, TagOrientation orientation, bool rotate)
        {
            return PIC.fcn_ins_tag_r(elementCategory, tagCategory, element, tagFamily, tagType, all, update, delete, dx, dy, point, withLeader, orientation, rotate);
        }

        /// <summary>
        /// The element itself (unless nestedOnly is set) and the family instances nested in it (at
        /// every depth when deep is set, only those with an electrical connector when electrical is
        /// set, as A(id, deep, false, electrical)), of those that are of the categories.
        /// </summary>
        public static List<ElementId> A(ElementId id, bool nestedOnly, bool deep, bool electrical, List<BuiltInCategory> categories)
        {
            List<ElementId> found = nestedOnly ? new List<ElementId>() : new List<ElementId> { id };
            found.AddRange(A(id, deep, false, electrical));
            return found.Where(x => categories.Any(c => IsOf(PIC_V.V.Doc.Document.GetElement(x), c))).ToList();
        }

        /// <summary>The ids of the elements of the categories seen in the view (as A(views, categories, false, false)).</summary>
        public static List<ElementId> A(View view, List<BuiltInCategory> categories)
        {
            return A(new List<View> { view }, categories, false, false);
        }

        /// <summary>The circuit that the element is a load of (as N), or null.</summary>
        public static ElectricalSystem K(ElementId id) { return N(PIC_V.V.Doc.Document.GetElement(id)); }
    }
}
