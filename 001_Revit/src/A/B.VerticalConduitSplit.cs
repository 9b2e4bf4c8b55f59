/*
 * Splits tall conduit runs into overlapping pieces and exports option values of electrical systems
 * to a delimited file. G works on conduits whose ends differ in height. It cuts each one into a
 * chain of pieces no longer than the first offset: each new piece is a copy of the previous one,
 * moved along the run and offset at an alternating angle. It places a chosen family at evenly
 * spaced points where two pieces overlap. Its seven settings are loaded, edited in a dialog and
 * saved back before any model change, and each model change runs in its own transaction. g changes
 * no elements: it writes one row per qualifying system under chosen equipment to a file the user
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
   
    partial class B
    {
        /// <summary>
        /// Needs an active floor plan whose level parameter names an existing Level. It works on
        /// the selected conduits or, if none are selected, on conduits picked through a.bdn, and
        /// ends by reporting how many piece curves were set.
        /// </summary>
        public static void G()
        {
            Document document = V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection selection = V.Doc.Selection;
            View view = document.ActiveView;
            // PLAN_VIEW_LEVEL is read as text, so the level is found by comparing trimmed names;
            // if two levels share a trimmed name, the first one the collector returns is used.
            Parameter levelPam = view.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);

            Level level = null;
            if (levelPam != null &&  levelPam.AsString().Trim().Length > 0)
            {
                level = new FilteredElementCollector(document).OfClass(typeof(Level)).FirstOrDefault(n => n.Name.Trim().Equals(levelPam.AsString().Trim())) as Level;
            }
            // Any view that is not a floor plan stops here even when its level resolved, since the
            // fittings are placed later with this level and view.
            if (levelPam == null || level == null || view.ViewType != ViewType.FloorPlan)
            {
                TaskDialog.Show(asa.auj.ak(), asa.auj.MT());
                return;
            }

            List<ElementId> eles = new List<ElementId>();
            if (selection.GetElementIds().Count > 0)
            {
                foreach (ElementId id in selection.GetElementIds())
                {
                    Element ele = document.GetElement(id);
                    // The exact-type test keeps only Conduit instances; a selection holding only
                    // other elements leaves eles empty and falls through to the pick prompt below.
                    if (ele != null && ele.IsValidObject && ele.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit))
                    {
                        if (!eles.Contains(id)) { eles.Add(id); }
                    }
                }
            }

            FilteredElementCollector collector = new FilteredElementCollector(document);
            IList<Element> families = collector.OfClass(typeof(Family)).ToElements();
            List<string> namesA = new List<string>();
            List<string> namesB = new List<string>();
            List<string> namesFitting = new List<string>();
            // Only Generic Model and Conduit Fitting families are scanned. Each type becomes a
            // label of family name, pW() separator and type name; labels whose upper-cased form
            // contains aon() go to namesA, the rest to namesB, and duplicates are dropped.
            foreach (Element ele in families)
            {
                if (ele.IsValidObject)
                {
                    Family fm = ele as Family;
                    if (fm != null && (fm.FamilyCategoryId.Value == 
                        (long)BuiltInCategory.OST_GenericModel || fm.FamilyCategoryId.Value == (long)BuiltInCategory.OST_ConduitFitting))
                    {
                        foreach (ElementId id in fm.GetFamilySymbolIds())
                        {
                            FamilySymbol fam = document.GetElement(id) as FamilySymbol;
                            if (fam.IsValidObject)
                            {
                                string name = fam.FamilyName + asa.auj.pW() + fam.Name;
                                if (!name.ToUpper().Contains(asa.auj.aon()))
                                {
                                    if (!namesB.Contains(name)) { namesB.Add(name); }
                                }
                                else
                                {
                                    if (!namesA.Contains(name)) 
                                    { 
                                        namesA.Add(name);
                                        // Labels from families starting with aoO() or equal to
                                        // aoo() are pushed to the front of namesFitting, and those
                                        // matching the hF() test are appended, so namesFitting[0]
                                        // becomes the default dialog choice.
                                        if (fam.FamilyName.StartsWith(asa.auj.aoO()) || fam.FamilyName.Equals(asa.auj.aoo()))
                                        {
                                            namesFitting.Insert(0, name);
                                        }
                                        else if (fam.FamilyName.StartsWith(asa.auj.hF()) || fam.FamilyName.ToUpper().Contains(asa.auj.aon()))
                                        {
                                            namesFitting.Add(name);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // An empty namesA only shows a notice; the command goes on with the other families.
            if (namesA.Count == 0)
            {
                TaskDialog.Show(asa.auj.ja(), asa.auj.aoP());
            }
            namesA.Sort();
            namesB.Sort();
            // After sorting, namesA holds the matching labels, then one F() entry, then the namesB
            // labels, so an index chosen in the dialog can land in any of these three parts.
            namesA.Add(asa.auj.F());
            namesA.AddRange(namesB);
            // Loads seven saved options under the aop() key with these defaults, in order: first
            // offset, second offset, count, spacing, last chosen family label, and two flags
            // compared to ab() later.
            List<string> opts = global::A.a.B(asa.auj.aop(), new List<string>() { asa.auj.Bq(), asa.auj.aoQ(), asa.auj.Bq(), asa.auj.d(), asa.auj.F(),
            asa.auj.d(), asa.auj.ab() });
            // When the seventh option equals ab(), the sixth is reset to d() before both are
            // shown.
            if (opts[6] == asa.auj.ab()) { opts[5] = asa.auj.d(); }
            int optIndFirst = 0;
            double dblOffset = global::A.a.J(opts[0]);
            double dblOffsetSecond = global::A.a.J(opts[1]);
            int numCt = global::A.a.j(opts[2]);
            double dblSpacing = global::A.a.J(opts[3]);

            List<string> opts2 = null;
            // names is namesA with one aoq() entry inserted at index 0, so every namesA index is
            // one higher in the dialog. The default selection is the first preferred fitting, and
            // the saved label in opts[4] replaces it when that label is still present.
            if (namesA.Count > 0)
            {
                List<string> names = new List<string>(namesA);
                names.Insert(0, asa.auj.aoq());
                if (namesFitting.Count > 0) { optIndFirst = names.IndexOf(namesFitting[0]); }
                if (opts[4] != asa.auj.F() && names.Contains(opts[4])) { optIndFirst = names.IndexOf(opts[4]); }
                // Seven fields are shown: the family index with names as its only choice list, the
                // four numbers passed through a.A with 2 and true, and the two flags. A null
                // result or fewer than six values ends the command.
                opts2 = global::A.a.A(asa.auj.aoR(), new List<string>() { asa.auj.aor(),asa.auj.aoG(),asa.auj.aoS(),
                    asa.auj.aos(),asa.auj.aoT(),asa.auj.aot(),asa.auj.aoU()}, new List<string>() {
                                                                        optIndFirst.ToString(),global::A.a.A(dblOffset,2,true),global::A.a.A(dblOffsetSecond,2,true),numCt.ToString(),
                global::A.a.A(dblSpacing,2,true),opts[5],opts[6]}, new List<int>() { 0, 5, 5, 5, 5, 0, 0 },
                new List<string>() { asa.auj.F(), asa.auj.Dw(), asa.auj.Dx(), asa.auj.dA(), asa.auj.DW(),asa.auj.F(),
                    asa.auj.F()},new List<List<string>>() { names, null, null, null, null, null, null });
                if (opts2 == null || opts2.Count < 6) { return; }
                // Subtracting one undoes the inserted entry: choosing names[3] gives 2, which is
                // namesA[2], while choosing the inserted entry gives -1, which later selects no
                // family.
                opts2[0] = (global::A.a.j(opts2[0]) - 1).ToString();
            }
            else
            {
                opts2 = global::A.a.A(asa.auj.aoR(), new List<string>() { asa.auj.aoG(), asa.auj.aoS(),
                    asa.auj.aos(), asa.auj.aoT(),asa.auj.aot(), asa.auj.aoU()}, new List<string>() {
                                                                        global::A.a.A(dblOffset,2,true), global::A.a.A(dblOffsetSecond,2,true), numCt.ToString(), global::A.a.A(dblSpacing,2,true),
                                                                        opts[5],opts[6]}, new List<int>() { 5, 5, 5, 5, 0, 0 },
                new List<string>() { asa.auj.Dw(), asa.auj.Dx(), asa.auj.dA(), asa.auj.DW(), asa.auj.F(), asa.auj.F()});
                if (opts2 == null || opts2.Count < 5) { return; }
                opts2.Insert(0, asa.auj.dB());
            }
            // All values are re-read from the dialog result, copied into opts and saved under the
            // same key, so the next run starts from them; a family index outside namesA keeps the
            // previously saved label.
            optIndFirst = global::A.a.j(opts2[0]);
            dblOffset = global::A.a.J(opts2[1]);
            dblOffsetSecond = global::A.a.J(opts2[2]);
            numCt = global::A.a.j(opts2[3]);
            dblSpacing = global::A.a.J(opts2[4]);
            opts[0] = global::A.a.A(dblOffset, 2, true);
            opts[1] = global::A.a.A(dblOffsetSecond, 2, true);
            opts[2] = numCt.ToString();
            opts[3] = global::A.a.A(dblSpacing, 2, true);
            if (optIndFirst >= 0 && optIndFirst < namesA.Count) { opts[4] = namesA[optIndFirst]; }
            opts[5] = opts2[5];
            opts[6] = opts2[6];
            global::A.a.b(asa.auj.aop(), opts);

            // Both flags are true only when the trimmed text equals ab(). They set the fitting
            // rotation and decide whether the extra rotate-and-move step runs.
            bool isVertOffsetOnly = opts2[5].Trim() == asa.auj.ab();
            bool isHorzOffsetOnly = opts2[6].Trim() == asa.auj.ab();

            // Both offsets are multiplied by 1000 before a.C, and the spacing goes through a.c;
            // from here on dblSpacing is used as an angle for the a.A offsets and the fitting
            // rotation.
            dblOffset = global::A.a.C(dblOffset * 1000);
            dblOffsetSecond = global::A.a.C(dblOffsetSecond * 1000);
            dblSpacing = global::A.a.c(dblSpacing);
            string fFamStr = asa.auj.F();
            string fTypeStr = asa.auj.F();
            if (optIndFirst >= 0 && optIndFirst < namesA.Count)
            {
                try
                {
                    // The chosen label is split at the pW() separator back into family and type
                    // name; a label without the separator makes the indexing throw, which is
                    // swallowed and leaves both names at F().
                    fFamStr = global::A.a.bdn(namesA[optIndFirst], asa.auj.pW())[0];
                    fTypeStr = global::A.a.bdn(namesA[optIndFirst], asa.auj.pW())[1];
                }
                catch { }
            }
            if (numCt > 1)
            {
                // When the family or type name equals aou(), only one fitting is placed per
                // overlap.
                if (fFamStr.Equals(asa.auj.aou()) || fTypeStr.Equals(asa.auj.aou())) { numCt = 1; }
            }

            if (eles.Count == 0)
            {
                // With no conduits selected, the user picks through a.bdn limited to conduits; a
                // null result ends the command without changes.
                List<Element> els = global::A.a.bdn(asa.auj.aoV(), new List<BuiltInCategory>()
                    { BuiltInCategory.OST_Conduit });
                if (els == null) { return; }
                foreach (Element e in els)
                {
                    eles.Add(e.Id);
                }
            }
            if (eles.Count == 0) { return; }

            int count = 0;
            foreach (ElementId id in eles)
            {
                Element ele = document.GetElement(id);
                if (ele != null && ele.IsValidObject)
                {
                    List<Connector> cts = global::A.a.d(ele, false);
                    if (cts == null || cts.Count < 2) { continue; }
                    List<XYZ> xyzsX = new List<XYZ>();

                    foreach (Connector ct in cts)
                    {
                        xyzsX.Add(ct.Origin);
                    }

                    // Connector origins pass through a.A, and the first and last entries are taken
                    // as the two ends, swapped when needed so ptA is the lower end and ptB the
                    // upper.
                    xyzsX = global::A.a.A(xyzsX);
                    XYZ ptA = xyzsX[0];
                    XYZ ptB = xyzsX[xyzsX.Count - 1];
                    if (ptA.Z > ptB.Z)
                    {
                        ptB = xyzsX[0];
                        ptA = xyzsX[xyzsX.Count - 1];
                    }

                    // Runs whose ends differ in height by less than a.C(50), or that are no longer
                    // than one piece, are left untouched.
                    if (System.Math.Abs(ptA.Z - ptB.Z) < global::A.a.C(50)) { continue; }
                    if (ptA.DistanceTo(ptB) <= dblOffset) { continue; }

                    Connector ctInUse = null;
                    foreach (Connector ct in cts)
                    {
                        // ctInUse is the last connector within a.C(1) of the lower end.
                        if (ptA.IsAlmostEqualTo(ct.Origin, global::A.a.C(1))) { ctInUse = ct; }
                    }

                    Autodesk.Revit.DB.Electrical.Conduit conduit = ele as Autodesk.Revit.DB.Electrical.Conduit;
                    if (conduit != null)
                    {
                        bool isConnected = true;
                        bool isClockWise = false;

                        // The diameter is taken in rising priority: connector radius times two,
                        // then the MEPCurve Diameter, then the conduit diameter parameter when it
                        // holds a positive double. It sets the size of every a.A offset between
                        // pieces.
                        double dblCtDiameter = ctInUse.Radius * 2;
                        MEPCurve cdtLine = conduit;
                        if (cdtLine != null)
                        {
                            dblCtDiameter = cdtLine.Diameter;
                        }
                        Parameter pam = conduit.get_Parameter(BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
                        if (pam != null && pam.HasValue && pam.StorageType == StorageType.Double && pam.AsDouble() > 0)
                        {
                            dblCtDiameter = pam.AsDouble();
                        }

                        XYZ vPath = null;
                        // Each pass sets one piece of at most dblOffset and moves ptA to its
                        // start. Example with dblOffset 1000, dblOffsetSecond 200 and a rise of
                        // 2500: pass one keeps 0 to 1000, pass two runs 800 to 1800, pass three
                        // starts at 1600 with 900 left and ends at 2500, then the loop stops with
                        // count raised by three.
                        while (ptA.DistanceTo(ptB) > dblOffset)
                        {
                            if (isConnected)
                            {
                                // First pass only: the original conduit is disconnected from every
                                // element it is joined to, in its own transaction, before its
                                // curve is shortened; failures on single connectors are ignored.
                                List<Connector> cts2 = global::A.a.bdn(ele, false, true);
                                if (cts2 != null && cts2.Count > 0)
                                {
                                    using (Transaction t = new Transaction(document, asa.auj.aov()))
                                    {
                                        t.Start();
                                        foreach (Connector ct in cts2)
                                        {
                                            if (ct.IsConnected)
                                            {
                                                try
                                                {
                                                    ct.DisconnectFrom(global::A.a.A(ct, false, false, -1));
                                                }
                                                catch { }
                                            }
                                        }
                                        t.Commit();
                                    }
                                }
                            }
                            else
                            {
                                // Later passes copy the previous piece moved along vPath by
                                // dblOffset minus dblOffsetSecond. The new piece therefore starts
                                // dblOffsetSecond before the previous end, overlapping it by that
                                // length, and the copy becomes the conduit for the rest of the
                                // pass.
                                using (Transaction t = new Transaction(document, asa.auj.aov()))
                                {
                                    t.Start();
                                    Autodesk.Revit.DB.Electrical.Conduit cdt = null;
                                    try
                                    {
                                        ICollection<ElementId> ecIds = ElementTransformUtils.CopyElement(document, conduit.Id, vPath * (dblOffset - dblOffsetSecond));
                                        if (ecIds.Count > 0)
                                        {
                                            cdt = document.GetElement(ecIds.ElementAt(0)) as Autodesk.Revit.DB.Electrical.Conduit;
                                        }
                                    }
                                    catch { }
                                    conduit = cdt;
                                    t.Commit();
                                }
                            }

                            // Set New Path
                            LocationCurve crv = conduit.Location as LocationCurve;
                            if (crv != null)
                            {
                                Autodesk.Revit.DB.Line ln = crv.Curve as Autodesk.Revit.DB.Line;
                                XYZ ptCA = ln.GetEndPoint(0);
                                XYZ ptCB = ln.GetEndPoint(1);
                                // The end points are ordered low to high, so vPath points up the
                                // run, matching the order used for ptA and ptB.
                                if (ptCB.Z < ptCA.Z)
                                {
                                    ptCA = ln.GetEndPoint(1);
                                    ptCB = ln.GetEndPoint(0);
                                }

                                vPath = (ptCB - ptCA).Normalize();

                                // The offset angle alternates: the second pass uses dblSpacing,
                                // the third dblSpacing plus PI, and so on, because isClockWise
                                // flips after each pass. ptB gets the same offset, so the
                                // remaining distance is measured from the shifted start.
                                double dblAngle = dblSpacing;
                                if (!isConnected)
                                {
                                    if (!isClockWise)
                                    {
                                        dblAngle = dblSpacing + Math.PI;
                                    }
                                    ptCA += global::A.a.A(XYZ.Zero, dblAngle, dblCtDiameter);
                                    ptB += global::A.a.A(XYZ.Zero, dblAngle, dblCtDiameter);
                                }

                                XYZ ptCB2 = null;
                                ptA = ptCA;
                                // The piece is dblOffset long unless less than that remains; in
                                // that case it ends at the remaining distance and becomes the last
                                // piece.
                                if (ptA.DistanceTo(ptB) < dblOffset)
                                {
                                    ptCB2 = ptCA + vPath * ptA.DistanceTo(ptB);
                                }
                                else
                                {
                                    ptCB2 = ptCA + vPath * dblOffset;
                                }

                                using (Transaction t = new Transaction(document, asa.auj.aoW()))
                                {
                                    t.Start();
                                    try
                                    {
                                        crv.Curve = Autodesk.Revit.DB.Line.CreateBound(ptCA, ptCB2);
                                        // count rises only when setting the curve succeeds, so it
                                        // counts pieces, not conduits.
                                        count++;
                                    }
                                    catch { }
                                    t.Commit();
                                }

                                // Place Fitting
                                if (!isConnected)
                                {
                                    // Fittings are spread evenly inside the overlap and never at
                                    // its ends: with dblOffsetSecond 200 and numCt 3 the step is
                                    // 50, so they sit 50, 100 and 150 along vPath from the offset
                                    // base point.
                                    double dblPerimeter = dblOffsetSecond / (numCt + 1);
                                    XYZ vOffsetFirst = XYZ.Zero;
                                    // On passes where isClockWise is true, the base point first
                                    // gets one diameter of a.A offset at dblSpacing plus PI; every
                                    // pass then adds half a diameter at dblSpacing.
                                    if (isClockWise)
                                    {
                                        vOffsetFirst = global::A.a.A(XYZ.Zero, dblSpacing + Math.PI, dblCtDiameter);
                                    }
                                    XYZ pt1 = ptCA + vOffsetFirst;
                                    pt1 += global::A.a.A(XYZ.Zero, dblSpacing, dblCtDiameter * 0.5);
                                    for (int p = 0; p < numCt; p++)
                                    {
                                        pt1 += vPath * dblPerimeter;
                                        // The fitting is placed through a.A with the chosen family
                                        // and type, at dblSpacing plus a quarter turn unless the
                                        // horizontal flag is set; a null or invalid result skips
                                        // the adjustments.
                                        Element ele1 = global::A.a.A(fFamStr, fTypeStr, pt1,
                                            dblSpacing + (isHorzOffsetOnly ? 0 : (Math.PI * 0.5)), level,
                                            view, null, false, false, false, null, true);
                                        if (ele1 != null && ele1.IsValidObject)
                                        {
                                            // pt2 is the point a.g gives for the placed fitting;
                                            // it is the pivot of the rotation and the reference
                                            // for the height check below.
                                            XYZ pt2 = global::A.a.g(ele1, false);
                                            using (Transaction t = new Transaction(document, asa.auj.aow()))
                                            {
                                                t.Start();
                                                // With only the vertical flag set, the fitting turns
                                                // a quarter turn about the line from pt2 toward
                                                // a.A(pt2, dblSpacing, 1.0), then moves by an a.A
                                                // offset at dblSpacing built from a.C(-5.5).
                                                if (isVertOffsetOnly && !isHorzOffsetOnly)
                                                {
                                                    Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(
                                                        pt2, global::A.a.A(pt2, dblSpacing, 1.0));
                                                    try
                                                    {
                                                        ElementTransformUtils.RotateElement(document, ele1.Id, axis, Math.PI * 0.5);
                                                    }
                                                    catch { }

                                                    try
                                                    {
                                                        ElementTransformUtils.MoveElement(document, ele1.Id,
                                                        global::A.a.A(XYZ.Zero, dblSpacing, global::A.a.C(5.5 * -1)));
                                                    }
                                                    catch { }
                                                }
                                                // If pt2 differs in height from pt1 by more than
                                                // a.C(50), the fitting moves along vPath by the
                                                // height difference; pt2 was read before the
                                                // rotation and move above.
                                                if (pt2 != null && Math.Abs(pt2.Z - pt1.Z) > global::A.a.C(50))
                                                {
                                                    try
                                                    {
                                                        ElementTransformUtils.MoveElement(document, ele1.Id, vPath * (pt1.Z - pt2.Z));
                                                    }
                                                    catch { }
                                                }
                                                t.Commit();
                                            }
                                        }
                                    }
                                }

                                // From now on every pass copies, offsets and places fittings
                                // instead of disconnecting.
                                isConnected = false;
                                isClockWise = !isClockWise;
                            }
                        }
                    }
                }
            }

            TaskDialog.Show(asa.auj.Bw(), count.ToString() + asa.auj.aoX());
        }

        /// <summary>
        /// Exports rows for electrical systems under chosen equipment to a file the user names; no
        /// model element is changed.
        /// </summary>
        public static void g()
        {
            Document document = V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection selection = V.Doc.Selection;
            // dicEles maps a composite key to its systems. The last kL()-separated part of each
            // key goes to a.k, and keys whose element resolves are kept in two maps between
            // element id and key.
            Dictionary<string, List<Autodesk.Revit.DB.Electrical.ElectricalSystem>> dicEles = global::A.a.bdn(false);
            if (dicEles == null || dicEles.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aaP());
                return;
            }
            Dictionary<ElementId, string> dicId = new Dictionary<ElementId, string>();
            Dictionary<string, ElementId> dicIdFlp = new Dictionary<string, ElementId>();
            List<string> compNames = new List<string>();
            for (int i = 0; i < dicEles.Count; i++)
            {
                string comp = dicEles.ElementAt(i).Key;
                List<string> pardts = global::A.a.bdn(comp, asa.auj.kL());
                Element bEle = global::A.a.k(pardts[pardts.Count - 1]);
                if (bEle != null && bEle.IsValidObject)
                {
                    dicId.Add(bEle.Id, comp);
                    dicIdFlp.Add(comp, bEle.Id);
                    compNames.Add(comp);
                }
            }
            List<ElementId> ids = new List<ElementId>();
            // Selected elements count only when their id is in dicId; if none do, the user picks
            // from the sorted keys.
            if (selection.GetElementIds().Count > 0)
            {
                foreach (ElementId id in selection.GetElementIds())
                {
                    Element ele = document.GetElement(id);
                    if (ele != null && ele.IsValidObject && dicId.ContainsKey(ele.Id))
                    {
                        ids.Add(id);
                    }
                }
            }
            if (ids.Count == 0)
            {
                compNames.Sort();
                List<string> comps = new List<string>(compNames);
                comps = global::A.a.A(asa.auj.PZ(), comps, -1, compNames, asa.auj.aLE(), true);
                if (comps == null || comps.Count == 0) { return; }
                foreach (string str in comps)
                {
                    try
                    {
                        // Each returned string goes through a.j and is used as an index into
                        // compNames; strings that fail to map to a known key are skipped by the
                        // empty catch.
                        ids.Add(dicIdFlp[compNames[global::A.a.j(str)]]);
                    }
                    catch { }
                }
            }
            if (ids.Count == 0) { return; }

            string strPath = asa.auj.F();
            string verFlag = asa.auj.adm();
            // The suggested file name is a.A(aox()) plus the adm() string, which also ends the
            // save dialog's filter; cancelling the dialog ends the command.
            strPath = global::A.a.A(asa.auj.aox()) + verFlag;
            FileSaveDialog fsd = new FileSaveDialog(asa.auj.aoY() + verFlag + asa.auj.aDS() + verFlag);
            fsd.InitialFileName = strPath;
            fsd.Title = asa.auj.aoy();
            fsd.Show();
            if (fsd.GetSelectedModelPath() == null) { return; }
            strPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(fsd.GetSelectedModelPath());

            string divider = asa.auj.CP();
            // divider separates columns; divider2 comes from a.D and is passed to the formatting
            // of the last column.
            string divider2 = global::A.a.D();

            List<string> csvInfo = new List<string>();
            // The header has four columns, matching the four values written in each system row.
            csvInfo.Add(asa.auj.Sx() + divider + asa.auj.adO() + divider + asa.auj.aoZ() +
                divider + asa.auj.aoz());

            foreach (ElementId id in ids)
            {
                if (dicId.ContainsKey(id))
                {
                    string key = dicId[id];
                    if (!dicEles.ContainsKey(key)) { continue; }
                    List<Autodesk.Revit.DB.Electrical.ElectricalSystem> eles = dicEles[key];
                    for (int i = 0; i < eles.Count; i++)
                    {
                        Autodesk.Revit.DB.Electrical.ElectricalSystem ele = eles[i];
                        // A system is skipped unless it and its base equipment are valid and its
                        // rD() parameter is a string containing the Cn() separator that splits
                        // into at least seven parts.
                        if (ele.IsValidObject && ele.BaseEquipment != null && ele.BaseEquipment.IsValidObject)
                        {
                            Parameter pam = ele.LookupParameter(asa.auj.rD());
                            if (pam != null && pam.HasValue && pam.StorageType == StorageType.String && pam.AsString().Contains(asa.auj.Cn()))
                            {
                                List<string> opts = global::A.a.bdn(pam.AsString(), asa.auj.Cn());
                                if (opts.Count >= 7)
                                {
                                    // Only systems whose seventh part equals d() or ab() get a
                                    // row. The exported value is the part at index 4 plus a.j of
                                    // that seventh part, passed through a.J and then a.A with 1
                                    // and true.
                                    if (opts[6] == asa.auj.d() || opts[6] == asa.auj.ab())
                                    {
                                        pam = ele.LookupParameter(asa.auj.aPA());
                                        string sections = asa.auj.F();
                                        // A missing or non-string aPA() parameter leaves the
                                        // sections column at F().
                                        if (pam != null && pam.HasValue && pam.StorageType == StorageType.String)
                                        {
                                            sections = pam.AsString().Trim();
                                        }
                                        csvInfo.Add(ele.PanelName + divider + ele.Name + divider +
                                            sections + divider + global::A.a.A(global::A.a.J(opts[4 + global::A.a.j(opts[6])]), 1, true, divider2));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The header and every row are written to the chosen path in one call, and then a.b is
            // called with that path and F().
            global::A.a.A(strPath, asa.auj.vQ(), csvInfo, -1, true, false);
            global::A.a.b(strPath, asa.auj.F());
        }
    }
}
