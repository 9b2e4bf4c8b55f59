/*
 * Helpers for a tool that routes electrical conduit and cable tray. They cover connector lookup
 * and selection, classification of switch elements, angle and polygon geometry in the XY plane,
 * millimetre conversion, and small file and dialog utilities. For connector choice, get_conector
 * ranks target elements by angle around a fixture and asks fcn_get_conector for the nearest free
 * conduit connector for each target. Both rely on eh_conector_para_eletroduto to decide which
 * connectors qualify, and on ang_plano_XY and ang_int_3pt for angles. get_conector also reads and
 * overwrites licon_glb, a static cache of connectors keyed by "originId,targetId" strings that
 * persists between calls.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    internal partial class PIC
    {
        /// <summary>
        /// Collects an element's conduit/cable-tray-domain connectors of type End, Curve or
        /// Physical. The runtime type is compared exactly, so only Conduit and CableTray take the
        /// first two branches and everything else is treated as a possible FamilyInstance. Returns
        /// null, never an empty list, when nothing qualifies.
        /// </summary>
        public static List<Connector> get_lconectores(Element e1, bool livres, bool so_conectado)
        {
            if (e1 == null) return null;

            ConnectorSetIterator csi = null;

            if (e1.GetType() == typeof(Conduit))
            {
                Conduit c1 = e1 as Conduit;

                // With livres set and so_conectado clear, only unused connectors are iterated;
                // every other combination walks all connectors and relies on the filter below.
                if (livres && so_conectado == false)
                    csi = c1.ConnectorManager.UnusedConnectors.ForwardIterator();
                else
                    csi = c1.ConnectorManager.Connectors.ForwardIterator();
            }
            else
            if (e1.GetType() == typeof(CableTray))
            {
                CableTray c1 = e1 as CableTray;

                if (livres && so_conectado == false)
                    csi = c1.ConnectorManager.UnusedConnectors.ForwardIterator();
                else
                    csi = c1.ConnectorManager.Connectors.ForwardIterator();
            }
            else
            {
                FamilyInstance fi = e1 as FamilyInstance;

                if (fi != null && fi.MEPModel.ConnectorManager != null)
                    csi = fi.MEPModel.ConnectorManager.Connectors.ForwardIterator();
            }

            List<Connector> lconectores = new List<Connector>();

            if (csi != null)
            {
                while (csi.MoveNext())
                {
                    Connector _conector = csi.Current as Connector;

                    // Filter cases: so_conectado true keeps only connected connectors whatever
                    // livres is; so_conectado false with livres false keeps every connector;
                    // so_conectado false with livres true keeps only unconnected ones.
                    if (_conector != null)
                    if (_conector.ConnectorType == ConnectorType.End
                     || _conector.ConnectorType == ConnectorType.Curve
                     || _conector.ConnectorType == ConnectorType.Physical)
                    if ((so_conectado == false && (_conector.IsConnected == false || livres == false))
                     || (so_conectado == true && _conector.IsConnected)
                       )
                            if (_conector.Domain == Domain.DomainCableTrayConduit)
                                lconectores.Add(_conector);
                }
            }

            if (lconectores.Count > 0)
                return lconectores;

            return null;
        }

        /// <summary>
        /// Classifies a switch element as "S", "P" or "I", or returns "" when it fails the
        /// preconditions. It needs a switch poles parameter and an apparent-load string parameter
        /// containing " VA" and a dash, and str_to_num must give a positive value for the text
        /// after the first dash.
        /// </summary>
        public static string get_tip_interruptor(ElementId exi)
        {
            Element e1 = PIC_V.V.Doc.Document.GetElement(exi);
            if (e1 == null) return "";

            Parameter para = e1.get_Parameter(BuiltInParameter.ELEC_SWITCH_POLES_COUNT);
            if (para == null) return "";

            para = e1.get_Parameter(BuiltInParameter.RBS_ELEC_APPARENT_LOAD);
            if (para == null) return "";
            if (para.StorageType != StorageType.String) return "";
            if (para.HasValue == false) return "";
            if (para.AsString().IndexOf(" VA") < 0) return "";
            if (para.AsString().IndexOf("-") < 0) return "";

            // The check reads only the text after the first dash, split on a space by str_to_num;
            // a zero or negative result rejects the element.
            if (str_to_num(para.AsString().Substring(para.AsString().IndexOf("-") + 1), " ") <= 0) return "";

            FamilyInstance fi1 = e1 as FamilyInstance;

            // A qualifying element that is not a FamilyInstance defaults to "S".
            if (fi1 == null) return "S";
            // A top-level instance is classified by a case-insensitive search of its type name.
            // "PARALELO" or both "THREE" and "WAY" give "P", and the intermediate abbreviations or
            // both "FOUR" and "WAY" give "I". The parallel test runs first, so a name matching
            // both returns "P".
            if (fi1.SuperComponent == null)
            {
                if (fi1.Name == null) return "S";
                if (fi1.Name.ToUpper().Contains("PARALELO")
                 || (fi1.Name.ToUpper().Contains("THREE") && fi1.Name.ToUpper().Contains("WAY")))
                    return "P";
                if (fi1.Name.ToUpper().Contains("INTERMEDI")
                 || fi1.Name.ToUpper().Contains("INTER.")
                 || fi1.Name.ToUpper().Contains("INTERM.")
                 || fi1.Name.ToUpper().Contains("INTERME.")
                 || fi1.Name.ToUpper().Contains("INTERMED.")
                 || (fi1.Name.ToUpper().Contains("FOUR") && fi1.Name.ToUpper().Contains("WAY"))
                   )
                    return "I";
                return "S";
            }

            // A nested instance is classified by integer flag parameters instead, each under
            // either of two spellings. The intermediate flag is checked first and wins over the
            // parallel flag; a missing or non-integer parameter stops the search with "S".
            para = e1.LookupParameter("Intermediário");
            if (para == null) para = e1.LookupParameter("Intermediario");
            if (para == null) return "S";
            if (para.StorageType != StorageType.Integer) return "S";
            if (para.HasValue == false) return "S";
            if (para.AsInteger() == 1) return "I";

            para = e1.LookupParameter("1P");
            if (para == null) para = e1.LookupParameter("Paralelo");
            if (para == null) return "S";
            if (para.StorageType != StorageType.Integer) return "S";
            if (para.HasValue == false) return "S";
            if (para.AsInteger() == 1) return "P";

            return "S";
        }

        /// <summary>
        /// True for Conduit and CableTray objects (exact type match) and for any element in the
        /// conduit fitting or cable tray fitting category.
        /// </summary>
        public static bool eh_eletroduto(Element ex)
        {
            if (ex.GetType() == typeof(Conduit) ||
                ex.GetType() == typeof(CableTray) ||
                ex.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ConduitFitting ||
                ex.Category.Id.IntegerValue == (int)BuiltInCategory.OST_CableTrayFitting
               ) return true;

            return false;
        }

        /// <summary>
        /// A connector qualifies when it is non-null, still valid, of type End, Curve or Physical,
        /// and in the cable tray/conduit domain. When ver_se_esta_livre is set it must also be
        /// unconnected; otherwise its connection state is ignored.
        /// </summary>
        public static bool eh_conector_para_eletroduto(Connector connected, bool ver_se_esta_livre)
        {
            if (connected != null)
            if (connected.IsValidObject)
            if (connected.ConnectorType == ConnectorType.End
             || connected.ConnectorType == ConnectorType.Curve
             || connected.ConnectorType == ConnectorType.Physical)
            if (ver_se_esta_livre == false || connected.IsConnected == false)
            {
                if (connected.Domain == Domain.DomainCableTrayConduit)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether a FamilyInstance has a free conduit connector facing a given way. With
        /// the flag false, a BasisZ whose Z component is within 0.01 of zero means a horizontal
        /// outlet. With the flag true, X and Y both within 0.01 of zero means a vertical outlet.
        /// </summary>
        public static bool tem_conector_direcao(Element e2, bool true_Z_false_XY)
        {
            if (e2 == null) return false;

            FamilyInstance fi = e2 as FamilyInstance;

            if (fi != null && fi.MEPModel.ConnectorManager != null)
            {
                ConnectorSetIterator csi = fi.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                while (csi.MoveNext())
                {
                    Connector conn = csi.Current as Connector;
                    if (eh_conector_para_eletroduto(conn, true))
                    {
                        if (true_Z_false_XY == false
                         && equal_num(conn.CoordinateSystem.BasisZ.Z, 0, 0.01))
                            return true;

                        if (true_Z_false_XY
                         && equal_num(conn.CoordinateSystem.BasisZ.X, 0, 0.01)
                         && equal_num(conn.CoordinateSystem.BasisZ.Y, 0, 0.01))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true at the first conduit connector found. tem_conector_livre is passed through
        /// as the "must be free" requirement.
        /// </summary>
        public static bool tem_conector_para_eletroduto(Element e2, bool tem_conector_livre)
        {
            if (e2 == null) return false;

            FamilyInstance fi = e2 as FamilyInstance;

            if (fi != null && fi.MEPModel.ConnectorManager != null)
            {
                ConnectorSetIterator csi = fi.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                while (csi.MoveNext())
                {
                    Connector conn = csi.Current as Connector;
                    if (eh_conector_para_eletroduto(conn, tem_conector_livre))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the free conduit connector of e2 whose origin lies nearest pdir. Connectors at
        /// the same origin as any free connector in ldel_cn are skipped, which lets callers prevent
        /// reuse. When pref_saida is given, a first pass accepts only connectors whose BasisZ
        /// matches it. The nearest connector overall is used only if that pass finds none, and null
        /// is returned if neither pass finds one.
        /// </summary>
        public static Connector fcn_get_conector(Element e2, XYZ pdir, XYZ pref_saida, List<Connector> ldel_cn)
        {
            FamilyInstance fi = null;

            if (e2 != null)
                fi = e2 as FamilyInstance;

            Connector conn1 = null;
            // A value of -1 means no candidate yet. The first pass assigns it only on a match, so
            // the fallback pass starts fresh.
            double dist1 = -1;

            if (fi != null && fi.MEPModel.ConnectorManager != null)
            {
                ConnectorSetIterator csi = null;

                if (pref_saida != null)
                {
                    csi = fi.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                    while (csi.MoveNext())
                    {
                        Connector conn = csi.Current as Connector;
                        bool ok1 = true;

                        // A connector in ldel_cn counts for exclusion only if it is itself still
                        // free, because both sides go through the same free-connector check.
                        if (ldel_cn != null && ldel_cn.Count > 0)
                            foreach (Connector cnj in ldel_cn)
                            {
                                if (eh_conector_para_eletroduto(cnj, true))
                                if (eh_conector_para_eletroduto(conn, true))
                                    if (cnj.Origin.IsAlmostEqualTo(conn.Origin))
                                        ok1 = false;
                            }

                        if (eh_conector_para_eletroduto(conn, true) && ok1)
                            if (dist1 < 0 || pdir.DistanceTo(conn.Origin) < dist1)
                                if (conn.CoordinateSystem.BasisZ.IsAlmostEqualTo(pref_saida))
                                {
                                    dist1 = pdir.DistanceTo(conn.Origin);
                                    conn1 = conn;
                                }
                    }
                }
                if (conn1 == null)
                {
                    csi = fi.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                    while (csi.MoveNext())
                    {
                        Connector conn = csi.Current as Connector;
                        bool ok1 = true;

                        if (ldel_cn != null && ldel_cn.Count > 0)
                            foreach (Connector cnj in ldel_cn)
                            {
                                if (eh_conector_para_eletroduto(cnj, true))
                                    if (eh_conector_para_eletroduto(conn, true))
                                        if (cnj.Origin.IsAlmostEqualTo(conn.Origin))
                                            ok1 = false;
                            }

                        if (eh_conector_para_eletroduto(conn, true) && ok1)
                            if (dist1 < 0 || pdir.DistanceTo(conn.Origin) < dist1)
                            {
                                dist1 = pdir.DistanceTo(conn.Origin);
                                conn1 = conn;
                            }
                    }
                }
            }
            return conn1;
        }

        /// <summary>
        /// Picks which connector of fixture e_ori should serve target e_dir near point pdir. Other
        /// targets in lcnxadd are considered too, so that each target gets its own connector and
        /// the assignment follows the targets' angular order around the fixture. Returns null when
        /// e_ori is not a FamilyInstance with a connector manager or has no point location.
        /// </summary>
        public static Connector get_conector(Element e_ori, Element e_dir, XYZ pdir, XYZ pref_saida, List<Element> lcnxadd)
        {
            FamilyInstance fi = null;

            if (e_ori != null)
                fi = e_ori as FamilyInstance;

            Connector conn1 = null;
            LocationPoint lp2 = null;
            XYZ pp2 = null;

            if (e_ori != null && fi != null && fi.MEPModel.ConnectorManager != null)
            {
                lp2 = e_ori.Location as LocationPoint;
                if (lp2 != null)
                    pp2 = new XYZ(lp2.Point.X, lp2.Point.Y, pdir.Z);
            }

            if (pp2 != null)
            {
                // Without a target element, e_ori stands in as its own target. In that case the
                // cached lookup below is skipped because tem_ant is false.
                bool tem_ant = true;
                if (e_dir == null)
                {
                    tem_ant = false;
                    e_dir = e_ori;
                }
                string skey2_1 = e_ori.Id.IntegerValue.ToString() + "," + e_dir.Id.IntegerValue.ToString();

                // With no other targets, the nearest connector is enough. Otherwise a connector
                // cached earlier for this origin/target pair is reused if it is still an
                // unconnected conduit connector. Only if neither applies is a full angular
                // assignment run.
                if (lcnxadd == null || lcnxadd.Count == 0)
                    conn1 = fcn_get_conector(e_ori, pdir, pref_saida, null);
                else
                if (tem_ant && lcnxadd != null && lcnxadd.Count > 0
                 && licon_glb.ContainsKey(skey2_1)
                 && licon_glb[skey2_1].IsConnected == false
                 && eh_conector_para_eletroduto(licon_glb[skey2_1], true))
                    conn1 = licon_glb[skey2_1];
                else
                {
                    // Each target is keyed by its XY angle seen from the fixture point; e_dir is
                    // measured at pdir and the others at their own location points.
                    Dictionary<Element, double> dic_e_ang = new Dictionary<Element, double>();
                    dic_e_ang.Add(e_dir, ang_plano_XY(pp2, pdir));

                    foreach (Element ei1 in lcnxadd)
                    {
                        lp2 = ei1.Location as LocationPoint;
                        XYZ pp4 = new XYZ(lp2.Point.X, lp2.Point.Y, pdir.Z);
                        dic_e_ang.Add(ei1, ang_plano_XY(pp2, pp4));
                    }

                    conn1 = null;

                    // Sorting by ascending angle orders the targets counterclockwise starting from
                    // angle 0.
                    dic_e_ang = dic_e_ang.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
                    
                    List<Connector> lcnx = null;

                    // Each pass assigns connectors in the current target order. lcnx grows with
                    // each choice and is passed as the exclusion list, so no connector is given
                    // twice. Passes continue only while the previous pass asked for a reorder, up
                    // to one pass per target.
                    for (int n1 = 0, imudou = 1; n1 < dic_e_ang.Count && imudou == 1; n1++)
                    {
                        imudou = 0;
                        XYZ pt_ant = null;
                        double soma_ang = 0;

                        if (lcnx != null) lcnx.Clear();
                        lcnx = new List<Connector>();

                        for (int n2 = 0; n2 < dic_e_ang.Count; n2++)
                        {
                            Element e_x = dic_e_ang.ElementAt(n2).Key;

                            skey2_1 = e_ori.Id.IntegerValue.ToString() + "," + e_x.Id.IntegerValue.ToString();

                            lp2 = e_x.Location as LocationPoint;
                            XYZ pp4 = new XYZ(lp2.Point.X, lp2.Point.Y, pdir.Z);

                            Connector cx = null;

                            // Only the primary target keeps the preferred outlet direction; the
                            // others just take the nearest remaining connector to their position.
                            if (e_x == e_dir)
                                cx = fcn_get_conector(e_ori, pdir, pref_saida, lcnx);
                            else
                                cx = fcn_get_conector(e_ori, pp4, null, lcnx);

                            if (cx != null)
                            {
                                if (pt_ant == null)
                                    pt_ant = cx.Origin;
                                else
                                {
                                    XYZ pt_now = new XYZ(cx.Origin.X, cx.Origin.Y, pdir.Z);

                                    // ang_int_3pt with "D" gives the counterclockwise sweep, seen
                                    // from the fixture, from the previous chosen connector to this
                                    // one. When the chosen connectors keep the same circular order
                                    // as the targets, these sweeps add up to at most one full
                                    // turn.
                                    soma_ang += ang_int_3pt(pt_ant, pp2, pt_now, "D");
                                    pt_ant = pt_now;
                                }

                                lcnx.Add(cx);

                                if (e_x == e_dir)
                                    conn1 = cx;
                                else
                                {
                                    // Assignments for secondary targets replace any older cache
                                    // entry for the same pair. A later call for that pair can then
                                    // reuse the connector through the cached branch above.
                                    if (licon_glb.ContainsKey(skey2_1))
                                        licon_glb.Remove(skey2_1);
                                    licon_glb.Add(skey2_1, cx);
                                }
                            }
                        }

                        // A total above 2π means the chosen connectors wrapped around more than
                        // once. The first target's angle is raised by 2π, which moves it to the
                        // end of the order after re-sorting, and the next pass tries again. For
                        // example, targets at 0.1, 2.0 and 4.0 rad become 2.0, 4.0 and 0.1+2π.
                        if (soma_ang > 2 * Math.PI)
                        {
                            imudou = 1;

                            Element e_ant = dic_e_ang.ElementAt(0).Key;
                            double dang_ant = dic_e_ang.ElementAt(0).Value;
                            dic_e_ang.Remove(e_ant);
                            dic_e_ang.Add(e_ant, dang_ant + 2 * Math.PI);
                            dic_e_ang = dic_e_ang.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

                            dang_ant = 0;
                        }
                    }
                }
            }
            return conn1;
        }

        /// <summary>
        /// Rounds to whole millimetres with Math.Round's default to-even rule; for example, 1
        /// internal unit (one foot) gives 304.8 and "305".
        /// </summary>
        public static string dist_to_mm_str(double dist)
        {
            return Math.Round(unit_int_to_mm(dist)).ToString();
        }

        /// <summary>
        /// Revit stores lengths in feet internally, so this multiplies by 304.8 in effect.
        /// </summary>
        public static double unit_int_to_mm(double num)
        {
            return UnitUtils.ConvertFromInternalUnits(num, UnitTypeId.Millimeters);
        }

        public static double mm_to_unit_int(double num_mm)
        {
            return UnitUtils.ConvertToInternalUnits(num_mm, UnitTypeId.Millimeters);
        }

        public static XYZ point_to_mm(XYZ p1)
        {
            return (p1 == null) ? null : new XYZ(unit_int_to_mm(p1.X), unit_int_to_mm(p1.Y), unit_int_to_mm(p1.Z));
        }

        public static XYZ point_to_unit_int(XYZ p1)
        {
            return (p1 == null) ? null : new XYZ(mm_to_unit_int(p1.X), mm_to_unit_int(p1.Y), mm_to_unit_int(p1.Z));
        }

        public static bool equal_num(double num_1, double num_2, double prec)
        {
            return Math.Abs(num_1 - num_2) <= prec;
        }

        /// <summary>
        /// Each axis is compared on its own against prec, so the check uses a box tolerance rather
        /// than a true distance.
        /// </summary>
        public static bool equal_pt(XYZ p1, XYZ p2, double prec)
        {
            return Math.Abs(p1.X - p2.X) <= prec &&
                   Math.Abs(p1.Y - p2.Y) <= prec &&
                   Math.Abs(p1.Z - p2.Z) <= prec;
        }

        /// <summary>
        /// Because | binds tighter than &amp;&amp; but looser than &lt;=, only the Z test is
        /// combined with equal2D. When equal2D is true, Z is ignored and only X and Y must agree.
        /// </summary>
        public static bool equal_pt(XYZ p1, XYZ p2, double prec, bool equal2D)
        {
            return Math.Abs(p1.X - p2.X) <= prec &&
                   Math.Abs(p1.Y - p2.Y) <= prec &&
                   Math.Abs(p1.Z - p2.Z) <= prec | equal2D;
        }

        /// <summary>
        /// The default tolerance is one degree expressed in radians.
        /// </summary>
        public static bool equal_ang_rad(double ang_1, double ang_2, double prec_r = Math.PI / 180)
        {
            double ang_360 = 2 * Math.PI;

            // Normalize ang_2 to the range [0, 360)
            while (ang_2 >= ang_360)
                ang_2 -= ang_360;

            // Normalize ang_1 to the range [0, 360)
            while (ang_1 >= ang_360)
                ang_1 -= ang_360;

            // Normalize ang_2 to be non-negative
            while (ang_2 < 0)
                ang_2 += ang_360;

            // Normalize ang_1 to be non-negative
            while (ang_1 < 0)
                ang_1 += ang_360;

            // Check for equality with rounding errors
            if (equal_num(ang_1, ang_2, prec_r) || 
                equal_num(ang_1 + ang_360, ang_2, prec_r) || 
                equal_num(ang_1 - ang_360, ang_2, prec_r) || 
                equal_num(ang_1, ang_2 + ang_360, prec_r) ||
                equal_num(ang_1, ang_2 - ang_360, prec_r))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Detects counterclockwise order of a point chain after dropping consecutive points closer
        /// than 0.1 mm per axis. At each inner vertex it adds the clockwise sweep from the previous
        /// point to the next and, separately, its complement to 2π. It returns true when the
        /// complements dominate and false for fewer than three distinct points. For the square
        /// (0,0),(1,0),(1,1),(0,1), the vertex (1,0) adds π/2 and 3π/2, so it reports
        /// counterclockwise.
        /// </summary>
        public static bool lpt_eh_antihorario(List<XYZ> lpt)
        {
            bool antihorario = false;
            if (lpt == null || lpt.Count < 3) return antihorario;

            List<XYZ> lpt_2 = new List<XYZ>();
            lpt_2.Add(lpt[0]);

            for (int n1 = 1; n1 < lpt.Count; n1++)
                if (!equal_pt(lpt[n1], lpt_2[lpt_2.Count - 1], PIC.mm_to_unit_int(0.1)))
                    lpt_2.Add(lpt[n1]);

            if (lpt_2.Count < 3) return antihorario;

            double ang_sum1 = 0;
            double ang_ou_2 = 0;

            for (int n1 = 1; n1 < lpt_2.Count - 1; n1++)
            {
                double ang_1 = PIC.ang_int_3pt(lpt_2[n1 - 1], lpt_2[n1], lpt_2[n1 + 1], "E");

                ang_sum1 += ang_1;
                ang_ou_2 += (2 * Math.PI) - ang_1;
            }

            antihorario = (ang_ou_2 > ang_sum1) ? true : false;

            return antihorario;
        }

        /// <summary>
        /// First tests whether pt lies on any segment of the deduplicated chain and returns true if
        /// so. A two-point chain gets no further test. Otherwise the chain is oriented clockwise,
        /// closed if needed, and tested with an even-odd ray cast towards +X.
        /// </summary>
        public static bool pt_inside_lpt(XYZ pt, List<XYZ> lpt)
        {
            bool inside = false;
            if (pt == null || lpt == null || lpt.Count < 2) return inside;

            List<XYZ> lpt_2 = new List<XYZ>();
            lpt_2.Add(lpt[0]);

            for (int n1 = 1; n1 < lpt.Count; n1++)
                if (!equal_pt(lpt[n1], lpt_2[lpt_2.Count - 1], PIC.mm_to_unit_int(0.1)))
                    lpt_2.Add(lpt[n1]);

            if (lpt_2.Count < 2) return inside;

            for (int n1 = 1; n1 < lpt_2.Count; n1++)
            {
                // pt is on the segment when the unit direction from pt to the segment end matches
                // the segment's own direction within 0.01 per axis. The two distances from pt to
                // the ends must also add up to the segment length within 0.1 mm.
                XYZ v1 = lpt_2[n1] - lpt_2[n1 - 1];
                XYZ v2 = lpt_2[n1] - pt;

                XYZ v1_n = v1.Normalize();
                v2 = v2.Normalize();

                inside = PIC.equal_pt(v1_n, v2, 0.01);

                if (!(PIC.equal_num(pt.DistanceTo(lpt_2[n1]) + pt.DistanceTo(lpt_2[n1 - 1]), lpt_2[n1 - 1].DistanceTo(lpt_2[n1]), PIC.mm_to_unit_int(0.1))))
                    inside = false;

                // Esta dentro da linha
                if (inside) return true;
            }

            if (lpt_2.Count == 2) return false;

            if (lpt_eh_antihorario(lpt_2))
                lpt_2.Reverse();

            if (!PIC.equal_pt(lpt_2[0], lpt_2[lpt_2.Count - 1], PIC.mm_to_unit_int(0.1)))
                lpt_2.Add(lpt_2[0]);

            // Each edge whose Y span straddles pt.Y, half-open so shared vertices count once,
            // flips the state when the crossing X lies right of pt. inside is false at this point
            // because any true result returned earlier.
            for (int i = 0, j = 1; j < lpt_2.Count; j++)
            {
                if (((lpt_2[j].Y <= pt.Y && pt.Y < lpt_2[i].Y) ||
                    (lpt_2[i].Y <= pt.Y && pt.Y < lpt_2[j].Y)) &&
                    (pt.X < ((lpt_2[i].X - lpt_2[j].X) * (pt.Y - lpt_2[j].Y) / (lpt_2[i].Y - lpt_2[j].Y) + lpt_2[j].X)))
                {
                    inside = !inside;
                }

                i = j;
            }

            return inside;
        }

        /// <summary>
        /// Returns pti moved by dist in the XY plane at angle ang, with Z unchanged. The magnitudes
        /// |cos| and |sin| come from tan, and the signs come from the quadrant. For ang = 3π/4 and
        /// dist = 2, both magnitudes are √2, X turns negative and Y stays positive. Because dist is
        /// squared, a negative distance acts like a positive one.
        /// </summary>
        public static XYZ polar_plano_XY(XYZ pti, double ang, double dist)
        {
            if (pti == null) return null;

            while (ang >= 2 * Math.PI)
                ang -= (2 * Math.PI);

            while (ang < 0)
                ang += (2 * Math.PI);

            double tang1 = Math.Tan(ang);

            double x1 = Math.Abs(Math.Sqrt(Math.Pow(dist, 2) / (1 + Math.Pow(tang1, 2))));
            double y1 = Math.Abs(Math.Sqrt(Math.Pow(dist, 2) - Math.Pow(x1, 2)));

            if ((ang > Math.PI / 2) && (ang < (3 * Math.PI / 2))) x1 *= -1;
            if (ang > Math.PI) y1 *= -1;

            XYZ p1 = new XYZ(x1, y1, 0);

            return pti.Add(p1);
        }

        /// <summary>
        /// Angle at ptc between the directions to pti and ptf, both measured with ang_plano_XY. The
        /// base value is the clockwise sweep from pti to ptf in [0, 2π). "D" replaces it with the
        /// counterclockwise sweep, so an exact zero becomes 2π. "&lt;" keeps the smaller side and
        /// "&gt;" the larger. Returns -0.0001 when a point is null.
        /// </summary>
        public static double ang_int_3pt(XYZ pti, XYZ ptc, XYZ ptf, string lado)
        {
            if (pti != null && ptc != null && ptf != null)
            {
                // For example, pti due north of ptc (π/2) and ptf due east (0) give π/2 as is, and
                // 3π/2 with "D".
                double ang_pti = PIC.ang_plano_XY(ptc, pti);
                double ang_ptf = PIC.ang_plano_XY(ptc, ptf);

                if (ang_pti < 0 || ang_ptf < 0 ) return -0.0001;

                double ang_int = ang_pti - ang_ptf;
                if (ang_int < 0) ang_int += (2 * Math.PI);

                if (lado == "D"
                 || (lado == "<" && ang_int > Math.PI)
                 || (lado == ">" && ang_int < Math.PI)) ang_int = (2 * Math.PI) - ang_int;

                return ang_int;
            }
            return -0.0001;
        }

        /// <summary>
        /// Direction angle from pti to ptf, counterclockwise from +X, in [0, 2π). A Z offset in the
        /// difference scales X and Y equally, so it leaves atan2 unchanged; a purely vertical
        /// offset yields 0. -0.0001 marks a null point.
        /// </summary>
        public static double ang_plano_XY(XYZ pti, XYZ ptf)
        {
            if (pti != null && ptf != null)
            {
                double ang1 = 0;
                XYZ dif = null;

                dif = ptf.Subtract(pti);
                dif = dif.Normalize();

                ang1 = Math.Atan2(dif.Y, dif.X);

                // keep in range of [0, 2π)
                if (ang1 < 0) ang1 += (2 * Math.PI);

                return ang1;
            }
            return -0.0001;
        }

        /// <summary>
        /// Shows a dialog for a non-empty message. When a list is given, each message appears only
        /// once, because shown messages are recorded there and skipped afterwards.
        /// </summary>
        public static void alert(string s0, string s1, List<string> l1)
        {
            if (l1 == null || (l1 != null && !l1.Contains(s1)))
                if (s1.Length > 0)
                {
                    TaskDialog.Show(s0, s1);
                    if (l1 != null)
                        l1.Add(s1);
                }
        }

        /// <summary>
        /// Estimates the display width of text in character units. Characters left unchanged by
        /// ToUpper, plus "_" and "%", count 1.0, and other characters left unchanged by ToLower
        /// count 0.7. The total is rounded by Convert.ToInt32, which rounds to even, so "Ab" gives
        /// 1.7 and then 2.
        /// </summary>
        public static int strlen_real(String strx)
        {
            double tam = 0.0;

            for (int n1 = 0; n1 < strx.Length; n1++)
            {
                if (strx.Substring(n1, 1) == strx.Substring(n1, 1).ToUpper()
                 || strx.Substring(n1, 1) == "_"
                 || strx.Substring(n1, 1) == "%")
                    tam += 1.0;
                else
                    if (strx.Substring(n1, 1) == strx.Substring(n1, 1).ToLower())
                    tam += 0.7;
                else
                    if (strx.Substring(n1, 1) == " ")
                    tam += 0.5;
                else
                    tam += 0.8;
            }
            return Convert.ToInt32(tam);
        }

        /// <summary>
        /// Looks for the loaded external application whose ToString text matches the sample's
        /// application type name, and takes its assembly path. Characters are then trimmed from the
        /// end up to the last slash or backslash, which leaves the folder with its trailing
        /// separator. Returns "" when no such application is loaded.
        /// </summary>
        public static string get_path_app()
        {
            UIApplication uiapp = new UIApplication(PIC_V.V.App);

            string sfull = "";

            foreach (IExternalApplication _DALVAVAN in uiapp.LoadedApplications)
            {
                if (_DALVAVAN.ToString().ToUpper() == "REVIT.SDK.SAMPLES.DALVAVAN.CS.EXTERNALAPP")
                {
                    sfull = _DALVAVAN.GetType().Assembly.Location;

                    while (sfull.Length > 0 && (sfull.Substring(sfull.Length - 1) != "/" && sfull.Substring(sfull.Length - 1) != "\\"))
                        sfull = sfull.Substring(0, sfull.Length - 1);
                    break;
                }
            }

            return sfull;
        }

        /// <summary>
        /// With pasta_revit set, the trailing separator is dropped and trimming continues to the
        /// previous one, giving the parent folder. For example, "root\bin\" becomes "root\".
        /// </summary>
        public static string get_path_app(bool pasta_revit)
        {
            UIApplication uiapp = new UIApplication(PIC_V.V.App);

            string sfull = get_path_app();

            if (pasta_revit)
            {
                if (sfull.Length > 0)
                    sfull = sfull.Substring(0, sfull.Length - 1);

                while (sfull.Length > 0 && (sfull.Substring(sfull.Length - 1) != "/" && sfull.Substring(sfull.Length - 1) != "\\"))
                    sfull = sfull.Substring(0, sfull.Length - 1);
            }

            return sfull;
        }

        /// <summary>
        /// Same lookup as get_path_app, but the full assembly file name is returned without
        /// trimming.
        /// </summary>
        public static string get_full_filename_app()
        {
            UIApplication uiapp = new UIApplication(PIC_V.V.App);

            string sfull = ""; 

            foreach (IExternalApplication _DALVAVAN in uiapp.LoadedApplications)
            {
                if (_DALVAVAN.ToString().ToUpper() == "REVIT.SDK.SAMPLES.DALVAVAN.CS.EXTERNALAPP")
                {
                    sfull = _DALVAVAN.GetType().Assembly.Location;
                    break;
                }
            }

            return sfull;
        }

        /// <summary>
        /// Returns all lines of the file. A missing file, a read exception or an empty file all
        /// give null, so callers cannot tell these cases apart.
        /// </summary>
        public static List<string> le_arq_dat(string sarq)
        {
            FileInfo fi1 = new FileInfo(sarq);

            if (fi1.Exists)
            {
                List<string> lsin = new List<string>();
                try {
                    StreamReader readerEngineer = File.OpenText(sarq);

                    while (!readerEngineer.EndOfStream)
                    {
                        string sinv = readerEngineer.ReadLine();
                        if (sinv != null)
                            lsin.Add(sinv);
                    }

                    readerEngineer.Close();
                }
                catch(Exception ex)
                {
                    return null;
                }

                if (lsin.Count > 0)
                    return lsin;
            }

            return null;
        }

        /// <summary>
        /// Writes one line per list entry and replaces any existing file. Every exception is caught
        /// and dropped, so the caller gets no signal of failure.
        /// </summary>
        public static void grava_arq_dat(string sarq, List<string> ldat)
        {
            try
            {
                TextWriter tw = new StreamWriter(sarq);
                foreach (string str in ldat)
                    tw.WriteLine(str);

                tw.Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Appends one line to a fixed log file; any failure to open or write is ignored.
        /// </summary>
        public static void debug_pic(string s0)
        {
            try
            {
                StreamWriter debug1 = File.AppendText("C:\\Users\\Cydetro_2\\Desktop\\REVIT SDK DEV\\revit_debug.txt");
                debug1.WriteLine(s0);
                debug1.Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Zooms the open UI view that shows the document's active view so that the rectangle z1–z2
        /// is fitted and centred. Nothing happens when there is no active view or no open UI view
        /// matches it.
        /// </summary>
        public static void zoom_window(XYZ z1, XYZ z2, Document document)
        {
            View view = document.ActiveView;
            UIView uiview1 = null;

            if (view != null)
            {
                foreach (UIView uiv1 in PIC_V.V.Doc.GetOpenUIViews())
                    if (uiv1.ViewId.Equals(view.Id))
                    {
                        uiview1 = uiv1;
                        break;
                    }
            }

            if (uiview1 != null)
                uiview1.ZoomAndCenterRectangle(z1, z2);
        }
    }
}
