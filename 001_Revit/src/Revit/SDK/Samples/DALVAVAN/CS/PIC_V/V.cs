/*
 * Replaces each chosen duct with a chain of fitting-family instances laid along its length, cut
 * into pieces no longer than a user-set maximum. The entry method checks the active view, gathers
 * candidate fitting types and reads six remembered settings. It then asks for a type, two lengths
 * and an option, and saves the answers before anything is placed. For each duct it takes the two
 * end points, fixes the run's direction from neighbouring connectors, and probes once whether the
 * type has a writable rod-length parameter. Each loop pass then places, sizes, rotates and moves
 * one piece inside a transaction, the source duct is deleted after a piece commits, and a final
 * dialog reports how many pieces were placed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO.Compression;
using System.Collections;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using static Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V;

namespace Revit.SDK.Samples.DALVAVAN.CS.PIC_V
{
    partial class V
    {
        public partial class B
        {
            /// <summary>
            /// Mode n picks the run kind: 0 and 1 are two horizontal variants that keep separate
            /// remembered types, and 2 is a vertical run placed in a 3D view. Any other value falls
            /// back to 0.
            /// </summary>
            public static void b(Int32 n)
            {
                Document doc = Doc.Document;

                Autodesk.Revit.UI.Selection.Selection selection = Doc.Selection;

                View view = doc.ActiveView;

                // The plan view's level parameter is read as text and matched by name against the
                // document's levels; a view without it leaves level null.
                Parameter levelParameter = view.get_Parameter(BuiltInParameter.
                    PLAN_VIEW_LEVEL);

                Autodesk.Revit.DB.Level level = null;

                // An empty or whitespace-only name skips the lookup, so level stays null.
                if (levelParameter != null && levelParameter.AsString().Trim().Length > 0)
                {
                    level = new FilteredElementCollector(doc)
                        .OfClass(typeof(Autodesk.Revit.DB.Level))
                        .FirstOrDefault(levelElement => levelElement.Name == levelParameter.AsString().Trim())
                            as Autodesk.Revit.DB.Level;
                }

                // Out-of-range modes become 0 instead of stopping the command.
                if (n > 2 || n < 0)
                {
                    n = 0;
                }

                // Vertical runs continue with n = 0, so the n == 0 preference rules and later n ==
                // 0 checks also apply to them unless a check is guarded by vertical.
                Boolean vertical = n == 2;

                if (vertical)
                {
                    n = 0;
                }

                // Horizontal modes need a floor plan, or else a view whose level parameter names
                // an existing level. Vertical mode needs a 3D view. In every other case the user
                // is told and nothing changes.
                if ((!vertical && ((levelParameter == null || level == null) && view.ViewType != ViewType.FloorPlan)) || (vertical && view.ViewType != ViewType.ThreeD))
                {
                    TaskDialog.Show(V.V.D, TTxt.ESLw + (vertical ? TTxt.ESLi : TTxt.ESLe));

                    return;
                }

                // Preselected elements are filtered to duct curves, and a duplicate id is skipped
                // so the same duct is not processed twice from the selection.
                List<ElementId> ductIds = new List<ElementId>();

                if (selection.GetElementIds().Count > 0)
                {
                    foreach (ElementId selectedId in selection.GetElementIds())
                    {
                        Autodesk.Revit.DB.Element selected = doc.GetElement(selectedId);

                        if (selected != null && selected.IsValidObject && selected.Category != null &&
                            selected.Category.Id.Value == (Int64)BuiltInCategory.OST_DuctCurves &&
                            !ductIds.Contains(selectedId))
                        {
                            ductIds.Add(selectedId);
                        }
                    }
                }

                // Every family in the duct fitting category, or in the second category given by
                // its raw id, contributes its types as strings of the form family + VSEP + type.
                IList<Autodesk.Revit.DB.Element> families = new FilteredElementCollector(doc)
                    .OfClass(typeof(Autodesk.Revit.DB.Family)).ToElements();

                List<String> typeNames = new List<String>();
                // Ordered so that index 0 is the best default: prefix matches go to the front and
                // exact Pfr family matches go to the back.
                List<String> preferredNames = new List<String>();

                foreach (Autodesk.Revit.DB.Element familyElement in families)
                {
                    if (familyElement.IsValidObject)
                    {
                        Autodesk.Revit.DB.Family family = familyElement as Autodesk.Revit.DB.Family;

                        if (family != null && (family.FamilyCategoryId.Value == (Int64)BuiltInCategory.OST_DuctFitting ||
                            family.FamilyCategoryId.Value == -2008128L))
                        {
                            foreach (ElementId symbolId in family.GetFamilySymbolIds())
                            {
                                FamilySymbol symbol = doc.GetElement(symbolId) as FamilySymbol;

                                // A repeated family/type string is added only once, to both lists.
                                if (symbol.IsValidObject && !typeNames.Contains(symbol.FamilyName + TTxt.VSEP + symbol.Name))
                                {
                                    typeNames.Add(symbol.FamilyName + TTxt.VSEP + symbol.Name);

                                    String primaryPrefix = TTxt.Pfd;
                                    String secondaryPrefix = TTxt.Pfs;

                                    // Mode 0 favours the Pfd prefix, mode 1 favours Pfs without
                                    // Pfd, and a TLey prefix is favoured in every mode. Because
                                    // each match is inserted at index 0, the last match found ends
                                    // up first.
                                    if ((n == 0 && symbol.FamilyName.StartsWith(primaryPrefix)) ||
                                        (n == 1 && symbol.FamilyName.StartsWith(secondaryPrefix) &&
                                        !symbol.FamilyName.StartsWith(primaryPrefix)) ||
                                        symbol.FamilyName.StartsWith(TTxt.TLey))
                                    {
                                        preferredNames.Insert(0, symbol.FamilyName + TTxt.VSEP + symbol.Name);
                                    }
                                    else if (symbol.FamilyName.Equals(TTxt.Pfr))
                                    {
                                        preferredNames.Add(symbol.FamilyName + TTxt.VSEP + symbol.Name);
                                    }
                                }
                            }
                        }
                    }
                }

                // With no candidate types there is nothing to offer, so the command stops after a
                // message.
                if (typeNames.Count == 0)
                {
                    TaskDialog.Show(TTxt.VFE, TTxt.ETD);

                    return;
                }

                // Sorting comes after the preferred list is built, so defaults are found later by
                // string through IndexOf, not by their old position.
                typeNames.Sort();

                // Six remembered strings are kept under key VFN. Slots 0 and 1 hold the last type
                // per horizontal mode, slot 2 the end length, slot 3 the maximum length, slot 4
                // the option, and slot 5 the last vertical type. FRE marks an unset type slot.
                List<String> settings = TVal.D(TTxt.VFN, new List<String>
                {
                    TTxt.FRE, TTxt.FRE, TConst.W, TConst.Y, TConst.W, TTxt.FRE
                });

                Int32 typeIndex = 0;

                // Both stored lengths pass through C() here and are formatted back by TVal.Q for
                // the dialog's initial values.
                Double endLength = settings[2].C();
                Double maxLength = settings[3].C();

                // Default type priority, from lowest to highest: index 0, the first preferred
                // name, the remembered type for this mode, and for vertical runs the slot 5 type.
                // A remembered type that is no longer in typeNames is ignored.
                if (preferredNames.Count > 0)
                {
                    typeIndex = typeNames.IndexOf(preferredNames[0]);
                }

                if (settings[n] != TTxt.FRE && typeNames.Contains(settings[n]))
                {
                    typeIndex = typeNames.IndexOf(settings[n]);
                }

                if (vertical && settings[5] != TTxt.FRE && typeNames.Contains(settings[5]))
                {
                    typeIndex = typeNames.IndexOf(settings[5]);
                }

                // The default option text goes into the dialog title between VBH markers. It is
                // PEM for n == 1 and PYes otherwise; vertical runs always have n == 0 here, so
                // they get PYes.
                String defaultOption = TTxt.PYes;

                // Choices offered for the fourth field.
                List<String> options = new List<String>
                {
                    TTxt.PN, TTxt.PYes, TTxt.PA
                };

                if (n == 1)
                {
                    defaultOption = TTxt.PEM;
                }

                if (vertical)
                {
                    defaultOption = TTxt.PYes;
                }

                // The dialog has four fields: a type picked from typeNames starting at typeIndex,
                // the maximum length, the end length, and the option picked from options. Both
                // length fields carry PD beside them.
                List<String> answers = TVal.Q(TTxt.VBH + defaultOption + TTxt.VBH, new List<String>
                {
                    TTxt.PH, TTxt.VOD, TTxt.VES, TTxt.VSF
                },
                new List<String>
                {
                    typeIndex.ToString(), TVal.Q(maxLength, 2, true), TVal.Q(endLength, 2, true), settings[4]
                },
                new List<Int32>
                {
                    0, 5, 5, 0
                },
                new List<String>
                {
                    TTxt.FRE, TTxt.PD, TTxt.PD, TTxt.FRE
                },
                new List<List<String>>
                {
                    typeNames, null, null, options
                });

                // A null or short answer list ends the command without saving any settings.
                if (answers == null || answers.Count < 4)
                {
                    return;
                }

                // typeIndex is re-read from the answer, so the user's pick replaces the computed
                // default.
                typeIndex = TVal.A(answers[0]);

                // The typed lengths are multiplied by 1000 before TVal.C, while slots 2 and 3
                // below keep the typed text unscaled.
                maxLength = TVal.C(TVal.C(answers[1]) * 1000);
                endLength = TVal.C(TVal.C(answers[2]) * 1000);

                // The chosen type is remembered per mode, so each horizontal mode and the vertical
                // mode reopen on their own last choice.
                if (vertical)
                {
                    settings[5] = typeNames[typeIndex];
                }
                else
                {
                    settings[n] = typeNames[typeIndex];
                }

                settings[2] = answers[2];
                settings[3] = answers[1];
                settings[4] = answers[3];

                // Settings are saved as soon as the dialog is confirmed, even if no duct later
                // gets a piece.
                TValue.A(TTxt.VFN, settings);

                // The option is trimmed before it is compared with the D, W and V constants. A
                // value matching none of them leaves all three flags false, and the placement
                // steps guarded by those flags are skipped.
                Boolean isOptionD = answers[3].Trim() == TConst.D;
                Boolean isOptionW = answers[3].Trim() == TConst.W;
                Boolean isOptionV = answers[3].Trim() == TConst.V;

                // The chosen entry is split back into its family and type name on VSEP.
                String familyName = TCalc.PNames(typeNames[typeIndex], TTxt.VSEP)[0];
                String typeName = TCalc.PNames(typeNames[typeIndex], TTxt.VSEP)[1];

                // With no usable preselection the user is asked to pick ducts. A null result means
                // the pick was cancelled and ends the command.
                if (ductIds.Count == 0)
                {
                    List<Autodesk.Revit.DB.Element> picked = TCalc.A
                        (TTxt.PNoDucts, new List<BuiltInCategory>
                        { BuiltInCategory.OST_DuctCurves });

                    if (picked == null)
                    {
                        return;
                    }

                    foreach (Autodesk.Revit.DB.Element pickedElement in picked)
                    {
                        ductIds.Add(pickedElement.Id);
                    }
                }

                // An empty pick also ends the command, with no message.
                if (ductIds.Count == 0)
                {
                    return;
                }

                // Counts every piece that is still valid after its transaction commits, across all
                // ducts.
                Int32 placedCount = 0;

                // -1 means the type has not been probed yet. It becomes 1 if the chosen type has a
                // writable double PRUF parameter and 0 otherwise, and then stays fixed for all
                // remaining ducts.
                Int32 rodMode = -1;

                // The view's axes come from its crop box transform. Without a crop box the
                // fallbacks are global X, global Z and negative global Y.
                XYZ viewX = null;
                XYZ viewY = null;
                XYZ viewZ = null;

                BoundingBoxXYZ cropBox = view.CropBox;

                if (cropBox != null)
                {
                    Transform cropTransform = cropBox.Transform;

                    viewX = cropTransform.BasisX;
                    viewY = cropTransform.BasisY;
                    viewZ = cropTransform.BasisZ;
                }

                if (viewX == null)
                {
                    viewX = XYZ.BasisX * 1.0;
                }

                if (viewY == null)
                {
                    viewY = XYZ.BasisZ * 1.0;
                }

                if (viewZ == null)
                {
                    viewZ = XYZ.BasisY * -1.0;
                }

                foreach (ElementId ductId in ductIds)
                {
                    Autodesk.Revit.DB.Element duct = doc.GetElement(ductId);

                    // Elements that are no longer present or valid are skipped.
                    if (duct != null && duct.IsValidObject)
                    {
                        List<Autodesk.Revit.DB.Connector> connectors = TCalc.Connectors(duct);

                        // Ducts with fewer than two connectors are skipped.
                        if (connectors != null && connectors.Count >= 2)
                        {
                            // Horizontal pieces take the view's level through TCalc.Level, and
                            // vertical pieces take a level derived from the duct through TCalc.J.
                            if (!vertical)
                            {
                                level = TCalc.Level(view);
                            }
                            else
                            {
                                level = TCalc.J(duct);
                            }

                            List<XYZ> points = new List<XYZ>();

                            foreach (Autodesk.Revit.DB.Connector connector in connectors)
                            {
                                points.Add(connector.Origin);
                            }

                            // The connector points are reordered by B(), and the first and last
                            // entries are treated as the run's two ends.
                            points = points.B();

                            XYZ start = points[0];
                            XYZ end = points[points.Count - 1];

                            // Horizontal ducts are kept only when start.A(end) is at least
                            // TVal.C(50), and vertical ducts only when it is at most TVal.C(10).
                            // Any other duct is skipped without a message.
                            if ((vertical || start.A(end) >= TVal.C(50)) &&
                                (!vertical || start.A(end) <= TVal.C(10)))
                            {
                                Autodesk.Revit.DB.Connector startConnector = null;
                                Autodesk.Revit.DB.Connector endConnector = null;
                                Autodesk.Revit.DB.Connector startNeighbor = null;
                                Autodesk.Revit.DB.Connector endNeighbor = null;

                                // Each end point is matched back to a connector lying within
                                // TVal.C(1) of it; if several match, the last one in the list
                                // wins.
                                foreach (Autodesk.Revit.DB.Connector candidate in connectors)
                                {
                                    if (start.IsAlmostEqualTo(candidate.Origin, TVal.C(1)))
                                    {
                                        startConnector = candidate;
                                    }

                                    if (end.IsAlmostEqualTo(candidate.Origin, TVal.C(1)))
                                    {
                                        endConnector = candidate;
                                    }
                                }

                                // For a vertical run the end is moved onto the vertical line
                                // through start, keeping only its height, so the small offset
                                // allowed above is dropped.
                                if (vertical)
                                {
                                    end = new XYZ(start.X, start.Y, end.Z);
                                }

                                // TCalc.K supplies the connector on the other side of each end, if
                                // any. These neighbours steer the run direction and the rod
                                // offsets below.
                                if (startConnector != null)
                                {
                                    startNeighbor = TCalc.K(startConnector, false);
                                }

                                if (endConnector != null)
                                {
                                    endNeighbor = TCalc.K(endConnector, false);
                                }

                                // Runs once, on the first duct that passes the length test. A
                                // throwaway piece is placed at the midpoint with angle 0 to see
                                // whether the type exposes a writable double PRUF parameter, and
                                // it is deleted afterwards.
                                if (rodMode < 0)
                                {
                                    Autodesk.Revit.DB.Element probe = TCalc.A(familyName,
                                        typeName, TCalc.B(start, end), 0.0, level, view, null, false,
                                        false, false);

                                    if (probe != null && probe.IsValidObject)
                                    {
                                        Parameter rodParameter = probe.LookupParameter(TTxt.PRUF);

                                        rodMode = (rodParameter != null && rodParameter.StorageType == StorageType.Double &&
                                            !rodParameter.IsReadOnly) ? 1 : 0;

                                        // The probe is deleted in its own transaction. A failed
                                        // delete is ignored, and the transaction is still
                                        // committed.
                                        using (Transaction deleteTransaction = new Transaction(doc, TTxt.SRD))
                                        {
                                            deleteTransaction.Start();

                                            try
                                            {
                                                doc.Delete(probe.Id);
                                            }
                                            catch { }

                                            deleteTransaction.Commit();
                                        }
                                    }
                                    else // if (probe == null || !probe.IsValidObject)
                                    {
                                        // If the probe could not be placed, the type is treated as
                                        // having no rod parameter.
                                        rodMode = 0;
                                    }
                                }
                                // if (rodMode < 0)

                                if (vertical && !isOptionW && rodMode == 1)
                                {
                                    // Vertical runs with a rod-parameter type are accepted only
                                    // with option W. Because rodMode is set on the first eligible
                                    // duct and checked right after, this exits before any piece is
                                    // placed.
                                    TaskDialog.Show(V.V.D, TTxt.RFWu);

                                    return;
                                }

                                // Holds the far end of the last neighbour element examined in the
                                // loop below. When both neighbours are examined, the end-side one
                                // overwrites the start-side one.
                                XYZ neighborEnd = null;

                                // Decides which end of a horizontal run is its start. Each
                                // neighbour is tested in turn, start side first: its element's far
                                // end is compared against two points one unit to the left and
                                // right of the near end. If the far end lies on the side that
                                // triggers a swap, start and end are exchanged and the search
                                // stops.
                                if (!vertical)
                                {
                                    for (Int32 i = 1; i < 3; i++)
                                    {
                                        Autodesk.Revit.DB.Connector neighbor = startNeighbor;

                                        if (i == 2)
                                        {
                                            neighbor = endNeighbor;
                                        }

                                        if (neighbor != null)
                                        {
                                            // The connectors list is reused for the neighbour's
                                            // element, since the duct's own connectors are not
                                            // read again.
                                            connectors = TCalc.Connectors(neighbor.Owner);

                                            if (connectors != null && connectors.Count >= 2)
                                            {
                                                XYZ near = start;
                                                XYZ far = end;

                                                if (i == 2)
                                                {
                                                    near = end;
                                                    far = start;
                                                }

                                                List<XYZ> neighborPoints = new List<XYZ>();

                                                foreach (Autodesk.Revit.DB.Connector neighborConnector in connectors)
                                                {
                                                    neighborPoints.Add(neighborConnector.Origin);
                                                }

                                                // The neighbour's points are ordered by TCalc.BE,
                                                // and then the end farther from the near point
                                                // becomes lastPoint.
                                                neighborPoints = TCalc.BE(neighborPoints);

                                                {
                                                    XYZ firstPoint = neighborPoints[0];
                                                    XYZ lastPoint = neighborPoints[neighborPoints.Count - 1];

                                                    if (lastPoint.DistanceTo(near) < firstPoint.DistanceTo(near))
                                                    {
                                                        firstPoint = neighborPoints[neighborPoints.Count - 1];
                                                        lastPoint = neighborPoints[0];
                                                    }

                                                    neighborEnd = lastPoint;

                                                    // Points one unit away at +90° and −90° from the
                                                    // run's heading near.B(far, view), taken at the near
                                                    // end.
                                                    XYZ leftPoint = near.L(near.B(far,
                                                        view) + (0.5 * Math.PI),
                                                        1.0);

                                                    XYZ rightPoint = near.L(near.B(far,
                                                        view) - (0.5 * Math.PI),
                                                        1.0);

                                                    // On the start side a far end closer to the right
                                                    // point swaps the run; on the end side a far end
                                                    // closer to the left point does.
                                                    if ((lastPoint.A(rightPoint, view) < lastPoint.A(leftPoint, view) &&
                                                        i == 1) || (lastPoint.A(leftPoint, view) <
                                                        lastPoint.A(rightPoint, view) && i == 2))
                                                    {
                                                        XYZ swap = start;
                                                        start = end;
                                                        end = swap;

                                                        // break leaves only the neighbour loop, so the
                                                        // swapped run is not checked again against the other
                                                        // neighbour.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Vertical runs always go upward from start.
                                if (vertical && (start.Z > end.Z))
                                {
                                    XYZ swap = start;
                                    start = end;
                                    end = swap;
                                }

                                // pieceStart advances piece by piece, and runEnd is where the last
                                // piece stops. Both may be shifted sideways below, while start and
                                // end stay on the duct axis.
                                XYZ pieceStart = start;
                                XYZ runEnd = end;

                                // For mode 0 with a neighbour, the whole run is moved sideways by
                                // TVal.C(7) away from neighborEnd. sideAngle is +90° unless
                                // neighborEnd lies nearer the left point, in which case it becomes
                                // −90°.
                                if (!vertical && neighborEnd != null && n == 0)
                                {
                                    XYZ leftPoint = start.L(start.B(end,
                                        view) + (0.5 * Math.PI),
                                        1.0);

                                    XYZ rightPoint = start.L(start.B(end,
                                        view) - (0.5 * Math.PI),
                                        1.0);

                                    Double sideAngle = 0.5 * Math.PI;

                                    if (neighborEnd.A(leftPoint, view) < neighborEnd.A(rightPoint, view))
                                    {
                                        sideAngle *= -1;
                                    }

                                    pieceStart = start.L(start.B(end,
                                        view) + sideAngle, TVal.C(7));

                                    runEnd = end.L(start.B(end,
                                        view) + sideAngle, TVal.C(7));
                                }

                                // True while another piece is needed after the current one.
                                Boolean more = true;

                                // The direction is taken from start and end; the sideways shift is
                                // parallel, so it also matches pieceStart to runEnd.
                                XYZ direction = (end - start).Normalize();

                                Double rodOffset = 0.0;
                                Double startOffset = 0.0;
                                Double endOffset = 0.0;

                                // With a rod type, TVal.C(95) is added at each end that a
                                // neighbour passing AA() is nearer to. endOffset is set when such
                                // a neighbour is closer to end than to start, and startOffset when
                                // it is closer to start.
                                if (rodMode == 1)
                                {
                                    rodOffset = TVal.C(95);

                                    if ((startNeighbor.AA() && end.DistanceTo(startNeighbor.Origin) <
                                        start.DistanceTo(startNeighbor.Origin)) ||
                                        (endNeighbor.AA() && end.DistanceTo(endNeighbor.Origin) <
                                        start.DistanceTo(endNeighbor.Origin)))
                                    {
                                        endOffset = rodOffset;
                                    }

                                    if ((startNeighbor.AA() && start.DistanceTo(startNeighbor.Origin) <
                                        end.DistanceTo(startNeighbor.Origin)) ||
                                        (endNeighbor.AA() && start.DistanceTo(endNeighbor.Origin) <
                                        end.DistanceTo(endNeighbor.Origin)))
                                    {
                                        startOffset = rodOffset;
                                    }
                                }

                                // Only the first piece may skip the start trim.
                                Boolean isFirst = true;

                                while (more)
                                {
                                    more = false;

                                    // Default gap for a last piece. Intermediate pieces use a
                                    // smaller gap, and rod types use none.
                                    Double gap = 30.C();

                                    Double halfGap = 0.0;

                                    XYZ pieceEnd = null;

                                    // The first piece is trimmed only if startOffset is set. Every
                                    // later piece is trimmed by rodOffset, which is 0 without a
                                    // rod type.
                                    Double startTrim = (isFirst && startOffset == 0.0) ? 0.0 : rodOffset;

                                    // Horizontal runs measure with A() and vertical runs with true
                                    // distance. If what remains is shorter than maxLength −
                                    // startTrim + endOffset, this is the last piece and it ends at
                                    // runEnd.
                                    if ((!vertical && (pieceStart.A(runEnd) < (maxLength - startTrim + endOffset))) ||
                                        (vertical && (pieceStart.DistanceTo(runEnd) < (maxLength - startTrim + endOffset))))
                                    {
                                        pieceEnd = runEnd + XYZ.Zero;
                                    }
                                    else if (!vertical)
                                    {
                                        // Prevents a short tail. If the remainder exceeds the cap
                                        // by less than TVal.C(150) and is itself longer than
                                        // TVal.C(150), this piece stops TVal.C(150) short of
                                        // runEnd. Example: with maxLength 10, startTrim 0, a
                                        // remainder of 11 and TVal.C(150) equal to 1.5, the excess
                                        // of 1 is under 1.5. This piece therefore ends 9.5 along,
                                        // leaving 1.5 for the last piece instead of 1.
                                        if ((pieceStart.A(runEnd) - (maxLength - startTrim)) <
                                            TVal.C(150) && pieceStart.A(runEnd) > TVal.C(150))
                                        {
                                            pieceEnd = pieceStart + (direction * (pieceStart.A(runEnd) -
                                                TVal.C(150)));
                                        }
                                        else
                                        {
                                            // Otherwise a full piece of maxLength less the start
                                            // trim is cut.
                                            pieceEnd = pieceStart + (direction * (maxLength - startTrim));
                                        }

                                        // Intermediate pieces get a 15.C() gap, and half of it
                                        // later shifts the piece's location along the run.
                                        gap = 15.C();
                                        halfGap = gap / 2;

                                        more = true;
                                    }
                                    else // if (vertical)
                                    {
                                        // Same short-tail rule for vertical runs, measured by true
                                        // distance.
                                        if ((pieceStart.DistanceTo(runEnd) - (maxLength - startTrim)) <
                                            TVal.C(150) && pieceStart.DistanceTo(runEnd) > TVal.C(150))
                                        {
                                            pieceEnd = pieceStart + (direction * (pieceStart.DistanceTo(runEnd) -
                                                TVal.C(150)));
                                        }
                                        else
                                        {
                                            pieceEnd = pieceStart + (direction * (maxLength - startTrim));
                                        }

                                        gap = 15.C();
                                        halfGap = gap / 2;

                                        more = true;
                                    }

                                    // Rod-type pieces are placed end to end, with no gap.
                                    if (rodMode == 1)
                                    {
                                        gap = 0.0;
                                        halfGap = 0.0;
                                    }

                                    // Without a rod, the piece is centred on its segment and
                                    // nudged forward by halfGap. With a rod, it is anchored at
                                    // pieceStart and pulled back by startTrim.
                                    XYZ location = TCalc.B(pieceStart, pieceEnd) + (direction * halfGap);

                                    if (rodMode == 1)
                                    {
                                        location = pieceStart - (direction * startTrim);
                                    }

                                    // Horizontal pieces take the run's heading unless option W,
                                    // which places them at 0 and rotates them later. Vertical rod
                                    // pieces use Y.I on negative viewZ, and other vertical pieces
                                    // are placed at 0.
                                    Double angle = start.B(end, view);

                                    if (isOptionW)
                                    {
                                        angle = 0.0;
                                    }

                                    if (vertical && rodMode == 1)
                                    {
                                        angle = Y.I(XYZ.Zero, viewZ * -1);
                                    }
                                    else if (vertical)
                                    {
                                        angle = 0.0;
                                    }

                                    // Placement goes through TCalc.A. A null or invalid result
                                    // skips this piece, and the loop still continues when more is
                                    // set.
                                    Autodesk.Revit.DB.Element piece = TCalc.A(familyName,
                                        typeName, location, angle, level, view, null, false, false,
                                        false);

                                    if (piece != null && piece.IsValidObject)
                                    {
                                        using (Transaction transaction = new Transaction(doc, TTxt.SRA))
                                        {
                                            transaction.Start();

                                            // origin is read once, before any move, and serves as
                                            // the pivot for every rotation below.
                                            XYZ origin = TCalc.L(piece, false);

                                            // The piece length is reduced by the gap; a vertical
                                            // last piece loses only half the gap.
                                            Double length = pieceStart.A(pieceEnd, view) - gap;

                                            if (vertical)
                                            {
                                                length = pieceStart.DistanceTo(pieceEnd) - (more ? gap : (gap / 2));
                                            }

                                            Parameter parameter = piece.LookupParameter(TTxt.PMBds);

                                            // Option W clamps the end length to at most length −
                                            // TVal.C(200), but never below TVal.C(70), because Max
                                            // is applied last.
                                            Double limit = endLength;

                                            if (isOptionW)
                                            {
                                                limit = Math.Max(Math.Min(limit, length -
                                                    TVal.C(200)), TVal.C(70));
                                            }

                                            if (parameter != null && parameter.StorageType == StorageType.Double)
                                            {
                                                try
                                                {
                                                    // The value written is the smaller of limit and the
                                                    // piece's full length less TVal.C(400); on the last
                                                    // piece that full length includes endOffset. A
                                                    // failed Set is ignored.
                                                    parameter.Set(Math.Min(limit, length + rodOffset +
                                                        (more ? 0.0 : endOffset) - TVal.C(400)));
                                                }
                                                catch { }
                                            }

                                            // The length goes to PRUF when it is a writable
                                            // double, and otherwise to PLOD.
                                            parameter = piece.LookupParameter(TTxt.PRUF);

                                            if (parameter == null || parameter.StorageType !=
                                                StorageType.Double || parameter.IsReadOnly)
                                            {
                                                parameter = piece.LookupParameter(TTxt.PLOD);
                                            }

                                            if (parameter != null && parameter.StorageType == StorageType.Double)
                                            {
                                                try
                                                {
                                                    // Full length is the gap-reduced length plus
                                                    // rodOffset, plus endOffset on the last piece only.
                                                    parameter.Set(length + rodOffset + (more ? 0.0 : endOffset));
                                                }
                                                catch { }
                                            }

                                            // Only the last piece of a rod run with an end offset
                                            // gets PAPA, PBHD and PFEF set to 1, each only where
                                            // it exists as an integer.
                                            if (!more && rodMode == 1 && endOffset > 0.0)
                                            {
                                                parameter = piece.LookupParameter(TTxt.PAPA);

                                                if (parameter != null && parameter.StorageType ==
                                                    StorageType.Integer)
                                                {
                                                    try
                                                    {
                                                        parameter.Set(1);
                                                    }
                                                    catch { }
                                                }

                                                parameter = piece.LookupParameter(TTxt.PBHD);

                                                if (parameter != null && parameter.StorageType ==
                                                    StorageType.Integer)
                                                {
                                                    try
                                                    {
                                                        parameter.Set(1);
                                                    }
                                                    catch { }
                                                }

                                                parameter = piece.LookupParameter(TTxt.PFEF);

                                                if (parameter != null && parameter.StorageType ==
                                                    StorageType.Integer)
                                                {
                                                    try
                                                    {
                                                        parameter.Set(1);
                                                    }
                                                    catch { }
                                                }
                                            }

                                            // Option W horizontal: the piece is turned −90° about
                                            // a downward Y axis through origin, then slid along
                                            // global X by half its A() length less TVal.C(14.75),
                                            // plus TVal.C(7.5) on intermediate pieces. The shift
                                            // comes before the heading turn about origin, so that
                                            // turn carries it onto the run's direction.
                                            if (!vertical && isOptionW)
                                            {
                                                Line axis = Line.CreateBound(origin, origin +
                                                    XYZ.BasisY * -1);

                                                try
                                                {
                                                    ElementTransformUtils.RotateElement(doc, piece.Id,
                                                        axis, 0.5 * Math.PI * -1);
                                                }
                                                catch { }

                                                Double shift = pieceStart.A(pieceEnd) / 2 - TVal.C(14.75);

                                                if (more)
                                                {
                                                    shift += TVal.C(7.5);
                                                }

                                                try
                                                {
                                                    ElementTransformUtils.MoveElement(doc, piece.Id,
                                                        XYZ.BasisX * shift);
                                                }
                                                catch { }

                                                angle = start.B(end, view);

                                                // The heading turn is skipped when the heading is
                                                // within TVal.c(0.1) of 0.
                                                if (!angle.AC(0.0, TVal.c(0.1)))
                                                {
                                                    axis = Line.CreateBound(origin, origin + XYZ.BasisZ);

                                                    try
                                                    {
                                                        ElementTransformUtils.RotateElement(doc, piece.Id,
                                                            axis, angle);
                                                    }
                                                    catch { }
                                                }
                                            }
                                            else if (!vertical && isOptionD)
                                            {
                                                // Option D horizontal: the piece is turned −90°
                                                // about the run direction.
                                                Line axis = Line.CreateBound(origin, origin + direction);

                                                try
                                                {
                                                    ElementTransformUtils.RotateElement(doc, piece.Id,
                                                        axis, 0.5 * Math.PI * -1);
                                                }
                                                catch { }
                                            }

                                            // Mode 0 horizontal pieces are turned +90° about the
                                            // run direction, which cancels the −90° turn just
                                            // applied for option D. With W or V they are then
                                            // shifted TVal.C(7.7) to the +90° side of the heading.
                                            if (!vertical && n == 0)
                                            {
                                                Line axis = Line.CreateBound(origin, origin + direction);

                                                try
                                                {
                                                    ElementTransformUtils.RotateElement(doc, piece.Id,
                                                        axis, 0.5 * Math.PI);
                                                }
                                                catch { }

                                                if (isOptionW || isOptionV)
                                                {
                                                    try
                                                    {
                                                        ElementTransformUtils.MoveElement(doc, piece.Id,
                                                            XYZ.Zero.L(start.B(end) + (0.5 * Math.PI),
                                                            TVal.C(7.7)));
                                                    }
                                                    catch { }
                                                }
                                            }

                                            // Option D in mode 1: the piece is shifted TVal.C(7.7)
                                            // to the −90° side and TVal.C(7.7) upward.
                                            if (!vertical && isOptionD && n == 1)
                                            {
                                                try
                                                {
                                                    ElementTransformUtils.MoveElement(doc, piece.Id,
                                                        XYZ.Zero.L(start.B(end) + (0.5 * Math.PI),
                                                        TVal.C(-7.7)) + (XYZ.BasisZ *
                                                        TVal.C(7.7)));
                                                }
                                                catch { }
                                            }

                                            // Vertical rod pieces are stood up by a 90° turn about
                                            // viewX through origin.
                                            if (vertical && rodMode == 1)
                                            {
                                                Line axis = Line.CreateBound(origin, origin + viewX);

                                                try
                                                {
                                                    ElementTransformUtils.RotateElement(doc, piece.Id,
                                                        axis, 0.5 * Math.PI);
                                                }
                                                catch { }
                                            }
                                            else if (vertical)
                                            {
                                                // Other vertical pieces were placed at the segment
                                                // midpoint plus halfGap. The move below adds half
                                                // the segment less halfGap, so the net shift lands
                                                // the piece at pieceEnd.
                                                Line axis = null;

                                                try
                                                {
                                                    ElementTransformUtils.MoveElement(doc, piece.Id,
                                                        direction * (pieceStart.DistanceTo(pieceEnd) * 0.5 -
                                                        (more ? halfGap : 0.0)));
                                                }
                                                catch { }

                                                axis = Line.CreateBound(origin, origin + XYZ.BasisZ);

                                                try
                                                {
                                                    // The turn about vertical uses Y.I on viewZ less π.
                                                    ElementTransformUtils.RotateElement(doc, piece.Id,
                                                        axis, Y.I(XYZ.Zero, viewZ) - Math.PI);
                                                }
                                                catch { }
                                            }

                                            // lift is TVal.C(6.9) for mode 0 without W,
                                            // TVal.C(2.2) for mode 1 with W, and 0 otherwise.
                                            Double lift = 0.0;

                                            if (!isOptionW && n == 0)
                                            {
                                                lift = TVal.C(6.9);
                                            }

                                            if (isOptionW && n == 1)
                                            {
                                                lift = TVal.C(2.2);
                                            }

                                            // Only horizontal pieces whose origin differs in
                                            // height from pieceStart by more than TVal.C(50) are
                                            // moved to pieceStart.Z − lift. The test uses origin
                                            // as read before the moves above.
                                            if (!vertical && origin != null && Math.Abs(origin.Z - pieceStart.Z) > TVal.C(50))
                                            {
                                                try
                                                {
                                                    ElementTransformUtils.MoveElement(doc, piece.Id,
                                                        XYZ.BasisZ * (pieceStart.Z - origin.Z - lift));
                                                }
                                                catch { }
                                            }

                                            // Intermediate pieces clear an integer flag: PFA
                                            // normally, or PFJ with option W.
                                            if (more)
                                            {
                                                String flagName = TTxt.PFA;

                                                if (isOptionW)
                                                {
                                                    flagName = TTxt.PFJ;
                                                }

                                                parameter = piece.LookupParameter(flagName);

                                                if (parameter != null && parameter.StorageType ==
                                                    StorageType.Integer)
                                                {
                                                    try
                                                    {
                                                        parameter.Set(0);
                                                    }
                                                    catch { }
                                                }
                                            }

                                            // A horizontal duct whose ends differ in height by
                                            // more than TVal.C(1) gets its pieces tilted. The axis
                                            // runs through pieceStart at −90° to the piece
                                            // heading, and the Y.I angle on (start.A(end), height
                                            // difference) is negated when the run descends.
                                            if (!vertical && !start.Z.AC(end.Z, TVal.C(1)))
                                            {
                                                Line axis = Line.CreateBound(pieceStart, pieceStart.L(
                                                    pieceStart.B(pieceEnd) - (0.5 * Math.PI), 1.0));

                                                angle = Y.I(XYZ.Zero, new XYZ(start.A(end),
                                                    Math.Abs(start.Z - end.Z), 0));

                                                if (start.Z > end.Z)
                                                {
                                                    angle *= -1;
                                                }

                                                try
                                                {
                                                    ElementTransformUtils.RotateElement(doc, piece.Id,
                                                        axis, angle);
                                                }
                                                catch { }
                                            }

                                            // Placement edits are committed before the source duct
                                            // is touched, so they stay in place whatever the
                                            // delete step does.
                                            transaction.Commit();

                                            // The same transaction is started again for the
                                            // delete. The duct is deleted after the first piece
                                            // placed; later pieces of the run find it no longer
                                            // valid and commit without deleting.
                                            if (piece != null && piece.IsValidObject)
                                            {
                                                placedCount = placedCount + 1;

                                                transaction.Start();

                                                if (duct.IsValidObject)
                                                {
                                                    try
                                                    {
                                                        doc.Delete(ductId);
                                                    }
                                                    catch { }
                                                }

                                                transaction.Commit();
                                            }
                                        }
                                    }

                                    // After the first pass, every piece is trimmed at its start by
                                    // rodOffset.
                                    isFirst = false;

                                    // The next piece starts exactly where this one ended; the gap
                                    // is taken from the piece's length, not from pieceStart.
                                    if (more)
                                    {
                                        pieceStart = pieceEnd;
                                    }
                                }
                                // while (more)
                            }
                        }
                    }
                }
                // foreach (ElementId ductId in ductIds)

                TaskDialog.Show(TTxt.TAW, placedCount.ToString() + TTxt.ECPw);
            }
            // public static void b(Int32 n)
        }
        // public partial class B
    }
    // partial class V
}
// namespace Revit.SDK.Samples.DALVAVAN.CS.PIC_V
