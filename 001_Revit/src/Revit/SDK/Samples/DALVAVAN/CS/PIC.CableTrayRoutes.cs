/*
 * Builds a cable tray run in the open Revit document between a start and an end item, each given
 * as an element, a point or both, and returns the trays and elbows it places, or null when nothing
 * was placed. fcn_ins_tub_ret first settles the two end points and connectors, then picks a tray
 * type and snaps the requested sizes to the document's cable tray sizes. It then chooses a shape
 * from the sTrj tags and the height options: one straight tray, short stubs out of the connectors,
 * an L-shaped pair, or a horizontal leg joined to vertical legs. Every join goes through
 * fcn_conect_tub_ret, which connects two connectors and tries an elbow when both belong to runs.
 * Each creation, resize and connection is committed in its own Transaction, so the method must be
 * called where a new Transaction can be started.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.Exceptions;

using System.Windows.Forms.Integration;

using System.Collections;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class PIC
    {
       /// <summary>
       /// Lays the run and returns the new trays and fittings in creation order. slar and salt are
       /// parsed with str_to_num into dlar and dalt. pti and ptf go through mm_to_unit_int
       /// coordinate by coordinate before use, while points taken from elements are used as they
       /// come. ctz counts only when tem_cz is true and is compared with heights passed through
       /// unit_int_to_mm. lv is the level of every tray. sTrj carries tags tested with Contains:
       /// DIR, PAR, USR, TET and PIS. lcnxi and lcnxf are handed to get_conector and set to null on
       /// several paths. cnxi and cnxf override the connectors found by search.
       /// </summary>
       public static List<Element> fcn_ins_tub_ret(string sfam, string slar, string salt, Element ei, Element ef, XYZ pti, XYZ ptf, double ctz, bool tem_cz, Level lv, List<Element> lcnxi, List<Element> lcnxf, string sTrj, List<string> lmsg, List<string> lCnxTub = null, Connector cnxi = null, Connector cnxf = null) {
            // Every transaction in this method runs on this document, while fcn_conect_tub_ret
            // works on the document of the connector's owner.
            Document document = PIC_V.V.Doc.Document;
            // Each placed tray and fitting is appended here; every exit turns an empty list into
            // null, so callers get either null or at least one element.
            List<Element> retins = new List<Element>();
            Connector conei = null;
            Connector conef = null;
            bool ptfairlivre = false;
            // Because && binds tighter than ||, this reads as two alternatives, one per end. Each
            // needs no fixed height and no PAR tag, plus an end element that exists, is neither a
            // Conduit nor a CableTray, and for which tem_conector_direcao returns false with true
            // and true with false. Either end passing sets ptfairlivre, which is later one of the
            // conditions that let a stub tray leave a connector.
            if (!tem_cz && !sTrj.Contains("PAR") && ei != null && ei.GetType() != typeof(Conduit) && ei.GetType() != typeof(CableTray) &&
                !tem_conector_direcao(ei, true) && tem_conector_direcao(ei, false) || !tem_cz && !sTrj.Contains("PAR") && ef != null &&
                ef.GetType() != typeof(Conduit) && ef.GetType() != typeof(CableTray) && !tem_conector_direcao(ef, true) && tem_conector_direcao(ef, false))
            {
                ptfairlivre = true;
            }
            // The start point comes from get_pt_prox_obj with ef and ptf as references. When ei is
            // a Conduit or CableTray, a given pti replaces it, so the picked position along that
            // run decides which of its connectors is used.
            XYZ ptei = get_pt_prox_obj(ei, ef, ptf);
            if (ptei != null && ei != null)
            {
                if (ei.GetType() == typeof(Conduit) || ei.GetType() == typeof(CableTray))
                {
                    if (pti != null) { ptei = new XYZ(mm_to_unit_int(pti.X), mm_to_unit_int(pti.Y), mm_to_unit_int(pti.Z)); }
                    List<Connector> lcne = get_lconectores(ei, true);
                    // mindist starts at -1 as an unset marker, so the first valid connector is
                    // always taken. Later ones replace it only when strictly closer, so on a tie
                    // the earlier connector in get_lconectores order stays. Example: connectors
                    // 3.0 and 1.2 away from ptei leave conei on the second.
                    double mindist = -1;
                    if (lcne != null)
                    {
                        foreach (Connector c in lcne)
                        {
                            if (c != null && c.IsValidObject)
                            {
                                if (mindist < 0 || ptei.DistanceTo(c.Origin) < mindist)
                                {
                                    conei = c;
                                    mindist = ptei.DistanceTo(c.Origin);
                                }
                            }
                        }
                    }
                }
            }
            // A connector the user picked on the start item is the one the run joins.
            if (cnxi != null) { conei = cnxi; }
            // With no point from ei, the given pti is used. If both are missing, the method
            // returns null before anything in the model is created or changed.
            if (ptei == null)
            {
                if (pti == null)
                {
                    return null;
                }
                ptei = new XYZ(mm_to_unit_int(pti.X), mm_to_unit_int(pti.Y), mm_to_unit_int(pti.Z));
            }
            // The end point is looked up with the already settled start point as its reference,
            // which is why the start side has to be resolved first.
            XYZ ptef = get_pt_prox_obj(ef, null, ptei);
            if (ptef != null && ef != null)
            {
                if (ef.GetType() == typeof(Conduit) || ef.GetType() == typeof(CableTray))
                {
                    List<Connector> lcnf = get_lconectores(ef, true);
                    double mindist = -1;
                    if (lcnf != null)
                    {
                        foreach (Connector c in lcnf)
                        {
                            if (c != null && c.IsValidObject)
                            {
                                if (mindist < 0 || ptef.DistanceTo(c.Origin) < mindist)
                                {
                                    conef = c;
                                    mindist = ptef.DistanceTo(c.Origin);
                                }
                            }
                        }
                    }
                }
            }
            // A connector passed in for the end side wins over the nearest one found above, in the
            // same way as on the start side.
            if (cnxf != null) { conef = cnxf; }
            // Same fallback as the start: the given ptf is used, and with neither point the method
            // returns null with no change to the model.
            if (ptef == null)
            {
                if (ptf == null)
                {
                    return null;
                }
                ptef = new XYZ(mm_to_unit_int(ptf.X), mm_to_unit_int(ptf.Y), mm_to_unit_int(ptf.Z));
            }
            // The flag is set only for a sloped pair with no fixed height and no DIR tag. It
            // becomes true when the start connector faces down (BasisZ.Z within 0.1 of -1) while
            // the end lies higher, or when the end connector faces down while the start lies
            // higher. Later it decides whether the horizontal leg lies at the lower or the higher
            // end, and which way the vertical search directions point.
            bool passaratecima = false;
            if (!tem_cz && Math.Abs(ptef.Z - ptei.Z) > mm_to_unit_int(1) && !sTrj.Contains("DIR"))
            {
                if (conei != null && ptef.Z > ptei.Z && equal_num(conei.CoordinateSystem.BasisZ.Z, -1, 0.1) ||
                    conef != null && ptei.Z > ptef.Z && equal_num(conef.CoordinateSystem.BasisZ.Z, -1, 0.1))
                {
                    passaratecima = true;
                }
            }
            // With the USR and DIR tags and a directional start connector, " PAR" is appended when
            // the end also has a directional connector, or when there is no end element and the
            // heights differ by more than 50 through mm_to_unit_int. sTrj is a local string, so
            // the caller's value is unchanged.
            if (!tem_cz && sTrj.Contains("USR") && sTrj.Contains("DIR") && tem_conector_direcao(ei, true))
            {
                if (tem_conector_direcao(ef, true) || (ef == null && Math.Abs(ptef.Z - ptei.Z) > mm_to_unit_int(50)))
                {
                    sTrj = sTrj + " PAR";
                }
            }
            // These text sizes are later replaced by the nearest listed sizes. Each tray gets dalt
            // on its width parameter and dlar on its height parameter, and dalt is also the unit
            // of the height and spacing thresholds below.
            double dlar = str_to_num(slar);
            double dalt = str_to_num(salt);
            XYZ ptczi = null;
            XYZ ptczf = null;
            XYZ pti_t = null;
            XYZ ptpei = null;
            XYZ ptpef = null;
            CableTray tub2 = null;
            CableTray tub3 = null;
            String cablefam = sfam;
            CableTrayType ctt = null;
            // Every CableTrayType that has fittings and a Ladder or Trough shape is compared by
            // Name with sfam, and the last match wins. Count and ElementAtOrDefault walk the
            // collector again for each index.
            FilteredElementCollector collector = new FilteredElementCollector(document);
            collector.OfClass(typeof(CableTrayType));
            for (int i = 0; i < collector.Count<Element>(); i++)
            {
                CableTrayType ctt1 = collector.ElementAtOrDefault(i) as CableTrayType;
                if (ctt1 != null && ctt1.IsWithFitting && (ctt1.ShapeType.Equals(CableTrayShape.Ladder) || ctt1.ShapeType.Equals(CableTrayShape.Trough)))
                {
                    if (ctt1.Name.Equals(cablefam))
                    {
                        ctt = ctt1;
                    }
                }
            }
            // With no match, the first CableTrayType in the collector is taken whatever its shape
            // or fitting setting. If that is also null, the size snapping below is skipped.
            if (ctt == null)
            {
                ctt = collector.FirstElement() as CableTrayType;
            }
            if (ctt != null)
            {
                // Each CableTraySizes element is walked. Among sizes used both in size lists and
                // in sizing, the nominal diameter closest to dalt and, separately, the one closest
                // to dlar are kept. Example: listed 100, 150 and 200 with dalt 140 and dlar 90
                // give dalt 150 and dlar 100. dif1 and dif2 start at -1 to mean nothing seen yet.
                collector = new FilteredElementCollector(document);
                IList<Element> byidcoleclst = collector.OfClass(typeof(CableTraySizes)).ToElements();
                double dlar1 = 0;
                double dalt1 = 0;
                double dif1 = -1;
                double dif2 = -1;
                foreach (Element el in byidcoleclst)
                {
                    CableTraySizes ttzs = null;
                    if (el != null)
                    {
                        ttzs = el as CableTraySizes;
                    }
                    if (el != null && ttzs != null)
                    {
                        foreach (MEPSize size in ttzs)
                        {
                            if (size.UsedInSizeLists == true && size.UsedInSizing == true)
                            {
                                double diamint = unit_int_to_mm(size.NominalDiameter);
                                if (dif1 < 0 || Math.Abs(dalt - diamint) < dif1)
                                {
                                    dif1 = Math.Abs(dalt - diamint);
                                    dalt1 = diamint;
                                }
                                if (dif2 < 0 || Math.Abs(dlar - diamint) < dif2)
                                {
                                    dif2 = Math.Abs(dlar - diamint);
                                    dlar1 = diamint;
                                }
                            }
                        }
                    }
                }
                // A result still at 0 means no usable size was found, so the parsed text values
                // stay.
                if (dalt1 > 0)
                {
                    dalt = dalt1;
                }
                if (dlar1 > 0)
                {
                    dlar = dlar1;
                }
            }
            // s is reused as the step counter of all three loops below, and each loop resets it to
            // 1 before starting.
            int s = 0;
            // Connectors are searched only when not already known, with the other end point as
            // target and no direction or list filter. ptczi and ptczf stay null here, and the bent
            // route further down requires the DIR tag to be absent. So a DIR run is always a
            // single straight tray between ptpei and ptpef.
            if (sTrj.Contains("DIR"))
            {
                if (ei != null && conei == null)
                {
                    conei = get_conector(ei, ef, ptef, null, null);
                }
                if (ef != null && conef == null)
                {
                    conef = get_conector(ef, ei, ptei, null, null);
                }
                if (conei != null) { ptpei = conei.Origin; }
                else { ptpei = ptei; }
                if (conef != null) { ptpef = conef.Origin; }
                else { ptpef = ptef; }
            }
            else
            {
                // With a fixed height, a start more than one dalt away from ctz gets a riser point
                // ptczi at ctz straight above or below it, then moved 10 through mm_to_unit_int
                // toward the end in plan. Example: start at 3000, ctz 2500 and dalt 100 give a gap
                // of 500, which exceeds 100, so ptczi sits at 2500. lcnxi is dropped for this
                // side.
                if (tem_cz && Math.Abs(unit_int_to_mm(ptei.Z) - ctz) > dalt * 1)
                {
                    ptczi = new XYZ(ptei.X, ptei.Y, mm_to_unit_int(ctz));
                    XYZ vdi = new XYZ(ptef.X, ptef.Y, ptczi.Z);
                    vdi = vdi.Subtract(ptczi);
                    vdi = vdi.Normalize();
                    vdi = vdi.Multiply(mm_to_unit_int(10));
                    ptczi = ptczi.Add(vdi);
                    lcnxi = null;
                }
                // The end side gets ptczf the same way, moved toward the start in plan, and lcnxf
                // is dropped.
                if (tem_cz && Math.Abs(unit_int_to_mm(ptef.Z) - ctz) > dalt * 1)
                {
                    ptczf = new XYZ(ptef.X, ptef.Y, mm_to_unit_int(ctz));
                    XYZ vdf = new XYZ(ptei.X, ptei.Y, ptczf.Z);
                    vdf = vdf.Subtract(ptczf);
                    vdf = vdf.Normalize();
                    vdf = vdf.Multiply(mm_to_unit_int(10));
                    ptczf = ptczf.Add(vdf);
                    lcnxf = null;
                }
                // For PAR with a height gap over 50, ptpar is the corner at the higher end's
                // height, over the lower end. passaratecima is then recomputed from
                // tem_abertura_parede on either leg to that corner, replacing the value found from
                // connector directions.
                if (!tem_cz && sTrj.Contains("PAR") && unit_int_to_mm(Math.Abs(ptei.Z - ptef.Z)) > 50)
                {
                    XYZ ptpar = null;
                    if (ptei.Z > ptef.Z) { ptpar = new XYZ(ptef.X, ptef.Y, ptei.Z); }
                    else { ptpar = new XYZ(ptei.X, ptei.Y, ptef.Z); }
                    passaratecima = tem_abertura_parede(document, lv, ptei, ptpar) || tem_abertura_parede(document, lv, ptef, ptpar);
                }
                // Both connector lists are set to null under PAR before they reach get_conector.
                if (sTrj.Contains("PAR"))
                {
                    lcnxi = null;
                    lcnxf = null;
                }
                // pti_t is the target the start connector should face. It is the start riser point
                // if there is one, else the end riser point. Failing both, it is the point over
                // the end at the start's height when the start is lower and passaratecima is set,
                // and otherwise the end point itself.
                if (ptczi != null) { pti_t = ptczi; }
                else if (ptczf != null) { pti_t = ptczf; }
                else if (ptei.Z < ptef.Z & passaratecima) { pti_t = new XYZ(ptef.X, ptef.Y, ptei.Z); }
                else { pti_t = ptef; }
                // ptproj is the start lifted or lowered to the target's height. vdir asks
                // get_conector for an upward connector when the target is more than 100 higher
                // with no fixed height and no passaratecima. It asks for a downward one when the
                // target is more than 100 lower with passaratecima. Either case drops lcnxi.
                XYZ ptproj = new XYZ(ptei.X, ptei.Y, pti_t.Z);
                XYZ vdir = null;
                if (pti_t.Z > ptei.Z + mm_to_unit_int(100) && !tem_cz && !passaratecima)
                {
                    vdir = new XYZ(0, 0, 1);
                    lcnxi = null;
                }
                if (pti_t.Z < ptei.Z - mm_to_unit_int(100) && !tem_cz && passaratecima)
                {
                    vdir = new XYZ(0, 0, -1);
                    lcnxi = null;
                }
                // A target within 10 of ptproj lies almost straight above or below the start. vdir
                // is then set from the height gap, and the target is slid horizontally toward ptef
                // by 200, or by its distance to ptef when that is shorter. Example: a target 80
                // from ptef moves 80.
                if (pti_t.DistanceTo(ptproj) < mm_to_unit_int(10))
                {
                    if (pti_t.Z < ptei.Z - mm_to_unit_int(100)) { vdir = new XYZ(0, 0, -1); }
                    else if (pti_t.Z > ptei.Z + mm_to_unit_int(100)) { vdir = new XYZ(0, 0, 1); }
                    double ddesl = mm_to_unit_int(200);
                    XYZ vdesl = new XYZ(pti_t.X, pti_t.Y, ptef.Z);
                    if (pti_t.DistanceTo(ptef) < ddesl) { ddesl = pti_t.DistanceTo(ptef); }
                    vdesl = ptef.Subtract(vdesl);
                    vdesl = vdesl.Normalize();
                    vdesl = vdesl.Multiply(ddesl);
                    pti_t = pti_t.Add(vdesl);
                }
                // The search runs only when no start connector was fixed by cnxi or by the
                // nearest-connector pick on a run.
                if (ei != null && conei == null)
                {
                    conei = get_conector(ei, ef, pti_t, vdir, lcnxi);
                }
                // ptf.Z is compared with the start height passed through unit_int_to_mm, within
                // 0.1. When they match, the end point takes the start connector's height, so a
                // level run follows the connector rather than the raw picked height.
                if (conei != null && ptf != null && equal_num(ptf.Z, unit_int_to_mm(ptei.Z), 0.1))
                {
                    ptef = new XYZ(ptef.X, ptef.Y, conei.Origin.Z);
                }
                // zref is the start connector height when one is known. ajustaz requests a second
                // end search when three things hold: the gap exceeds dalt, there is no fixed
                // height or no start riser, and the end sits above zref without passaratecima or
                // below it with it.
                if (ef != null)
                {
                    double zref = ptei.Z;
                    bool ajustaz = false;
                    if (conei != null) { zref = conei.Origin.Z; }
                    if (unit_int_to_mm(Math.Abs(ptef.Z - zref)) > dalt)
                    {
                        if (!tem_cz || ptczi == null)
                        {
                            if (zref < ptef.Z && !passaratecima || zref > ptef.Z & passaratecima)
                            {
                                ajustaz = true;
                            }
                        }
                    }
                    // The end connector's target is chosen in mirrored order: end riser point,
                    // start riser point, start connector origin, the corner over the start at the
                    // end's height when passaratecima applies, and finally the start point.
                    if (ptczf != null) { pti_t = ptczf; }
                    else if (ptczi != null) { pti_t = ptczi; }
                    else if (conei != null) { pti_t = conei.Origin; }
                    else if (ptef.Z < ptei.Z & passaratecima) { pti_t = new XYZ(ptei.X, ptei.Y, ptef.Z); }
                    else { pti_t = ptei; }
                    ptproj = new XYZ(ptef.X, ptef.Y, pti_t.Z);
                    vdir = null;
                    XYZ ptref = ptei;
                    if (conei != null) { ptref = conei.Origin; }
                    // Same near-vertical case as on the start side, measured against ptref, with
                    // vdir from the target's height relative to ptref and the slide made toward
                    // ptref.
                    if (pti_t.DistanceTo(ptproj) < mm_to_unit_int(10))
                    {
                        double ddesl2 = mm_to_unit_int(200);
                        if (pti_t.Z < ptref.Z - mm_to_unit_int(100)) { vdir = new XYZ(0, 0, -1); }
                        else if (pti_t.Z > ptref.Z + mm_to_unit_int(100)) { vdir = new XYZ(0, 0, 1); }
                        XYZ vdesl2 = new XYZ(pti_t.X, pti_t.Y, ptref.Z);
                        if (pti_t.DistanceTo(ptref) < ddesl2) { ddesl2 = pti_t.DistanceTo(ptref); }
                        vdesl2 = ptref.Subtract(vdesl2);
                        vdesl2 = vdesl2.Normalize();
                        vdesl2 = vdesl2.Multiply(ddesl2);
                        pti_t = pti_t.Add(vdesl2);
                    }
                    // Three later rules may override vdir, and the last matching one wins. The
                    // first is up when the target is over 100 above ptref with no fixed height,
                    // unless passaratecima holds and the end is not higher. The second is up when
                    // ptref is over 100 above the end without passaratecima. The third is down
                    // when the end is higher and passaratecima holds. The first and third also
                    // drop lcnxf.
                    if (pti_t.Z > ptref.Z + mm_to_unit_int(100) && !tem_cz)
                    {
                        if (!passaratecima || ptef.Z > ptei.Z)
                        {
                            vdir = new XYZ(0, 0, 1);
                            lcnxf = null;
                        }
                    }
                    if (ptref.Z > ptef.Z + mm_to_unit_int(100) && !tem_cz && !passaratecima)
                    {
                        vdir = new XYZ(0, 0, 1);
                    }
                    if (ptef.Z > ptei.Z && !tem_cz && passaratecima)
                    {
                        vdir = new XYZ(0, 0, -1);
                        lcnxf = null;
                    }
                    // With ajustaz, a second search uses the first connector's height as the
                    // target's height, and its result replaces the first only when it is not null.
                    if (conef == null)
                    {
                        conef = get_conector(ef, ei, pti_t, vdir, lcnxf);
                        if (conef != null & ajustaz)
                        {
                            pti_t = new XYZ(pti_t.X, pti_t.Y, conef.Origin.Z);
                            Connector conaux = get_conector(ef, ei, pti_t, vdir, lcnxf);
                            if (conaux != null) { conef = conaux; }
                        }
                    }
                }
                // When an end element gives no connector, a message naming its family and type, or
                // its element name when it is not a FamilyInstance, goes through alert with lmsg.
                // The run is still built, ending at the plain point.
                if (ei != null && conei == null)
                {
                    string smsgi = "Nenhum conector disponível em:\n\n";
                    FamilyInstance fii = ei as FamilyInstance;
                    if (fii != null)
                    {
                        smsgi = smsgi + fii.Symbol.FamilyName + "\n" + fii.Symbol.Name;
                    }
                    else
                    {
                        smsgi = smsgi + ei.Name;
                    }
                    smsgi = smsgi + "\n\nO Eletroduto não ficará conectado internamente a ele(a)!";
                    alert("alerta", smsgi, lmsg);
                }
                if (ef != null && conef == null)
                {
                    string smsgf = "Nenhum conector disponível em:\n\n";
                    FamilyInstance fif = ef as FamilyInstance;
                    if (fif != null)
                    {
                        smsgf = smsgf + fif.Symbol.FamilyName + "\n" + fif.Symbol.Name;
                    }
                    else
                    {
                        smsgf = smsgf + "\n" + ef.Name;
                    }
                    smsgf = smsgf + "\n\nO Eletroduto não ficará conectado internamente a ele(a)!";
                    alert("alerta", smsgf, lmsg);
                }
                // Riser points are moved in plan onto the chosen connector origins, so each
                // vertical tray lines up exactly with its connector.
                if (ptczi != null && conei != null)
                {
                    ptczi = new XYZ(conei.Origin.X, conei.Origin.Y, ptczi.Z);
                }
                if (ptczf != null && conef != null)
                {
                    ptczf = new XYZ(conef.Origin.X, conef.Origin.Y, ptczf.Z);
                }
                // ptpei and ptpef are the end points used by every tray from here on: connector
                // origins when known, otherwise the resolved points.
                if (conei != null) { ptpei = conei.Origin; }
                else { ptpei = ptei; }
                if (conef != null) { ptpef = conef.Origin; }
                else { ptpef = ptef; }
                // dminball is the stub length. It is 80, or 3 times dalt when larger, then passed
                // through mm_to_unit_int and capped at a quarter of the plan distance between the
                // ends. Example: dalt 50 gives 150, and ends 400 apart in plan cap it at 100.
                XYZ ptplei = new XYZ(ptpei.X, ptpei.Y, 0);
                XYZ ptplef = new XYZ(ptpef.X, ptpef.Y, 0);
                double dminball = 80;
                if (dminball < dalt * 3) { dminball = dalt * 3; }
                dminball = mm_to_unit_int(dminball);
                if (dminball > ptplei.DistanceTo(ptplef) * 0.25) { dminball = ptplei.DistanceTo(ptplef) * 0.25; }
                s = 1;
                // Pass 1 tries a stub out of the start connector, pass 2 a stub out of the end
                // connector, and pass 3 an L route of two trays. In passes 1 and 2, ppc is the
                // opposite end and is used only to test the stub's bend.
                while (s <= (3))
                {
                    Connector con = null;
                    CableTray ltub = null;
                    XYZ hp1 = null;
                    XYZ hp2 = null;
                    XYZ ppc = null;
                    bool elconexordeira = false;
                    if (s == 1)
                    {
                        con = conei;
                        hp1 = ptpei;
                        ppc = ptpef;
                    }
                    else if (s == 2)
                    {
                        con = conef;
                        hp1 = ptpef;
                        ppc = ptpei;
                    }
                    else if (s == 3)
                    {
                        // The L route needs at least one connector, no TET or PIS tag, both ends
                        // at the same height within 10 and more than 200 apart, and every known
                        // connector facing sideways (BasisZ.Z within 0.1 of 0).
                        if (conei != null || conef != null)
                        {
                            if (!sTrj.Contains("TET") && !sTrj.Contains("PIS") && equal_num(ptpei.Z, ptpef.Z, mm_to_unit_int(10)) && ptpei.DistanceTo(ptpef) > mm_to_unit_int(200))
                            {
                                if (conei == null || equal_num(conei.CoordinateSystem.BasisZ.Z, 0, 0.1))
                                {
                                    if (conef == null || equal_num(conef.CoordinateSystem.BasisZ.Z, 0, 0.1))
                                    {
                                        // ponxy is the origin, so ang_plano_XY gives the plan
                                        // direction of BasisZ itself. hp1 and hp2 are then points
                                        // 100 out along each connector's facing, and a missing
                                        // side gets a line at right angles to the other.
                                        XYZ ponxy = new XYZ(0, 0, 0);
                                        if (conei == null) { hp1 = null; }
                                        else { hp1 = polar_plano_XY(conei.Origin, ang_plano_XY(ponxy, conei.CoordinateSystem.BasisZ), 100); }
                                        if (conef == null) { hp2 = null; }
                                        else { hp2 = polar_plano_XY(conef.Origin, ang_plano_XY(ponxy, conef.CoordinateSystem.BasisZ), 100); }
                                        if (hp1 == null && hp2 != null) { hp1 = polar_plano_XY(ptpei, ang_plano_XY(conef.Origin, hp2) + Math.PI / 2, 100); }
                                        if (hp2 == null && hp1 != null) { hp2 = polar_plano_XY(ptpef, ang_plano_XY(conei.Origin, hp1) + Math.PI / 2, 100); }
                                        if (hp1 != null && hp2 != null && conei != null && conef != null)
                                        {
                                            // ppc is the result of inters_pic for the two facing
                                            // lines, kept at the start height. The L is used only
                                            // when the angle at ppc is 90 degrees within 0.0349
                                            // rad (2 degrees) and ppc is more than 2.9 times dalt
                                            // from each connector. The pass is then rewritten as
                                            // one tray from start to corner, followed further down
                                            // by one from corner to end.
                                            ppc = inters_pic(conei.Origin, hp1, conef.Origin, hp2, false);
                                            if (ppc != null)
                                            {
                                                ppc = new XYZ(ppc.X, ppc.Y, conei.Origin.Z);
                                            }
                                            if (ppc != null && equal_ang_rad(ang_int_3pt(ptpei, ppc, ptpef, "<"), Math.PI / 2, 0.03490658503988659) &&
                                                ppc.DistanceTo(conei.Origin) > mm_to_unit_int(dalt * 2.9) && ppc.DistanceTo(conef.Origin) > mm_to_unit_int(dalt * 2.9))
                                            {
                                                con = conei;
                                                hp1 = ptpei;
                                                hp2 = ppc;
                                                ppc = ptpef;
                                                elconexordeira = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A stub runs dminball along the connector's facing direction from its origin.
                    if (s < 3 && con != null) { hp2 = hp1.Add(con.CoordinateSystem.BasisZ.Multiply(dminball)); }
                    // Since && binds tighter than ||, elconexordeira alone is enough. Otherwise a
                    // stub needs ptfairlivre, a type without fittings, a horizontal connector
                    // (absolute BasisZ.Z under 0.00001), and dminball over 2.9 times dalt. It also
                    // needs the angle at the stub tip between the connector and the opposite end
                    // to be more than 0.0873 rad (5 degrees) away from straight.
                    if (s < 3 & ptfairlivre && con != null && !ctt.IsWithFitting && System.Math.Abs(con.CoordinateSystem.BasisZ.Z) < 0.00001 &&
                        Math.PI - ang_int_3pt(hp1, hp2, ppc, "<") > 0.08726646259971647 && dminball > mm_to_unit_int(dalt * 2.9) || elconexordeira)
                    {
                        using (Transaction tcriarcbletray = new Transaction(document))
                        {
                            tcriarcbletray.Start("createCableTray");
                            // Each tray is created on level lv in its own transaction and then
                            // resized in a second transaction.
                            ltub = CableTray.Create(document, ctt.Id, hp1, hp2, lv.Id);
                            tcriarcbletray.Commit();
                        }
                        if (ltub != null)
                        {
                            retins.Add(ltub);
                            // Width gets dalt and height gets dlar, both through mm_to_unit_int. A
                            // dalt of 0 leaves the type's own size.
                            if (dalt > 0 && ltub != null)
                            {
                                Parameter ptrbw = ltub.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
                                using (Transaction tchsize = new Transaction(document))
                                {
                                    tchsize.Start("changeSize");
                                    if (ptrbw != null) { ptrbw.Set(mm_to_unit_int(dalt)); }
                                    ptrbw = ltub.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
                                    if (ptrbw != null) { ptrbw.Set(mm_to_unit_int(dlar)); }
                                    tchsize.Commit();
                                }
                            }
                            // Of the new tray's free connectors, the one nearer hp1 is joined to
                            // con and kept as cttc1; the other becomes the free end cttc2.
                            var cttc = ltub.ConnectorManager.UnusedConnectors.ForwardIterator();
                            Connector cttc1 = null;
                            Connector cttc2 = null;
                            while (cttc.MoveNext())
                            {
                                Connector cttc3 = cttc.Current as Connector;
                                if (cttc3.Origin.DistanceTo(hp1) < cttc3.Origin.DistanceTo(hp2))
                                {
                                    cttc1 = cttc3;
                                    if (con != null)
                                    {
                                        fcn_conect_tub_ret(con, cttc3, lmsg);
                                    }
                                }
                                else
                                {
                                    cttc2 = cttc3;
                                }
                            }
                            // After a stub, its free end takes over as that side's connector and
                            // its tip as that side's end point, so every later tray starts from
                            // the stub. The stub itself is kept in tub2 or tub3 for a final elbow.
                            if (s == 1)
                            {
                                if (cttc2 != null) { conei = cttc2; }
                                ptpei = hp2;
                                tub2 = ltub;
                            }
                            else if (s == 2)
                            {
                                if (cttc2 != null) { conef = cttc2; }
                                ptpef = hp2;
                                tub3 = ltub;
                            }
                            else if (s == 3)
                            {
                                // The first L leg is kept in tub2, and a second leg runs from the
                                // corner to the end. Its connector nearer ppc joins conef, and its
                                // corner end joins the first leg's corner end with an elbow
                                // attempt.
                                tub2 = ltub;
                                using (Transaction tcriarcbletray = new Transaction(document))
                                {
                                    tcriarcbletray.Start("createCableTray");
                                    ltub = CableTray.Create(document, ctt.Id, hp2, ppc, lv.Id);
                                    tcriarcbletray.Commit();
                                }
                                if (ltub != null)
                                {
                                    retins.Add(ltub);
                                    if (dalt > 0 && ltub != null)
                                    {
                                        Parameter ptrbw = ltub.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
                                        using (Transaction tchsize = new Transaction(document))
                                        {
                                            tchsize.Start("changeSize");
                                            if (ptrbw != null) { ptrbw.Set(mm_to_unit_int(dalt)); }
                                            ptrbw = ltub.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
                                            if (ptrbw != null) { ptrbw.Set(mm_to_unit_int(dlar)); }
                                            tchsize.Commit();
                                        }
                                    }
                                    var cttc_ = ltub.ConnectorManager.UnusedConnectors.ForwardIterator();
                                    Connector cttc_1 = null;
                                    Connector cttc_2 = null;
                                    while (cttc_.MoveNext())
                                    {
                                        Connector cttc_3 = cttc_.Current as Connector;
                                        if (cttc_3.Origin.DistanceTo(ppc) < cttc_3.Origin.DistanceTo(hp2))
                                        {
                                            cttc_1 = cttc_3;
                                            if (conef != null)
                                            {
                                                fcn_conect_tub_ret(conef, cttc_3, lmsg);
                                            }
                                        }
                                        else
                                        {
                                            cttc_2 = cttc_3;
                                        }
                                    }
                                    if (cttc2 != null && cttc_2 != null)
                                    {
                                        FamilyInstance fi1 = fcn_conect_tub_ret(cttc_2, cttc2, lmsg);
                                        if (fi1 != null) { retins.Add(fi1); }
                                    }
                                    // conei is still the original start connector, already
                                    // connected to cttc1 above. Calling fcn_conect_tub_ret again
                                    // skips the connect and only tries an elbow, which happens
                                    // here when ei is a CableTray; the end side is handled the
                                    // same way.
                                    if (conei != null && cttc1 != null && ei != null && ei.GetType() == typeof(CableTray))
                                    {
                                        FamilyInstance fi1 = fcn_conect_tub_ret(conei, cttc1, lmsg);
                                        if (fi1 != null) { retins.Add(fi1); }
                                    }
                                    if (conef != null && cttc_1 != null && ef != null && ef.GetType() == typeof(CableTray))
                                    {
                                        FamilyInstance fi1 = fcn_conect_tub_ret(conef, cttc_1, lmsg);
                                        if (fi1 != null) { retins.Add(fi1); }
                                    }
                                    // A finished L returns at once and skips the generic routes
                                    // below.
                                    return retins;
                                }
                            }
                        }
                    }
                    s = s + 1;
                }
            }
            // pC_pai is the corner over the end at the start's height.
            XYZ pC_pai = new XYZ(ptpef.X, ptpef.Y, ptpei.Z);
            // The bent route needs a height gap over one dalt or a riser point, and also more than
            // one dalt of plan distance with no DIR tag. Otherwise control falls through to the
            // single straight tray.
            if (unit_int_to_mm(System.Math.Abs(ptpei.Z - ptpef.Z)) > dalt * 1 || ptczi != null || ptczf != null)
            {
                if (unit_int_to_mm(ptpei.DistanceTo(pC_pai)) > dalt * 1 && !sTrj.Contains("DIR"))
                {
                    // Ends are swapped (connectors, elements, points and stubs together) when no
                    // riser point exists and the start is lower without passaratecima or higher
                    // with it. After the corner is recomputed, the horizontal leg lies at the
                    // higher end without the flag and at the lower end with it. Example: start 0
                    // and end 3000 without the flag give a horizontal leg at 3000 from the end to
                    // above the start, then a vertical leg rising from the start.
                    if (ptpei.Z < ptpef.Z && !passaratecima || ptpef.Z < ptpei.Z & passaratecima)
                    {
                        if (ptczi == null && ptczf == null)
                        {
                            Connector conTemp = conei; conei = conef; conef = conTemp;
                            Element eleTemp = ei; ei = ef; ef = eleTemp;
                            XYZ ptTemp = ptpei; ptpei = ptpef; ptpef = ptTemp;
                            CableTray lButemp = tub2; tub2 = tub3; tub3 = lButemp;
                        }
                    }
                    CableTray t_pret = null;
                    CableTray tres = null;
                    CableTray t_craio2 = null;
                    CableTray t_craio1 = null;
                    // With a start riser point, t_pret is the vertical tray from the start to
                    // ptczi.
                    if (ptczi != null)
                    {
                        using (Transaction tciret = new Transaction(document))
                        {
                            tciret.Start("createCableTray");
                            t_pret = CableTray.Create(document, ctt.Id, ptpei, ptczi, lv.Id);
                            tciret.Commit();
                        }
                        if (t_pret != null)
                        {
                            retins.Add(t_pret);
                        }
                        if (dalt > 0 && t_pret != null)
                        {
                            Parameter ptrbw = t_pret.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
                            using (Transaction tchsize = new Transaction(document))
                            {
                                tchsize.Start("changeSize");
                                ptrbw.Set(mm_to_unit_int(dalt));
                                ptrbw = t_pret.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
                                if (ptrbw != null)
                                {
                                    ptrbw.Set(mm_to_unit_int(dlar));
                                }
                                tchsize.Commit();
                            }
                        }
                    }
                    // With an end riser point, tres runs from the end to ptczf and also becomes
                    // t_craio1, the end-side leg.
                    if (ptczf != null)
                    {
                        using (Transaction tcriarcbletray = new Transaction(document))
                        {
                            tcriarcbletray.Start("createCableTray");
                            tres = CableTray.Create(document, ctt.Id, ptpef, ptczf, lv.Id);
                            tcriarcbletray.Commit();
                        }
                        if (tres != null)
                        {
                            retins.Add(tres);
                        }
                        if (dalt > 0 && tres != null)
                        {
                            Parameter ptrbw = tres.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
                            using (Transaction tchsize = new Transaction(document))
                            {
                                tchsize.Start("changeSize");
                                ptrbw.Set(mm_to_unit_int(dalt));
                                ptrbw = tres.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
                                if (ptrbw != null)
                                {
                                    ptrbw.Set(mm_to_unit_int(dlar));
                                }
                                tchsize.Commit();
                            }
                        }
                        t_craio1 = tres;
                    }
                    // t_craio2 is the main leg. It runs from ptczi, or the start when there is no
                    // start riser, to ptczf, or the corner when there is no end riser.
                    pC_pai = new XYZ(ptpef.X, ptpef.Y, ptpei.Z);
                    using (Transaction tcriarcbletray = new Transaction(document))
                    {
                        tcriarcbletray.Start("createCableTray");
                        XYZ xyz_aux1 = (t_pret == null) ? ptpei : ptczi;
                        XYZ xyz_aux2 = (tres == null) ? pC_pai : ptczf;

                        t_craio2 = CableTray.Create(document, ctt.Id, xyz_aux1, xyz_aux2, lv.Id);
                        tcriarcbletray.Commit();
                    }
                    if (t_craio2 != null)
                    {
                        retins.Add(t_craio2);
                    }
                    if (dalt > 0 && t_craio2 != null)
                    {
                        Parameter ptrbw = t_craio2.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
                        using (Transaction tchsize = new Transaction(document))
                        {
                            tchsize.Start("changeSize");
                            ptrbw.Set(mm_to_unit_int(dalt));
                            ptrbw = t_craio2.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
                            if (ptrbw != null)
                            {
                                ptrbw.Set(mm_to_unit_int(dlar));
                            }
                            tchsize.Commit();
                        }
                    }
                    // Without an end riser, the end-side leg is the vertical tray from the end to
                    // the corner.
                    if (t_craio1 == null)
                    {
                        using (Transaction tcriarcbletray = new Transaction(document))
                        {
                            tcriarcbletray.Start("createCableTray");
                            t_craio1 = CableTray.Create(document, ctt.Id, ptpef, pC_pai, lv.Id);
                            tcriarcbletray.Commit();
                        }
                        if (t_craio1 != null)
                        {
                            retins.Add(t_craio1);
                        }
                        if (dalt > 0 && t_craio1 != null)
                        {
                            Parameter ptrbw = t_craio1.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
                            using (Transaction tchsize = new Transaction(document))
                            {
                                tchsize.Start("changeSize");
                                ptrbw.Set(mm_to_unit_int(dalt));
                                ptrbw = t_craio1.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
                                if (ptrbw != null)
                                {
                                    ptrbw.Set(mm_to_unit_int(dlar));
                                }
                                tchsize.Commit();
                            }
                        }
                    }
                    // With a start riser, the names are swapped: t_craio2 becomes the riser,
                    // joined to the start connector below, and t_pret becomes the middle
                    // horizontal leg.
                    if (t_pret != null)
                    {
                        CableTray Temp = t_craio2; t_craio2 = t_pret; t_pret = Temp;
                    }
                    Connector c1 = null;
                    Connector c2 = null;
                    // On each outer leg, the connector nearer the run's end joins conei or conef,
                    // is saved in c1 or c2 and is recorded in ct1i or ct1f. The other connector,
                    // ct2i or ct2f, is the inner end for the next join. cpt2 and pCt22p are the
                    // inner points used as the second distance reference.
                    if (t_craio2 != null && t_craio1 != null)
                    {
                        Connector ct1i = null;
                        Connector ct2i = null;
                        XYZ cpt2 = pC_pai;
                        if (ptczi != null)
                        {
                            cpt2 = ptczi;
                        }
                        var ctt_2 = t_craio2.ConnectorManager.UnusedConnectors.ForwardIterator();
                        while (ctt_2.MoveNext())
                        {
                            Connector cttaux = ctt_2.Current as Connector;
                            if (cttaux.Origin.DistanceTo(ptpei) < cttaux.Origin.DistanceTo(cpt2))
                            {
                                if (conei != null)
                                {
                                    FamilyInstance conn_1 = fcn_conect_tub_ret(conei, cttaux, lmsg);
                                    if (conn_1 != null)
                                    {
                                        retins.Add(conn_1);
                                    }
                                    c1 = cttaux;
                                }
                                ct1i = cttaux;
                            }
                            else
                            {
                                ct2i = cttaux;
                            }
                        }
                        Connector ct1f = null;
                        Connector ct2f = null;
                        ctt_2 = t_craio1.ConnectorManager.UnusedConnectors.ForwardIterator();
                        while (ctt_2.MoveNext())
                        {
                            Connector cttaux = ctt_2.Current as Connector;
                            var pCt22p = pC_pai;
                            if (ptczf != null)
                            {
                                pCt22p = ptczf;
                            }
                            if (cttaux.Origin.DistanceTo(ptpef) < cttaux.Origin.DistanceTo(pCt22p))
                            {
                                if (conef != null)
                                {
                                    FamilyInstance conn_2 = fcn_conect_tub_ret(conef, cttaux, lmsg);
                                    if (conn_2 != null)
                                    {
                                        retins.Add(conn_2);
                                    }
                                    c2 = cttaux;
                                }
                                ct1f = cttaux;
                            }
                            else
                            {
                                ct2f = cttaux;
                            }
                        }
                        // With a middle leg, its end nearer ptczi (or the start) is connEtp1 and
                        // the other end is connEtp2. The inner ends of both outer legs are
                        // connected to these.
                        if (t_pret != null)
                        {
                            Connector connEtp1 = null;
                            Connector connEtp2 = null;
                            ctt_2 = t_pret.ConnectorManager.UnusedConnectors.ForwardIterator();
                            while (ctt_2.MoveNext())
                            {
                                Connector cttaux = ctt_2.Current as Connector;
                                XYZ pCt22p = pC_pai;
                                if (ptczf != null)
                                {
                                    pCt22p = ptczf;
                                }
                                XYZ ptipla = ptpei;
                                if (ptczi != null)
                                {
                                    ptipla = ptczi;
                                }
                                if (cttaux.Origin.DistanceTo(ptipla) < cttaux.Origin.DistanceTo(pCt22p))
                                {
                                    connEtp1 = cttaux;
                                }
                                else
                                {
                                    connEtp2 = cttaux;
                                }
                            }
                            if (connEtp1 != null && connEtp2 != null && ct2i != null)
                            {
                                using (Transaction ttcnplano = new Transaction(document))
                                {
                                    ttcnplano.Start("connectCableTray");
                                    ct2i.ConnectTo(connEtp1);
                                    ttcnplano.Commit();
                                }
                                // An elbow is added only when both trays are longer than dalt
                                // times 5, or times 8 for a type with fittings, through
                                // mm_to_unit_int. Example: dalt 100 gives 500 or 800. Shorter
                                // pieces keep the plain connection made just before.
                                double CorrecaoPiera = 5;
                                if (ctt.IsWithFitting)
                                {
                                    CorrecaoPiera = 8;
                                }
                                CorrecaoPiera = mm_to_unit_int(dalt * CorrecaoPiera);
                                if (ct1i.Origin.DistanceTo(ct2i.Origin) > CorrecaoPiera && connEtp1.Origin.DistanceTo(connEtp2.Origin) > CorrecaoPiera)
                                {
                                    FamilyInstance kiip = fcn_conect_tub_ret(ct2i, connEtp1, lmsg);
                                    if (kiip != null)
                                    {
                                        retins.Add(kiip);
                                    }
                                }
                            }
                            if (connEtp1 != null && connEtp2 != null && ct2f != null)
                            {
                                using (Transaction ttcnplano = new Transaction(document))
                                {
                                    ttcnplano.Start("connectCableTray");
                                    ct2f.ConnectTo(connEtp2);
                                    ttcnplano.Commit();
                                }
                                double CorrecaoPiera = 5;
                                if (ctt.IsWithFitting)
                                {
                                    CorrecaoPiera = 8;
                                }
                                CorrecaoPiera = mm_to_unit_int(dalt * CorrecaoPiera);
                                if (ct1f.Origin.DistanceTo(ct2f.Origin) > CorrecaoPiera && connEtp1.Origin.DistanceTo(connEtp2.Origin) > CorrecaoPiera)
                                {
                                    FamilyInstance kiip = fcn_conect_tub_ret(ct2f, connEtp2, lmsg);
                                    if (kiip != null)
                                    {
                                        retins.Add(kiip);
                                    }
                                }
                            }
                        }
                        else if (ct1i != null && ct1f != null && ct2f != null && ct2i != null)
                        {
                            // Without a middle leg the two outer legs meet at the corner. They are
                            // connected directly and get an elbow when both are longer than the
                            // same threshold.
                            using (Transaction ttcnplano = new Transaction(document))
                            {
                                ttcnplano.Start("connectCableTray");
                                ct2i.ConnectTo(ct2f);
                                ttcnplano.Commit();
                            }
                            double CorrecaoPiera = 5;
                            if (ctt.IsWithFitting)
                            {
                                CorrecaoPiera = 8;
                            }
                            CorrecaoPiera = mm_to_unit_int(dalt * CorrecaoPiera);
                            if (ct1i.Origin.DistanceTo(ct2i.Origin) > CorrecaoPiera && ct1f.Origin.DistanceTo(ct2f.Origin) > CorrecaoPiera)
                            {
                                FamilyInstance kiip = fcn_conect_tub_ret(ct2i, ct2f, lmsg);
                                if (kiip != null)
                                {
                                    retins.Add(kiip);
                                }
                            }
                        }
                    }
                    // Each stub made earlier is joined to the leg that now touches its free end.
                    // That pair is already connected, so this call only adds an elbow where
                    // possible.
                    s = 1;
                    while (s <= (2))
                    {
                        Connector cnd1 = null;
                        Connector cnd2 = null;
                        CableTray tub = null;
                        if (s == 1)
                        {
                            tub = tub2;
                            cnd1 = conei;
                            cnd2 = c1;
                        }
                        else
                        {
                            tub = tub3;
                            cnd1 = conef;
                            cnd2 = c2;
                        }
                        if (tub != null && cnd1 != null && cnd2 != null)
                        {
                            FamilyInstance fi1 = fcn_conect_tub_ret(cnd1, cnd2, lmsg);
                            if (fi1 != null) { retins.Add(fi1); }
                        }
                        s = s + 1;
                    }
                    // An empty list becomes null, so callers see null when no tray survived.
                    if (retins.Count > 0) { return retins; }
                    return null;
                }
            }
            // The single straight route from ptpei to ptpef. It is reached by DIR runs, by ends
            // close in height or in plan, and whenever the bent route was not taken.
            CableTray tub_dir = null;
            using (Transaction tcriarcbletray = new Transaction(document))
            {
                tcriarcbletray.Start("createCableTray");
                tub_dir = CableTray.Create(document, ctt.Id, ptpei, ptpef, lv.Id);
                tcriarcbletray.Commit();
            }
            if (tub_dir != null)
            {
                retins.Add(tub_dir);
                if (dalt > 0 && tub_dir != null)
                {
                    Parameter ptrbw = tub_dir.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
                    using (Transaction tchsize = new Transaction(document))
                    {
                        tchsize.Start("changeSize");
                        ptrbw.Set(mm_to_unit_int(dalt));
                        ptrbw = tub_dir.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
                        if (ptrbw != null)
                        {
                            ptrbw.Set(mm_to_unit_int(dlar));
                        }
                        tchsize.Commit();
                    }
                }
                {
                    Connector cttaux = null;
                    Connector cttaux1 = null;
                    // Every connector of the new tray is walked here, not only unused ones. The
                    // one nearer ptpei joins conei, and the other joins conef.
                    foreach (Connector ct in tub_dir.ConnectorManager.Connectors)
                    {
                        if (ct.Origin.DistanceTo(ptpei) < ct.Origin.DistanceTo(ptpef))
                        {
                            if (conei != null)
                            {
                                FamilyInstance fi1 = fcn_conect_tub_ret(conei, ct, lmsg);
                                if (fi1 != null) { retins.Add(fi1); }
                            }
                            cttaux = ct;
                        }
                        else
                        {
                            if (conef != null)
                            {
                                FamilyInstance fi1 = fcn_conect_tub_ret(conef, ct, lmsg);
                                if (fi1 != null) { retins.Add(fi1); }
                            }
                            cttaux1 = ct;
                        }
                    }
                    // As in the bent route, each earlier stub is given an elbow to the straight
                    // tray where possible.
                    s = 1;
                    while (s <= (2))
                    {
                        Connector cnd1 = null;
                        Connector cnd2 = null;
                        CableTray tub = null;
                        if (s == 1)
                        {
                            tub = tub2;
                            cnd1 = conei;
                            cnd2 = cttaux;
                        }
                        else
                        {
                            tub = tub3;
                            cnd1 = conef;
                            cnd2 = cttaux1;
                        }
                        if (tub != null && cnd1 != null && cnd2 != null)
                        {
                            FamilyInstance fi1 = fcn_conect_tub_ret(cnd1, cnd2, lmsg);
                            if (fi1 != null) { retins.Add(fi1); }
                        }
                        s = s + 1;
                    }
                }
            }
            if (retins.Count > 0) { return retins; }
            return null;
        }

        /// <summary>
        /// Joins two connectors of the run, each step in its own transaction as fcn_ins_tub (PIC.ConduitRoutes.cs) does: the
        /// connectors are connected, then an elbow is tried between them when both belong to runs.
        /// Returns the elbow, or null when none was placed (a failed elbow leaves the plain
        /// connection).
        /// </summary>
        public static FamilyInstance fcn_conect_tub_ret(Connector c1, Connector c2, List<string> lmsg)
        {
            // Both transactions run on the document of c1's owner.
            Document doc = c1.Owner.Document;
            using (Transaction conectar = new Transaction(doc))
            {
                conectar.Start("connectCableTray");
                // Because of the IsConnectedTo check, callers can pass an already connected pair
                // and get only the elbow attempt.
                if (!c1.IsConnectedTo(c2)) c1.ConnectTo(c2);
                conectar.Commit();
            }
            // When either owner is not an MEPCurve, as with a family instance connector, only the
            // plain connection is kept and null is returned.
            if (!(c1.Owner is MEPCurve) || !(c2.Owner is MEPCurve))
                return null;
            try
            {
                using (Transaction build = new Transaction(doc))
                {
                    build.Start("ElbowFitting");
                    // If NewElbowFitting throws, the using block disposes the uncommitted
                    // transaction, which Revit rolls back, and the catch returns null.
                    FamilyInstance cfit = doc.Create.NewElbowFitting(c1, c2);
                    build.Commit();
                    return cfit;
                }
            }
            catch { return null; }
        }
    }
}
