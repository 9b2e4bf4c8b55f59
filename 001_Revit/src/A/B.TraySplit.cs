/*
 * Splits cable trays on the active floor plan at a fixed spacing and places a cable tray fitting
 * at each split point. First it checks the view, collects the selected cable trays and builds a
 * sorted list of fitting "family + separator + type" names. It then asks for a fitting, a spacing
 * and a mode, with the previous choices as defaults, and stores the answers back under the same
 * key. In mode 0 each tray is copied, the original is trimmed to the split point and the copy to
 * the remainder, and a fitting is inserted, sized and connected between them. In mode 1 the trays
 * are treated as one straight run, and fittings are only inserted and sized along it, with nothing
 * cut or reconnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace A
{
	internal partial class B
	{
		public static void I()
		{
			// levelMatch holds the view's level parameter in bhe, so that its method A can act as
			// the filter predicate over all levels in the document.
			B.aug levelMatch = new B.aug();
			Document document = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Document;
			global::Autodesk.Revit.UI.Selection.Selection selection = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Selection;
			global::Autodesk.Revit.DB.View activeView = document.ActiveView;
			levelMatch.bhe = activeView.get_Parameter(global::Autodesk.Revit.DB.BuiltInParameter.PLAN_VIEW_LEVEL);
			global::Autodesk.Revit.DB.Level level = null;
			if (levelMatch.bhe != null)
			{
				if (levelMatch.bhe.AsString().Trim().Length > 0)
				{
					level = Enumerable.FirstOrDefault<global::Autodesk.Revit.DB.Element>(new FilteredElementCollector(document).OfClass(typeof(global::Autodesk.Revit.DB.Level)), new Func<global::Autodesk.Revit.DB.Element, bool>(levelMatch.A)) as global::Autodesk.Revit.DB.Level;
				}
			}
			// The command stops with a message unless the view has a level parameter, a matching
			// level was found and the view is a floor plan, because the fittings are placed on
			// that level and view.
			if (levelMatch.bhe == null || level == null || activeView.ViewType != ViewType.FloorPlan)
			{
				global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ak(), asa.auj.MT());
				return;
			}
			// Only elements whose runtime type is exactly CableTray are kept, so subclasses are
			// skipped, and an id selected twice is added once.
			List<ElementId> trayIds = new List<ElementId>();
			if (selection.GetElementIds().Count > 0)
			{
				using IEnumerator<ElementId> idEnumerator = selection.GetElementIds().GetEnumerator();
				ElementId elementId;
				while (idEnumerator.MoveNext())
				{
					elementId = idEnumerator.Current;
					global::Autodesk.Revit.DB.Element element = document.GetElement(elementId);
					if (element != null && element.IsValidObject && element.GetType() == typeof(CableTray) && !trayIds.Contains(elementId))
					{
						trayIds.Add(elementId);
					}
				}
			}
			List<string> fittingNames = new List<string>();
			// Every cable tray fitting type is turned into one display string, joined with the
			// same separator that later splits the chosen entry back into family and type.
			foreach (FamilySymbol familySymbol in new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_CableTrayFitting).WhereElementIsElementType())
			{
				string fittingName = familySymbol.FamilyName + asa.auj.pW() + familySymbol.Name;
				// Duplicates and names that contain or start with certain fixed strings are
				// dropped; most tests are run on the upper-cased name, but one StartsWith test
				// compares the name as written.
				if (!fittingNames.Contains(fittingName) && !fittingName.ToUpper().Contains(asa.auj.XO()) && !fittingName.ToUpper().Contains(asa.auj.aPY()) && !fittingName.ToUpper().Contains(asa.auj.aPy()) && !fittingName.ToUpper().Contains(asa.auj.aPZ()) && !fittingName.StartsWith(asa.auj.aPz()) && !fittingName.ToUpper().StartsWith(asa.auj.apA()) && !fittingName.ToUpper().StartsWith(asa.auj.apa()))
				{
					fittingNames.Add(fittingName);
				}
			}
			// With no usable fitting types there is nothing to insert, so the command stops with a
			// message.
			if (fittingNames.Count == 0)
			{
				global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ja(), asa.auj.apB());
				return;
			}
			// The list is sorted before the dialog is shown, so the index the dialog returns
			// refers to sorted order; the stored setting is the name, not the index, so it still
			// matches after types are added or removed.
			fittingNames.Sort();
			// The three stored values are the spacing, the fitting name and the mode, read under
			// the same key that a.b later writes to; the listed defaults go in that order.
			List<string> savedSettings = global::A.a.B(asa.auj.apb(), new List<string>
			{
				asa.auj.Bq(),
				asa.auj.F(),
				asa.auj.d()
			});
			int fittingIndex = 0;
			double spacing = global::A.a.J(savedSettings[0]);
			// The fitting index stays at 0 unless the stored name is non-default and still exists
			// in the current list.
			if (savedSettings[1] != asa.auj.F() && fittingNames.Contains(savedSettings[1]))
			{
				fittingIndex = fittingNames.IndexOf(savedSettings[1]);
			}
			int mode = global::A.a.j(savedSettings[2]);
			// The first field offers fittingNames as its choices, with the index as its initial
			// value; the spacing field starts from the stored value rounded to 2 places, and the
			// mode field starts from the stored mode.
			List<string> values = global::A.a.A(asa.auj.hO(), new List<string>
			{
				asa.auj.apC(),
				asa.auj.apc(),
				asa.auj.apD()
			}, new List<string>
			{
				fittingIndex.ToString(),
				global::A.a.A(spacing, 2, true),
				mode.ToString()
			}, new List<int>
			{
				0,
				5,
				40
			}, new List<string>
			{
				asa.auj.F(),
				asa.auj.Dw(),
				asa.auj.F()
			}, new List<List<string>>
			{
				fittingNames,
				null,
				null
			});
			// A null result or fewer than three values ends the command without saving anything.
			if (values != null)
			{
				if (values.Count >= 3)
				{
					fittingIndex = global::A.a.j(values[0]);
					spacing = global::A.a.J(values[1]);
					mode = global::A.a.j(values[2]);
					// The answers are saved before the spacing is validated, so a rejected spacing
					// is still remembered for the next run.
					savedSettings[0] = global::A.a.A(spacing, 2, true);
					savedSettings[1] = fittingNames[fittingIndex];
					savedSettings[2] = mode.ToString();
					global::A.a.b(asa.auj.apb(), savedSettings);
					// The spacing is checked in the units typed by the user, before the multiply
					// by 1000 and the conversion through a.C.
					if (spacing < 0.01)
					{
						global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ja(), asa.auj.apd());
						return;
					}
					spacing = global::A.a.C(spacing * 1000.0);
					string familyName = asa.auj.F();
					string typeName = asa.auj.F();
					if (fittingIndex >= 0 && fittingIndex < fittingNames.Count)
					{
						// The chosen entry is split with the same separator used to join it,
						// giving the family name at index 0 and the type name at index 1.
						familyName = global::A.a.bdn(fittingNames[fittingIndex], asa.auj.pW())[0];
						typeName = global::A.a.bdn(fittingNames[fittingIndex], asa.auj.pW())[1];
					}
					// In mode 1 the preselected trays must lie along one line; if they do not, the
					// selection is dropped so the user is asked to pick trays instead.
					if (mode == 1 && trayIds.Count > 0)
					{
						List<XYZ> endPoints = new List<XYZ>();
						using IEnumerator<ElementId> pointEnumerator = trayIds.GetEnumerator();
						ElementId elementId;
						while (pointEnumerator.MoveNext())
						{
							elementId = pointEnumerator.Current;
							global::Autodesk.Revit.DB.Element element = document.GetElement(elementId);
							if (element != null && element.IsValidObject)
							{
								CableTray cableTray = element as CableTray;
								if (cableTray != null)
								{
									LocationCurve locationCurve = cableTray.Location as LocationCurve;
									endPoints.Add(locationCurve.Curve.GetEndPoint(0));
									endPoints.Add(locationCurve.Curve.GetEndPoint(1));
								}
							}
						}
						if (!Enumerable.Any<XYZ>(endPoints))
						{
							trayIds.Clear();
						}
						else
						{
							// The collected end points are reordered by a.A, and the first and
							// last of that order are taken as the ends of the run.
							List<XYZ> sortedPoints = global::A.a.A(endPoints);
							XYZ firstPoint = sortedPoints[0];
							XYZ lastPoint = sortedPoints[sortedPoints.Count - 1];
							for (int i = 0; i < endPoints.Count; i++)
							{
								// Each end point goes through a.A with the run's first and last
								// points and a helper point built from the angle a.bdn(first,
								// last) plus a right angle; if the distance a.A then returns
								// exceeds a.C(50.0) for any point, the whole selection is
								// rejected.
								if (global::A.a.A(global::A.a.A(firstPoint, lastPoint, endPoints[i], global::A.a.A(endPoints[i], global::A.a.bdn(firstPoint, lastPoint) + Math.PI / 2.0, 1.0), false), endPoints[i]) > global::A.a.C(50.0))
								{
									trayIds.Clear();
									break;
								}
							}
						}
					}
					// When no trays remain, the user picks elements limited to the cable tray
					// category; in mode 1 a message is shown first, and a null result from the
					// pick cancels the command.
					if (trayIds.Count == 0)
					{
						if (mode == 1)
						{
							global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ja(), asa.auj.apE());
						}
						List<global::Autodesk.Revit.DB.Element> picked = global::A.a.bdn(asa.auj.ape(), new List<BuiltInCategory>
						{
							BuiltInCategory.OST_CableTray
						});
						if (picked == null)
						{
							return;
						}
						foreach (global::Autodesk.Revit.DB.Element element2 in picked)
						{
							trayIds.Add(element2.Id);
						}
					}
					if (trayIds.Count == 0)
					{
						return;
					}
					int splitCount = 0;
					// The selection is cleared before any elements are changed.
					selection.SetElementIds(new List<ElementId>());
					bool warned = false;
					XYZ runStart = null;
					XYZ runEnd = null;
					// Mode 1 repeats the in-line test on the final tray set, this time with an
					// extra true argument, and shows a message and stops if it fails; the whole
					// run is then handled through the last valid tray, with runStart and runEnd as
					// its ends.
					if (mode == 1)
					{
						List<XYZ> runPoints = new List<XYZ>();
						ElementId lastTrayId = null;
						using IEnumerator<ElementId> runEnumerator = trayIds.GetEnumerator();
						while (runEnumerator.MoveNext())
						{
							ElementId elementId;
							elementId = runEnumerator.Current;
							global::Autodesk.Revit.DB.Element element = document.GetElement(elementId);
							if (element != null && element.IsValidObject)
							{
								CableTray cableTray = element as CableTray;
								if (cableTray != null)
								{
									LocationCurve locationCurve = cableTray.Location as LocationCurve;
									lastTrayId = elementId;
									runPoints.Add(locationCurve.Curve.GetEndPoint(0));
									runPoints.Add(locationCurve.Curve.GetEndPoint(1));
								}
							}
						}
						if (!Enumerable.Any<XYZ>(runPoints))
						{
							return;
						}
						runPoints = global::A.a.A(runPoints);
						runStart = runPoints[0];
						runEnd = runPoints[runPoints.Count - 1];
						for (int i = 0; i < runPoints.Count; i++)
						{
							if (global::A.a.A(global::A.a.A(runStart, runEnd, runPoints[i], global::A.a.A(runPoints[i], global::A.a.bdn(runStart, runEnd) + Math.PI / 2.0, 1.0), false, true), runPoints[i]) > global::A.a.C(50.0))
							{
								global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ja(), asa.auj.apE());
								return;
							}
						}
						// After this, the loop below runs only once in mode 1, since every fitting
						// is placed along runStart–runEnd rather than per tray.
						trayIds = new List<ElementId>
						{
							lastTrayId
						};
					}
					using IEnumerator<ElementId> trayEnumerator = trayIds.GetEnumerator();
					while (trayEnumerator.MoveNext())
					{
						ElementId elementId;
						elementId = trayEnumerator.Current;
						global::Autodesk.Revit.DB.Element element = document.GetElement(elementId);
						if (element != null && element.IsValidObject)
						{
							// Only trays for which a.d reports exactly two connectors are split;
							// others are skipped without a message.
							List<Connector> connectors = global::A.a.d(element, false);
							if (connectors != null && connectors.Count == 2)
							{
								CableTray cableTray = element as CableTray;
								if (cableTray != null)
								{
									LocationCurve locationCurve = cableTray.Location as LocationCurve;
									XYZ endPoint = locationCurve.Curve.GetEndPoint(0);
									XYZ endPoint2 = locationCurve.Curve.GetEndPoint(1);
									// In mode 1 the tray's own ends are replaced by the run ends,
									// so the fittings are spaced along the whole run.
									if (mode == 1)
									{
										endPoint = runStart;
										endPoint2 = runEnd;
									}
									// A tray not longer than the spacing is left alone, and so is
									// one whose end elevations fail the a.A test with tolerance
									// a.C(50.0).
									if (endPoint.DistanceTo(endPoint2) > spacing)
									{
										if (global::A.a.A(endPoint.Z, endPoint2.Z, global::A.a.C(50.0)))
										{
											// Width and height stay 0 when the parameter is
											// missing or has no value, and are later written to
											// the fitting as they are.
											double width = 0.0;
											double height = 0.0;
											Parameter parameter = cableTray.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
											if (parameter != null)
											{
												if (parameter.HasValue)
												{
													width = parameter.AsDouble();
												}
											}
											parameter = cableTray.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
											if (parameter != null)
											{
												if (parameter.HasValue)
												{
													height = parameter.AsDouble();
												}
											}
											// The direction is fixed once from the tray's original
											// ends; each pass steps along it from the current
											// endPoint.
											XYZ direction = (endPoint2 - endPoint).Normalize();
											// Each pass moves endPoint forward by spacing, so a
											// tray 10 units long with spacing 3 is split at 3, 6
											// and 9, and the loop stops once the remaining 1 is
											// not more than 3.
											while (endPoint.DistanceTo(endPoint2) > spacing)
											{
												CableTray newTray = null;
												if (mode == 0)
												{
													// A copy placed at zero offset becomes the remainder
													// beyond the split point; if the copy throws, break
													// leaves the split loop and the started transaction
													// is disposed uncommitted, which Revit rolls back.
													using (global::Autodesk.Revit.DB.Transaction copyTransaction = new global::Autodesk.Revit.DB.Transaction(document, asa.auj.apF()))
													{
														copyTransaction.Start();
														try
														{
															ICollection<ElementId> copies = ElementTransformUtils.CopyElement(document, cableTray.Id, XYZ.Zero);
															if (copies.Count > 0)
															{
																newTray = (document.GetElement(Enumerable.ElementAt<ElementId>(copies, 0)) as CableTray);
															}
														}
														catch
														{
															break;
														}
														copyTransaction.Commit();
													}
												}
												if (newTray == null)
												{
													if (mode == 0)
													{
														break;
													}
												}
												// The location is read again on every pass because
												// cableTray is switched to the previous copy at the
												// end of each mode 0 pass.
												locationCurve = (cableTray.Location as LocationCurve);
												if (locationCurve == null)
												{
													break;
												}
												LocationCurve newCurve = null;
												if (mode == 0)
												{
													newCurve = (newTray.Location as LocationCurve);
													if (newCurve == null)
													{
														break;
													}
													// The tray's current links are broken before the
													// trim; each list entry is replaced by the connector
													// it was linked to, so the far-side neighbours can
													// be joined again afterwards.
													connectors = global::A.a.bdn(cableTray, false, true);
													if (connectors != null && connectors.Count > 0)
													{
														using global::Autodesk.Revit.DB.Transaction disconnectTransaction = new global::Autodesk.Revit.DB.Transaction(document, asa.auj.apf());
														disconnectTransaction.Start();
														// The loop runs backwards so that RemoveAt on
														// unlinked entries does not shift the entries still
														// to be visited; a failed disconnect is ignored and
														// the partner is still kept.
														for (int i = connectors.Count - 1; i >= 0; i--)
														{
															Connector linked = global::A.a.A(connectors[i], false, false, -1.0);
															if (linked == null || !linked.IsValidObject)
															{
																connectors.RemoveAt(i);
															}
															else
															{
																try
																{
																	connectors[i].DisconnectFrom(linked);
																}
																catch
																{
																}
																connectors[i] = linked;
															}
														}
														disconnectTransaction.Commit();
													}
												}
												XYZ splitPoint = endPoint + direction * spacing;
												if (mode == 0)
												{
													using (global::Autodesk.Revit.DB.Transaction trimTransaction = new global::Autodesk.Revit.DB.Transaction(document, asa.auj.apG()))
													{
														trimTransaction.Start();
														try
														{
															XYZ endPoint3 = locationCurve.Curve.GetEndPoint(0);
															XYZ endPoint4 = locationCurve.Curve.GetEndPoint(1);
															// The original tray keeps the end nearer the current
															// endPoint and is cut to end at the split point; the
															// copy keeps the end nearer endPoint2 and now starts
															// at the split point, so the two pieces meet there.
															if (endPoint.DistanceTo(endPoint4) < endPoint.DistanceTo(endPoint3))
															{
																endPoint3 = endPoint4;
															}
															locationCurve.Curve = Line.CreateBound(endPoint3, splitPoint);
															endPoint3 = newCurve.Curve.GetEndPoint(0);
															endPoint4 = newCurve.Curve.GetEndPoint(1);
															if (endPoint2.DistanceTo(endPoint3) < endPoint2.DistanceTo(endPoint4))
															{
																endPoint4 = endPoint3;
															}
															newCurve.Curve = Line.CreateBound(splitPoint, endPoint4);
															splitCount++;
														}
														catch
														{
														}
														trimTransaction.Commit();
													}
													if (connectors != null && connectors.Count > 0)
													{
														using global::Autodesk.Revit.DB.Transaction reconnectTransaction = new global::Autodesk.Revit.DB.Transaction(document, asa.auj.apg());
														reconnectTransaction.Start();
														// For each saved neighbour connector, the valid
														// connector closest to it among both trays' a.d
														// lists is chosen and connected, so a neighbour at
														// either end joins whichever piece now lies next to
														// it.
														for (int i = connectors.Count - 1; i >= 0; i--)
														{
															List<Connector> trayConnectors = global::A.a.d(cableTray, true);
															List<Connector> newTrayConnectors = global::A.a.d(newTray, true);
															if (trayConnectors != null || newTrayConnectors != null)
															{
																if (trayConnectors == null)
																{
																	trayConnectors = newTrayConnectors;
																}
																else
																{
																	if (newTrayConnectors != null)
																	{
																		trayConnectors.AddRange(newTrayConnectors);
																	}
																}
																Connector nearest = null;
																using IEnumerator<Connector> connectorEnumerator = trayConnectors.GetEnumerator();
																Connector candidate;
																while (connectorEnumerator.MoveNext())
																{
																	candidate = connectorEnumerator.Current;
																	if (candidate.IsValidObject && (nearest == null || candidate.Origin.DistanceTo(connectors[i].Origin) < nearest.Origin.DistanceTo(connectors[i].Origin)))
																	{
																		nearest = candidate;
																	}
																}
																if (nearest != null)
																{
																	try
																	{
																		connectors[i].ConnectTo(nearest);
																	}
																	catch
																	{
																	}
																}
															}
														}
														reconnectTransaction.Commit();
													}
												}
												// endPoint becomes the split point, which is both
												// where the fitting goes and the start of the next
												// pass.
												endPoint = splitPoint;
												XYZ insertPoint = endPoint + XYZ.Zero;
												// The fitting is placed at a fresh copy of the split
												// point, rotated by a.bdn(endPoint, endPoint2), on
												// the plan's level and in the active view.
												global::Autodesk.Revit.DB.Element fitting = Revit.SDK.Samples.DALVAVAN.CS.PIC.fcn_ins_sym(familyName, typeName, insertPoint, global::A.a.bdn(endPoint, endPoint2), level, activeView, null, false, false, false, null);
												int connected = 0;
												if (fitting != null && fitting.IsValidObject)
												{
													XYZ fittingPoint = global::A.a.g(fitting, false);
													using (global::Autodesk.Revit.DB.Transaction sizeTransaction = new global::Autodesk.Revit.DB.Transaction(document, asa.auj.apH()))
													{
														sizeTransaction.Start();
														// If the fitting's a.g point differs in height from
														// the split point by more than a.C(10.0), the
														// fitting is moved vertically by the difference, and
														// the point is read again afterwards.
														if (Math.Abs(fittingPoint.Z - endPoint.Z) > global::A.a.C(10.0))
														{
															try
															{
																ElementTransformUtils.MoveElement(document, fitting.Id, new XYZ(0.0, 0.0, endPoint.Z - fittingPoint.Z));
															}
															catch
															{
															}
															fittingPoint = global::A.a.g(fitting, false);
														}
														// Each listed parameter name that exists on the
														// fitting, is writable and stores a double receives
														// the tray width; the others are skipped, and a
														// failing Set is ignored.
														List<string> widthNames = new List<string>();
														widthNames.Add(asa.auj.xa());
														widthNames.Add(asa.auj.xA());
														widthNames.Add(asa.auj.xB());
														widthNames.Add(asa.auj.aph());
														using List<string>.Enumerator widthEnumerator = widthNames.GetEnumerator();
														while (widthEnumerator.MoveNext())
														{
															string widthName = widthEnumerator.Current;
															parameter = fitting.LookupParameter(widthName);
															if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
															{
																try
																{
																	parameter.Set(width);
																}
																catch
																{
																}
															}
														}
														// The same rule applies here to the height names,
														// which receive the tray height.
														List<string> Properties = new List<string>();
														Properties.Add(asa.auj.zy());
														Properties.Add(asa.auj.apI());
														using List<string>.Enumerator heightEnumerator = Properties.GetEnumerator();
														while (heightEnumerator.MoveNext())
														{
															string heightName = heightEnumerator.Current;
															parameter = fitting.LookupParameter(heightName);
															if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Double)
															{
																try
																{
																	parameter.Set(height);
																}
																catch
																{
																}
															}
														}
														sizeTransaction.Commit();
													}
													// In mode 0 the fitting's connectors are matched to
													// the two trays, using only the connector on each
													// tray that lies closest to the split point.
													if (mode == 0)
													{
														connectors = global::A.a.d(fitting, true);
														List<Connector> trayEnds = global::A.a.d(cableTray, true);
														List<Connector> newTrayEnds = global::A.a.d(newTray, true);
														if (connectors != null && connectors.Count > 1)
														{
															if (trayEnds != null && trayEnds.Count > 0 && newTrayEnds != null && newTrayEnds.Count > 0)
															{
																Connector trayEnd = trayEnds[0];
																if (trayEnds.Count > 1)
																{
																	using List<Connector>.Enumerator trayEndEnumerator = trayEnds.GetEnumerator();
																	while (trayEndEnumerator.MoveNext())
																	{
																		Connector candidate = trayEndEnumerator.Current;
																		if (candidate.Origin.DistanceTo(endPoint) < trayEnd.Origin.DistanceTo(endPoint))
																		{
																			trayEnd = candidate;
																		}
																	}
																}
																Connector newTrayEnd = newTrayEnds[0];
																if (newTrayEnds.Count > 1)
																{
																	using List<Connector>.Enumerator newTrayEndEnumerator = newTrayEnds.GetEnumerator();
																	while (newTrayEndEnumerator.MoveNext())
																	{
																		Connector candidate = newTrayEndEnumerator.Current;
																		if (candidate.Origin.DistanceTo(endPoint) < newTrayEnd.Origin.DistanceTo(endPoint))
																		{
																			newTrayEnd = candidate;
																		}
																	}
																}
																trayEnds = new List<Connector>
																{
																	trayEnd,
																	newTrayEnd
																};
																// usedIds makes sure each fitting connector is
																// joined to at most one tray end.
																List<int> usedIds = new List<int>();
																using List<Connector>.Enumerator endEnumerator = trayEnds.GetEnumerator();
																while (endEnumerator.MoveNext())
																{
																	Connector end = endEnumerator.Current;
																	if (end.IsValidObject)
																	{
																		newTrayEnds = global::A.a.d(end.Owner, false);
																		// A tray end is matched only if its owner reports
																		// exactly two connectors and this end is one of
																		// them, so farPoint and nearPoint can be taken as
																		// the owner's opposite and own ends.
																		if (newTrayEnds != null && newTrayEnds.Count == 2 && (end.Id == newTrayEnds[0].Id || end.Id == newTrayEnds[1].Id) )
																		{
																			Connector match = null;
																			XYZ matchPoint = null;
																			using (List<Connector>.Enumerator fittingEnumerator = connectors.GetEnumerator())
																			{
																				while (fittingEnumerator.MoveNext())
																				{
																					Connector candidate = fittingEnumerator.Current;
																					// A candidate fitting connector must be unused and
																					// must face the tray end, with its Z axis opposite
																					// to the end's Z axis.
																					if (candidate.IsValidObject && !usedIds.Contains(candidate.Id) && candidate.CoordinateSystem.BasisZ.IsAlmostEqualTo(-end.CoordinateSystem.BasisZ))
																					{
																						XYZ farPoint = newTrayEnds[0].Origin;
																						XYZ nearPoint = newTrayEnds[1].Origin;
																						if (end.Id == newTrayEnds[0].Id)
																						{
																							farPoint = newTrayEnds[1].Origin;
																							nearPoint = newTrayEnds[0].Origin;
																						}
																						// The candidate is accepted when the point p derived
																						// from it satisfies a.A(far, near) = a.A(far, p) +
																						// a.A(p, near) within a.C(10.0); among accepted
																						// candidates, the one whose p has the smallest a.A
																						// to farPoint is kept.
																						XYZ projected = global::A.a.A(farPoint, nearPoint, candidate.Origin, global::A.a.A(candidate.Origin, global::A.a.bdn(farPoint, nearPoint) + Math.PI / 2.0, 1.0), false);
																						if (projected != null && global::A.a.A(global::A.a.A(farPoint, nearPoint), global::A.a.A(farPoint, projected) + global::A.a.A(projected, nearPoint), global::A.a.C(10.0)) && (match == null || global::A.a.A(projected, farPoint) < global::A.a.A(matchPoint, farPoint)))
																						{
																							match = candidate;
																							matchPoint = projected;
																						}
																					}
																				}
																			}
																			if (match != null)
																			{
																				using global::Autodesk.Revit.DB.Transaction connectTransaction = new global::Autodesk.Revit.DB.Transaction(document, asa.auj.apG());
																				connectTransaction.Start();
																				XYZ target = global::A.a.A(newTrayEnds[0].Origin, newTrayEnds[1].Origin, match.Origin, global::A.a.A(match.Origin, global::A.a.bdn(newTrayEnds[0].Origin, newTrayEnds[1].Origin) + Math.PI / 2.0, 1.0), false);
																				// If the tray end lies more than a.C(5.0) from the
																				// point derived for the matched connector, the tray
																				// is redrawn from its far end to that point, at the
																				// split point's elevation, keeping its original
																				// start/end order.
																				if (global::A.a.A(end.Origin, target) > global::A.a.C(5.0))
																				{
																					try
																					{
																						locationCurve = (end.Owner.Location as LocationCurve);
																						if (locationCurve != null)
																						{
																							global::Autodesk.Revit.DB.XYZ farPoint = newTrayEnds[0].Origin;
																							XYZ nearPoint = newTrayEnds[1].Origin;
																							if (end.Id == newTrayEnds[0].Id)
																							{
																								farPoint = newTrayEnds[1].Origin;
																								nearPoint = newTrayEnds[0].Origin;
																							}
																							nearPoint = global::A.a.A(farPoint, nearPoint, match.Origin, global::A.a.A(match.Origin, global::A.a.bdn(farPoint, nearPoint) + Math.PI / 2.0, 1.0), false);
																							if (locationCurve.Curve.GetEndPoint(0).DistanceTo(farPoint) < locationCurve.Curve.GetEndPoint(1).DistanceTo(farPoint))
																							{
																								locationCurve.Curve = Line.CreateBound(new XYZ(farPoint.X, farPoint.Y, endPoint.Z), new XYZ(nearPoint.X, nearPoint.Y, endPoint.Z));
																							}
																							else
																							{
																								locationCurve.Curve = Line.CreateBound(new XYZ(nearPoint.X, nearPoint.Y, endPoint.Z), new XYZ(farPoint.X, farPoint.Y, endPoint.Z));
																							}
																						}
																					}
																					catch
																					{
																					}
																				}
																				// The match counts only if ConnectTo succeeds; a
																				// failure is swallowed and the transaction still
																				// commits.
																				try
																				{
																					end.ConnectTo(match);
																					usedIds.Add(match.Id);
																					connected++;
																				}
																				catch
																				{
																				}
																				connectTransaction.Commit();
																			}
																		}
																	}
																}
															}
														}
													}
												}
												// When the fitting joined neither tray, the code
												// tries to connect the two tray pieces directly at a
												// shared point where their connectors face each
												// other within 0.01, stopping at the first success.
												if (connected == 0 && mode == 0)
												{
													List<Connector> trayLinks = global::A.a.d(cableTray, true);
													List<Connector> newTrayLinks = global::A.a.d(newTray, true);
													if (trayLinks != null && trayLinks.Count > 0 && newTrayLinks != null && newTrayLinks.Count > 0)
													{
														using (List<Connector>.Enumerator trayLinkEnumerator = trayLinks.GetEnumerator())
														{
															while (trayLinkEnumerator.MoveNext())
															{
																Connector trayConnector = trayLinkEnumerator.Current;
																using (List<Connector>.Enumerator newTrayLinkEnumerator = newTrayLinks.GetEnumerator())
																{
																	while (newTrayLinkEnumerator.MoveNext())
																	{
																		Connector newTrayConnector = newTrayLinkEnumerator.Current;
																		if (trayConnector.Origin.IsAlmostEqualTo(newTrayConnector.Origin) && trayConnector.CoordinateSystem.BasisZ.IsAlmostEqualTo(-newTrayConnector.CoordinateSystem.BasisZ, 0.01))
																		{
																			using global::Autodesk.Revit.DB.Transaction joinTransaction = new global::Autodesk.Revit.DB.Transaction(document, asa.auj.api());
																			joinTransaction.Start();
																			try
																			{
																				trayConnector.ConnectTo(newTrayConnector);
																				connected++;
																			}
																			catch
																			{
																			}
																			joinTransaction.Commit();
																			break;
																		}
																	}
																}
																if (connected > 0)
																{
																	break;
																}
															}
														}
													}
													// A direct tray-to-tray join is counted as 2, so the
													// fitting is not deleted and no warning is shown.
													if (connected > 0)
													{
														connected = 2;
													}
												}
												// With fewer than two connections in mode 0, the
												// fitting is deleted; the warning naming its family
												// and type is shown only once per command, however
												// many splits fail.
												if (connected < 2 && mode == 0)
												{
													if (fitting != null && fitting.IsValidObject)
													{
														using global::Autodesk.Revit.DB.Transaction deleteTransaction = new global::Autodesk.Revit.DB.Transaction(document, asa.auj.apG());
														deleteTransaction.Start();
														try
														{
															document.Delete(fitting.Id);
														}
														catch
														{
														}
														deleteTransaction.Commit();
													}
													if (!warned)
													{
														global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ak(), asa.auj.apJ() + familyName + asa.auj.apj() + typeName + asa.auj.apK());
													}
													warned = true;
												}
												// In mode 0 the copy, which holds the rest of the
												// tray, becomes the tray cut on the next pass; in
												// mode 1 cableTray is never changed.
												if (mode == 0)
												{
													cableTray = newTray;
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
		}
	}
}
