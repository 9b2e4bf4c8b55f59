/*
 * Routes conduit between a start and an end element or point in the active Revit document,
 * connects it to the elements' connectors, adds elbow fittings, and returns the created elements,
 * or null. It first settles the two endpoints and the connectors to join, which may swap start and
 * end. It then picks or creates the conduit type and snaps the requested diameter to that type's
 * listed sizes. Building tries short stubs out of horizontal connectors, a two-leg corner in plan,
 * a riser-and-horizontal route through a corner point, or a single straight run. Geometry and
 * connector choice come from other PIC helpers such as get_pt_prox_obj, get_conector and the
 * mm/internal-unit conversions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using System.Xml.XPath;


using System.IO;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class PIC
    {
        /// <summary>
        /// sfam names the ConduitType to use and sdia is the diameter as text. ei and ef are the
        /// start and end elements, and either may be null. pti and ptf are fallback points on the
        /// millimetre scale that mm_to_unit_int converts from. ctz is a target height on that
        /// scale, used only when tem_cz is set. lcnxi and lcnxf go to get_conector, and sTrj
        /// carries tokens (PAR, USR, TET, PIS) that switch routing rules. Warnings go to lmsg. cnxi
        /// and cnxf force the connectors to join.
        /// </summary>
        public static List<Autodesk.Revit.DB.Element> fcn_ins_tub(string sfam, string sdia, Autodesk.Revit.DB.Element ei, Autodesk.Revit.DB.Element ef, Autodesk.Revit.DB.XYZ pti, Autodesk.Revit.DB.XYZ ptf, double ctz, bool tem_cz, Autodesk.Revit.DB.Level lv, List<Autodesk.Revit.DB.Element> lcnxi, List<Autodesk.Revit.DB.Element> lcnxf, string sTrj, List<string> lmsg, List<string> lCnxTub = null, Autodesk.Revit.DB.Connector cnxi = null, Autodesk.Revit.DB.Connector cnxf = null)
        {
            // Every Transaction below runs on this document, and each step commits its own. The
            // caller must not hold an open Transaction on it, and elements committed before a
            // later exception stay in the model.
            Autodesk.Revit.DB.Document doc = PIC_V.V.Doc.Document;
            // Collects every conduit and fitting created, in creation order; it is returned, or
            // reversed first when the ends were swapped.
            List<Autodesk.Revit.DB.Element> li_n = new List<Autodesk.Revit.DB.Element>();
            Autodesk.Revit.DB.Connector cni = null;
            Autodesk.Revit.DB.Connector cnf = null;
            // Becomes true when an end element qualifies for a short stub conduit out of its
            // connector; the stub test in the build loop reads it.
            bool buraco_temp_par = false;

            // The stub flag is only considered for routes without a target height and without the
            // PAR token.
            if (!tem_cz && !sTrj.Contains("PAR"))
            {
                if (ei != null)
                {
                    // Exact type comparison, so only Conduit and CableTray themselves are
                    // excluded. The element must fail tem_conector_direcao with true and pass it
                    // with false.
                    if (ei.GetType() != typeof(Autodesk.Revit.DB.Electrical.Conduit) && ei.GetType() != typeof(Autodesk.Revit.DB.Electrical.CableTray) && !tem_conector_direcao(ei, true) && tem_conector_direcao(ei, false))
                    {
                        buraco_temp_par = true;
                    }
                }
                if (ef != null)
                {
                    if (ef.GetType() != typeof(Autodesk.Revit.DB.Electrical.Conduit) && ef.GetType() != typeof(Autodesk.Revit.DB.Electrical.CableTray) && !tem_conector_direcao(ef, true) && tem_conector_direcao(ef, false))
                    {
                        buraco_temp_par = true;
                    }
                }
            }

            // First estimate of both ends; it is used only to decide the swap below and is
            // recomputed afterwards.
            Autodesk.Revit.DB.XYZ pi = get_pt_prox_obj(ei, ef, ptf);
            Autodesk.Revit.DB.XYZ pf = get_pt_prox_obj(ef, null, pi);
            bool inverteu = false;

            // In a PAR route the start must not sit more than 140 above the end, on the millimetre
            // scale. For example, pi.Z of 3000 and pf.Z of 500 differ by 2500 > 140, so elements,
            // points and connector lists all swap and inverteu records it.
            if (!buraco_temp_par && !tem_cz && sTrj.Contains("PAR") && pi != null && pf != null && unit_int_to_mm(pi.Z - pf.Z) > 140)
            {
                inverteu = true;
                Autodesk.Revit.DB.Element e_temp = ei;
                ei = ef;
                ef = e_temp;

                // Points are swapped through fresh XYZ copies, and a null on one side becomes a
                // null on the other.
                Autodesk.Revit.DB.XYZ p_temp = null;
                if (pti != null)
                {
                    p_temp = new Autodesk.Revit.DB.XYZ(pti.X, pti.Y, pti.Z);
                }
                pti = null;
                if (ptf != null)
                {
                    pti = new Autodesk.Revit.DB.XYZ(ptf.X, ptf.Y, ptf.Z);
                }
                ptf = null;
                if (p_temp != null)
                {
                    ptf = new Autodesk.Revit.DB.XYZ(p_temp.X, p_temp.Y, p_temp.Z);
                }

                // The lists are rebuilt into new List objects rather than swapped by reference, so
                // the caller's list instances are only ever read.
                List<Autodesk.Revit.DB.Element> le_temp = null;
                if (lcnxi != null)
                {
                    le_temp = new List<Autodesk.Revit.DB.Element>();
                    for (int i = 0; i < lcnxi.Count(); i++)
                    {
                        le_temp.Add(lcnxi[i]);
                    }
                }
                lcnxi = null;
                if (lcnxf != null)
                {
                    lcnxi = new List<Autodesk.Revit.DB.Element>();
                    for (int i = 0; i < lcnxf.Count(); i++)
                    {
                        lcnxi.Add(lcnxf[i]);
                    }
                }
                lcnxf = null;
                if (le_temp != null)
                {
                    lcnxf = new List<Autodesk.Revit.DB.Element>();
                    for (int i = 0; i < le_temp.Count(); i++)
                    {
                        lcnxf.Add(le_temp[i]);
                    }
                }
            }
            // Recomputed with the possibly swapped elements and ptf; this value drives everything
            // that follows.
            pi = get_pt_prox_obj(ei, ef, ptf);

            if (pi != null && ei != null)
            {
                // When the start is a Conduit or CableTray, a given pti replaces the computed
                // point. The start connector is then the valid connector of get_lconectores(ei,
                // true) whose Origin lies nearest that point.
                if (ei.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit) || ei.GetType() == typeof(Autodesk.Revit.DB.Electrical.CableTray))
                {
                    if (pti != null)
                    {
                        pi = new Autodesk.Revit.DB.XYZ(mm_to_unit_int(pti.X), mm_to_unit_int(pti.Y), mm_to_unit_int(pti.Z));
                    }
                    List<Autodesk.Revit.DB.Connector> lcnx = get_lconectores(ei, true);

                    // A d_temp of -1 means no candidate yet. For example, with connectors at 2 and
                    // 5 units from pi, the first sets d_temp to 2 and the second fails the < test.
                    double d_temp = -1;
                    if (lcnx != null)
                    {
                        foreach (Autodesk.Revit.DB.Connector cnx in lcnx)
                        {
                            if (cnx != null)
                            {
                                if (cnx.IsValidObject)
                                {
                                    if (d_temp < 0 || pi.DistanceTo(cnx.Origin) < d_temp)
                                    {
                                        cni = cnx;
                                        d_temp = pi.DistanceTo(cnx.Origin);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A connector the user picked on the start item is the one the run joins.
            if (cnxi != null) { cni = cnxi; }
            // Without a start point from either the element or pti, the method returns null before
            // creating anything.
            if (pi == null)
            {
                if (pti == null)
                {
                    return null;
                }
                else
                {
                    pi = new Autodesk.Revit.DB.XYZ(mm_to_unit_int(pti.X), mm_to_unit_int(pti.Y), mm_to_unit_int(pti.Z));
                }
            }
            // The end point is derived from the final start point, so it reflects any override by
            // pti above.
            pf = get_pt_prox_obj(ef, null, pi);

            if (pf != null && ef != null)
            {
                // Same nearest-connector choice for a Conduit or CableTray end, measured from pf.
                if (ef.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit) || ef.GetType() == typeof(Autodesk.Revit.DB.Electrical.CableTray))
                {

                    List<Autodesk.Revit.DB.Connector> lcnx = get_lconectores(ef, true);

                    double d_temp = -1;
                    if (lcnx != null)
                    {
                        foreach (Autodesk.Revit.DB.Connector cnx in lcnx)
                        {
                            if (cnx != null)
                            {
                                if (cnx.IsValidObject)
                                {
                                    if (d_temp < 0 || pf.DistanceTo(cnx.Origin) < d_temp)
                                    {
                                        cnf = cnx;
                                        d_temp = pf.DistanceTo(cnx.Origin);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (cnxf != null) { cnf = cnxf; }
            // Same fallback for the end: ptf is converted from the millimetre scale, or the method
            // stops with null.
            if (pf == null)
            {
                if (ptf == null)
                {
                    return null;
                }
                else
                {
                    pf = new Autodesk.Revit.DB.XYZ(mm_to_unit_int(ptf.X), mm_to_unit_int(ptf.Y), mm_to_unit_int(ptf.Z));
                }
            }

            // When there is no target height and the ends differ by more than 1 mm, this flag is
            // set if the lower end's connector faces downward (BasisZ.Z within 0.1 of -1). Later
            // height choices and the end swap read it.
            bool tem_abertura_parede_z = false;
            if (!tem_cz)
            {
                if (Math.Abs(pf.Z - pi.Z) > mm_to_unit_int(1))
                {
                    // For example, a start connector with BasisZ (0,0,-1) at Z 0 and an end at Z
                    // 2000 satisfies the first clause.
                    if ((cni != null && pf.Z > pi.Z && equal_num(cni.CoordinateSystem.BasisZ.Z, -1, 0.1)) || (cnf != null && pi.Z > pf.Z && equal_num(cnf.CoordinateSystem.BasisZ.Z, -1, 0.1)))
                    {
                        tem_abertura_parede_z = true;
                    }
                }
            }
            // A USR route whose start passes tem_conector_direcao(ei, true) is treated as PAR when
            // the end passes it too, or when there is no end element and the height gap exceeds 50
            // mm. sTrj is a local string, so the caller's value is unchanged.
            if (!tem_cz && sTrj.Contains("USR") && tem_conector_direcao(ei, true))
            {
                if (tem_conector_direcao(ef, true) || (ef == null && Math.Abs(pf.Z - pi.Z) > mm_to_unit_int(50)))
                {
                    sTrj += " PAR";
                }
            }

            // Requested diameter on the millimetre scale. It is compared against heights and later
            // replaced by the nearest standard size.
            double dia = str_to_num(sdia);
            Autodesk.Revit.DB.XYZ p = null;
            Autodesk.Revit.DB.XYZ pi_temp = null;
            Autodesk.Revit.DB.XYZ pf_temp = null;
            Autodesk.Revit.DB.XYZ p_temp3 = null;

            // With a target height, an end more than one diameter away from ctz gets an
            // intermediate point at ctz, pushed 10 mm horizontally toward the other end. For
            // example, pi (0,0,500), pf at x 2000, ctz 2800 and dia 25 give |500-2800| = 2300 >
            // 25, so pi_temp is (10,0,2800) in mm terms.
            if (tem_cz && Math.Abs(unit_int_to_mm(pi.Z) - ctz) > dia * 1)
            {
                pi_temp = new Autodesk.Revit.DB.XYZ(pi.X, pi.Y, mm_to_unit_int(ctz));
                p_temp3 = new Autodesk.Revit.DB.XYZ(pf.X, pf.Y, pi_temp.Z);
                p_temp3 = p_temp3.Subtract(pi_temp);
                p_temp3 = p_temp3.Normalize();
                p_temp3 = p_temp3.Multiply(mm_to_unit_int(10));
                pi_temp = pi_temp.Add(p_temp3);
                // Clearing the list means the start connector lookup gets no list constraint for
                // this end.
                lcnxi = null;
            }
            if (tem_cz && Math.Abs(unit_int_to_mm(pf.Z) - ctz) > dia * 1)
            {
                pf_temp = new Autodesk.Revit.DB.XYZ(pf.X, pf.Y, mm_to_unit_int(ctz));
                p_temp3 = new Autodesk.Revit.DB.XYZ(pi.X, pi.Y, pf_temp.Z);
                p_temp3 = p_temp3.Subtract(pf_temp);
                p_temp3 = p_temp3.Normalize();
                p_temp3 = p_temp3.Multiply(mm_to_unit_int(10));
                pf_temp = pf_temp.Add(p_temp3);
                lcnxf = null;
            }

            // In a PAR route without a target height and with a gap over 50 mm, the flag is
            // recomputed. tem_abertura_parede tests each end against the point over the lower end
            // at the higher end's height, which overrides the connector-based value set earlier.
            if (!tem_cz && sTrj.Contains("PAR"))
            {
                if (unit_int_to_mm(Math.Abs(pi.Z - pf.Z)) > 50)
                {
                    Autodesk.Revit.DB.XYZ p_temp2 = null;
                    if (pi.Z > pf.Z)
                    {
                        p_temp2 = new Autodesk.Revit.DB.XYZ(pf.X, pf.Y, pi.Z);
                    }
                    else
                    {
                        p_temp2 = new Autodesk.Revit.DB.XYZ(pi.X, pi.Y, pf.Z);
                    }

                    tem_abertura_parede_z = tem_abertura_parede(doc, lv, pi, p_temp2) || tem_abertura_parede(doc, lv, pf, p_temp2);
                }
            }
            // PAR routes never pass connector lists to get_conector.
            if (sTrj.Contains("PAR"))
            {
                lcnxi = null;
                lcnxf = null;
            }

            // p is the point the start connector should face: the ctz point if any, else a point
            // at the start's height over the end when the flag is set and the start is lower, else
            // the end itself.
            if (pi_temp != null)
            {
                p = pi_temp;
            }
            else if (pf_temp != null)
            {
                p = pf_temp;
            }
            else if (pi.Z < pf.Z & tem_abertura_parede_z)
            {
                p = new Autodesk.Revit.DB.XYZ(pf.X, pf.Y, pi.Z);
            }
            else
            {
                p = pf;
            }
            // p2 sits at p's height directly over or under the start, so a short p-to-p2 distance
            // means p is almost vertically in line with the start.
            Autodesk.Revit.DB.XYZ p2 = new Autodesk.Revit.DB.XYZ(pi.X, pi.Y, p.Z);

            Autodesk.Revit.DB.XYZ pn = null;
            // Direction hint for get_conector: upward when p is more than 100 mm above the start
            // and the flag is clear, downward when p is more than 100 mm below and the flag is
            // set. The connector list is then dropped.
            if (p.Z > pi.Z + mm_to_unit_int(100) && !tem_cz && !tem_abertura_parede_z)
            {
                pn = new Autodesk.Revit.DB.XYZ(0, 0, 1);
                lcnxi = null;
            }
            if (p.Z < pi.Z - mm_to_unit_int(100) && !tem_cz && tem_abertura_parede_z)
            {
                pn = new Autodesk.Revit.DB.XYZ(0, 0, -1);
                lcnxi = null;
            }

            // When p is vertically in line with the start, p is pushed horizontally toward pf by
            // 200 mm, or by the p-to-pf distance if smaller. For example, p (0,0,3000) and pf
            // (1000,0,3000) give an upward hint and p (200,0,3000), so the lookup sees a
            // horizontal direction as well.
            if (p.DistanceTo(p2) < mm_to_unit_int(10))
            {
                if (p.Z < pi.Z - mm_to_unit_int(100))
                {
                    pn = new Autodesk.Revit.DB.XYZ(0, 0, -1);
                }
                else if (p.Z > pi.Z + mm_to_unit_int(100))
                {
                    pn = new Autodesk.Revit.DB.XYZ(0, 0, 1);
                }
                double dt = mm_to_unit_int(200);
                Autodesk.Revit.DB.XYZ pt_temp = new Autodesk.Revit.DB.XYZ(p.X, p.Y, pf.Z);
                if (p.DistanceTo(pf) < dt)
                {
                    dt = p.DistanceTo(pf);
                }
                pt_temp = pf.Subtract(pt_temp);
                pt_temp = pt_temp.Normalize();
                pt_temp = pt_temp.Multiply(dt);
                p = p.Add(pt_temp);
            }

            // A connector found by the nearest-connector search, or passed in as cnxi, is kept;
            // get_conector is asked only otherwise.
            if (ei != null && cni == null)
            {
                cni = get_conector(ei, ef, p, pn, lcnxi);
            }

            if (cni != null)
            {
                if (ptf != null)
                {
                    // When ptf's height equals the start height within 0.1 mm, the end is moved to
                    // the chosen connector's height so a level run stays level with it.
                    if (equal_num(ptf.Z, unit_int_to_mm(pi.Z), 0.1))
                    {
                        pf = new Autodesk.Revit.DB.XYZ(pf.X, pf.Y, cni.Origin.Z);
                    }
                }
            }

            // The end connector lookup mirrors the start one. Its reference height is the start
            // connector's, or the start point's when no connector was found.
            if (ef != null && cnf == null)
            {
                double p_temp1Z = pi.Z;
                bool buraco = false;
                if (cni != null)
                {
                    p_temp1Z = cni.Origin.Z;
                }
                // buraco is set when the height gap exceeds one diameter and the end lies on the
                // side the flag calls for. That is above the start with the flag clear, or below
                // with it set, and only without a ctz start point.
                if (unit_int_to_mm(Math.Abs(pf.Z - p_temp1Z)) > dia)
                {
                    if (!tem_cz || pi_temp == null)
                    {
                        if ((p_temp1Z < pf.Z && !tem_abertura_parede_z) || (p_temp1Z > pf.Z & tem_abertura_parede_z))
                        {
                            p_temp1Z = pf.Z;
                            buraco = true;
                        }
                    }
                }
                if (pi_temp != null)
                {
                    p_temp1Z = pi_temp.Z;
                }
                // The point the end connector should face is chosen as pf_temp, pi_temp, the start
                // connector, a point under the start at the end's height when the flag is set and
                // the end is lower, or the start point.
                if (pf_temp != null)
                {
                    p = pf_temp;
                }
                else if (pi_temp != null)
                {
                    p = pi_temp;
                }
                else if (cni != null)
                {
                    p = cni.Origin;
                }
                else if (pf.Z < pi.Z & tem_abertura_parede_z)
                {
                    p = new Autodesk.Revit.DB.XYZ(pi.X, pi.Y, pf.Z);
                }
                else
                {
                    p = pi;
                }

                p2 = new Autodesk.Revit.DB.XYZ(pf.X, pf.Y, p.Z);

                pn = null;

                // p_temp1 is the actual start position, the connector origin when there is one,
                // used for height comparisons and the horizontal push.
                Autodesk.Revit.DB.XYZ p_temp1 = pi;
                if (cni != null)
                {
                    p_temp1 = cni.Origin;
                }

                // Same push as for the start: when p is vertically in line with the end, it moves
                // up to 200 mm horizontally toward the start position so the lookup has a
                // horizontal direction.
                if (p.DistanceTo(p2) < mm_to_unit_int(10))
                {
                    double dt = mm_to_unit_int(200);

                    if (p.Z < p_temp1.Z - mm_to_unit_int(100))
                    {
                        pn = new Autodesk.Revit.DB.XYZ(0, 0, -1);
                    }
                    else if (p.Z > p_temp1.Z + mm_to_unit_int(100))
                    {
                        pn = new Autodesk.Revit.DB.XYZ(0, 0, 1);
                    }

                    Autodesk.Revit.DB.XYZ pt_temp = new Autodesk.Revit.DB.XYZ(p.X, p.Y, p_temp1.Z);

                    if (p.DistanceTo(p_temp1) < dt)
                    {
                        dt = p.DistanceTo(p_temp1);
                    }
                    pt_temp = p_temp1.Subtract(pt_temp);
                    pt_temp = pt_temp.Normalize();
                    pt_temp = pt_temp.Multiply(dt);
                    p = p.Add(pt_temp);
                }
                // These three rules run in order and a later match overwrites pn. For example,
                // with the flag set and the end above the start, the last rule leaves the hint
                // pointing down.
                if (p.Z > p_temp1.Z + mm_to_unit_int(100) && !tem_cz)
                {
                    if (!tem_abertura_parede_z || pf.Z > pi.Z)
                    {
                        pn = new Autodesk.Revit.DB.XYZ(0, 0, 1);
                        lcnxf = null;
                    }
                }
                if (p_temp1.Z > pf.Z + mm_to_unit_int(100) && !tem_cz && !tem_abertura_parede_z)
                {
                    pn = new Autodesk.Revit.DB.XYZ(0, 0, 1);
                }
                if ((pf.Z > pi.Z && !tem_cz) & tem_abertura_parede_z)
                {
                    pn = new Autodesk.Revit.DB.XYZ(0, 0, -1);
                    lcnxf = null;
                }
                if (cnf == null)
                {
                    cnf = get_conector(ef, ei, p, pn, lcnxf);

                    // When buraco is set, a second lookup aims at the found connector's own height
                    // and replaces it only if that lookup also succeeds.
                    if (cnf != null & buraco)
                    {
                        p = new Autodesk.Revit.DB.XYZ(p.X, p.Y, cnf.Origin.Z);
                        Autodesk.Revit.DB.Connector cn_temp = get_conector(ef, ei, p, pn, lcnxf);
                        if (cn_temp != null)
                        {
                            cnf = cn_temp;
                        }
                    }
                }
            }

            // Without a start connector the run is still built but not joined to ei. The warning
            // names the family and type, or the element Name, and goes through alert with lmsg.
            if (ei != null && cni == null)
            {
                string msg = "Nenhum conector disponível em:\n\n";
                Autodesk.Revit.DB.FamilyInstance fi = ei as Autodesk.Revit.DB.FamilyInstance;
                if (fi != null)
                {
                    msg += fi.Symbol.FamilyName + "\n" + fi.Symbol.Name;
                }
                else
                {
                    msg += ei.Name;
                }
                msg += "\n\nO Eletroduto não ficará conectado internamente a ele(a)!";
                alert("alerta", msg, lmsg);
            }
            if (ef != null && cnf == null)
            {
                string msg = "Nenhum conector disponível em:\n\n";
                Autodesk.Revit.DB.FamilyInstance fi = ef as Autodesk.Revit.DB.FamilyInstance;
                if (fi != null)
                {
                    msg += fi.Symbol.FamilyName + "\n" + fi.Symbol.Name;
                }
                else
                {
                    msg += "\n" + ef.Name;
                }
                msg += "\n\nO Eletroduto não ficará conectado internamente a ele(a)!";
                alert("alerta", msg, lmsg);
            }
            // The ctz points take the XY of their connector and keep the target height, so the
            // riser leaves straight out of the connector.
            if (pi_temp != null && cni != null)
            {
                pi_temp = new Autodesk.Revit.DB.XYZ(cni.Origin.X, cni.Origin.Y, pi_temp.Z);
            }
            if (pf_temp != null && cnf != null)
            {
                pf_temp = new Autodesk.Revit.DB.XYZ(cnf.Origin.X, cnf.Origin.Y, pf_temp.Z);
            }
            string sdir = sfam;

            // Every ConduitType whose Name equals sfam is checked, and with no break the last
            // match in collector order wins.
            Autodesk.Revit.DB.Electrical.ConduitType ctype = null;
            Autodesk.Revit.DB.FilteredElementCollector nCollec = new Autodesk.Revit.DB.FilteredElementCollector(doc);
            nCollec.OfClass(typeof(Autodesk.Revit.DB.Electrical.ConduitType));
            for (int i = 0; i < nCollec.Count(); i++)
            {
                Autodesk.Revit.DB.Electrical.ConduitType ct = nCollec.ElementAtOrDefault(i) as Autodesk.Revit.DB.Electrical.ConduitType;
                if (((Autodesk.Revit.DB.Element)ct).Name.Equals(sdir))
                {
                    ctype = ct;
                }
            }
            // Fallbacks in order: create a type through create_type_tub, then take the document's
            // first ConduitType, then give up with null.
            if (ctype == null)
            {
                ctype = create_type_tub(sdir, sdia, 0, 0, 0, null, lCnxTub);
            }
            if (ctype == null)
            {
                ctype = nCollec.FirstElement() as Autodesk.Revit.DB.Electrical.ConduitType;
            }
            if (ctype == null)
            {
                return null;
            }

            Autodesk.Revit.DB.Element te = null;

            // The conduit standard is read from the type's built-in standard parameter, which
            // holds an ElementId; its element's Name keys the size table below.
            Autodesk.Revit.DB.ParameterSet ps = ctype.Parameters;
            Autodesk.Revit.DB.ParameterSetIterator psIter = ps.ForwardIterator();
            while (psIter.MoveNext())
            {
                Autodesk.Revit.DB.Parameter para = psIter.Current as Autodesk.Revit.DB.Parameter;
                if (para != null && para.HasValue)
                {
                    Autodesk.Revit.DB.BuiltInParameter bip = (para.Definition as Autodesk.Revit.DB.InternalDefinition).BuiltInParameter;
                    if (bip.Equals(Autodesk.Revit.DB.BuiltInParameter.RBS_CONDUIT_STANDARD_TYPE_PARAM))//-1140118
                    {
                        te = ctype.Document.GetElement(para.AsElementId());
                        break;
                    }
                }
            }

            string ns = "";
            if (te != null)
            {
                ns = te.Name;
            }
            // The size table is the ConduitSizeSettings entry whose trimmed key equals the
            // standard's name. With no standard or no match, cs stays null and dia is left as
            // given.
            Autodesk.Revit.DB.Electrical.ConduitSizeSettings csst = Autodesk.Revit.DB.Electrical.ConduitSizeSettings.GetConduitSizeSettings(ctype.Document);
            Autodesk.Revit.DB.Electrical.ConduitSizes cs = null;
            foreach (KeyValuePair<string, Autodesk.Revit.DB.Electrical.ConduitSizes> kvp in csst)
            {
                if (kvp.Key.Trim() == ns)
                {
                    cs = kvp.Value;
                    break;
                }
            }
            // dia snaps to the nearest NominalDiameter among sizes used in size lists, with the
            // first size kept on a tie. For example, 22 against 16, 20 and 25 gives distances 6, 2
            // and 3, so dia becomes 20. A dia of 0 becomes the smallest listed size.
            double dfit = 0;
            double dif = -1;
            if (cs != null)
            {
                foreach (Autodesk.Revit.DB.Electrical.ConduitSize cs_temp in cs)
                {
                    if (cs_temp.UsedInSizeLists)
                    {
                        double dif_temp = unit_int_to_mm(cs_temp.NominalDiameter);
                        if (dif < 0 || Math.Abs(dia - dif_temp) < dif)
                        {
                            dif = Math.Abs(dia - dif_temp);
                            dfit = dif_temp;
                        }
                    }
                }
            }
            if (dfit > 0)
            {
                dia = dfit;
            }

            // Route endpoints are the connector origins when connectors exist, so the conduit
            // starts exactly on them; otherwise the computed points are used.
            Autodesk.Revit.DB.XYZ pi_2 = null;
            Autodesk.Revit.DB.XYZ pf_2 = null;
            if (cni != null)
            {
                pi_2 = cni.Origin;
            }
            else
            {
                pi_2 = pi;
            }
            if (cnf != null)
            {
                pf_2 = cnf.Origin;
            }
            else
            {
                pf_2 = pf;
            }

            Autodesk.Revit.DB.Electrical.Conduit c1 = null;
            Autodesk.Revit.DB.Electrical.Conduit c2 = null;

            Autodesk.Revit.DB.XYZ p1xy = new Autodesk.Revit.DB.XYZ(pi_2.X, pi_2.Y, 0);
            Autodesk.Revit.DB.XYZ p2xy = new Autodesk.Revit.DB.XYZ(pf_2.X, pf_2.Y, 0);
            // Stub length is the larger of 80 mm and three diameters, capped at a quarter of the
            // plan distance between the ends. For example, dia 32 gives 96 mm, but with ends 300
            // mm apart in plan the cap makes it 75 mm.
            double dlim = 80;
            if (dlim < dia * 3)
            {
                dlim = dia * 3;
            }
            dlim = mm_to_unit_int(dlim);
            if (dlim > p1xy.DistanceTo(p2xy) * 0.25)
            {
                dlim = p1xy.DistanceTo(p2xy) * 0.25;
            }

            // Pass 1 tries a stub at the start and pass 2 at the end. Pass 3 tries a two-leg
            // corner route that, when built, ends the method.
            for (int i = 1; i <= 3; i++)
            {
                Autodesk.Revit.DB.Connector cn = null;
                Autodesk.Revit.DB.Electrical.Conduit c = null;
                Autodesk.Revit.DB.XYZ pa = null;
                Autodesk.Revit.DB.XYZ pb = null;
                Autodesk.Revit.DB.XYZ pc = null;

                bool usar_bs = false;

                if (i == 1)
                {
                    cn = cni;
                    pa = pi_2;
                    pb = pf_2;
                }
                else if (i == 2)
                {
                    cn = cnf;
                    pa = pf_2;
                    pb = pi_2;
                }
                else if (i == 3)
                {
                    // The corner route requires a connector, no TET or PIS token, both ends level
                    // within 10 mm and more than 200 mm apart, and any existing connector lying
                    // horizontal.
                    if (cni != null || cnf != null)
                    {
                        if (!sTrj.Contains("TET") && !sTrj.Contains("PIS") && equal_num(pi_2.Z, pf_2.Z, mm_to_unit_int(10)) && pi_2.DistanceTo(pf_2) > mm_to_unit_int(200))
                        {
                            if ((cni == null || equal_num(cni.CoordinateSystem.BasisZ.Z, 0, 0.1)))
                            {
                                if ((cnf == null || equal_num(cnf.CoordinateSystem.BasisZ.Z, 0, 0.1)))
                                {
                                    // The origin is the reference point, so ang_plano_XY gives the
                                    // plan angle of each connector's BasisZ, and polar_plano_XY
                                    // casts a point 100 units out along it.
                                    Autodesk.Revit.DB.XYZ pref = new Autodesk.Revit.DB.XYZ(0, 0, 0);

                                    if (cni == null)
                                    {
                                        pa = null;
                                    }
                                    else
                                    {
                                        pa = polar_plano_XY(cni.Origin, ang_plano_XY(pref, cni.CoordinateSystem.BasisZ), 100);
                                    }

                                    if (cnf == null)
                                    {
                                        pc = null;
                                    }
                                    else
                                    {
                                        pc = polar_plano_XY(cnf.Origin, ang_plano_XY(pref, cnf.CoordinateSystem.BasisZ), 100);
                                    }

                                    // A missing ray is drawn from that endpoint at a right angle
                                    // to the other connector's ray.
                                    if (pa == null && pc != null)
                                    {
                                        pa = polar_plano_XY(pi_2, ang_plano_XY(cnf.Origin, pc) + (Math.PI / 2), 100);
                                    }

                                    if (pc == null && pa != null)
                                    {
                                        pc = polar_plano_XY(pf_2, ang_plano_XY(cni.Origin, pa) + (Math.PI / 2), 100);
                                    }

                                    // The corner is only attempted when both connectors exist.
                                    // inters_pic of the lines cni.Origin→pa and cnf.Origin→pc
                                    // gives the corner, which is set to the start connector's
                                    // height.
                                    if (pa != null && pc != null && cni != null && cnf != null)
                                    {
                                        pb = inters_pic(cni.Origin, pa, cnf.Origin, pc, false);
                                        if (pb != null)
                                        {
                                            pb = new Autodesk.Revit.DB.XYZ(pb.X, pb.Y, cni.Origin.Z);
                                        }

                                        if (pb != null)
                                        {
                                            // The corner is kept only if the angle at it is 90°
                                            // within 2° and it lies more than 2.9 diameters from
                                            // both connector origins. That leaves room for elbows,
                                            // and usar_bs then switches the pass to pa = start, pc
                                            // = corner, pb = end.
                                            if (equal_ang_rad(ang_int_3pt(pi_2, pb, pf_2, "<"), Math.PI / 2, 2 * (Math.PI / 180)))
                                            {
                                                if (pb.DistanceTo(cni.Origin) > mm_to_unit_int(dia * 2.9))
                                                {
                                                    if (pb.DistanceTo(cnf.Origin) > mm_to_unit_int(dia * 2.9))
                                                    {
                                                        cn = cni;
                                                        pa = pi_2;
                                                        pc = pb;
                                                        pb = pf_2;
                                                        usar_bs = true;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }

                // For the stub passes, pc is a point dlim out along the connector's facing
                // direction BasisZ.
                if (i < 3 && cn != null)
                {
                    pc = pa.Add(cn.CoordinateSystem.BasisZ.Multiply(dlim));
                }
                // A stub is built when the stub flag is set, the connector is horizontal, the type
                // is not IsWithFitting, the route bends by more than 5° at pc, and dlim exceeds
                // 2.9 diameters. For example, dia 25 with ends 400 mm apart gives dlim 80 against
                // 72.5, which passes.
                if (((i < 3 && buraco_temp_par && cn != null && !ctype.IsWithFitting && Math.Abs(cn.CoordinateSystem.BasisZ.Z) < 0.00001 && (Math.PI - ang_int_3pt(pa, pc, pb, "<")) > 5 * (Math.PI / 180)) && dlim > mm_to_unit_int(dia * 2.9)) || usar_bs)
                {
                    using (Autodesk.Revit.DB.Transaction conduitBuild = new Autodesk.Revit.DB.Transaction(doc))
                    {
                        conduitBuild.Start("createConduit");
                        c = Autodesk.Revit.DB.Electrical.Conduit.Create(doc, ctype.Id, pa, pc, lv.Id);
                        conduitBuild.Commit();
                    }
                    if (c != null)
                    {
                        li_n.Add(c);
                        // The diameter parameter is set in a separate Transaction after creation,
                        // using the snapped dia.
                        if (dia > 0 && c != null)
                        {
                            Autodesk.Revit.DB.Parameter pdia = c.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
                            using (Autodesk.Revit.DB.Transaction conduitSize = new Autodesk.Revit.DB.Transaction(doc))
                            {
                                conduitSize.Start("changeSize");
                                if (pdia != null)
                                {
                                    pdia.Set(mm_to_unit_int(dia));
                                }
                                conduitSize.Commit();
                            }
                        }
                        // The new conduit's unused connector nearer pa is joined to the element
                        // connector, and the other becomes the conduit's free far end.
                        Autodesk.Revit.DB.ConnectorSetIterator csi = c.ConnectorManager.UnusedConnectors.ForwardIterator();
                        Autodesk.Revit.DB.Connector cni_temp = null;
                        Autodesk.Revit.DB.Connector cnf_temp = null;
                        while (csi.MoveNext())
                        {
                            Autodesk.Revit.DB.Connector cnx = csi.Current as Autodesk.Revit.DB.Connector;
                            if (cnx.Origin.DistanceTo(pa) < cnx.Origin.DistanceTo(pc))
                            {
                                cni_temp = cnx;
                                if (cn != null)
                                {
                                    using (Autodesk.Revit.DB.Transaction conduitConnect = new Autodesk.Revit.DB.Transaction(doc))
                                    {
                                        conduitConnect.Start("connectConduit");
                                        cn.ConnectTo(cnx);
                                        conduitConnect.Commit();
                                    }
                                }
                            }
                            else
                            {
                                cnf_temp = cnx;
                            }
                        }
                        // After a stub, the route continues from the stub's tip. The far connector
                        // replaces cni or cnf and pc replaces the endpoint, and c1 or c2 remembers
                        // the stub for its elbow later.
                        if (i == 1)
                        {
                            if (cnf_temp != null)
                            {
                                cni = cnf_temp;
                            }
                            pi_2 = pc;
                            c1 = c;
                        }
                        else if (i == 2)
                        {
                            if (cnf_temp != null)
                            {
                                cnf = cnf_temp;
                            }
                            pf_2 = pc;
                            c2 = c;
                        }
                        else if (i == 3)
                        {
                            // Corner route: the first leg runs start to corner and the second
                            // corner to end. The second leg's connector nearer the end is joined
                            // to cnf and its corner end to the first leg's corner end.
                            c1 = c;
                            using (Autodesk.Revit.DB.Transaction conduitBuild = new Autodesk.Revit.DB.Transaction(doc))
                            {
                                conduitBuild.Start("createConduit");
                                c = Autodesk.Revit.DB.Electrical.Conduit.Create(doc, ctype.Id, pc, pb, lv.Id);
                                conduitBuild.Commit();
                            }
                            if (c != null)
                            {
                                li_n.Add(c);
                                if (dia > 0 && c != null)
                                {
                                    Autodesk.Revit.DB.Parameter pdia = c.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
                                    using (Autodesk.Revit.DB.Transaction conduitSize = new Autodesk.Revit.DB.Transaction(doc))
                                    {
                                        conduitSize.Start("changeSize");
                                        if (pdia != null)
                                        {
                                            pdia.Set(mm_to_unit_int(dia));
                                        }
                                        conduitSize.Commit();
                                    }
                                }
                                csi = c.ConnectorManager.UnusedConnectors.ForwardIterator();
                                Autodesk.Revit.DB.Connector cni4 = null;
                                Autodesk.Revit.DB.Connector cnf4 = null;
                                while (csi.MoveNext())
                                {
                                    Autodesk.Revit.DB.Connector cnx = csi.Current as Autodesk.Revit.DB.Connector;
                                    if (cnx.Origin.DistanceTo(pb) < cnx.Origin.DistanceTo(pc))
                                    {
                                        cni4 = cnx;
                                        if (cnf != null)
                                        {
                                            using (Autodesk.Revit.DB.Transaction conduitConnect = new Autodesk.Revit.DB.Transaction(doc))
                                            {
                                                conduitConnect.Start("connectConduit");
                                                cnf.ConnectTo(cnx);
                                                conduitConnect.Commit();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        cnf4 = cnx;
                                    }
                                }
                                // The corner elbow between the two legs is placed when both corner
                                // connectors exist. A failed fitting is ignored and the legs stay
                                // connected without one.
                                if (cnf_temp != null && cnf4 != null)
                                {
                                    using (Autodesk.Revit.DB.Transaction conduitConnect = new Autodesk.Revit.DB.Transaction(doc))
                                    {
                                        conduitConnect.Start("connectConduit");
                                        cnf4.ConnectTo(cnf_temp);
                                        conduitConnect.Commit();
                                    }
                                    try
                                    {
                                        using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                        {
                                            build.Start("ElbowFitting");
                                            Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cnf4, cnf_temp);
                                            if (cfit != null)
                                            {
                                                li_n.Add(cfit);
                                            }
                                            build.Commit();
                                        }
                                    }
                                    catch { }
                                }
                                // When the start element is itself a Conduit, an elbow is added
                                // between it and the first leg; the next block does the same at
                                // the end.
                                if (cni != null && cni_temp != null && ei != null && ei.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit))
                                {
                                    try
                                    {
                                        using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                        {
                                            build.Start("ElbowFitting");
                                            Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cni, cni_temp);
                                            if (cfit != null)
                                            {
                                                li_n.Add(cfit);
                                            }
                                            build.Commit();
                                        }
                                    }
                                    catch { }
                                }
                                if (cnf != null && cni4 != null && ef != null && ef.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit))
                                {
                                    try
                                    {
                                        using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                        {
                                            build.Start("ElbowFitting");
                                            Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cnf, cni4);
                                            if (cfit != null)
                                            {
                                                li_n.Add(cfit);
                                            }
                                            build.Commit();
                                        }
                                    }
                                    catch { }
                                }
                                // Returns straight from the corner route, so the list reversal at
                                // the end of the method is not applied on this path.
                                return li_n;
                            }
                        }
                    }
                }
            }

            // A bent route is used when the ends differ in height by more than one diameter, or a
            // ctz point exists, and are more than one diameter apart in plan. For example, a 2000
            // mm rise over 3000 mm in plan with dia 25 is bent, while a 10 mm plan offset gives
            // one straight run.
            Autodesk.Revit.DB.XYZ p_canto = new Autodesk.Revit.DB.XYZ(pf_2.X, pf_2.Y, pi_2.Z);
            if ((unit_int_to_mm(Math.Abs(pi_2.Z - pf_2.Z)) > dia * 1 || pi_temp != null || pf_temp != null) && unit_int_to_mm(pi_2.DistanceTo(p_canto)) > dia * 1)
            {
                // Without ctz points, the ends swap so the horizontal leg runs at the higher end
                // when the flag is clear, or at the lower end when it is set. The vertical leg
                // then drops at the other end, and the stubs c1 and c2 swap with their ends.
                if ((pi_2.Z < pf_2.Z && !tem_abertura_parede_z) || (pf_2.Z < pi_2.Z & tem_abertura_parede_z))
                {
                    if (pi_temp == null && pf_temp == null)
                    {
                        Autodesk.Revit.DB.Connector cn_troca = cni;
                        cni = cnf;
                        cnf = cn_troca;
                        Autodesk.Revit.DB.Element e_troca = ei;
                        ei = ef;
                        ef = e_troca;
                        Autodesk.Revit.DB.XYZ p_troca = pi_2;
                        pi_2 = pf_2;
                        pf_2 = p_troca;
                        Autodesk.Revit.DB.Electrical.Conduit c_troca = c1;
                        c1 = c2;
                        c2 = c_troca;
                    }
                }

                Autodesk.Revit.DB.Electrical.Conduit c_ini = null;
                Autodesk.Revit.DB.Electrical.Conduit c_fim = null;
                Autodesk.Revit.DB.Electrical.Conduit c_hor = null;
                Autodesk.Revit.DB.Electrical.Conduit c_ver = null;

                // With a start ctz point, a riser from the start to pi_temp is created first; the
                // end riser below is built the same way and serves as the vertical leg.
                if (pi_temp != null)
                {
                    using (Autodesk.Revit.DB.Transaction conduitBuild = new Autodesk.Revit.DB.Transaction(doc))
                    {
                        conduitBuild.Start("createConduit");
                        c_ini = Autodesk.Revit.DB.Electrical.Conduit.Create(doc, ctype.Id, pi_2, pi_temp, lv.Id);
                        conduitBuild.Commit();
                    }
                    if (c_ini != null)
                    {
                        li_n.Add(c_ini);
                    }
                    if (dia > 0 && c_ini != null)
                    {
                        Autodesk.Revit.DB.Parameter pdia = c_ini.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
                        using (Autodesk.Revit.DB.Transaction conduitSize = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            conduitSize.Start("changeSize");
                            pdia.Set(mm_to_unit_int(dia));
                            conduitSize.Commit();
                        }
                    }
                }
                if (pf_temp != null)
                {
                    using (Autodesk.Revit.DB.Transaction conduitBuild = new Autodesk.Revit.DB.Transaction(doc))
                    {
                        conduitBuild.Start("createConduit");
                        c_fim = Autodesk.Revit.DB.Electrical.Conduit.Create(doc, ctype.Id, pf_2, pf_temp, lv.Id);
                        conduitBuild.Commit();
                    }
                    if (c_fim != null)
                    {
                        li_n.Add(c_fim);
                    }
                    if (dia > 0 && c_fim != null)
                    {
                        Autodesk.Revit.DB.Parameter pdia = c_fim.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
                        using (Autodesk.Revit.DB.Transaction conduitSize = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            conduitSize.Start("changeSize");
                            pdia.Set(mm_to_unit_int(dia));
                            conduitSize.Commit();
                        }
                    }
                    c_ver = c_fim;
                }

                // The corner sits over the end's plan position at the horizontal leg's height,
                // which is ctz when a start ctz point exists.
                p_canto = new Autodesk.Revit.DB.XYZ(pf_2.X, pf_2.Y, pi_temp != null ? pi_temp.Z : pi_2.Z);
                using (Autodesk.Revit.DB.Transaction conduitBuild = new Autodesk.Revit.DB.Transaction(doc))
                {
                    conduitBuild.Start("createConduit");
                    Autodesk.Revit.DB.XYZ pa_hor = pi_2;
                    if (c_ini != null)
                    {
                        pa_hor = pi_temp;
                    }
                    Autodesk.Revit.DB.XYZ pb_hor = p_canto;
                    if (c_fim != null)
                    {
                        pb_hor = pf_temp;
                    }
                    c_hor = Autodesk.Revit.DB.Electrical.Conduit.Create(doc, ctype.Id, pa_hor, pb_hor, lv.Id);
                    conduitBuild.Commit();
                }
                if (c_hor != null)
                {
                    li_n.Add(c_hor);
                }
                if (dia > 0 && c_hor != null)
                {
                    Autodesk.Revit.DB.Parameter pdia = c_hor.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
                    using (Autodesk.Revit.DB.Transaction conduitSize = new Autodesk.Revit.DB.Transaction(doc))
                    {
                        conduitSize.Start("changeSize");
                        pdia.Set(mm_to_unit_int(dia));
                        conduitSize.Commit();
                    }
                }
                // Without an end riser, the vertical leg runs from the end up or down to the
                // corner.
                if (c_ver == null)
                {
                    using (Autodesk.Revit.DB.Transaction conduitBuild = new Autodesk.Revit.DB.Transaction(doc))
                    {
                        conduitBuild.Start("createConduit");
                        c_ver = Autodesk.Revit.DB.Electrical.Conduit.Create(doc, ctype.Id, pf_2, p_canto, lv.Id);
                        conduitBuild.Commit();
                    }
                    if (c_ver != null)
                    {
                        li_n.Add(c_ver);
                    }
                    if (dia > 0 && c_ver != null)
                    {
                        Autodesk.Revit.DB.Parameter pdia = c_ver.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
                        using (Autodesk.Revit.DB.Transaction conduitSize = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            conduitSize.Start("changeSize");
                            pdia.Set(mm_to_unit_int(dia));
                            conduitSize.Commit();
                        }
                    }
                }
                // After this swap c_hor holds the start riser and c_ini the horizontal leg, so the
                // connection code below treats c_hor as the piece touching the start.
                if (c_ini != null)
                {
                    Autodesk.Revit.DB.Electrical.Conduit c_troca = c_hor;
                    c_hor = c_ini;
                    c_ini = c_troca;
                }

                Autodesk.Revit.DB.Connector cn_ini = null;
                Autodesk.Revit.DB.Connector cn_fim = null;
                if (c_hor != null && c_ver != null)
                {
                    Autodesk.Revit.DB.Connector cnh_a = null;
                    Autodesk.Revit.DB.Connector cnh_b = null;
                    // On the piece touching the start, the connector nearer pi_2 is joined to cni,
                    // with an elbow if the start is a Conduit. The other connector, cnh_b, is left
                    // for the next piece.
                    Autodesk.Revit.DB.ConnectorSetIterator csi = c_hor.ConnectorManager.UnusedConnectors.ForwardIterator();
                    while (csi.MoveNext())
                    {
                        Autodesk.Revit.DB.Connector cnx = csi.Current as Autodesk.Revit.DB.Connector;
                        Autodesk.Revit.DB.XYZ pd_temp = p_canto;
                        if (pi_temp != null)
                        {
                            pd_temp = pi_temp;
                        }
                        if (cnx.Origin.DistanceTo(pi_2) < cnx.Origin.DistanceTo(pd_temp))
                        {
                            if (cni != null)
                            {
                                using (Autodesk.Revit.DB.Transaction conduitConnect = new Autodesk.Revit.DB.Transaction(doc))
                                {
                                    conduitConnect.Start("connectConduit");
                                    cni.ConnectTo(cnx);
                                    cn_ini = cnx;
                                    conduitConnect.Commit();
                                }
                                if (ei != null && ei.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit))
                                {
                                    try
                                    {
                                        using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                        {
                                            build.Start("ElbowFitting");
                                            Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cni, cnx);
                                            if (cfit != null)
                                            {
                                                li_n.Add(cfit);
                                            }
                                            build.Commit();
                                        }
                                    }
                                    catch { }
                                }
                            }
                            cnh_a = cnx;
                        }
                        else
                        {
                            cnh_b = cnx;
                        }
                    }

                    Autodesk.Revit.DB.Connector cnv_a = null;
                    Autodesk.Revit.DB.Connector cnv_b = null;
                    // Same split for the vertical leg: the connector nearer pf_2 is joined to cnf,
                    // and cnv_b is left for the corner.
                    csi = c_ver.ConnectorManager.UnusedConnectors.ForwardIterator();
                    while (csi.MoveNext())
                    {
                        Autodesk.Revit.DB.Connector cnx = csi.Current as Autodesk.Revit.DB.Connector;
                        Autodesk.Revit.DB.XYZ pd_temp = p_canto;
                        if (pf_temp != null)
                        {
                            pd_temp = pf_temp;
                        }
                        if (cnx.Origin.DistanceTo(pf_2) < cnx.Origin.DistanceTo(pd_temp))
                        {
                            if (cnf != null)
                            {
                                using (Autodesk.Revit.DB.Transaction conduitConnect = new Autodesk.Revit.DB.Transaction(doc))
                                {
                                    conduitConnect.Start("connectConduit");
                                    cnf.ConnectTo(cnx);
                                    cn_fim = cnx;
                                    conduitConnect.Commit();
                                }
                                if (ef != null && ef.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit))
                                {
                                    try
                                    {
                                        using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                        {
                                            build.Start("ElbowFitting");
                                            Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cnf, cnx);
                                            if (cfit != null)
                                            {
                                                li_n.Add(cfit);
                                            }
                                            build.Commit();
                                        }
                                    }
                                    catch { }
                                }
                            }
                            cnv_a = cnx;
                        }
                        else
                        {
                            cnv_b = cnx;
                        }
                    }

                    // With a middle horizontal leg, its end nearer the start ctz point is joined
                    // to the start riser and its other end to the vertical leg. Each joint is
                    // tried as an elbow.
                    if (c_ini != null)
                    {
                        Autodesk.Revit.DB.Connector cnm_a = null;
                        Autodesk.Revit.DB.Connector cnm_b = null;
                        csi = c_ini.ConnectorManager.UnusedConnectors.ForwardIterator();
                        while (csi.MoveNext())
                        {
                            Autodesk.Revit.DB.Connector cnx = csi.Current as Autodesk.Revit.DB.Connector;
                            Autodesk.Revit.DB.XYZ pd_a = pi_2;
                            if (pi_temp != null)
                            {
                                pd_a = pi_temp;
                            }
                            Autodesk.Revit.DB.XYZ pd_b = p_canto;
                            if (pf_temp != null)
                            {
                                pd_b = pf_temp;
                            }
                            if (cnx.Origin.DistanceTo(pd_a) < cnx.Origin.DistanceTo(pd_b))
                            {
                                cnm_a = cnx;
                            }
                            else
                            {
                                cnm_b = cnx;
                            }
                        }
                        if (cnm_a != null && cnm_b != null && cnh_b != null)
                        {
                            using (Autodesk.Revit.DB.Transaction conduitConnect = new Autodesk.Revit.DB.Transaction(doc))
                            {
                                conduitConnect.Start("connectConduit");
                                cnh_b.ConnectTo(cnm_a);
                                conduitConnect.Commit();
                            }
                            // An elbow is attempted only when both pieces are longer than 5
                            // diameters, or 8 when the type IsWithFitting. For example, dia 20
                            // needs more than 100 mm, or 160 mm; shorter pieces stay connected
                            // without a fitting.
                            double dval = 5;
                            if (ctype.IsWithFitting)
                            {
                                dval = 8;
                            }
                            dval = mm_to_unit_int(dia * dval);
                            if (cnh_a.Origin.DistanceTo(cnh_b.Origin) > dval && cnm_a.Origin.DistanceTo(cnm_b.Origin) > dval)
                            {
                                try
                                {
                                    using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                    {
                                        build.Start("ElbowFitting");
                                        Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cnh_b, cnm_a);
                                        if (cfit != null)
                                        {
                                            li_n.Add(cfit);
                                        }
                                        build.Commit();
                                    }
                                }
                                catch { }
                            }
                        }
                        if (cnm_a != null && cnm_b != null && cnv_b != null)
                        {
                            using (Autodesk.Revit.DB.Transaction conduitConnect = new Autodesk.Revit.DB.Transaction(doc))
                            {
                                conduitConnect.Start("connectConduit");
                                cnv_b.ConnectTo(cnm_b);
                                conduitConnect.Commit();
                            }
                            double dval = 5;
                            if (ctype.IsWithFitting)
                            {
                                dval = 8;
                            }
                            dval = mm_to_unit_int(dia * dval);
                            if (cnv_a.Origin.DistanceTo(cnv_b.Origin) > dval && cnm_a.Origin.DistanceTo(cnm_b.Origin) > dval)
                            {
                                try
                                {
                                    using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                    {
                                        build.Start("ElbowFitting");
                                        Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cnv_b, cnm_b);
                                        if (cfit != null)
                                        {
                                            li_n.Add(cfit);
                                        }
                                        build.Commit();
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                    else if (cnh_a != null && cnv_a != null && cnh_b != null && cnv_b != null)
                    {
                        using (Autodesk.Revit.DB.Transaction conduitConnect = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            conduitConnect.Start("connectConduit");
                            cnh_b.ConnectTo(cnv_b);
                            conduitConnect.Commit();
                        }
                        double dval = 5;
                        if (ctype.IsWithFitting)
                        {
                            dval = 8;
                        }
                        dval = mm_to_unit_int(dia * dval);
                        if (cnh_a.Origin.DistanceTo(cnh_b.Origin) > dval && cnv_a.Origin.DistanceTo(cnv_b.Origin) > dval)
                        {
                            try
                            {
                                using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                {
                                    build.Start("ElbowFitting");
                                    Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cnh_b, cnv_b);
                                    if (cfit != null)
                                    {
                                        li_n.Add(cfit);
                                    }
                                    build.Commit();
                                }
                            }
                            catch { }
                        }
                    }
                }

                // Each stub built earlier gets an elbow between its tip connector, now held in cni
                // or cnf, and the route connector that was joined to it.
                for (int i = 1; i <= 2; i++)
                {
                    Autodesk.Revit.DB.Connector cna = null;
                    Autodesk.Revit.DB.Connector cnb = null;
                    Autodesk.Revit.DB.Electrical.Conduit c4 = null;
                    if (i == 1)
                    {
                        c4 = c1;
                        cna = cni;
                        cnb = cn_ini;
                    }
                    else
                    {
                        c4 = c2;
                        cna = cnf;
                        cnb = cn_fim;
                    }
                    if (c4 != null && cna != null && cnb != null)
                    {
                        try
                        {
                            using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                            {
                                build.Start("ElbowFitting");
                                Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cna, cnb);
                                if (cfit != null)
                                {
                                    li_n.Add(cfit);
                                }
                                build.Commit();
                            }
                        }
                        catch { }
                    }
                }
            }
            else
            {
                // Straight case: one conduit from start to end, sized and joined at both ends,
                // with elbows for Conduit end elements and for any stubs.
                Autodesk.Revit.DB.Electrical.Conduit c_reto = null;
                using (Autodesk.Revit.DB.Transaction conduitBuild = new Autodesk.Revit.DB.Transaction(doc))
                {
                    conduitBuild.Start("createConduit");
                    c_reto = Autodesk.Revit.DB.Electrical.Conduit.Create(doc, ctype.Id, pi_2, pf_2, lv.Id);
                    conduitBuild.Commit();
                }
                if (c_reto != null)
                {
                    li_n.Add(c_reto);
                    if (dia > 0 && c_reto != null)
                    {
                        Autodesk.Revit.DB.Parameter pdia = c_reto.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
                        using (Autodesk.Revit.DB.Transaction conduitSize = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            conduitSize.Start("changeSize");
                            pdia.Set(mm_to_unit_int(dia));
                            conduitSize.Commit();
                        }
                    }
                    Autodesk.Revit.DB.Connector cn_ini = null;
                    Autodesk.Revit.DB.Connector cn_fim = null;
                    Autodesk.Revit.DB.ConnectorSetIterator csi = c_reto.ConnectorManager.UnusedConnectors.ForwardIterator();
                    while (csi.MoveNext())
                    {
                        Autodesk.Revit.DB.Connector cnx = csi.Current as Autodesk.Revit.DB.Connector;
                        // The end nearer pi_2 is joined to cni and the other to cnf; cn_ini and
                        // cn_fim remember them for the stub elbows.
                        if (cnx.Origin.DistanceTo(pi_2) < cnx.Origin.DistanceTo(pf_2))
                        {
                            if (cni != null)
                            {
                                using (Autodesk.Revit.DB.Transaction conduitConnect = new Autodesk.Revit.DB.Transaction(doc))
                                {
                                    conduitConnect.Start("connectConduit");
                                    cni.ConnectTo(cnx);
                                    conduitConnect.Commit();
                                }
                                if (ei != null && ei.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit))
                                {
                                    try
                                    {
                                        using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                        {
                                            build.Start("ElbowFitting");
                                            Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cni, cnx);
                                            if (cfit != null)
                                            {
                                                li_n.Add(cfit);
                                            }
                                            build.Commit();
                                        }
                                    }
                                    catch { }
                                }
                            }
                            cn_ini = cnx;
                        }
                        else
                        {
                            if (cnf != null)
                            {
                                using (Autodesk.Revit.DB.Transaction conduitConnect = new Autodesk.Revit.DB.Transaction(doc))
                                {
                                    conduitConnect.Start("connectConduit");
                                    cnf.ConnectTo(cnx);
                                    conduitConnect.Commit();
                                }
                                if (ef != null && ef.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit))
                                {
                                    try
                                    {
                                        using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                        {
                                            build.Start("ElbowFitting");
                                            Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cnf, cnx);
                                            if (cfit != null)
                                            {
                                                li_n.Add(cfit);
                                            }
                                            build.Commit();
                                        }
                                    }
                                    catch { }
                                }
                            }
                            cn_fim = cnx;
                        }
                    }
                    for (int i = 1; i <= 2; i++)
                    {
                        Autodesk.Revit.DB.Connector cna = null;
                        Autodesk.Revit.DB.Connector cnb = null;
                        Autodesk.Revit.DB.Electrical.Conduit c4 = null;
                        if (i == 1)
                        {
                            c4 = c1;
                            cna = cni;
                            cnb = cn_ini;
                        }
                        else
                        {
                            c4 = c2;
                            cna = cnf;
                            cnb = cn_fim;
                        }
                        if (c4 != null && cna != null && cnb != null)
                        {
                            try
                            {
                                using (Autodesk.Revit.DB.Transaction build = new Autodesk.Revit.DB.Transaction(doc))
                                {
                                    build.Start("ElbowFitting");
                                    Autodesk.Revit.DB.FamilyInstance cfit = doc.Create.NewElbowFitting(cna, cnb);
                                    if (cfit != null)
                                    {
                                        li_n.Add(cfit);
                                    }
                                    build.Commit();
                                }
                            }
                            catch { }
                        }
                    }
                }
            }

            // When start and end were swapped at the beginning, the list is reversed so its order
            // runs from the caller's original start.
            if (inverteu && li_n.Count > 1)
            {
                li_n.Reverse();
            }
            // An empty list, such as when every Conduit.Create returned null, is reported as null.
            if (li_n.Count > 0)
            {
                return li_n;
            }

            return null;
        }
    }
}
