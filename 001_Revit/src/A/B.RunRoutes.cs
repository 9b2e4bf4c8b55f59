/*
 * Builds a run of Revit elements between two picked elements and returns the created elements in
 * order from the start end. A first settles which end sits higher and takes a heading from the
 * direction list of the higher element. It then chooses a layout by routeMode: a diagonal two-bend
 * path (4), a single corner (1, 2), an offset jog with two turns (3), an arc of conduit segments
 * (5), or one direct call on both elements. Most layouts build a run out from each end and then
 * join the two runs with AppendJoined. RouteArc reads and saves its segment settings, adds
 * straight stubs where an end is not already a conduit, and then chains segments along a circle.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

using Autodesk.Revit.UI;

using asa;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    internal partial class B
    {
        /// <summary>
        /// Angle45, Angle90 and Angle135 are π/4, π/2 and 3π/4 radians, the fixed turns used when
        /// rotating headings.
        /// </summary>
        private const double Angle45 = 0.7853981633974483;
        private const double Angle90 = 1.5707963267948966;
        private const double Angle135 = 2.356194490192345;

        /// <summary>
        /// Returns null when nothing could be built, including when the higher element has no
        /// direction list. Each sub-run is created with label plus the auj.Mi() suffix. The direct
        /// fallbacks use the plain label instead.
        /// </summary>
        public static List<Element> A(Element startElement, Element endElement, XYZ startPoint, XYZ endPoint, double offset, int routeMode, string label, string typeName, string sizeName, Autodesk.Revit.DB.Level level, List<string> parameterValues, bool useDirections, Connector startConnector, Connector endConnector)
        {
            List<Element> elements = null;
            XYZ startOrigin = null;
            XYZ endOrigin = null;
            // A connector passed in, while still valid, gives the exact end point. Without one, a
            // point computed from the element is used instead.
            if (startConnector != null && startConnector.IsValidObject)
            {
                startOrigin = startConnector.Origin;
            }
            else
            {
                startOrigin = global::A.a.C(startElement, true, false);
            }
            if (endConnector != null && endConnector.IsValidObject)
            {
                endOrigin = endConnector.Origin;
            }
            else
            {
                endOrigin = global::A.a.C(endElement, true, false);
            }

            // When the start lies lower than the end by more than the a.C(100d) value, every
            // paired start and end value is swapped, including the elements, points, connectors
            // and origins. Later steps then treat the start as the upper end.
            if (startOrigin.Z < endOrigin.Z && Math.Abs(startOrigin.Z - endOrigin.Z) > global::A.a.C(100d))
            {
                Element swapElement = startElement;
                startElement = endElement;
                endElement = swapElement;
                XYZ swapPoint = null;
                if (startPoint != null)
                {
                    swapPoint = startPoint * 1;
                }
                startPoint = endPoint;
                endPoint = swapPoint;
                Connector swapConnector = startConnector;
                startConnector = endConnector;
                endConnector = swapConnector;
                swapPoint = startOrigin * 1;
                startOrigin = endOrigin;
                endOrigin = swapPoint;
            }

            bool startConnectorSearched = false;
            if (startOrigin.Z < endOrigin.Z && Math.Abs(startOrigin.Z - endOrigin.Z) > global::A.a.C(100d))
            {
                if ((startConnector == null || !startConnector.IsValidObject) && IsOtherThanRun(startElement))
                {
                    Connector nearest = NearestUpwardConnector(startElement, endOrigin);
                    if (nearest != null)
                    {
                        startConnector = nearest;
                        startOrigin = startConnector.Origin;
                    }
                    startConnectorSearched = true;
                }
            }
            // A lower end with no usable connector that is neither a Conduit nor a CableTray gets
            // its nearest upward-facing connector toward the start. Its origin then replaces the
            // end origin.
            if (!startConnectorSearched && endOrigin.Z < startOrigin.Z && Math.Abs(startOrigin.Z - endOrigin.Z) > global::A.a.C(100d))
            {
                if ((endConnector == null || !endConnector.IsValidObject) && IsOtherThanRun(endElement))
                {
                    Connector nearest = NearestUpwardConnector(endElement, startOrigin);
                    if (nearest != null)
                    {
                        endConnector = nearest;
                        endOrigin = endConnector.Origin;
                    }
                }
            }

            Element baseElement = startElement;
            // startIsHigher also holds when the extra test on the two heights with the a.C(50d)
            // value passes. Heights that count as level under that test therefore take the start
            // element's directions.
            bool startIsHigher = startOrigin.Z >= endOrigin.Z || global::A.a.A(startOrigin.Z, endOrigin.Z, global::A.a.C(50d));
            if (!startIsHigher)
            {
                baseElement = endElement;
            }
            // Each entry is read as [0] heading angle and [1] height, as the loop below shows. A
            // null list ends the method before any element is created.
            List<List<double>> directions = global::A.a.c(baseElement, true);
            if (directions == null)
            {
                return elements;
            }
            // Both origins are raised to the higher Z, so the heading below compares plan
            // positions only.
            double height = Math.Max(startOrigin.Z, endOrigin.Z);
            startOrigin = new XYZ(startOrigin.X, startOrigin.Y, height);
            endOrigin = new XYZ(endOrigin.X, endOrigin.Y, height);
            double heading = global::A.a.bdn(startOrigin, endOrigin);
            double angle = 0;

            // The heading is always measured from the base (higher) end toward the other end, to
            // match where the directions came from.
            double targetHeading = startIsHigher ? heading : global::A.a.bdn(endOrigin, startOrigin);
            double bestDifference = -1;
            foreach (List<double> direction in directions)
            {
                double difference = global::A.a.A(direction[0], targetHeading);
                // A bestDifference of -1 marks that no entry has been taken yet. On equal
                // differences the earlier entry is kept. With an empty list, angle stays 0 and
                // height stays the higher Z.
                if (bestDifference == -1 || difference < bestDifference)
                {
                    bestDifference = difference;
                    angle = direction[0];
                    height = direction[1];
                }
            }
            if (!startIsHigher)
            {
                // When the end element gave the direction, side picks which perpendicular of that
                // heading, taken 1 unit from endOrigin, lies nearer the start. The angle is then
                // turned by 45° or 90° toward that side and reversed by π. For example, with angle
                // 0, side 1 and mode 1 the result is π/4 + π = 5π/4.
                double side = 1;
                if (global::A.a.A(startOrigin, global::A.a.A(endOrigin, angle - Angle90, 1d)) < global::A.a.A(startOrigin, global::A.a.A(endOrigin, angle + Angle90, 1d)))
                {
                    side = -1;
                }
                if (routeMode == 1)
                {
                    angle = angle + Angle45 * side + Math.PI;
                }
                else if (routeMode == 2 || routeMode == 3)
                {
                    angle = angle + Angle90 * side + Math.PI;
                }
                else if (routeMode == 4)
                {
                    angle = angle + Angle45 * side + Math.PI;
                }
            }

            // Both origins now take the height read from the chosen direction entry.
            startOrigin = new XYZ(startOrigin.X, startOrigin.Y, height);
            endOrigin = new XYZ(endOrigin.X, endOrigin.Y, height);
            if (routeMode == 4)
            {
                // crossAngle is 90° when the Y span exceeds the X span. For example, start (0,0)
                // and end (3,10) give |dx| 3 < |dy| 10, so 90°. Otherwise it is 0.
                XYZ middle = global::A.a.B(startOrigin, endOrigin);
                double crossAngle = 0;
                if (Math.Abs(startOrigin.X - endOrigin.X) < Math.Abs(startOrigin.Y - endOrigin.Y))
                {
                    crossAngle = Angle90;
                }
                XYZ startBend = DiagonalCrossing(startOrigin, middle, crossAngle);
                XYZ endBend = DiagonalCrossing(endOrigin, middle, crossAngle);
                // The two bends are used only when each one lies nearer its own origin than the
                // midpoint does. Otherwise one direct call joins the two elements.
                if (startOrigin.DistanceTo(startBend) < startOrigin.DistanceTo(middle) && endOrigin.DistanceTo(endBend) < endOrigin.DistanceTo(middle))
                {
                    elements = global::A.a.A(typeName, sizeName, startElement, null, null, global::A.a.A(startBend), offset, false, level, null, null, label + auj.Mi(), parameterValues, null, null, true, startConnector, null);
                    if (elements != null)
                    {
                        // Only the first piece of the start run that has connectors is joined to
                        // the end run.
                        Element startPiece = FirstConnected(elements);
                        List<Element> endRun = global::A.a.A(typeName, sizeName, endElement, null, null, global::A.a.A(endBend), offset, false, level, null, null, label + auj.Mi(), parameterValues, null, null, true, endConnector, null);
                        AppendJoined(elements, startPiece, endRun, typeName, sizeName, offset, level, label, parameterValues);
                    }
                }
                else
                {
                    elements = global::A.a.A(typeName, sizeName, startElement, endElement, startPoint, endPoint, offset, useDirections, level, null, null, label, parameterValues, null, null, true, startConnector, endConnector);
                }
            }

            // Elements is still null here for every mode except 4, and also for mode 4 when its
            // first run failed.
            if (elements == null)
            {
                // The corner is built from startOrigin with a point 10 units out along angle, and
                // from endOrigin with a point 10 units out along angle + 90°. It is then placed at
                // the chosen height.
                XYZ corner = global::A.a.A(startOrigin, global::A.a.A(startOrigin, angle, 10d), endOrigin, global::A.a.A(endOrigin, angle + Angle90, 10d), false);
                corner = new XYZ(corner.X, corner.Y, height);
                double shortest = Math.Min(startOrigin.DistanceTo(corner), endOrigin.DistanceTo(corner));
                // Modes 1 and 2 use a corner only when both origins lie farther than the a.C(100d)
                // value from it. Mode 1 then swaps the square corner for its 135° or 45° form,
                // whichever lies nearer the start.
                if (shortest > global::A.a.C(100d) && routeMode <= 2)
                {
                    if (routeMode == 1)
                    {
                        XYZ wideCorner = global::A.a.A(startOrigin, global::A.a.A(startOrigin, angle, 10d), endOrigin, global::A.a.A(endOrigin, angle + Angle135, 10d), false);
                        XYZ narrowCorner = global::A.a.A(startOrigin, global::A.a.A(startOrigin, angle, 10d), endOrigin, global::A.a.A(endOrigin, angle + Angle45, 10d), false);
                        if (startOrigin.DistanceTo(wideCorner) < startOrigin.DistanceTo(narrowCorner))
                        {
                            corner = new XYZ(wideCorner.X, wideCorner.Y, corner.Z);
                        }
                        else
                        {
                            corner = new XYZ(narrowCorner.X, narrowCorner.Y, corner.Z);
                        }
                    }
                    // The start run goes to the corner. The end run is then drawn from the end
                    // element to the start run's connected piece, so the two meet without a
                    // separate bridge.
                    elements = global::A.a.A(typeName, sizeName, startElement, null, null, global::A.a.A(corner), offset, false, level, null, null, label + auj.Mi(), parameterValues, null, null, true, startConnector, null);
                    Element startPiece = FirstConnected(elements);
                    if (startPiece != null)
                    {
                        List<Element> endRun = global::A.a.A(typeName, sizeName, endElement, startPiece, null, null, offset, false, level, null, null, label + auj.Mi(), parameterValues, null, null, true, endConnector, null);
                        if (endRun != null)
                        {
                            // The end run is built outward from the end, so it is reversed to keep
                            // the list ordered from start to end.
                            endRun.Reverse();
                            elements.AddRange(endRun);
                        }
                    }
                }
                else if (shortest > global::A.a.C(200d) && routeMode == 3)
                {
                    XYZ startTurn = global::A.a.A(startOrigin, angle, startOrigin.DistanceTo(corner) - shortest * 0.5);
                    elements = global::A.a.A(typeName, sizeName, startElement, null, null, global::A.a.A(startTurn), offset, false, level, null, null, label + auj.Mi(), parameterValues, null, null, true, startConnector, null);
                    if (elements != null)
                    {
                        Element startPiece = FirstConnected(elements);
                        XYZ endTurn = global::A.a.A(endOrigin, global::A.a.bdn(endOrigin, corner), endOrigin.DistanceTo(corner) - shortest * 0.5);
                        List<Element> endRun = global::A.a.A(typeName, sizeName, endElement, null, null, global::A.a.A(endTurn), offset, false, level, null, null, label + auj.Mi(), parameterValues, null, null, true, endConnector, null);
                        AppendJoined(elements, startPiece, endRun, typeName, sizeName, offset, level, label, parameterValues);
                    }
                }
                else if (routeMode == 5)
                {
                    // An arc is attempted only when each end has a connector or is itself a
                    // conduit.
                    if ((startConnector != null || IsConduit(startElement)) && (endConnector != null || IsConduit(endElement)))
                    {
                        elements = RouteArc(startElement, endElement, offset, label, typeName, sizeName, level, parameterValues, startConnector, endConnector);
                    }
                }
                else
                {
                    // This covers any other mode, and modes 1 to 3 when the corner is too close.
                    // The call passes both elements, the original points and the useDirections
                    // flag.
                    elements = global::A.a.A(typeName, sizeName, startElement, endElement, startPoint, endPoint, offset, useDirections, level, null, null, label, parameterValues, null, null, true, startConnector, endConnector);
                }
            }
            return elements;
        }

        /// <summary>
        /// The exact runtime type is compared, so only elements whose type is exactly Conduit or
        /// CableTray are excluded. Null or invalid elements return false.
        /// </summary>
        private static bool IsOtherThanRun(Element element)
        {
            return element != null && element.IsValidObject && element.GetType() != typeof(Conduit) && element.GetType() != typeof(Autodesk.Revit.DB.Electrical.CableTray);
        }

        private static bool IsConduit(Element element)
        {
            return element != null && element.IsValidObject && element.GetType() == typeof(Conduit);
        }

        /// <summary>
        /// Only valid connectors whose local Z axis has a Z component above 0.99, so pointing
        /// nearly straight up, are considered. The one with the smallest a.A value against target
        /// wins. Returns null when none qualify.
        /// </summary>
        private static Connector NearestUpwardConnector(Element element, XYZ target)
        {
            List<Connector> connectors = global::A.a.d(element, true);
            Connector nearest = null;
            if (connectors != null)
            {
                foreach (Connector connector in connectors)
                {
                    if (!connector.IsValidObject || connector.CoordinateSystem.BasisZ.Z <= 0.99)
                    {
                        continue;
                    }
                    if (nearest == null || global::A.a.A(connector.Origin, target) < global::A.a.A(nearest.Origin, target))
                    {
                        nearest = connector;
                    }
                }
            }
            return nearest;
        }

        /// <summary>
        /// A single connector is returned as is. With more, only the first two are compared against
        /// target. A null or empty list gives null.
        /// </summary>
        private static Connector NearerConnector(List<Connector> connectors, XYZ target)
        {
            if (connectors != null && connectors.Count == 1)
            {
                return connectors[0];
            }
            if (connectors != null && connectors.Count > 1)
            {
                if (global::A.a.A(target, connectors[0].Origin) < global::A.a.A(target, connectors[1].Origin))
                {
                    return connectors[0];
                }
                return connectors[1];
            }
            return null;
        }

        /// <summary>
        /// Returns the first element that a.d reports as having at least one connector, or null for
        /// a null list or no such element.
        /// </summary>
        private static Element FirstConnected(List<Element> elements)
        {
            if (elements == null)
            {
                return null;
            }
            foreach (Element element in elements)
            {
                List<Connector> connectors = global::A.a.d(element, true);
                if (connectors != null && connectors.Count > 0)
                {
                    return element;
                }
            }
            return null;
        }

        private static XYZ DiagonalCrossing(XYZ origin, XYZ middle, double crossAngle)
        {
            // Two candidates pair the origin at 45° and at 135° with the middle at crossAngle. The
            // one nearer the middle is returned, and on a tie the 135° candidate is returned.
            XYZ first = global::A.a.A(origin, global::A.a.A(origin, Angle45, 10d), middle, global::A.a.A(middle, crossAngle, 10d), false, true);
            XYZ second = global::A.a.A(origin, global::A.a.A(origin, Angle135, 10d), middle, global::A.a.A(middle, crossAngle, 10d), false, true);
            if (middle.DistanceTo(first) < middle.DistanceTo(second))
            {
                return first;
            }
            return second;
        }

        /// <summary>
        /// The bridge is added only when both runs have a connected piece. The end run is still
        /// reversed and appended when the bridge fails. Reverse changes the caller's endRun list in
        /// place.
        /// </summary>
        private static void AppendJoined(List<Element> elements, Element startPiece, List<Element> endRun, string typeName, string sizeName, double offset, Autodesk.Revit.DB.Level level, string label, List<string> parameterValues)
        {
            Element endPiece = FirstConnected(endRun);
            if (startPiece != null && endPiece != null)
            {
                List<Element> bridge = global::A.a.A(typeName, sizeName, startPiece, endPiece, null, null, offset, false, level, null, null, label + auj.Mi(), parameterValues, null, null, true, null, null);
                if (bridge != null)
                {
                    elements.AddRange(bridge);
                }
            }
            if (endRun != null)
            {
                endRun.Reverse();
                elements.AddRange(endRun);
            }
        }

        private static List<Element> RouteArc(Element startElement, Element endElement, double offset, string label, string typeName, string sizeName, Autodesk.Revit.DB.Level level, List<string> parameterValues, Connector startConnector, Connector endConnector)
        {
            List<Element> elements = null;
            ConduitType conduitType = global::A.a.l(typeName);
            // A conduit type that uses fittings is refused with a message before any setting is
            // read or any element is created.
            if (conduitType != null && conduitType.IsWithFitting)
            {
                TaskDialog.Show(auj.iz(), auj.lW());
                return null;
            }

            List<string> settings = global::A.a.g(auj.afN());
            int segmentCount = 10;
            int pickMode = 0;
            if (settings != null && settings.Count > 0)
            {
                // The stored values are the segment count and the pick mode. Values out of range
                // fall back to 10 segments and mode 0, the limits being 3 to 200 and 0 to 1.
                segmentCount = global::A.a.j(settings[0]);
            }
            if (settings != null && settings.Count > 1)
            {
                pickMode = global::A.a.j(settings[1]);
            }
            if (segmentCount < 3 || segmentCount > 200)
            {
                segmentCount = 10;
            }
            if (pickMode < 0 || pickMode > 1)
            {
                pickMode = 0;
            }
            string segmentText = segmentCount.ToString();
            string pickText = pickMode.ToString();
            settings = global::A.a.A(auj.afn(), new List<string>()
            {
                auj.afO(),
                auj.afo()
            }, new List<string>()
            {
                segmentText,
                pickText
            }, new List<int>()
            {
                5,
                5
            }, new List<string>()
            {
                auj.Dy(),
                auj.F()
            });
            // A dialog answer replaces the segment count only when it parses above 1, and it is
            // then clamped again to 3 to 200. The chosen values are saved under the same key they
            // were read from.
            if (settings != null && settings.Count > 1 && global::A.a.j(settings[0]) > 1)
            {
                segmentCount = global::A.a.j(settings[0]);
            }
            if (settings != null && settings.Count > 1)
            {
                pickMode = global::A.a.j(settings[1]);
            }
            if (segmentCount < 3 || segmentCount > 200)
            {
                segmentCount = 10;
            }
            global::A.a.b(auj.afN(), new List<string>()
            {
                segmentCount.ToString(),
                pickMode.ToString()
            });

            Element startConduit = null;
            Element endConduit = null;
            Connector startEnd = startConnector;
            Connector endEnd = endConnector;
            XYZ startReference = null;
            if (startEnd != null)
            {
                startReference = startEnd.Origin;
            }
            else
            {
                startReference = global::A.a.C(startElement, true, false);
            }
            XYZ endReference = null;
            if (endEnd != null)
            {
                endReference = endEnd.Origin;
            }
            else
            {
                endReference = global::A.a.C(endElement, true, false);
            }
            // A conduit end with no connector given takes the connector nearer to the other end's
            // reference point.
            if (IsConduit(startElement))
            {
                startConduit = startElement;
                if (startEnd == null)
                {
                    startEnd = NearerConnector(global::A.a.d(startElement, true), endReference);
                }
            }
            if (IsConduit(endElement))
            {
                endConduit = endElement;
                if (endEnd == null)
                {
                    endEnd = NearerConnector(global::A.a.d(endElement, true), startReference);
                }
            }

            XYZ arcPoint = null;
            XYZ arcCenter = null;
            XYZ startPoint = startEnd?.Origin;
            XYZ endPoint = endEnd?.Origin;
            // Mode 1 lets the user pick a point on the arc once both ends have a connector.
            // Otherwise the point is found from where the two connector directions cross, pushed
            // past the chord midpoint.
            if (pickMode == 1 && startEnd != null && endEnd != null)
            {
                arcPoint = global::A.a.A(null, auj.afP(), null, auj.afP(), null);
            }
            else if (startEnd != null && endEnd != null)
            {
                XYZ crossing = global::A.a.A(startPoint, global::A.a.A(startPoint, global::A.a.bdn(XYZ.Zero, startEnd.CoordinateSystem.BasisZ), 1d), endPoint, global::A.a.A(endPoint, global::A.a.bdn(XYZ.Zero, endEnd.CoordinateSystem.BasisZ), 1d), false, false);
                if (crossing != null)
                {
                    // difference measures how unevenly the crossing sits between the two ends. It
                    // lengthens both pushes, and the 0.7 factor sets how far back toward the
                    // midpoint the arc point lands.
                    double difference = Math.Abs(global::A.a.A(crossing, startPoint) - global::A.a.A(crossing, endPoint));
                    crossing = global::A.a.A(crossing, global::A.a.bdn(crossing, global::A.a.B(startPoint, endPoint)), (global::A.a.A(crossing, global::A.a.B(startPoint, endPoint)) * 2) + difference);
                    arcPoint = global::A.a.A(crossing, global::A.a.bdn(crossing, global::A.a.B(startPoint, endPoint)), Math.Min(global::A.a.A(crossing, startPoint), global::A.a.A(crossing, endPoint)) + difference * 0.7);
                }
            }
            if (arcPoint != null)
            {
                // The arc center comes from the start connector origin, the arc point and the end
                // connector origin.
                arcCenter = global::A.a.A(startPoint, arcPoint, endPoint);
            }

            // Both connectors must exist, be valid and face nearly horizontally, with |BasisZ.Z|
            // below 0.1. Otherwise the arc is abandoned with a message.
            if (arcCenter == null || startEnd == null || !startEnd.IsValidObject || Math.Abs(startEnd.CoordinateSystem.BasisZ.Z) >= 0.1 || endEnd == null || !endEnd.IsValidObject || Math.Abs(endEnd.CoordinateSystem.BasisZ.Z) >= 0.1)
            {
                TaskDialog.Show(auj.ja(), auj.afp());
                return elements;
            }

            // Stub length is 50 or three times the a.J value of the size, whichever is larger. For
            // example, an a.J value of 20 gives 60. It is passed through a.C before use.
            double stubLength = 50;
            if (stubLength < global::A.a.J(sizeName) * 3)
            {
                stubLength = global::A.a.J(sizeName) * 3;
            }
            stubLength = global::A.a.C(stubLength);
            for (int side = 0; side < 2; side++)
            {
                // An end that is already a conduit needs no stub. Its element serves directly as
                // the arc's end piece.
                if ((side == 0 && startConduit != null) || (side == 1 && endConduit != null))
                {
                    continue;
                }
                Connector connector = startEnd;
                if (side == 1)
                {
                    connector = endEnd;
                }
                XYZ stubEnd = global::A.a.A(connector.Origin, global::A.a.bdn(XYZ.Zero, connector.CoordinateSystem.BasisZ), stubLength);
                List<Element> stub = global::A.a.A(typeName, sizeName, connector.Owner, null, null, global::A.a.A(stubEnd), offset, false, level, null, null, label + auj.Mi(), parameterValues, null, null, true, connector, null);
                // A side whose stub did not come back as exactly one element is skipped. That
                // side's conduit stays null, and the method then returns after the loop.
                if (stub == null || stub.Count != 1)
                {
                    continue;
                }
                CableTrayConduitBase created = stub[0] as CableTrayConduitBase;
                // A stub whose conduit uses fittings is deleted in its own transaction and the arc
                // is refused with null. The deletion's exception is swallowed so the commit still
                // runs.
                if (created != null && created.IsWithFitting())
                {
                    TaskDialog.Show(auj.iz(), auj.lW());
                    Document document = V.Doc.Document;
                    using (Autodesk.Revit.DB.Transaction transaction1 = new Autodesk.Revit.DB.Transaction(document))
                    {
                        transaction1.Start(auj.KD());
                        try
                        {
                            document.Delete(stub[0].Id);
                        }
                        catch
                        {
                        }
                        transaction1.Commit();
                    }
                    return null;
                }
                if (elements == null)
                {
                    elements = new List<Element>();
                }
                elements.Add(stub[0]);
                // Each stub counts as one segment, so the arc gets fewer chained pieces.
                segmentCount--;
                if (side == 0)
                {
                    startConduit = stub[0];
                }
                else
                {
                    endConduit = stub[0];
                }
            }

            if (startConduit == null || !startConduit.IsValidObject || endConduit == null || !endConduit.IsValidObject)
            {
                return elements;
            }
            // Connectors are taken again from the two conduits. Where more than one is returned,
            // the one nearer the other conduit is used.
            startEnd = null;
            endEnd = null;
            List<Connector> startConnectors = global::A.a.d(startConduit, true);
            List<Connector> endConnectors = global::A.a.d(endConduit, true);
            if (startConnectors != null && startConnectors.Count == 1)
            {
                startEnd = startConnectors[0];
            }
            else if (endConnectors != null && endConnectors.Count > 0)
            {
                startEnd = NearerConnector(startConnectors, endConnectors[0].Origin);
            }
            if (endConnectors != null && endConnectors.Count == 1)
            {
                endEnd = endConnectors[0];
            }
            else if (startEnd != null)
            {
                endEnd = NearerConnector(endConnectors, startEnd.Origin);
            }
            if (startEnd == null || endEnd == null)
            {
                TaskDialog.Show(auj.ja(), auj.afp());
                return elements;
            }

            // The center is recomputed from the actual connector origins, since the stubs moved
            // the ends. Sweep is the sum of the angles from each end to the arc point about that
            // center.
            arcCenter = global::A.a.A(startEnd.Origin, arcPoint, endEnd.Origin);
            double sweep = global::A.a.A(startEnd.Origin, arcCenter, arcPoint, auj.vg()) + global::A.a.A(endEnd.Origin, arcCenter, arcPoint, auj.vg());
            double radius = global::A.a.A(arcCenter, startEnd.Origin);
            double startAngle = global::A.a.bdn(arcCenter, startEnd.Origin);
            Connector current = startEnd;
            double turn = 1;
            // turn sets the direction of travel round the circle. It is the sign whose first step
            // lands nearer the arc point. For example, with 8 segments left and a sweep of π/2,
            // each step is π/16.
            if (global::A.a.A(global::A.a.A(arcCenter, startAngle - sweep / segmentCount, radius), arcPoint) < global::A.a.A(global::A.a.A(arcCenter, startAngle + sweep / segmentCount, radius), arcPoint))
            {
                turn = -1;
            }
            for (int segment = 1; segment <= segmentCount; segment++)
            {
                if (current == null)
                {
                    break;
                }
                XYZ segmentEnd = global::A.a.A(arcCenter, startAngle + sweep / segmentCount * segment * turn, radius);
                List<Element> created = null;
                // The last segment links directly to the end connector, so the chain closes on the
                // real end and not on a computed point.
                if (segment == segmentCount)
                {
                    created = global::A.a.A(typeName, sizeName, current.Owner, endEnd.Owner, null, null, offset, false, level, null, null, label + auj.Mi(), parameterValues, null, null, true, current, endEnd);
                }
                else
                {
                    created = global::A.a.A(typeName, sizeName, current.Owner, null, null, global::A.a.A(segmentEnd), offset, false, level, null, null, label + auj.Mi(), parameterValues, null, null, true, current, null);
                }
                Connector farthest = null;
                if (created != null)
                {
                    foreach (Element element in created)
                    {
                        if (elements == null)
                        {
                            elements = new List<Element>();
                        }
                        elements.Add(element);
                        List<Connector> connectors = global::A.a.d(element, true);
                        if (connectors == null)
                        {
                            continue;
                        }
                        foreach (Connector connector in connectors)
                        {
                            // The next segment continues from the created connector farthest from
                            // the current one, which is the open far end. A null result stops the
                            // chain early.
                            if (farthest == null || global::A.a.A(connector.Origin, current.Origin) > global::A.a.A(farthest.Origin, current.Origin))
                            {
                                farthest = connector;
                            }
                        }
                    }
                }
                current = farthest;
            }
            return elements;
        }
    }
}
