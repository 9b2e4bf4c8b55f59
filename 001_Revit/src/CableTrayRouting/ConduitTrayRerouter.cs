/*
 * Splits one selected conduit or cable tray into five straight runs joined by elbows, so the
 * middle part of the run detours around something between two picked points. After checking the
 * view and reading the element's two connector origins, it collects settings through dialogs and
 * point picks, then works out the detour geometry in plain XYZ math before touching the model. A
 * single transaction then disconnects the run from its neighbours, copies the element four times,
 * and reassigns every curve. All resulting connectors are gathered in one list, with the neighbour
 * connectors first, and then paired greedily into elbow fittings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.DB.Electrical;

using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V;

namespace CableTrayRouting
{
    internal partial class ConduitTrayRerouter
    {
        public static void RerouteSelected()
        {
            // The active document and its selection are read from the static Doc holder; every
            // later lookup and pick goes through these two objects.
            Document d = Doc.Document;
            Autodesk.Revit.UI.Selection.Selection s = Doc.Selection;

            // Check whether current view is a 3D view
            // If Yes -> Show error msg and return

            if (d.ActiveView.ViewType == ViewType.ThreeD)
            {
                TaskDialog.Show(asa.auj.ja(), asa.auj.arT());
                return;
            }

            // If bdn returns false for the argument 23, a dialog is shown and the command ends
            // before any selection is made.
            if (RoutingHelpers.bdn(23) == false)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.lu());
                return;
            }

            // Using previously selected element, if it is "conduit" or "cabletray"
            Element selEle = null;
            // A pre-selection is reused only when exactly one element is selected; with none or
            // several, the user is asked to pick.
            if (s.GetElementIds().Count == 1)
            {
                selEle = d.GetElement(s.GetElementIds().ElementAt(0));
                // GetType is compared exactly, so only elements whose runtime type is Conduit or
                // CableTray itself are kept.
                if (selEle != null && selEle.GetType() != typeof(Conduit) && selEle.GetType() != typeof(CableTray))
                {
                    selEle = null;
                }
            }

            // Try to select "conduit" or "cabletray" on Rever Model
            if (selEle == null)
            {
                conduitCabletray_SelFilter selFilter = new conduitCabletray_SelFilter();

                // PickObject throws when the user cancels, and the empty catch turns that into a
                // null selEle, which then ends the command silently.
                try
                {
                    Reference selRef = s.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, selFilter, asa.auj.art());
                    if (selRef != null)
                    {
                        selEle = d.GetElement(selRef);
                    }
                }
                catch
                {
                }
            }

            // Check again if "conduit" or "cabletray" was correctly selected
            if (selEle == null)
            {
                return;
            }

            // check if element is cable tray
            bool isCableTray = selEle.GetType() == typeof(CableTray);

            // get both connector reference
            List<Connector> connectList = RoutingHelpers.d(selEle, false);
            // A null list from d ends the command without a message.
            if (connectList == null)
            {
                return;
            }
            // Exactly two connectors are required, because index 0 becomes the start point orig
            // and index 1 the end point dest.
            if (connectList.Count != 2)
            {
                TaskDialog.Show(asa.auj.ja(), asa.auj.arU());
                return;
            }
            XYZ orig = connectList[0].Origin;
            XYZ dest = connectList[1].Origin;

            // Check that both connectors lie at nearly the same elevation
            if (!RoutingHelpers.A(orig.Z, dest.Z, ((orig.DistanceTo(dest)) * 0.1)))
            {
                TaskDialog.Show(asa.auj.ja(), asa.auj.aru());
                return;
            }

            // Collect user input
            List<string> dataCounduitCabletray = RoutingHelpers.k();
            // Index 0 is a side text shown inside a later dialog label, index 1 becomes nps_size0,
            // used to scale a value in and out of the dialog, and index 2 becomes slope0.
            string offset_side0 = dataCounduitCabletray[0];
            double nps_size0 = RoutingHelpers.J(dataCounduitCabletray[1]);
            int slope0 = RoutingHelpers.j(dataCounduitCabletray[2]);

            dataCounduitCabletray = RoutingHelpers.B(asa.auj.arV(), new List<string>() { asa.auj.d(), asa.auj.ar(), asa.auj.d() });
            // The second value is multiplied by nps_size0 before the dialog and divided by it
            // afterwards. With nps_size0 of 2, a stored 1.5 shows as 3, and an entered 4 goes back
            // as 2.
            dataCounduitCabletray[1] = RoutingHelpers.A(RoutingHelpers.J(dataCounduitCabletray[1]) * nps_size0, slope0, true);

            dataCounduitCabletray = RoutingHelpers.A(asa.auj.hX(), new List<string>() { asa.auj.arv(), asa.auj.arW() + offset_side0 + asa.auj.lF(), asa.auj.arw() }, dataCounduitCabletray, new List<int>() { 0, 5, 5 }, null, new List<List<string>>() { new List<string>() { asa.auj.arX(), asa.auj.arx(), asa.auj.arY() }, null, new List<string>() { asa.auj.ary(), asa.auj.arZ() } });
            // A null result or fewer than three fields ends the command, still before any model
            // change.
            if (dataCounduitCabletray == null || dataCounduitCabletray.Count < 3)
            {
                return;
            }
            dataCounduitCabletray[1] = RoutingHelpers.A(RoutingHelpers.J(dataCounduitCabletray[1]) / nps_size0, 2, true);
            // mb_radius is the unscaled second field times 10, passed through C. It is the
            // distance the middle segment is shifted, and also the bend leg length when the third
            // field equals asa.auj.d().
            double mb_radius = RoutingHelpers.C(RoutingHelpers.J(dataCounduitCabletray[1]) * 10);
            // The edited values are passed on with the same asa.auj.arV() argument that the B call
            // used to read them.
            RoutingHelpers.b(asa.auj.arV(), dataCounduitCabletray);

            // try to determine the 'insert location' for new elbow
            XYZ basicOrigin = RoutingHelpers.A((XYZ)null, asa.auj.arz(), null, asa.auj.arz(), null, true);
            // A null point ends the command before the transaction starts, so the model is
            // untouched.
            if (basicOrigin == null)
            {
                return;
            }

            XYZ guessOrigin = RoutingHelpers.A(basicOrigin, asa.auj.aSA(), null, asa.auj.aSA(), null);
            if (guessOrigin == null)
            {
                return;
            }

            XYZ leftOrigin = null;
            // leftOrigin is requested only for the asa.auj.BQ() side choice and stays null
            // otherwise; only the matching branch below reads it.
            if (dataCounduitCabletray[0] == asa.auj.BQ())
            {
                leftOrigin = RoutingHelpers.A(basicOrigin, asa.auj.aSa(), null, asa.auj.aSa(), null);
                if (leftOrigin == null)
                {
                    return;
                }
            }


            // check if gussOrigin has become switched around (and correct them if yes)
            if (guessOrigin.DistanceTo(orig) < basicOrigin.DistanceTo(orig))
            {
                // After this swap basicOrigin is the point nearer orig and guessOrigin the one
                // nearer dest, which the projection and segment layout below depend on.
                XYZ temp = guessOrigin;
                guessOrigin = basicOrigin;
                basicOrigin = temp;
            }

            // get direction vectors
            XYZ toward = dest - orig;
            // toward is a unit vector from orig to dest, so multiplying it by a distance steps
            // exactly that far along the run.
            toward = toward.Normalize();

            // project both picked points onto the line between the 2 connection points
            basicOrigin = orig + toward * RoutingHelpers.A(orig, basicOrigin);
            // This point is measured from dest, so it is stepped backwards with -toward instead of
            // forwards.
            guessOrigin = dest + toward * RoutingHelpers.A(dest, guessOrigin) * (-1);

            // Only the first entry of this list is used below, as part of the minimum gap.
            List<double> minapproachExistingSys = RoutingHelpers.K(selEle, false);

            // make sure we have enough room in space for new elbows now that we know all neccessary parameters
            double verticalLengthNeeded = (dataCounduitCabletray[2] == asa.auj.d() ? mb_radius : 0);
            // The gap between the two points must hold both bend legs plus C of the first value
            // from K. With mb_radius 1 and legs enabled, that is 2 plus that value; with legs
            // disabled, only that value.
            if (basicOrigin.DistanceTo(guessOrigin) < ((verticalLengthNeeded * 2) + RoutingHelpers.C(minapproachExistingSys[0])))
            {
                TaskDialog.Show(asa.auj.ja(), asa.auj.aSB());
                return;
            }

            // A point on the segment orig–dest has distances to both ends summing to the segment
            // length, while any point off it sums to more. If the direct length is 10, a point at
            // 4 and 6 passes, and a point giving 5 and 6.5 fails once the excess reaches C(1).
            if ((orig.DistanceTo(dest) + RoutingHelpers.C(1)) < (orig.DistanceTo(basicOrigin) + dest.DistanceTo(basicOrigin)) || (orig.DistanceTo(dest) + RoutingHelpers.C(1)) < (orig.DistanceTo(guessOrigin) + dest.DistanceTo(guessOrigin)))
            {
                TaskDialog.Show(asa.auj.ja(), asa.auj.aSb());
                return;
            }

            // compute vertical distance boundaries
            XYZ vecFirstVertical = basicOrigin + (toward * verticalLengthNeeded);
            // The second leg end steps back toward orig, mirroring the first. When
            // verticalLengthNeeded is 0, both ends equal the picked points, so the legs run
            // straight across.
            XYZ vecSecondVertical = guessOrigin + (toward * verticalLengthNeeded * -1);

            // shift the middle segment to the chosen side
            if (dataCounduitCabletray[0] == asa.auj.d())
            {
                // asa.auj.d() shifts both leg ends down by mb_radius, while asa.auj.ab() shifts
                // them up by the same amount.
                vecFirstVertical -= XYZ.BasisZ * mb_radius;
                vecSecondVertical -= XYZ.BasisZ * mb_radius;
            }
            else if (dataCounduitCabletray[0] == asa.auj.ab())
            {
                vecFirstVertical += XYZ.BasisZ * mb_radius;
                vecSecondVertical += XYZ.BasisZ * mb_radius;
            }
            else if (dataCounduitCabletray[0] == asa.auj.BQ())
            {
                // The sign is the one whose candidate point, built by adding plus or minus a
                // quarter turn to the value bdn returns, lies nearer leftOrigin. That keeps the
                // sideways shift on the picked side.
                double posNeg = (leftOrigin.DistanceTo(RoutingHelpers.A(basicOrigin, RoutingHelpers.bdn(basicOrigin, guessOrigin) + (Math.PI / 2.0), 1)) < leftOrigin.DistanceTo(RoutingHelpers.A(basicOrigin, RoutingHelpers.bdn(basicOrigin, guessOrigin) - (Math.PI / 2.0), 1)) ? (Math.PI / 2.0) : -(Math.PI / 2.0));

                vecFirstVertical = RoutingHelpers.A(vecFirstVertical, RoutingHelpers.bdn(orig, dest) + posNeg, mb_radius);
                vecSecondVertical = RoutingHelpers.A(vecSecondVertical, RoutingHelpers.bdn(orig, dest) + posNeg, mb_radius);
            }

            // Every model change from here on happens inside this one transaction, so a rollback
            // restores the original run and its connections.
            Transaction with = new Transaction(d);
            with.Start(asa.auj.aSC());

            // Suppress warnings raised while modifying elements
            FailureHandlingOptions failOpt = with.GetFailureHandlingOptions();
            failOpt.SetFailuresPreprocessor(new global::a.WarningSuppressor());
            with.SetFailureHandlingOptions(failOpt);

            // disconnect connectors
            Connector connectOrig = RoutingHelpers.A(connectList[0], false, false, -1d);
            // Disconnection is tried only when A returns a connector, and any exception is
            // swallowed. That connector is still added to the pairing list below either way.
            if (connectOrig != null)
            {
                try
                {
                    connectOrig.DisconnectFrom(connectList[0]);
                }
                catch
                {
                }
            }

            Connector connectDest = RoutingHelpers.A(connectList[1], false, false, -1d);
            if (connectDest != null)
            {
                try
                {
                    connectDest.DisconnectFrom(connectList[1]);
                }
                catch
                {
                }
            }

            // Make copies of conduit or cabletray (after disconnect only)
            ICollection<ElementId> cpElementIds = ElementTransformUtils.CopyElement(d, selEle.Id, XYZ.Zero);
            // The copies are placed with a zero offset, so each one starts identical to selEle
            // until its curve is reassigned below.
            Element firstEle = (cpElementIds == null || cpElementIds.Count < 0 ? null : d.GetElement(cpElementIds.ElementAt(0)));

            cpElementIds = ElementTransformUtils.CopyElement(d, selEle.Id, XYZ.Zero);
            Element secondEle = (cpElementIds == null || cpElementIds.Count < 0 ? null : d.GetElement(cpElementIds.ElementAt(0)));

            cpElementIds = ElementTransformUtils.CopyElement(d, selEle.Id, XYZ.Zero);
            Element thirdEle = (cpElementIds == null || cpElementIds.Count < 0 ? null : d.GetElement(cpElementIds.ElementAt(0)));

            cpElementIds = ElementTransformUtils.CopyElement(d, selEle.Id, XYZ.Zero);
            Element fourthEle = (cpElementIds == null || cpElementIds.Count < 0 ? null : d.GetElement(cpElementIds.ElementAt(0)));

            // End if any copies were not created
            if (firstEle == null || secondEle == null || thirdEle == null || fourthEle == null)
            {
                // Rolling back also undoes the disconnections made above.
                with.RollBack();
                TaskDialog.Show(asa.auj.ja(), asa.auj.aSc());
                return;
            }

            // Reversing if needed and pulling out the correct connectors for connections
            List<Connector> firstEleConnect = RoutingHelpers.d(firstEle, false);
            // The first copy must expose exactly two connectors, like the original.
            if (firstEleConnect == null || firstEleConnect.Count != 2)
            {
                TaskDialog.Show(asa.auj.ja(), asa.auj.aSD());
                return;
            }
            // After this, index 0 of firstEleConnect is the connector nearer dest.
            if (dest.DistanceTo(firstEleConnect[1].Origin) < dest.DistanceTo(firstEleConnect[0].Origin))
            {
                firstEleConnect.Reverse();
            }

            // create connect pairs
            List<Connector> connectToFinalList = new List<Connector>();
            // Neighbour connectors go in first, and their count, taken next, marks where they end
            // in the list.
            if (connectOrig != null)
            {
                connectToFinalList.Add(connectOrig);
            }
            if (connectDest != null)
            {
                connectToFinalList.Add(connectDest);
            }

            // Indices below this count are neighbour connectors, matched by nearest distance.
            // Indices at or above it belong to the five new segments and are matched by the A
            // test.
            int countOfconnectToFinalListContainingActualItem = connectToFinalList.Count;
            // move ducts or tray according toward vec
            if (isCableTray)
            {
                // cabletray
                //   first
                (((CableTray)selEle).Location as LocationCurve).Curve = Line.CreateBound(orig, basicOrigin);
                // Connectors are read after the curve is set, so their origins sit at the new end
                // points that the pairing loop matches.
                connectList = RoutingHelpers.d(selEle, true);
                if (connectList != null)
                {
                    connectToFinalList.AddRange(connectList);
                }
                //   second
                (((CableTray)firstEle).Location as LocationCurve).Curve = Line.CreateBound(dest, guessOrigin);
                // selEle now runs from orig to basicOrigin and firstEle from dest to guessOrigin.
                // The next two copies form the legs, and fourthEle joins the leg ends as the
                // shifted middle segment.
                connectList = RoutingHelpers.d(firstEle, true);
                if (connectList != null)
                {
                    connectToFinalList.AddRange(connectList);
                }
                //   third
                (((CableTray)secondEle).Location as LocationCurve).Curve = Line.CreateBound(basicOrigin, vecFirstVertical);
                connectList = RoutingHelpers.d(secondEle, true);
                if (connectList != null)
                {
                    connectToFinalList.AddRange(connectList);
                }
                //   fourth
                (((CableTray)thirdEle).Location as LocationCurve).Curve = Line.CreateBound(guessOrigin, vecSecondVertical);
                connectList = RoutingHelpers.d(thirdEle, true);
                if (connectList != null)
                {
                    connectToFinalList.AddRange(connectList);
                }
                // vertical
                (((CableTray)fourthEle).Location as LocationCurve).Curve = Line.CreateBound(vecFirstVertical, vecSecondVertical);
                connectList = RoutingHelpers.d(fourthEle, true);
                if (connectList != null)
                {
                    connectToFinalList.AddRange(connectList);
                }
            }
            else
            {
                // conduit
                //   first
                (((Conduit)selEle).Location as LocationCurve).Curve = Line.CreateBound(orig, basicOrigin);
                // The layout matches the cable tray branch exactly; only the cast to Conduit
                // differs.
                connectList = RoutingHelpers.d(selEle, true);
                if (connectList != null)
                {
                    connectToFinalList.AddRange(connectList);
                }
                //   second
                (((Conduit)firstEle).Location as LocationCurve).Curve = Line.CreateBound(dest, guessOrigin);
                connectList = RoutingHelpers.d(firstEle, true);
                if (connectList != null)
                {
                    connectToFinalList.AddRange(connectList);
                }
                //   third
                (((Conduit)secondEle).Location as LocationCurve).Curve = Line.CreateBound(basicOrigin, vecFirstVertical);
                connectList = RoutingHelpers.d(secondEle, true);
                if (connectList != null)
                {
                    connectToFinalList.AddRange(connectList);
                }
                //   fourth
                (((Conduit)thirdEle).Location as LocationCurve).Curve = Line.CreateBound(guessOrigin, vecSecondVertical);
                connectList = RoutingHelpers.d(thirdEle, true);
                if (connectList != null)
                {
                    connectToFinalList.AddRange(connectList);
                }
                // vertical
                (((Conduit)fourthEle).Location as LocationCurve).Curve = Line.CreateBound(vecFirstVertical, vecSecondVertical);
                connectList = RoutingHelpers.d(fourthEle, true);
                if (connectList != null)
                {
                    connectToFinalList.AddRange(connectList);
                }
            }

            // connect elbows
            List<Connector> connectFinalList = new List<Connector>();

            // Each connector not yet used takes one free partner, and both are then marked used,
            // so no connector joins more than one pair.
            for (int i = 0; i < connectToFinalList.Count; i++)
            {
                if (!connectFinalList.Contains(connectToFinalList[i]))
                {
                    // find closest
                    Connector closestConn = null;
                    for (int j = 0; j < connectToFinalList.Count; j++)
                    {
                        if (i != j && !connectFinalList.Contains(connectToFinalList[j]))
                        {
                            // neighbour connectors take the nearest free connector, connectors of the new segments take a coincident one
                            if ((i < countOfconnectToFinalListContainingActualItem && (closestConn == null || (connectToFinalList[j].Origin.DistanceTo(connectToFinalList[i].Origin) < closestConn.Origin.DistanceTo(connectToFinalList[i].Origin)))) || ((i >= countOfconnectToFinalListContainingActualItem) && RoutingHelpers.A(connectToFinalList[i].Origin, connectToFinalList[j].Origin, RoutingHelpers.C(1))))
                            {
                                closestConn = connectToFinalList[j];
                            }
                        }
                    }

                    if (closestConn != null)
                    {
                        // connect
                        try
                        {
                            // If connecting or creating the elbow throws, the error is swallowed.
                            // The pair is still marked used, so neither connector is retried with
                            // another partner.
                            connectToFinalList[i].ConnectTo(closestConn);
                            d.Create.NewElbowFitting(connectToFinalList[i], closestConn);
                        }
                        catch
                        {
                        }

                        connectFinalList.Add(connectToFinalList[i]);
                        connectFinalList.Add(closestConn);
                    }
                }
            }

            // Committing keeps the shortened original, the four repositioned copies and whatever
            // elbows were created.
            with.Commit();
        }
    }
}
