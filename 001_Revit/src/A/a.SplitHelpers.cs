using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Revit.SDK.Samples.DALVAVAN.CS;

namespace A
{
    /// <summary>
    /// The members of a that the tray and conduit splitting commands call (B.I, B.i) and that no
    /// other part holds. Where class PIC already does the work under its readable name, the member
    /// hands on to it; the rest is written from the callers.
    /// </summary>
    internal partial class a
    {
        /// <summary>A number read as PIC.str_to_num reads it; text that holds no number reads as 0,
        /// so the callers' range checks (for example a spacing below 0.01) refuse it.</summary>
        public static double J(string text)
        {
            try { return PIC.str_to_num(text); }
            catch (FormatException) { return 0.0; }
        }

        public static string A(double value, int decimals, bool withoutZeros) { return PIC.num_to_str(value, false, 1.0, decimals, withoutZeros); }

        public static double C(double millimetres) { return PIC.mm_to_unit_int(millimetres); }

        /// <summary>The items of the text split at separator: PIC.str_to_list; a null separator is a blank, as PIC.list_to_str joins with one.</summary>
        public static List<string> bdn(string text, string separator) { return PIC.str_to_list(text, separator ?? " "); }

        public static bool A(double first, double second, double tolerance) { return PIC.equal_num(first, second, tolerance); }

        public static double A(XYZ first, XYZ second) { return first.DistanceTo(second); }

        public static double bdn(XYZ from, XYZ to) { return PIC.ang_plano_XY(from, to); }

        public static XYZ A(XYZ point, double angle, double distance) { return PIC.polar_plano_XY(point, angle, distance); }

        public static XYZ A(XYZ p1, XYZ q1, XYZ p2, XYZ q2, bool withinSegments) { return PIC.inters_pic(p1, q1, p2, q2, withinSegments); }

        public static List<Connector> d(Element element, bool freeOnly) { return PIC.get_lconectores(element, freeOnly); }

        public static List<Connector> bdn(Element element, bool freeOnly, bool connectedOnly) { return PIC.get_lconectores(element, freeOnly, connectedOnly); }

        public static Connector A(Connector connector, bool sameElement, bool samePoint, double tolerance) { return PIC.get_conector_connected(connector, sameElement, samePoint, tolerance); }

        /// <summary>
        /// The settings list that g(name) reads from the add-in's settings folder (PIC.get_path_app(true),
        /// where the add-in keeps its data files). Lines the file lacks, or all of them when there is no
        /// file yet, are taken from defaults, so the result has at least as many items.
        /// </summary>
        public static List<string> B(string name, List<string> defaults)
        {
            List<string> values = g(name) ?? new List<string>();
            for (int i = values.Count; i < defaults.Count; i++) values.Add(defaults[i]);
            return values;
        }

        /// <summary>Stores the settings list under name in the add-in's settings folder, for B(name, defaults); a name that
        /// is a whole path already (the ecpic commands give the folder with it) is written as it is.</summary>
        public static void b(string name, List<string> values) { PIC.grava_arq_dat(System.IO.Path.Combine(PIC.get_path_app(true), name), values); }

        /// <summary>
        /// The points ordered along the direction in which they spread most, so that the first and
        /// the last are the two ends of a straight run.
        /// </summary>
        public static List<XYZ> A(List<XYZ> points)
        {
            double dx = points.Max(p => p.X) - points.Min(p => p.X);
            double dy = points.Max(p => p.Y) - points.Min(p => p.Y);
            double dz = points.Max(p => p.Z) - points.Min(p => p.Z);
            if (dx >= dy && dx >= dz) return points.OrderBy(p => p.X).ToList();
            return dy >= dz ? points.OrderBy(p => p.Y).ToList() : points.OrderBy(p => p.Z).ToList();
        }

        /// <summary>The element's insertion point (its location point, J), in millimetres when inMm is set.</summary>
        public static XYZ g(Element element, bool inMm)
        {
            XYZ point = J(element);
            return inMm ? PIC.point_to_mm(point) : point;
        }

        /// <summary>The insertion point as g gives it, raised by the element's own elevation when
        /// elevated is set, as PIC.get_lpt_obj does for elements placed by a point.</summary>
        public static XYZ C(Element element, bool elevated, bool inMm)
        {
            XYZ point = g(element, false);
            if (point != null && elevated) point = new XYZ(point.X, point.Y, point.Z + PIC.fcn_elevation(element.Id, false, 0.0, false));
            return inMm ? PIC.point_to_mm(point) : point;
        }

        /// <summary>
        /// Lets the user pick elements of the given categories; the others picked are dropped.
        /// Returns null when the pick is cancelled.
        /// </summary>
        public static List<Element> bdn(string prompt, List<BuiltInCategory> categories)
        {
            Document document = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Document;
            IList<Reference> picked;
            try { picked = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Selection.PickObjects(ObjectType.Element, prompt); }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException) { return null; }
            return picked.Select(r => document.GetElement(r))
                .Where(e => e != null && e.Category != null && categories.Contains((BuiltInCategory)e.Category.Id.Value)).ToList();
        }

        /// <summary>
        /// Asks for one value a row in GetValorForm: a drop-down list where lists holds one (the value
        /// is then the index of the item), otherwise a text box whose entry check is checks[i]. widths
        /// are the boxes' widths; a list given 0 takes its longest item. Returns the values in row
        /// order, or null when the dialog is cancelled.
        /// </summary>
        public static List<string> A(string title, List<string> labels, List<string> values, List<int> widths, List<string> checks, List<List<string>> lists)
        {
            GetValorParam dialog = PIC.Get_l_Dat_Zerar_Variaveis();
            for (int i = 0; i < labels.Count; i++)
            {
                List<string> items = lists != null && i < lists.Count ? lists[i] : null;
                SetRowField(dialog, "m_tip", i, items != null ? asa.auj.Cl() : asa.auj.CK());
                SetRowField(dialog, "m_tit", i, labels[i]);
                SetRowField(dialog, "m_val", i, values[i]);
                SetRowField(dialog, "m_lin", i, (double)(i + 1));
                SetRowField(dialog, "m_edt_w", i, items != null && widths[i] <= 0 ? items.Select(PIC.strlen_real).DefaultIfEmpty(0).Max() + 5 : widths[i]);
                if (items != null) { SetRowField(dialog, "m_lst", i, items); SetRowField(dialog, "m_h", i, Math.Min(items.Count, 10)); }
                else SetRowField(dialog, "m_act", i, checks[i]);
            }
            dialog.m_Titulo = title;
            using (GetValorForm form = new GetValorForm(dialog))
            {
                if (form.ShowDialog() == DialogResult.Cancel) return null;
            }
            return labels.Select((label, i) => (string)typeof(GetValorParam).GetField("m_val" + (i + 1).ToString("00")).GetValue(dialog)).ToList();
        }

        /// <summary>Sets field name of row i (0 for m_xxx01) of the dialog's data.</summary>
        private static void SetRowField(GetValorParam dialog, string name, int i, object value)
        {
            typeof(GetValorParam).GetField(name + (i + 1).ToString("00")).SetValue(dialog, value);
        }
    }
}
