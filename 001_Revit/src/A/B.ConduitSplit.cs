/*
 * Splits conduits into pieces of a user-chosen length in a Revit floor plan and places a conduit
 * fitting at each cut point. The single method i checks the active view and its level, gathers
 * selected conduits or the elements a.bdn returns, lists usable conduit fitting types, and reads
 * three values (fitting, length, mode) back from a.A after seeding them from a.B. In mode 0 each
 * pass copies the conduit in place, trims the original and the copy so they meet at the cut,
 * reattaches the old neighbours, places the fitting, then aligns it and connects it to both
 * pieces. In mode 1 the selected run is treated as one line, and fittings are only placed along
 * it. Every edit made directly here runs in its own short transaction.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using asa;

namespace A
{
    internal partial class B
    {
        /// <summary>
        /// Runs the whole command in one pass. Early exits either show a TaskDialog with auj texts
        /// or return silently when a value list or an element list comes back null or empty.
        /// </summary>
        public static void i()
        {
            // Document and selection come from the static holder PIC_V.V.Doc, not from a command
            // argument, so that holder has to be filled before i runs.
            Document Doc = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Document;
            Selection Sel = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Selection;
            View V = Doc.ActiveView;

            // The level is found by comparing the view's PLAN_VIEW_LEVEL string, trimmed, with
            // each Level's trimmed name, and the first match wins. That level is later passed to
            // fcn_ins_sym for every fitting.
            Parameter pmL = V.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level level2 = null;
            if (pmL != null && pmL.AsString().Trim().Length > 0
                ) level2 = new FilteredElementCollector(Doc).OfClass(typeof(Level)).FirstOrDefault(p => p.Name.Trim() == pmL.AsString().Trim()) as Level;

            // Only a floor plan with a resolved level goes on; any other view stops here with a
            // message.
            if (pmL == null || level2 == null || V.ViewType != ViewType.FloorPlan
                ) { TaskDialog.Show(auj.ak(), auj.MT()); return; }


            // RemEI holds the ids of the conduits to work on. Names holds the unique family,
            // separator, type labels of the usable conduit fitting types.
            List<ElementId> RemEI = new List<ElementId>();
            List<String> Names = new List<String>();

            if (Sel.GetElementIds().Count > 0)
            {
                foreach (ElementId f7 in Sel.GetElementIds())
                {
                    Element cd3 = Doc.GetElement(f7);
                    // The exact type test keeps only Conduit itself, so any other element class in
                    // the selection is ignored. The Contains check stops an id from being added
                    // twice.
                    if (cd3 != null && cd3.IsValidObject && cd3.GetType() == typeof(Conduit)) {
                        if (!RemEI.Contains(f7)) RemEI.Add(f7);
                    }
                }
            }

            // Each fitting type is labelled as family name, the auj.pW() separator, then type
            // name; the same separator later splits the chosen label apart. A label is left out if
            // it contains any of four auj strings (compared in upper case) or starts with any of
            // three (two of them compared in upper case).
            foreach (FamilySymbol fr8 in new FilteredElementCollector(Doc).OfCategory(BuiltInCategory.OST_ConduitFitting).WhereElementIsElementType()
                ) {
                String st3 = fr8.FamilyName + auj.pW() + fr8.Name;
                if (Names.Contains(st3) == false && st3.ToUpper().Contains(auj.XO()) == false && st3.ToUpper().Contains(auj.aPY()) == false && st3.ToUpper().Contains(auj.aPy()) == false && st3.ToUpper().Contains(auj.aPZ()) == false
                    && st3.StartsWith(auj.aPz()) == false && st3.ToUpper().StartsWith(auj.apA()) == false && st3.ToUpper().StartsWith(auj.apa()) == false
                    ) Names.Add(st3);
            }
            if (Names.Count == 0) { TaskDialog.Show(auj.ja(), auj.apk()); return; }
            // Sorting happens before any index is taken, so f1 always points into the sorted
            // order.
            Names.Sort();

            // sl2 has three slots in a fixed order: length, fitting label, mode. It is rewritten
            // slot by slot and handed to a.b with the same first argument, auj.apL(), so that
            // order must stay the same in both places.
            List<String> sl2 = global::A.a.B(auj.apL(), new List<String> { auj.Bq(), auj.F(), auj.d() });
            int f1 = 0;
            double fl1 = global::A.a.J(sl2[0]);
            // The remembered label is used only if it still matches a current fitting type;
            // otherwise the first sorted type, index 0, is preselected.
            if (sl2[1] != auj.F() && Names.Contains(sl2[1])) f1 = Names.IndexOf(sl2[1]);
            int f2 = global::A.a.j(sl2[2]);

            // a.A gets three labels, the starting values (fitting index, length passed through a.A
            // with 2 and true, mode), a list of ints and a list of strings. Only the first entry
            // gets a choice list, Names. The command ends silently unless at least three strings
            // come back.
            List<String> sl1 = global::A.a.A(auj.hs(), new List<String> { auj.apC(), auj.apc(), auj.apD() },
                new List<String> { f1.ToString(), global::A.a.A(fl1, 2, true), f2.ToString() }, new List<int> { 0, 5, 40 }, new List<String> { auj.F(), auj.Dw(), auj.F() },
                new List<List<String>> { Names, null, null });
            if (sl1 == null || sl1.Count < 3) return;

            // The returned strings are read in the same order: index into Names, segment length,
            // and mode. The branches below test f2 for 0 and 1.
            f1 = global::A.a.j(sl1[0]);
            fl1 = global::A.a.J(sl1[1]);
            f2 = global::A.a.j(sl1[2]);

            // The chosen values go to a.b before the length is checked, so even a rejected length
            // below 0.01 is passed on.
            sl2[0] = global::A.a.A(fl1, 2, true);
            sl2[1] = Names[f1];
            sl2[2] = f2.ToString();
            global::A.a.b(auj.apL(), sl2);

            // Lengths under 0.01 are refused. Otherwise the value is multiplied by 1000 and passed
            // through a.C, and the result is compared directly with XYZ DistanceTo values from
            // here on.
            if (fl1 < 0.01) { TaskDialog.Show(auj.ja(), auj.apd()); return; }
            fl1 = global::A.a.C(fl1 * 1000);

            String ConFamilyName = auj.F(); String ConTypeName = auj.F();
            // Each Names entry was built as family, separator, type, so parts 0 and 1 give the
            // family and type back as long as neither part contains the separator itself.
            if (f1 >= 0 && f1 < Names.Count)
            {
                ConFamilyName = global::A.a.bdn(Names[f1], auj.pW())[0];
                ConTypeName = global::A.a.bdn(Names[f1], auj.pW())[1];
            }


            // In mode 1 the selected conduits must line up. All their endpoints are gathered, and
            // the first and last points of the list that a.A returns become xyz1 and xyz2.
            if (f2 == 1 && RemEI.Count > 0)
            {
                List<XYZ> xyzPLs = new List<XYZ>();
                foreach (ElementId f7 in RemEI)
                {
                    Element cd3 = Doc.GetElement(f7);
                    if (cd3 != null && cd3.IsValidObject)
                    {
                        Conduit c1 = cd3 as Conduit;
                        if (c1 != null) {
                            LocationCurve lCurve = c1.Location as LocationCurve;
                            xyzPLs.Add(lCurve.Curve.GetEndPoint(0));
                            xyzPLs.Add(lCurve.Curve.GetEndPoint(1));
                        }
                    }
                }
                // No endpoints means nothing selected was a usable conduit, so RemEI is emptied
                // and the fallback below takes over.
                if (xyzPLs.Any() == false) RemEI.Clear();
                else {
                    List<XYZ> xyzPs = global::A.a.A(xyzPLs);
                    XYZ xyz1 = xyzPs[0];
                    XYZ xyz2 = xyzPs[xyzPs.Count - 1];

                    for (int i = 0; i < xyzPLs.Count; i++)
                    {
                        // Each endpoint is compared with the point a.A builds from xyz1, xyz2, the
                        // endpoint, and a second point made from bdn(xyz1, xyz2) + π/2 and 1.0. If
                        // any endpoint is more than a.C(50) from it, the whole selection is
                        // dropped.
                        if (global::A.a.A(global::A.a.A(xyz1, xyz2, xyzPLs[i], global::A.a.A(xyzPLs[i], global::A.a.bdn(xyz1, xyz2) + (Math.PI / 2.0), 1.0)
                            , false), xyzPLs[i]) > global::A.a.C(50)
                            ) { RemEI.Clear(); break; }
                    }
                }
            }

            // An empty RemEI, from no selection or from a failed mode 1 check, falls back to the
            // elements a.bdn returns for auj.apM() and the conduit category. In mode 1, auj.apl()
            // is shown first.
            if (RemEI.Count == 0)
            {
                if (f2 == 1) TaskDialog.Show(auj.ja(), auj.apl());
                List<Element> elements = global::A.a.bdn(auj.apM(), new List<BuiltInCategory> { BuiltInCategory.OST_Conduit });
                if (elements == null) return;
                foreach (Element e3 in elements) RemEI.Add(e3.Id);
            }
            // If the fallback also yields nothing, the command ends.
            if (RemEI.Count == 0) return;

            int f3 = 0;
            // The selection is cleared before any edits, so it does not survive the command.
            Sel.SetElementIds(new List<ElementId>());

            // tM makes the message about a fitting that could not be connected appear at most once
            // per run, however many cuts fail.
            bool tM = false;
            XYZ xyzInO = null; XYZ xyzInD = null;
            // The mode 1 check runs again on RemEI, which may now come from the fallback, this
            // time with an extra true argument to a.A. A failure here ends the command instead of
            // falling back.
            if (f2 == 1)
            {
                List<XYZ> xyzPLs = new List<XYZ>();
                ElementId idC = null;
                foreach (ElementId f7 in RemEI)
                {
                    Element cd3 = Doc.GetElement(f7);
                    if (cd3 != null && cd3.IsValidObject)
                    {
                        Conduit c1 = cd3 as Conduit;
                        if (c1 != null)
                        {
                            LocationCurve lCurve = c1.Location as LocationCurve;
                            // idC ends up as the last valid conduit in RemEI. Only that conduit
                            // enters the main loop, and its endpoints are replaced by xyzInO and
                            // xyzInD, so one pass covers the whole run.
                            idC = f7;
                            xyzPLs.Add(lCurve.Curve.GetEndPoint(0));
                            xyzPLs.Add(lCurve.Curve.GetEndPoint(1));
                        }
                    }
                }
                if (xyzPLs.Any() == false) return;
                xyzPLs = global::A.a.A(xyzPLs);
                xyzInO = xyzPLs[0];
                xyzInD = xyzPLs[xyzPLs.Count - 1];
                for (int i = 0; i < xyzPLs.Count; i++)
                {
                    if (global::A.a.A(global::A.a.A(xyzInO, xyzInD, xyzPLs[i], global::A.a.A(xyzPLs[i], global::A.a.bdn(xyzInO, xyzInD) + (Math.PI / 2.0), 1.0), false, true), xyzPLs[i]) > global::A.a.C(50)) { TaskDialog.Show(auj.ja(), auj.apl()); return; }
                }
                // Shrinking RemEI to one id places fittings along the run once, not once per
                // conduit.
                RemEI = new List<ElementId> { idC };
            }
            foreach (ElementId f7 in RemEI)
            {
                Element cd3 = Doc.GetElement(f7);
                if (cd3 != null && cd3.IsValidObject) {
                    // A conduit is split only if a.d reports exactly two connectors for it.
                    List<Connector> v00 = global::A.a.d(cd3, false);
                    if (v00 != null && v00.Count == 2) {
                        Conduit c1 = cd3 as Conduit;
                        if (c1 != null) {
                            LocationCurve lCurve = c1.Location as LocationCurve;
                            XYZ xyz1 = lCurve.Curve.GetEndPoint(0);
                            XYZ xyz2 = lCurve.Curve.GetEndPoint(1);

                            if (f2 == 1) { xyz1 = xyzInO; xyz2 = xyzInD; }

                            // Splitting starts only when the conduit is longer than one segment
                            // and a.A accepts its two end heights with tolerance a.C(50). The
                            // offset read here is later copied onto every fitting placed along
                            // this conduit.
                            if (xyz1.DistanceTo(xyz2) > fl1 && global::A.a.A(xyz1.Z, xyz2.Z, global::A.a.C(50))) {
                                double d6 = 0.0;
                                Parameter pm5 = c1.get_Parameter(BuiltInParameter.RBS_OFFSET_PARAM);
                                if (pm5 != null && pm5.HasValue) d6 = pm5.AsDouble();

                                // neXyz stays fixed for the whole conduit, so every cut lies on
                                // the line from the first end toward xyz2, even though c1 moves on
                                // to each new copy.
                                XYZ neXyz = (xyz2 - xyz1).Normalize();

                                // xyz1 moves forward by fl1 each pass until no more than fl1
                                // remains. A run of 25 with fl1 = 10 gets cuts at 10 and 20 and
                                // stops with 5 left: two fittings and, in mode 0, three pieces.
                                while (xyz1.DistanceTo(xyz2) > fl1)
                                {
                                    Conduit newC1 = null;
                                    LocationCurve lCurve2;
                                    LocationCurve lCurve3 = null;
                                    // Mode 0 copies the current conduit in place with zero offset.
                                    // The copy becomes the remainder past the cut, while c1 is
                                    // trimmed back to the cut.
                                    if (f2 == 0)
                                    {
                                        using (Transaction v1 = new Transaction(Doc, auj.apm()))
                                        {
                                            v1.Start();
                                            try
                                            {
                                                ICollection<ElementId> elementIds = ElementTransformUtils.CopyElement(Doc, c1.Id, XYZ.Zero);
                                                if (elementIds.Count > 0) newC1 = Doc.GetElement(elementIds.ElementAt(0)) as Conduit;
                                            }
                                            catch { break; }
                                            v1.Commit();
                                        }
                                    }
                                    // Mode 0 cannot go on without a copy. In mode 1 newC1 stays
                                    // null and only fittings are placed.
                                    if (newC1 == null && f2 == 0) break;

                                    lCurve2 = c1.Location as LocationCurve;
                                    if (lCurve2 == null) break;

                                    if (f2 == 0)
                                    {
                                        lCurve3 = newC1.Location as LocationCurve;
                                        if (lCurve3 == null) break;

                                        // Before trimming, c1's current links are undone. Each
                                        // connector from a.bdn is paired with the connector a.A
                                        // returns for it, disconnected from it, and replaced in
                                        // v00 by that partner, so v00 ends up holding the outside
                                        // connectors to reattach. Walking backwards lets RemoveAt
                                        // drop missing partners without skipping entries.
                                        v00 = global::A.a.bdn(c1, false, true);
                                        if (v00 != null && v00.Count > 0)
                                        {
                                            using (Transaction v1 = new Transaction(Doc, auj.apN()))
                                            {
                                                v1.Start();
                                                for (int i = v00.Count - 1; i >= 0; i--)
                                                {
                                                    Connector cr1 = global::A.a.A(v00[i], false, false, -1.0);
                                                    if (cr1 == null || cr1.IsValidObject == false) { v00.RemoveAt(i); continue; }
                                                    try { v00[i].DisconnectFrom(cr1); }
                                                    catch { }
                                                    v00[i] = cr1;
                                                }
                                                v1.Commit();
                                            }
                                        }
                                    }

                                    // xyz3 is the next cut point, one segment along neXyz from the
                                    // current start. With xyz1 = (0,0,0), neXyz = (1,0,0) and fl1
                                    // = 10, it is (10,0,0).
                                    XYZ xyz3 = xyz1 + (neXyz * fl1);

                                    if (f2 == 0) {
                                        using (Transaction v1 = new Transaction(Doc, auj.api())) {
                                            v1.Start();
                                            try {
                                                // c1 keeps whichever end is nearer xyz1 and now
                                                // stops at xyz3. The copy keeps its end nearer xyz2
                                                // and now starts at xyz3, so the two pieces meet at
                                                // the cut. f3 is counted only if both curve edits
                                                // succeed, and the transaction commits either way.
                                                XYZ cnXyz = lCurve2.Curve.GetEndPoint(0);
                                                XYZ cxXyz = lCurve2.Curve.GetEndPoint(1);
                                                if (xyz1.DistanceTo(cxXyz) < xyz1.DistanceTo(cnXyz)) cnXyz = cxXyz;
                                                lCurve2.Curve = Line.CreateBound(cnXyz, xyz3);

                                                cnXyz = lCurve3.Curve.GetEndPoint(0);
                                                cxXyz = lCurve3.Curve.GetEndPoint(1);
                                                if (xyz2.DistanceTo(cnXyz) < xyz2.DistanceTo(cxXyz)) cxXyz = cnXyz;
                                                lCurve3.Curve = Line.CreateBound(xyz3, cxXyz);

                                                f3++;
                                            }
                                            catch { }
                                            v1.Commit();
                                        }

                                        // Each saved outside connector is reattached to the valid
                                        // connector on c1 or the copy whose origin lies nearest to
                                        // it, so a neighbour at the far end moves over to the
                                        // copy. Both candidate lists are fetched again on every
                                        // pass.
                                        if (v00 != null && v00.Count > 0) {
                                            using (Transaction v1 = new Transaction(Doc, auj.apn()))
                                            {
                                                v1.Start();
                                                for (int i = v00.Count - 1; i >= 0; i--)
                                                {
                                                    List<Connector> cnrs1 = global::A.a.d(c1, true);
                                                    List<Connector> cnrs2 = global::A.a.d(newC1, true);
                                                    if (cnrs1 != null || cnrs2 != null)
                                                    {
                                                        if (cnrs1 == null) cnrs1 = cnrs2;
                                                        else if (cnrs2 != null) cnrs1.AddRange(cnrs2);

                                                        Connector cr2 = null;
                                                        foreach (Connector cr1 in cnrs1)
                                                        {
                                                            if (cr1.IsValidObject)
                                                            {
                                                                if (cr2 == null || cr1.Origin.DistanceTo(v00[i].Origin) < cr2.Origin.DistanceTo(v00[i].Origin)) cr2 = cr1;
                                                            }
                                                        }
                                                        if (cr2 != null) {
                                                            try { v00[i].ConnectTo(cr2); }
                                                            catch { }
                                                        }
                                                    }
                                                }
                                                v1.Commit();
                                            }
                                        }
                                    }

                                    // xyz4 keeps the previous start and xyz5 the new start as
                                    // separate XYZ objects, because adding XYZ.Zero creates a new
                                    // XYZ. bdn(xyz1, xyz2) gives the angle passed with the
                                    // fitting.
                                    XYZ xyz4 = xyz1 + XYZ.Zero;
                                    xyz1 = xyz3;
                                    XYZ xyz5 = xyz1 + XYZ.Zero;
                                    double ocXyz = global::A.a.bdn(xyz1, xyz2);

                                    // fcn_ins_sym gets the chosen family and type, the cut point,
                                    // that angle, the plan level and the view. A null or invalid
                                    // result skips alignment and connection; in mode 0 only the
                                    // direct-connection fallback below is then left.
                                    Element inst1 = Revit.SDK.Samples.DALVAVAN.CS.PIC.fcn_ins_sym(ConFamilyName, ConTypeName, xyz5, ocXyz, level2, V, null, false, false, false, null);

                                    int f4 = 0;
                                    if (inst1 != null && inst1.IsValidObject)
                                    {
                                        v00 = global::A.a.d(inst1, true);
                                        List<Connector> v12 = global::A.a.d(c1, false);
                                        List<Connector> v20 = global::A.a.d(newC1, false);
                                        bool v81 = false;
                                        // Alignment needs connectors on the fitting and at least
                                        // two on each piece. xyz3 and xyz6 are the first two
                                        // points a.A returns for the four piece-end origins,
                                        // swapped when needed so that xyz3 is the one nearer the
                                        // previous start xyz4.
                                        if (v00 != null && v00.Count > 0 && v12 != null && v12.Count > 1 && v20 != null && v20.Count > 1) {

                                            List<XYZ> xyzs7 = global::A.a.A(new List<XYZ> { v12[0].Origin, v12[1].Origin, v20[0].Origin, v20[1].Origin });
                                            if (xyzs7 != null && xyzs7.Count > 1) {
                                                xyz3 = xyzs7[0];
                                                XYZ xyz6 = xyzs7[1];
                                                if (xyz6.DistanceTo(xyz4) < xyz3.DistanceTo(xyz4)) { xyz3 = xyzs7[1]; xyz6 = xyzs7[0]; }

                                                Connector conn1 = v00[0];
                                                Connector conn2 = v12[0];
                                                XYZ or1 = global::A.a.C(inst1, true, false);
                                                if (or1 == null) or1 = conn1.Origin;
                                                // The height at the cut comes from linear
                                                // interpolation between xyz3 and xyz6, weighted by
                                                // the cut's distance from xyz3 over the span from
                                                // xyz3 to xyz6. With xyz3.Z = 10, xyz6.Z = 12, a
                                                // distance of 1 from xyz3 and a span of 4,
                                                // Z = 10 + 2 * 1 / 4 = 10.5.
                                                XYZ or2 = new XYZ(xyz5.X, xyz5.Y, xyz3.Z + (((xyz6.Z - xyz3.Z) * xyz3.DistanceTo(xyz5)) / xyz3.DistanceTo(xyz6)));
                                                // The fitting is moved when or1 is more than a.C(1)
                                                // from the interpolated point. It is rotated when
                                                // its first connector's Z axis is neither parallel
                                                // nor opposite to the conduit connector's Z axis:
                                                // the axis runs through or2 along the conduit
                                                // connector's X axis, and the angle is the negative
                                                // of the angle between the two Z axes. v81 records a
                                                // successful move.
                                                if (or2.DistanceTo(or1) > global::A.a.C(1) || conn1.CoordinateSystem.BasisZ.IsAlmostEqualTo(conn2.CoordinateSystem.BasisZ, 0.01)
                                                    == false && conn1.CoordinateSystem.BasisZ.IsAlmostEqualTo(-conn2.CoordinateSystem.BasisZ, 0.01) == false) {

                                                    using (Transaction v1 = new Transaction(Doc, auj.apH())) {
                                                        v1.Start();
                                                        if (or2.DistanceTo(or1) > global::A.a.C(1)) { try { ElementTransformUtils.MoveElement(Doc, inst1.Id, or2 - or1); v81 = true; } catch { } }
                                                        if (conn1.CoordinateSystem.BasisZ.IsAlmostEqualTo(conn2.CoordinateSystem.BasisZ, 0.01)
                                                            == false && conn1.CoordinateSystem.BasisZ.IsAlmostEqualTo(-conn2.CoordinateSystem.BasisZ, 0.01) == false) {
                                                            try
                                                            {
                                                                Line l1 = Line.CreateBound(or2, or2 + conn2.CoordinateSystem.BasisX);
                                                                ElementTransformUtils.RotateElement(Doc, inst1.Id, l1, -conn1.CoordinateSystem.BasisZ.AngleTo(conn2.CoordinateSystem.BasisZ));
                                                            }
                                                            catch { }
                                                        }
                                                        v1.Commit();
                                                    }
                                                }
                                            }
                                        }

                                        // If no move happened above, the height of a.g's point for
                                        // the fitting is compared with the cut point. The fitting
                                        // is shifted straight up or down when the two differ by
                                        // more than a.C(10).
                                        XYZ xyzI1 = global::A.a.g(inst1, false);

                                        using (Transaction v1 = new Transaction(Doc, auj.apH())) {
                                            v1.Start();
                                            if (v81 == false && Math.Abs(xyzI1.Z - xyz1.Z) > global::A.a.C(10)) {
                                                try { ElementTransformUtils.MoveElement(Doc, inst1.Id, new XYZ(0, 0, xyz1.Z - xyzI1.Z)); }
                                                catch { }

                                                xyzI1 = global::A.a.g(inst1, false);
                                            }

                                            // The conduit's offset d6 is copied into each of three
                                            // named parameters that exist, are writable and store
                                            // doubles. Any other parameter is skipped, and a
                                            // failing Set is ignored.
                                            List<String> strs = new List<string> { auj.apO(), auj.apo(), auj.apP() };
                                            foreach (String str in strs) {
                                                pm5 = inst1.LookupParameter(str);
                                                if (pm5 != null && pm5.IsReadOnly == false && pm5.StorageType == StorageType.Double) { try { pm5.Set(d6); } catch { } }
                                            }

                                            v1.Commit();
                                        }

                                        v12 = global::A.a.d(c1, true);
                                        v20 = global::A.a.d(newC1, true);
                                        // Connection in mode 0 needs at least two fitting
                                        // connectors. On each piece, the connector nearest the cut
                                        // point xyz1 is picked, giving one end per piece.
                                        if (f2 == 0 && v00 != null && v00.Count > 1 && v12 != null && v12.Count > 0 && v20 != null && v20.Count > 0) {
                                            Connector cr2 = v12[0];
                                            foreach (Connector cr1 in v12)
                                            {
                                                if (cr1.Origin.DistanceTo(xyz1) < cr2.Origin.DistanceTo(xyz1)) cr2 = cr1;
                                            }
                                            Connector cr3 = v20[0];
                                            foreach (Connector cr1 in v20)
                                            {
                                                if (cr1.Origin.DistanceTo(xyz1) < cr3.Origin.DistanceTo(xyz1)) cr3 = cr1;
                                            }
                                            v12 = new List<Connector> { cr2, cr3 };

                                            // cIds records fitting connectors already used, so the
                                            // second piece cannot claim the same one.
                                            List<int> cIds = new List<int>();
                                            foreach (Connector cr4 in v12)
                                            {
                                                if (cr4.IsValidObject == false) continue;
                                                // The piece must have exactly two connectors, and
                                                // cr4 must be one of them. xyzA is then set to the
                                                // piece's other end and xyzB to cr4's end.
                                                List<Connector> cnrs3 = global::A.a.d(cr4.Owner, false);
                                                if (cnrs3 == null || cnrs3.Count != 2) continue;
                                                if (cr4.Id != cnrs3[0].Id && cr4.Id != cnrs3[1].Id) continue;

                                                Connector cr5 = null;
                                                XYZ xyzD1 = null;
                                                foreach (Connector cr6 in v00)
                                                {
                                                    // A fitting connector qualifies only if it is unused
                                                    // and faces opposite to cr4. Its point xyzP must
                                                    // pass a test: the A-to-P and P-to-B values from a.A
                                                    // must add up to the A-to-B value within a.C(10).
                                                    // Among the connectors that pass, the one with the
                                                    // smallest value from xyzA wins.
                                                    if (cr6.IsValidObject == false || cIds.Contains(cr6.Id) || cr6.CoordinateSystem.BasisZ.IsAlmostEqualTo(-cr4.CoordinateSystem.BasisZ) == false) continue;
                                                    XYZ xyzA = cnrs3[0].Origin;
                                                    XYZ xyzB = cnrs3[1].Origin;
                                                    if (cr4.Id == cnrs3[0].Id) { xyzA = cnrs3[1].Origin; xyzB = cnrs3[0].Origin; }
                                                    XYZ xyzP = global::A.a.A(xyzA, xyzB, cr6.Origin, global::A.a.A(cr6.Origin, global::A.a.bdn(xyzA, xyzB) + (Math.PI / 2.0), 1.0), false);
                                                    if (xyzP != null && global::A.a.A(global::A.a.A(xyzA, xyzB), global::A.a.A(xyzA, xyzP) + global::A.a.A(xyzP, xyzB), global::A.a.C(10)))
                                                    {
                                                        if (cr5 == null || global::A.a.A(xyzP, xyzA) < global::A.a.A(xyzD1, xyzA)) { cr5 = cr6; xyzD1 = xyzP; }
                                                    }
                                                }
                                                if (cr5 == null) continue;

                                                using (Transaction v1 = new Transaction(Doc, auj.api()))
                                                {
                                                    v1.Start();
                                                    XYZ xyzN = global::A.a.A(cnrs3[0].Origin, cnrs3[1].Origin, cr5.Origin, global::A.a.A(cr5.Origin, global::A.a.bdn(cnrs3[0].Origin, cnrs3[1].Origin) + (Math.PI / 2.0), 1.0), false);
                                                    // If the piece end is more than a.C(5) from xyzN,
                                                    // the piece's curve is redrawn from xyzA to the
                                                    // point a.A gives for cr5, with both ends at the cut
                                                    // height xyz1.Z. The curve keeps its original
                                                    // direction, so its end order does not flip.
                                                    if (global::A.a.A(cr4.Origin, xyzN) > global::A.a.C(5))
                                                    {
                                                        try
                                                        {
                                                            LocationCurve lCurve4 = cr4.Owner.Location as LocationCurve;
                                                            if (lCurve4 != null)
                                                            {
                                                                XYZ xyzA = cnrs3[0].Origin;
                                                                XYZ xyzB = cnrs3[1].Origin;
                                                                if (cr4.Id == cnrs3[0].Id) { xyzA = cnrs3[1].Origin; xyzB = cnrs3[0].Origin; }
                                                                xyzB = global::A.a.A(xyzA, xyzB, cr5.Origin, global::A.a.A(cr5.Origin, global::A.a.bdn(xyzA, xyzB) + (Math.PI / 2.0), 1.0), false);
                                                                if (lCurve4.Curve.GetEndPoint(0).DistanceTo(xyzA) < lCurve4.Curve.GetEndPoint(1).DistanceTo(xyzA))
                                                                    lCurve4.Curve = Line.CreateBound(new XYZ(xyzA.X, xyzA.Y, xyz1.Z), new XYZ(xyzB.X, xyzB.Y, xyz1.Z));
                                                                else lCurve4.Curve = Line.CreateBound(new XYZ(xyzB.X, xyzB.Y, xyz1.Z), new XYZ(xyzA.X, xyzA.Y, xyz1.Z));
                                                            }
                                                        }
                                                        catch { }
                                                    }
                                                    // The connection is tried even if the redraw failed.
                                                    // Each success adds to f4, so f4 reaches 2 only when
                                                    // both pieces are joined to the fitting.
                                                    try
                                                    {
                                                        cr4.ConnectTo(cr5);
                                                        cIds.Add(cr5.Id);
                                                        f4++;
                                                    }
                                                    catch { }
                                                    v1.Commit();
                                                }
                                            }
                                        }
                                    }

                                    // If the fitting joined neither piece in mode 0, the pieces
                                    // are joined directly where their connector origins coincide
                                    // and face opposite ways. One such link is enough, and it sets
                                    // f4 to 2 so the cut is not treated as failed.
                                    if (f4 == 0 && f2 == 0)
                                    {
                                        List<Connector> v12 = global::A.a.d(c1, true);
                                        List<Connector> v20 = global::A.a.d(newC1, true);
                                        if (v12 != null && v12.Count > 0 && v20 != null && v20.Count > 0)
                                        {
                                            foreach (Connector cr2 in v12) {
                                                foreach (Connector cr3 in v20) {
                                                    if (cr2.Origin.IsAlmostEqualTo(cr3.Origin) && cr2.CoordinateSystem.BasisZ.IsAlmostEqualTo(-cr3.CoordinateSystem.BasisZ, 0.01))
                                                    {
                                                        using (Transaction v1 = new Transaction(Doc, auj.api())) {
                                                            v1.Start();
                                                            try {
                                                                cr2.ConnectTo(cr3);
                                                                f4++;
                                                            }
                                                            catch { }
                                                            v1.Commit();
                                                        }
                                                        break;
                                                    }
                                                }
                                                if (f4 > 0) break;
                                            }
                                        }
                                        if (f4 > 0) f4 = 2;
                                    }

                                    // Fewer than two links in mode 0 means the cut failed: a valid
                                    // fitting is deleted, and the message naming the family and
                                    // type is shown only the first time, through tM.
                                    if (f4 < 2 && f2 == 0)
                                    {
                                        if (inst1 != null && inst1.IsValidObject) {
                                            using (Transaction v1 = new Transaction(Doc, auj.api())) {
                                                v1.Start();
                                                try { Doc.Delete(inst1.Id); }
                                                catch { }
                                                v1.Commit();
                                            }
                                        }

                                        if (tM == false) TaskDialog.Show(auj.ak(), auj.app() + ConFamilyName + auj.apj() + ConTypeName + auj.apK());
                                        tM = true;
                                    }

                                    // The copy becomes the conduit for the next pass, so each
                                    // further cut is taken from the remainder. In mode 1, c1 never
                                    // changes.
                                    if (f2 == 0) c1 = newC1;
                                }

                            }

                        }
                    }
                }
            }
        }
    }
}
