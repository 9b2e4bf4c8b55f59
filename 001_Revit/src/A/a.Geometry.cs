/*
 * Geometry helpers for Revit elements that turn connectors, location points and bounding boxes
 * into representative points, Z ranges and boxes. GetCenterPoint, GetCenterPoint1 and
 * GetIntersectionPoint fall back on GetPoints or GetFirstPoint, and GetPoints in turn falls back
 * from connectors to the location point, so a null result means none of these sources gave a
 * point. Plan centres come from GetLinearRegressionCenterPoint or GetPointsCenter after points
 * that IsEqualPoint matches within 1 mm are merged. GetZ produces [low, high] pairs in the form
 * IsOverLap compares, and the ExtensionBox and BoxPoint overloads reshape boxes and point pairs.
 * The class also declares three native entry points, two of them from user32.dll.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.IFC;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Mail;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Autodesk.Revit;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI.Events;
using System.Net.Security;
using System.Windows;
using SystemTimer = System.Timers.Timer;

namespace A
{
    partial class a
    {
        /// <summary>
        /// Win32 call that sets the title text of the window behind hWnd.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int SetWindowText(IntPtr hWnd, string text);

        /// <summary>
        /// Win32 call that finds a child window of hwndParent by class name and/or window title,
        /// starting after hwndChildAfter.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// Native entry point loaded by relative path with stdcall; it takes a function code and
        /// three byte buffers, each with its length, and writes into result by reference.
        /// </summary>
        [DllImport(@"..\..\ARX\NK_PICAPI64.DLL", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "NeoKeyCall")]
        public static extern int NeoKeyCall(int function, byte[] data1, int length1, byte[] data2, int length2, byte[] data3, int length3, ref asi result);

        /// <summary>
        /// Returns the connector origin raised by limitH. Returns null when the connector is null
        /// or reading its origin throws.
        /// </summary>
        public static XYZ GetOffsetPoint(double limitH, Connector connector)
        {
            if (connector == null) return null;
            try
            {
                XYZ origin = connector.Origin;
                return origin + new XYZ(0, 0, limitH);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the raw Z sum rather than the average; see the two-argument overload.
        /// </summary>
        public static XYZ GetLinearRegressionCenterPoint(List<XYZ> VertexList)
        {
            return GetLinearRegressionCenterPoint(VertexList, false);
        }

        /// <summary>
        /// Works out a plan centre from the points after merging points that IsEqualPoint matches
        /// within 1 mm; the kept copies are flattened to Z = 0. When equal is true the returned Z
        /// is the mean Z of all input points, duplicates included; otherwise it is SumZ as
        /// accumulated.
        /// </summary>
        public static XYZ GetLinearRegressionCenterPoint(List<XYZ> VertexList, bool equal)
        {
            List<XYZ> tmpPointList = new List<XYZ>();//去除Z坐标X,Y一样的点
            double SumZ = 0;
            int countnum = 0;
            foreach (XYZ point in VertexList)
            {
                bool isPass = false;
                foreach(XYZ item in tmpPointList)
                {
                    if(IsEqualPoint(item, point, MM2Feet(1), true))
                    {
                        isPass = true;
                        break;
                    }
                }
                if (!isPass) tmpPointList.Add(new XYZ(point.X, point.Y, 0));
                // Z is summed and counted for every input point, including the ones merged away
                // above.
                SumZ += point.Z;
                countnum++;
            }
            if (equal && countnum > 0) SumZ /= countnum;
            // One or two distinct points have no polygon area, so the single point or the midpoint
            // is returned instead.
            if (tmpPointList.Count == 1 || tmpPointList.Count == 2)
            {
                XYZ p = tmpPointList[0];
                if (tmpPointList.Count == 2) p = MidPoint(tmpPointList[0], tmpPointList[1]);
                if (equal && countnum > 0)
                {
                    return new XYZ(p.X, p.Y, SumZ);
                }
                else
                {
                    return p;
                }
            }
            // Shoelace formula over the points in list order. For the square
            // (0,0),(1,0),(1,1),(0,1) the crosses are 0,1,1,0, so area = 1, cx = cy = 3, and the
            // centre is (3/6, 3/6) = (0.5, 0.5).
            double area = 0;
            double cx = 0, cy = 0;
            for (int i = 0; i < tmpPointList.Count; i++)
            {
                XYZ p1 = tmpPointList[i];
                XYZ p2 = tmpPointList[(i + 1) % tmpPointList.Count];
                double cross = (p1.X * p2.Y) - (p2.X * p1.Y);
                cx += ((p1.X + p2.X) * cross);
                cy += ((p1.Y + p2.Y) * cross);
                area += cross;
            }
            // An empty list or collinear points leave area at 0, so the divisions below give
            // non-finite coordinates.
            area *= 0.5;
            double x = cx / (6 * area);
            double y = cy / (6 * area);
            return new XYZ(x, y, SumZ);
        }

        /// <summary>
        /// Plain mean of the distinct points, merged within 1 mm and flattened to Z = 0 as in
        /// GetLinearRegressionCenterPoint. Returns null for a null or empty list. Example:
        /// (0,0),(2,0),(0,2) gives (2/3, 2/3, 0).
        /// </summary>
        public static XYZ GetPointsCenter(List<XYZ> points)
        {
            if (points == null || points.Count == 0)
                return null;
            List<XYZ> tmpPointList = new List<XYZ>();
            foreach (XYZ p in points)
            {
                bool isPass = false;
                foreach (XYZ item in tmpPointList)
                {
                    if (IsEqualPoint(item, p, MM2Feet(1), true)) { isPass = true; break; }
                }
                if (!isPass) tmpPointList.Add(new XYZ(p.X, p.Y, 0));
            }

            if (tmpPointList.Count == 1)
                return tmpPointList[0];
            if (tmpPointList.Count == 2)
                return MidPoint(tmpPointList[0], tmpPointList[1]);

            // zSum stays 0 because every kept point was flattened, so the mean has Z = 0.
            double xSum = 0, ySum = 0, zSum = 0, n = 0;
            foreach(XYZ p in tmpPointList)
            {
                xSum += p.X; ySum += p.Y; zSum += p.Z;
                n++;
            }
            return new XYZ(xSum / n, ySum / n, zSum / n);
        }

        /// <summary>
        /// Builds a centre point from the item's connectors when includehide is true; otherwise it
        /// goes straight to GetFirstPoint. With more than two connectors, it groups them by
        /// direction and intersects the axes of two groups to find a junction point such as the
        /// centre of a tee.
        /// </summary>
        public static XYZ GetCenterPoint(Element item, bool includehide, bool includecurve)
        {
            if (includehide)
            {
                if (item == null || !item.IsValidObject) return null;
                List<Connector> ConnectorSet = GetConnectors(item, includecurve);
                // If asking with includecurve finds no connectors, retry without it.
                if (includecurve)
                {
                    if(ConnectorSet == null || ConnectorSet.Count == 0)
                    {
                        ConnectorSet = GetConnectors(item, false);
                    }
                }
                // The Count > 1 branch below is only reached with three or more connectors.
                if (ConnectorSet != null && ConnectorSet.Count == 1)
                {
                    return ConnectorSet[0].Origin;
                }
                else if (ConnectorSet != null && ConnectorSet.Count == 2)
                {
                    return MidPoint(ConnectorSet[0].Origin, ConnectorSet[1].Origin);

                }
                else if (ConnectorSet != null && ConnectorSet.Count > 1)
                {
                    // oDPointList maps a whole-degree direction to the distinct plan locations
                    // with that direction; oDConnectorList maps each location key to the
                    // connectors found there.
                    Dictionary<int, List<string>> oDPointList = new Dictionary<int, List<string>>();
                    Dictionary<string, List<Connector>> oDConnectorList = new Dictionary<string, List<Connector>>();
                    List<XYZ> pointList = new List<XYZ>();
                    // The grouping always uses the set fetched with false when there is one, and
                    // falls back to true only when that set is empty.
                    if (includecurve)
                    {
                        ConnectorSet = GetConnectors(item, false);
                    }
                    if (ConnectorSet == null || ConnectorSet.Count == 0)
                    {
                        ConnectorSet = GetConnectors(item, true);
                    }
                    foreach (Connector connector in ConnectorSet)
                    {
                        // Connectors whose BasisZ matches the zero vector within 0.001 have no
                        // usable direction; their points are kept apart for the centroid fallback.
                        if (IsEqualPoint(new XYZ(0, 0, 0), connector.CoordinateSystem.BasisZ, 0.001, true))
                        {
                            pointList.Add(GetPoint(connector));
                        }
                        else
                        {
                            // Direction rounded to whole degrees through Math2Dec; 360 is folded
                            // to 0 below.
                            int angle = Convert.ToInt32(Math2Dec(
                            AngleTo(XYZ.Zero, connector.CoordinateSystem.BasisZ) * 180 / Math.PI
                            , 0, true));
                            if (angle == 360)
                            {
                                angle = 0;
                            }
                            // Opposite directions share one key. If AngleTo gives 0 and 180 for
                            // two ends of a straight run, the 180 connector finds key 0 (180 -
                            // 180) and joins it, while a 90 branch gets its own key.
                            if(!oDPointList.ContainsKey(angle) && oDPointList.ContainsKey(angle + 180))
                            {
                                angle = angle + 180;
                            }
                            else if (!oDPointList.ContainsKey(angle) && oDPointList.ContainsKey(angle - 180))
                            {
                                angle = angle - 180;
                            }
                            // Location key "X#Y" in whole millimetres, so connectors within
                            // rounding of each other share a key.
                            string x = Math2Dec(Feet2MM(connector.Origin.X), 0, true) + "#" + Math2Dec(Feet2MM(connector.Origin.Y), 0, true);
                            if (!oDPointList.ContainsKey(angle))
                            {
                                oDPointList.Add(angle, new List<string>() { x });
                            }
                            else if(!oDPointList[angle].Contains(x))
                            {
                                // The list is replaced with an extended copy rather than changed
                                // in place.
                                List<string> tList = new List<string>(oDPointList[angle]);
                                tList.Add(x);
                                oDPointList.Remove(angle);
                                oDPointList.Add(angle, tList);
                            }
                            if (!oDConnectorList.ContainsKey(x))
                            {
                                oDConnectorList.Add(x, new List<Connector>() { connector }); 
                            }
                            else
                            {
                                List<Connector> tList = new List<Connector>(oDConnectorList[x]);
                                tList.Add(connector);
                                oDConnectorList.Remove(x);
                                oDConnectorList.Add(x, tList);
                            }
                        }
                    }
                    // p1 and p2 become the two extreme points, after SortPoints, of the first
                    // direction group.
                    XYZ p1 = null;
                    XYZ p2 = null;
                    double angle0 = 0;
                    if (oDPointList.Count > 0)
                    {
                        // angle0 is the direction of the first connector at the first location in
                        // the first group.
                        angle0 = AngleTo(XYZ.Zero, oDConnectorList[oDPointList.ElementAt(0).Value[0]][0].CoordinateSystem.BasisZ);
                        List<XYZ> pl0 = new List<XYZ>();
                        foreach (string a in oDPointList.ElementAt(0).Value) pl0.Add(GetPoint(a, false));
                        pl0 = SortPoints(pl0);
                        p1 = pl0[0];
                        p2 = pl0[pl0.Count - 1];
                    }
                    if(oDPointList.Count > 1)
                    {
                        // Chooses, from the second group on, the group whose key differs most from
                        // angle0 as the crossing axis.
                        int index = 1;
                        for (int x = 2; x < oDPointList.Count; x++)
                        {
                            if (Math.Abs(oDPointList.ElementAt(x).Key - angle0) > Math.Abs(oDPointList.ElementAt(index).Key - angle0))
                                index = x;
                        }
                        XYZ p3 = null;
                        XYZ p4 = null;
                        double angle1 = AngleTo(XYZ.Zero, oDConnectorList[oDPointList.ElementAt(index).Value[0]][0].CoordinateSystem.BasisZ);
                        List<XYZ> pl1 = new List<XYZ>();
                        foreach (string a in oDPointList.ElementAt(index).Value) pl1.Add(GetPoint(a, false));
                        pl1 = SortPoints(pl1);
                        p3 = pl1[0];
                        p4 = pl1[pl1.Count - 1];

                        // z0 and z1 track the lowest and highest connector Z over both chosen
                        // groups; the result takes their middle.
                        double z0 = 0;
                        double z1 = 0;
                        bool isInit = false;
                        for(int x = 0;x < 2;x++)
                        {
                            int j = 0;
                            if (x == 1) j = index;
                            foreach(string a in oDPointList.ElementAt(j).Value)
                            {
                                if (oDConnectorList.ContainsKey(a))
                                {
                                    foreach(Connector t in oDConnectorList[a])
                                    {
                                        double t0 = GetPoint(t).Z;
                                        if(!isInit)
                                        {
                                            z0 = t0;
                                            z1 = t0;
                                        }
                                        else
                                        {
                                            z0 = Math.Min(z0, t0);
                                            z1 = Math.Max(z1, t0);
                                        }
                                        isInit = true;
                                    }
                                }
                            }
                        }
                        // p2 keeps the first group's midpoint as the fallback if the axes do not
                        // intersect.
                        p1 = MidPoint(p1, p2);
                        p2 = p1;
                        p3 = MidPoint(p3, p4);
                        // Each axis is a line through a group midpoint, extended 10 units along
                        // that group's direction.
                        p1 = Line2LineIntersect(p1, Offset(p1, angle0, 10), p3, Offset(p3, angle1, 10), false);
                        if (p1 == null) p1 = p2;
                        // The key strings hold millimetre values, so X and Y go back through
                        // MM2Feet while Z is already in feet.
                        return new XYZ(MM2Feet(p1.X), MM2Feet(p1.Y), (z0 + z1) / 2);
                    }
                    // With a single direction group, the result is the midpoint of its extreme
                    // points at the middle of the Z range.
                    if (oDPointList.Count > 0)
                    {
                        double z0 = 0;
                        double z1 = 0;
                        bool isInit = false;
                        foreach (string a in oDPointList.ElementAt(0).Value)
                        {
                            if (oDConnectorList.ContainsKey(a))
                            {
                                foreach (Connector t in oDConnectorList[a])
                                {
                                    double t0 = GetPoint(t).Z;
                                    if (!isInit)
                                    {
                                        z0 = t0;
                                        z1 = t0;
                                    }
                                    else
                                    {
                                        z0 = Math.Min(z0, t0);
                                        z1 = Math.Max(z1, t0);
                                    }
                                    isInit = true;
                                }
                            }
                        }
                        p1 = MidPoint(p1, p2);
                        return new XYZ(MM2Feet(p1.X), MM2Feet(p1.Y), (z0 + z1) / 2);
                    }
                    // Only directionless connectors were found: use their polygon centroid, with
                    // the raw Z sum because equal is false.
                    if(pointList.Count > 0) return GetLinearRegressionCenterPoint(pointList);
                    return GetFirstPoint(item);
                }
            }
            // Reached when includehide is false or fewer than one connector was found.
            return GetFirstPoint(item);
        }

        public static XYZ GetFirstPoint(Element item)
        {
            return GetFirstPoint(item, true);
        }

        /// <summary>
        /// First point from GetPoints, or null when it yields none.
        /// </summary>
        public static XYZ GetFirstPoint(Element item, bool includecurve)
        {
            List<XYZ> points = GetPoints(item, includecurve);
            if (points != null && points.Count > 0)
            {
                return points[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// includehide is passed on, but GetCenterPoint1 does not read it.
        /// </summary>
        public static XYZ GetCenterPoint(Element item, View view, bool includehide)
        {
            return GetCenterPoint1(item, view, includehide, false);
        }

        /// <summary>
        /// Picks a point on the item's view bounding box in plan. For openings, and for items whose
        /// category is neither electrical equipment nor lighting fixtures, it uses the edge
        /// midpoint farthest from the item's first point. Otherwise it uses the first point from
        /// GetPoints.
        /// </summary>
        public static XYZ GetCenterPoint1(Element item, View view, bool includehide, bool isopening)
        {
            if (item == null || !item.IsValidObject) return null;
            View view1 = view;
            // With no valid view given, the ActiveView reached through V.Doc.Document is used.
            if (view1 == null || !view1.IsValidObject) view1 = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Document.ActiveView;
            if (view1 != null && view1.IsValidObject)
            {
                // A null category skips the box logic unless isopening is set.
                if(isopening || (item.Category != null && item.Category.Id.Value != (int)BuiltInCategory.OST_ElectricalEquipment && item.Category.Id.Value != (int)BuiltInCategory.OST_LightingFixtures))
                {
                    BoundingBoxXYZ bBox = item.get_BoundingBox(view1);
                    if (bBox != null)
                    {
                        XYZ point = GetFirstPoint(item);
                        // For openings, a first point outside the box in plan makes the box centre
                        // the answer instead.
                        bool passZ = isopening && point != null && (point.X < bBox.Min.X || point.X > bBox.Max.X || point.Y < bBox.Min.Y || point.Y > bBox.Max.Y);
                        if (point != null && !passZ)
                        {
                            // The four edge midpoints of the box rectangle. Example with box Z at
                            // 0: box (0,0)-(4,2) and point (1,0.1) give distances 1.005, 3.13,
                            // 2.15 and 1.35, so (4,1) is picked.
                            int index = 0;
                            XYZ p1 = bBox.Min;
                            XYZ p2 = new XYZ(bBox.Max.X, bBox.Min.Y, 0);
                            XYZ p3 = bBox.Max;
                            XYZ p4 = new XYZ(bBox.Min.X, bBox.Max.Y, 0);
                            List<XYZ> ptList = new List<XYZ>() {
                            MidPoint(p1, p2),
                            MidPoint(p2, p3),
                            MidPoint(p3, p4),
                            MidPoint(p4, p1)
                            };
                            for (int x = 0; x < ptList.Count; x++)
                            {
                                if (GetDistance(point, ptList[x]) > GetDistance(point, ptList[index]))
                                    index = x;
                            }
                            return ptList[index];
                        }
                        else
                        {
                            return MidPoint(bBox.Min, bBox.Max);
                        }
                    }
                }
            }
            // Fallback when no view, no box, or an excluded category applies.
            List<XYZ> points = GetPoints(item);
            if (points != null && points.Count > 0)
            {
                return points[0];
            }
            else
            {
                return null;
            }
        }

        public static List<XYZ> GetPoints(Element pipe)
        {
            return GetPoints(pipe, true);
        }

        /// <summary>
        /// Returns the element's representative points, or null instead of an empty list. Conduits
        /// and cable trays (exact type match) give their connector origins. Other elements give one
        /// point built from location and connectors, and includehide decides whether connectors are
        /// read at all.
        /// </summary>
        public static List<XYZ> GetPoints(Element pipe, bool includehide)
        {
            List<XYZ> points = new List<XYZ>();
            if(pipe == null) return null;
            if (pipe.GetType() == typeof(Conduit) || pipe.GetType() == typeof(CableTray))
            {
                List<Connector> ConnectorSet = GetConnectors(pipe, true);
                if (ConnectorSet != null)
                {
                    foreach (Connector item in ConnectorSet)
                    {
                        if (item != null && item.IsValidObject)
                        {
                            // The first valid connector is appended; later unconnected ones are
                            // inserted at the front. Connectors [connected A, open B] therefore
                            // give [B, A].
                            if(item.IsConnected || points.Count == 0)
                                points.Add(item.Origin);
                            else
                                points.Insert(0, item.Origin);
                        }
                    }
                }
            }
            else
            {
                XYZ tempxyz = null;
                Location plocation = pipe.Location;
                if (plocation != null)
                {
                    tempxyz = GetLocationPoint(plocation);
                }
                List<Connector> conns = null;
                if (includehide)
                {
                    conns = GetConnectors(pipe, false);
                }
                // With both a location point and connectors, keep the location's X and Y and take
                // Z as the mean of the valid connector origins.
                if (conns != null && conns.Count > 0 && tempxyz != null)
                {
                    double dz = 0;
                    int dcount = 0;
                    foreach (Connector item in conns)
                    {
                        if (item.IsValidObject)
                        {
                            dz += item.Origin.Z;
                            dcount++;
                        }
                    }
                    if (dcount > 0)
                    {
                        points.Add(new XYZ(tempxyz.X, tempxyz.Y, dz / dcount));
                    }
                }
                else if (conns != null && conns.Count > 0)
                {
                    List<XYZ> tempCPoints = new List<XYZ>();
                    foreach (Connector item in conns)
                    {
                        if (item.IsValidObject)
                        {
                            tempCPoints.Add(item.Origin);
                        }
                    }
                    // Without a location point, one connector gives its origin, two give their
                    // midpoint, and more give the polygon centroid at their mean Z.
                    if (tempCPoints.Count == 1) points.Add(tempCPoints[0]);
                    else if (tempCPoints.Count == 2) points.Add(MidPoint(tempCPoints[0], tempCPoints[1]));
                    else if (tempCPoints.Count > 2) points.Add(GetLinearRegressionCenterPoint(tempCPoints, true));
                }
                // Also reached when no connector was valid; the location Z is raised by
                // GetLevelHeight.
                if (tempxyz != null && points.Count == 0)
                {
                    points.Add(new XYZ(tempxyz.X, tempxyz.Y, tempxyz.Z + GetLevelHeight(pipe.Id, false, 0, true, false)));
                }
            }
            if (points.Count > 0)
            {
                return points;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Tests whether the ranges [a[0], a[1]] and [b[0], b[1]] overlap, assuming each pair is
        /// low then high. Ends are inclusive, so [0,1] and [1,2] overlap. Only the first two values
        /// are read, and null or shorter lists give false.
        /// </summary>
        public static bool IsOverLap(List<double> a, List<double> b)
        {
            if (a == null || a.Count < 2 || b == null || b.Count < 2) return false;
            if ((a[0] <= b[1] && a[0] >= b[0]) || (a[1] <= b[1] && a[1] >= b[0]) || (b[0] <= a[1] && b[0] >= a[0]) || (b[1] <= a[1] && b[1] >= a[0]))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns [lowest, highest] Z of the element's valid connectors in the form IsOverLap
        /// expects. Without connectors it returns [point.Z, point.Z], or null when point is null
        /// too.
        /// </summary>
        public static List<double> GetZ(Element e, XYZ point)
        {
            List<double> zList = null;
            if (point != null)
            {
                zList = new List<double>() { point.Z, point.Z };
            }
            if (e == null) return zList;
            double z0 = 0;
            double z1 = 0;
            bool isInit = false;
            List<Connector> ConnectorSet;

            ConnectorSet = GetConnectors(e, false);
            if (ConnectorSet != null && ConnectorSet.Count > 0)
            {
                foreach (Connector connector in ConnectorSet)
                {
                    if (connector.IsValidObject)
                    {
                        if (!isInit)
                        {
                            z0 = connector.Origin.Z;
                            z1 = connector.Origin.Z;
                            isInit = true;
                        }
                        else
                        {
                            z0 = Math.Min(z0, connector.Origin.Z);
                            z1 = Math.Max(z1, connector.Origin.Z);
                        }
                    }
                }
            }
            if (!isInit) return zList;
            return new List<double>() { z0, z1 };
        }

        /// <summary>
        /// For a conduit or cable tray v, returns v's point nearest to any point of pipe, or of the
        /// given point when pipe yields none. Example: v points (0,0,0) and (10,0,0) with pipe
        /// point (8,1,0) give (10,0,0). For other types it is v's first point, and null if v has no
        /// Location.
        /// </summary>
        public static XYZ GetIntersectionPoint(Element v, Element pipe, XYZ point)
        {
            XYZ rtnpoint = null;
            if (v == null) return rtnpoint;
            if (v.GetType() == typeof(Conduit) || v.GetType() == typeof(CableTray))
            {
                List<XYZ> a = GetPoints(v, true);
                List<XYZ> b = GetPoints(pipe, true);
                if (b == null && point != null)
                {
                    b = new List<XYZ>();
                    b.Add(point);
                }
                if (a == null) return rtnpoint;
                if (b != null)
                {
                    double menDist = -1;
                    for (int i = 0; i < a.Count; i++)
                    {
                        for (int j = 0; j < b.Count; j++)
                        {
                            if (menDist < 0 || a[i].DistanceTo(b[j]) < menDist)
                            {
                                rtnpoint = a[i];
                                menDist = a[i].DistanceTo(b[j]);
                            }
                        }
                    }
                }
                else
                {
                    // Neither pipe nor point gave anything to compare with, so v's first point is
                    // used.
                    rtnpoint = a[0];
                }
            }
            else
            {
                Location plocation = v.Location;
                if (plocation != null)
                {
                    XYZ point0 = GetFirstPoint(v);
                    if (point0 != null)
                    {
                        rtnpoint = point0;
                    }
                }
            }
            return rtnpoint;
        }

        /// <summary>
        /// Turns the box's Min and Max corners about an origin, the element's first point or else
        /// the box centre. Each corner keeps its distance from the origin but its angle from
        /// AngleTo is increased by feet, and the result is the plan box spanning the two turned
        /// corners.
        /// </summary>
        public static BoundingBoxXYZ ExtensionBox(BoundingBoxXYZ box, Element e, double feet)
        {
            if (box == null) return null;
            XYZ Origin = null;
            BoundingBoxXYZ bBoxNew = new BoundingBoxXYZ();
            if(e != null && e.IsValidObject)
            {
                Origin = GetFirstPoint(e);
            }
            if(Origin == null) Origin = MidPoint(box.Min, box.Max);
            XYZ p1 = Offset(Origin, AngleTo(Origin, box.Min) + feet, GetDistance(Origin, box.Min));
            XYZ p2 = Offset(Origin, AngleTo(Origin, box.Max) + feet, GetDistance(Origin, box.Max));
            double dMinX = Math.Min(p1.X, p2.X);
            double dMaxX = Math.Max(p1.X, p2.X);
            double dMinY = Math.Min(p1.Y, p2.Y);
            double dMaxY = Math.Max(p1.Y, p2.Y);
            // The new box is flat, with both Z values set to 0.
            bBoxNew.Min = new XYZ(dMinX, dMinY, 0);
            bBoxNew.Max = new XYZ(dMaxX, dMaxY, 0);
            return bBoxNew;
        }

        /// <summary>
        /// Only section views change the box. For any other view, or no valid view, the box comes
        /// back unchanged, null included.
        /// </summary>
        public static BoundingBoxXYZ ExtensionBox(BoundingBoxXYZ box, View view)
        {
            if (view == null || !view.IsValidObject || view.ViewType != ViewType.Section) return box;
            if (box == null) return null;
            BoundingBoxXYZ bBoxNew = new BoundingBoxXYZ();

            // The corners are re-sorted per axis after TransformPoint, since the transform can
            // swap which corner is smaller on an axis.
            XYZ p1 = TransformPoint(box.Max, view, true, false, false);
            XYZ p2 = TransformPoint(box.Min, view, true, false, false);

            double dMinX = Math.Min(p1.X, p2.X);
            double dMaxX = Math.Max(p1.X, p2.X);
            double dMinY = Math.Min(p1.Y, p2.Y);
            double dMaxY = Math.Max(p1.Y, p2.Y);
            double dMinZ = Math.Min(p1.Z, p2.Z);
            double dMaxZ = Math.Max(p1.Z, p2.Z);

            bBoxNew.Min = new XYZ(dMinX, dMinY, dMinZ);
            bBoxNew.Max = new XYZ(dMaxX, dMaxY, dMaxZ);
            return bBoxNew;
        }
        /// <summary>
        /// When CFHRotate is 1, slides the first two points sideways onto the line through point
        /// that runs parallel to them, keeping their spacing. Example: (0,0),(10,0) with point
        /// (3,2) become (0,2),(10,2).
        /// </summary>
        public static List<XYZ> BoxPoint(BoundingBoxXYZ box, XYZ point, Element item, double feet, int CFHRotate)
        {
            List<XYZ> points = BoxPoint(box, point, item, feet, false);
            if (CFHRotate == 1 && points != null && points.Count > 1 && point != null)
            {
                // p1 sets the direction of the line through point; p2 and p3 are where it meets
                // the perpendiculars through points[0] and points[1].
                XYZ p1 = Offset(point, AngleTo(points[0], points[1]), 1);
                XYZ p2 = Line2LineIntersect(point, p1, points[0], Offset(points[0], AngleTo(points[0], points[1]) + Math.PI / 2, 1), false);
                XYZ p3 = Line2LineIntersect(point, p1, points[1], Offset(points[1], AngleTo(points[0], points[1]) + Math.PI / 2, 1), false);
                points[0] = p2;
                points[1] = p3;
            }
            return points;
        }
        /// <summary>
        /// Passes false to the bool overload, not the CFHRotate overload, so no sliding is applied.
        /// </summary>
        public static List<XYZ> BoxPoint(BoundingBoxXYZ box, XYZ point, Element item, double feet)
        {
            return BoxPoint(box, point, item, feet, false);
        }
    }
}
