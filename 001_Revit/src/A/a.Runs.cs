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
    /// The members of a that the conduit and tray runs of ecpic_148 and its routes (B.RunRoutes.cs) call and no
    /// other part of a holds. Where class PIC does the work under its readable name (as Instub_PE
    /// calls it), the member hands on to it; the rest is written from the callers.
    /// </summary>
    internal partial class a
    {
        /// <summary>
        /// A conduit run from start to end, in the newer shape of the run placement: PIC.fcn_ins_tub,
        /// joined at the connectors the user picked on either end (null: the placement chooses).
        /// transaction and flag are passed by every caller as null and true; the placement opens
        /// its own transactions and has no choice the flag would set.
        /// </summary>
        public static List<Element> A(string typeName, string size, Element start, Element end, XYZ startPoint, XYZ endPoint, double height, bool atHeight, Level level, List<Element> startConnectors, List<Element> endConnectors, string route, List<string> messages, List<string> typeConnectors, Transaction transaction, bool flag, Connector startConnector = null, Connector endConnector = null)
        {
            return PIC.fcn_ins_tub(typeName, size, start, end, startPoint, endPoint, height, atHeight, level, startConnectors, endConnectors, route, messages, typeConnectors, startConnector, endConnector);
        }

        /// <summary>The cable tray run in the same shape: PIC.fcn_ins_tub_ret, of width by height.</summary>
        public static List<Element> A(string typeName, string width, string depth, Element start, Element end, XYZ startPoint, XYZ endPoint, double height, bool atHeight, Level level, List<Element> startConnectors, List<Element> endConnectors, string route, List<string> messages, List<string> typeConnectors, Transaction transaction, Connector startConnector, Connector endConnector)
        {
            return PIC.fcn_ins_tub_ret(typeName, width, depth, start, end, startPoint, endPoint, height, atHeight, level, startConnectors, endConnectors, route, messages, typeConnectors, startConnector, endConnector);
        }

        /// <summary>
        /// The end of a new run made ready for it: the end as it is, or null (the insert then stops)
        /// when it is a run of the other kind (a conduit for a tray run, or a tray for a conduit run),
        /// which the new run can't join.
        /// </summary>
        public static Element A(Element end, bool tray, string width, string depth, string size, Element otherEnd, XYZ otherPoint, Connector otherConnector, string typeName)
        {
            if ((tray && end is Conduit) || (!tray && end is CableTray)) return null;
            return end;
        }

        public static BuiltInCategory D(Element element) { return PIC.fcn_getBuiltInCategory(element); }

        public static bool G(Element element, bool freeConnector) { return PIC.tem_conector_para_eletroduto(element, freeConnector); }

        /// <summary>The whole run the element belongs to: PIC.get_trecho_tub.</summary>
        public static List<Element> bdn(Element element, bool levelOnly, bool longestOnly, bool withConnected) { return PIC.get_trecho_tub(element, levelOnly, longestOnly, withConnected); }

        /// <summary>The conduit type of that name, or null.</summary>
        public static ConduitType l(string typeName)
        {
            return new FilteredElementCollector(PIC_V.V.Doc.Document).OfClass(typeof(ConduitType)).Cast<ConduitType>().FirstOrDefault(t => t.Name == typeName);
        }

        public static XYZ J(Element element) { return PIC.get_pt_from_location(element.Location); }

        public static XYZ A(Location location) { return PIC.get_pt_from_location(location); }

        public static string A(XYZ point, bool toMillimetres, double factor, int decimals) { return PIC.point_to_str(point, toMillimetres, factor, decimals); }

        public static bool A(XYZ first, XYZ second, double tolerance) { return PIC.equal_pt(first, second, tolerance); }

        public static bool bdn(double first, double second, double tolerance) { return PIC.equal_ang_rad(first, second, tolerance); }

        public static XYZ A(XYZ point) { return PIC.point_to_mm(point); }

        public static XYZ b(Connector connector) { return connector.Origin; }

        public static List<XYZ> j(Element element) { return PIC.get_lpt_obj(element); }

        public static double A(ElementId id, XYZ near) { return PIC.fcn_elevation(id, near); }

        /// <summary>Whether the element has a free connector for conduits facing up or down (vertical) or else lying flat: PIC.tem_conector_direcao.</summary>
        public static bool f(Element element, bool vertical) { return PIC.tem_conector_direcao(element, vertical); }

        /// <summary>Whether the element has more than one free connector, so that the user has one to choose.</summary>
        public static bool f(Element element)
        {
            List<Connector> free = d(element, true);
            return free != null && free.Count > 1;
        }

        /// <summary>
        /// Lets the user choose one of the element's connectors (free ones when freeOnly) by picking a
        /// point near it; the only one is taken without a pick. Null when it has none or the pick is
        /// cancelled. label is the mark Revit shows at the connectors while picking (nothing is drawn here).
        /// </summary>
        public static Connector A(Element element, string prompt, string label, bool freeOnly)
        {
            List<Connector> connectors = d(element, freeOnly);
            if (connectors == null || connectors.Count == 0) return null;
            if (connectors.Count == 1) return connectors[0];
            XYZ picked = A(null, prompt, null, prompt, null);
            return picked == null ? null : connectors.OrderBy(c => new XYZ(c.Origin.X - picked.X, c.Origin.Y - picked.Y, 0).GetLength()).First();
        }

        /// <summary>
        /// A point the user picks, or null when the pick is cancelled. from and to are the ends of the
        /// guide Revit draws while picking and near its default (nothing is drawn here); the prompt shown
        /// is the first one given.
        /// </summary>
        public static XYZ A(XYZ from, string prompt, XYZ to, string prompt2, XYZ near)
        {
            try { return PIC_V.V.Doc.Selection.PickPoint(prompt ?? prompt2); }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException) { return null; }
        }

        /// <summary>The level the element is on, or null.</summary>
        public static Level I(Element element)
        {
            return element == null || element.LevelId == ElementId.InvalidElementId ? null : element.Document.GetElement(element.LevelId) as Level;
        }

        /// <summary>
        /// The headings a run can leave the element by: for each of its connectors (free ones when
        /// freeOnly) that lies flat, its direction in plan and its height. Null when it has none.
        /// </summary>
        public static List<List<double>> c(Element element, bool freeOnly)
        {
            List<Connector> connectors = d(element, freeOnly);
            if (connectors == null) return null;
            List<List<double>> directions = connectors.Where(n => Math.Abs(n.CoordinateSystem.BasisZ.Z) < 0.1)
                .Select(n => new List<double> { bdn(XYZ.Zero, n.CoordinateSystem.BasisZ), n.Origin.Z }).ToList();
            return directions.Count > 0 ? directions : null;
        }

        /// <summary>The angle between two headings, from 0 to π.</summary>
        public static double A(double first, double second)
        {
            double difference = Math.Abs(first - second) % (2 * Math.PI);
            return difference > Math.PI ? 2 * Math.PI - difference : difference;
        }

        public static XYZ B(XYZ first, XYZ second) { return PIC.get_pt_medio(first, second); }

        /// <summary>Where the two lines cross in plan (PIC.inters_pic), at the first line's height when atHeight is set.</summary>
        public static XYZ A(XYZ p1, XYZ q1, XYZ p2, XYZ q2, bool withinSegments, bool atHeight)
        {
            XYZ crossing = PIC.inters_pic(p1, q1, p2, q2, withinSegments);
            return crossing != null && atHeight ? new XYZ(crossing.X, crossing.Y, p1.Z) : crossing;
        }

        /// <summary>The centre, in plan at the first point's height, of the circle through the three points; null when they are in line.</summary>
        public static XYZ A(XYZ first, XYZ second, XYZ third)
        {
            double ax = first.X, ay = first.Y, bx = second.X, by = second.Y, cx = third.X, cy = third.Y;
            double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
            if (Math.Abs(d) < 1e-9) return null;
            double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by, c2 = cx * cx + cy * cy;
            return new XYZ((a2 * (by - cy) + b2 * (cy - ay) + c2 * (ay - by)) / d, (a2 * (cx - bx) + b2 * (ax - cx) + c2 * (bx - ax)) / d, first.Z);
        }

        public static double A(XYZ from, XYZ centre, XYZ to, string side) { return PIC.ang_int_3pt(from, centre, to, side); }
    }
}
