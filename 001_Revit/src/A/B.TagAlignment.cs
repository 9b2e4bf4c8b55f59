/*
 * Aligns annotation elements (tags, annotation symbols, text notes and detail lines) to conduit
 * and cable tray runs in the active section or floor plan view, and draws a new leader note from
 * the annotations to the run. Method a has two stages, and the document selection carries the
 * hand-off between them. When one element that passes a.F is selected, the first stage gathers
 * chains of annotation ids and lets the user pick among named chains. It then strips leaders,
 * deletes some symbols and lines, and may rotate what is left. The second stage finds the run
 * whose VF() parameter holds the first annotation's id and places a note between the annotations
 * and that run. With an empty selection and a.bdn(23) true, the body repeats, picking each element
 * through a.A, until a pick returns nothing or a stage returns early.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using System;
using System.Collections.Generic;
using System.Linq;

namespace A
{
	internal partial class B
	{
		/// <summary>
		/// When n is true, the first-stage rotation happens without the yes/no prompt. It also
		/// enables the branch that rotates items onto the run when both leader-line and end-marker
		/// elements are present.
		/// </summary>
		public static void a(bool n)
		{
			// Both values come from the same static holder. The selection is input and also the
			// channel between stages, since most steps read it with GetElementIds and rewrite it
			// with SetElementIds.
			var doc = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Document;
			var selection = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Selection;
			// 当前活动视图
			var activeView = doc.ActiveView;
			var isSection = activeView.ViewType == ViewType.Section;
			// A floor plan carries its level name in PLAN_VIEW_LEVEL. The Level is found by exact
			// name match and stays null if no Level has that name.
			var levelParam = activeView.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
			Level level = null;
			if (levelParam != null && levelParam.AsString().Trim().Length > 0) {
				level = (from m in new FilteredElementCollector(doc).OfClass(typeof(Level)) where m.Name.Equals(levelParam.AsString()) select m).FirstOrDefault() as Level;
			}
			// 剖面视图 || (标高参数 && 标高 && 楼层平面视图)
			if (!isSection && (levelParam == null || level == null || activeView.ViewType != ViewType.FloorPlan)) {
				TaskDialog.Show(asa.auj.ak(), asa.auj.MT());
				return;
			}
			// Both stages use tagAngle. The first stage fills it from the gathered tags or
			// symbols, and the second stage resets it before reading it again.
			var tagAngle = 0.0;
			// viewAngle is used only in the first stage, in the one-degree comparison with
			// tagAngle and in the rotation by -(tagAngle + viewAngle).
			var viewAngle = global::A.a.A(0.0, activeView);
			// Entry 19 is passed on only when the list has at least 20 entries. Entry 6 of a fresh
			// read of the same settings is used later for the arrowhead style.
			var settings = global::A.a.g(asa.auj.aGF());
			if (settings != null && settings.Count > 19) {
				global::A.a.j(settings[19]);
			}
			List<ElementId> groupMemberIds = null;
			// 选中的元素数量为1
			if (selection.GetElementIds().Count == 1) {
				var selected = doc.GetElement(selection.GetElementIds().ElementAt(0));
				if (selected != null && selected.IsValidObject && selected.Category != null && selected.Category.Id.Value == -2000096L) {
					// 即为Group
					var group = selected as Group;
					if (group != null && group.IsValidObject) {
						groupMemberIds = global::A.a.A(group, null);
					}
					if (groupMemberIds == null) {
						selection.SetElementIds(new List<ElementId>());
					} else {
						selection.SetElementIds(groupMemberIds);
					}
				}
			}
			// Auto mode needs an empty selection and a true a.bdn(23). An empty selection with a
			// false result runs once in manual mode and stops at the empty-annotation dialog.
			var autoMode = selection.GetElementIds().Count == 0;
			if (autoMode && !global::A.a.bdn(23))
			{
				autoMode = false;
			}
			List<ElementId> resultIds = null;
			// In manual mode the body runs once and leaves through a return or the final break. In
			// auto mode each pass picks an element, processes it, clears the selection and loops
			// again.
			while (true)
			{
				// 没有选中元素时自动查找
				if (autoMode) {
					// Each auto pass asks a.A for one element of the four conduit and cable tray
					// categories and makes it the only selection. A null or invalid result ends
					// the command at once.
					var nextElement = global::A.a.A(asa.auj.ajS(), new List<BuiltInCategory>{
						BuiltInCategory.OST_Conduit,
						BuiltInCategory.OST_ConduitFitting,
						BuiltInCategory.OST_CableTray,
						BuiltInCategory.OST_CableTrayFitting
					});
					if (nextElement != null && nextElement.IsValidObject)
					{
						selection.SetElementIds(new List<ElementId>
						{
							nextElement.Id
						});
					}
					else
					{
						return;
					}
				}

				// The first stage runs only for a single selected element for which a.F(host,
				// true) is true. Otherwise control drops to the second stage with the selection
				// unchanged.
				if (selection.GetElementIds().Count == 1) {
					var host = doc.GetElement(selection.GetElementIds().ElementAt(0));
					if (global::A.a.F(host, true)) {
						// chainHeads keeps unique head ids in discovery order, and chainNames
						// holds their names at the same positions. headsByName maps a name back to
						// its head, and membersByHead collects member ids per head.
						var chainHeads = new List<ElementId>();
						var chainNames = new List<string>();
						var headsByName = new Dictionary<string, ElementId>();
						var membersByHead = new Dictionary<ElementId, List<ElementId>>();
						// The host is tried first, then each element from a.bdn(host, false,
						// false, false). The first candidate for which a.A returns a non-null
						// chain list wins, and later candidates are skipped.
						var candidates = global::A.a.bdn(host, false, false, false);
						candidates.Insert(0, host);
						List<List<ElementId>> chains = null;
						foreach (var candidate in candidates)
						{
							chains = global::A.a.A(candidate, 0, null, null, new List<ElementId>{
								activeView.Id
							});
							if (chains != null)
							{
								break;
							}
						}
						// A null chain list from every candidate, or an empty list from the
						// winner, shows a dialog and ends the command.
						if (chains == null || chains.Count == 0)
						{
							TaskDialog.Show(asa.auj.Bw(), asa.auj.ajs());
							return;
						}
						foreach (var chain in chains)
						{
							// Each chain is read as a head id followed by member ids. Chains
							// shorter than two, or with an invalid or missing head, are skipped.
							if (chain.Count < 2)
							{
								continue;
							}
							var headId = chain[0];
							if (headId == ElementId.InvalidElementId)
							{
								continue;
							}
							var head = doc.GetElement(headId);
							if (head == null)
							{
								continue;
							}
							var members = new List<ElementId>(chain);
							members.RemoveAt(0);
							// Member ids that no longer resolve to an element are removed in
							// place. The index only advances when the current id is kept.
							var i = 0;
							while (i < members.Count)
							{
								var memberElement = doc.GetElement(members[i]);
								if (memberElement == null)
								{
									members.RemoveAt(i);
									continue;
								}
								i++;
							}
							if (chain.Count == 0)
							{
								continue;
							}
							if (!chainHeads.Contains(headId))
							{
								// The name starts as aGO(). A head with a string
								// RBS_CTC_SERVICE_TYPE value uses that value instead, with the
								// level name wrapped in aDp()/Ce() when a.I returns a level. Any
								// exception keeps the default name.
								var name = asa.auj.aGO();
								if (headId != ElementId.InvalidElementId)
								{
									try
									{
										var headElement = doc.GetElement(headId);
										var serviceType = headElement.get_Parameter(BuiltInParameter.RBS_CTC_SERVICE_TYPE);
										if (serviceType != null && serviceType.HasValue && serviceType.StorageType == StorageType.String)
										{
											var headLevel = global::A.a.I(headElement);
											name = ((headLevel != null) ? (serviceType.AsString() + asa.auj.aDp() + headLevel.Name + asa.auj.Ce()) : serviceType.AsString());
											var uniqueName = name;
											var suffix = 0;
											while (headsByName.ContainsKey(uniqueName))
											{
												suffix++;
												uniqueName = name + asa.auj.No() + suffix.ToString() + asa.auj.Cc();
											}
											name = uniqueName;
										}
									}
									catch
									{
									}
								}
								// This loop also covers the default name, so headsByName.Add never
								// meets a duplicate key. Three heads with default name N become N,
								// N+No()+"1"+Cc() and N+No()+"2"+Cc().
								var baseName = name;
								var dupCount = 0;
								while (headsByName.ContainsKey(name))
								{
									dupCount++;
									name = baseName + asa.auj.No() + dupCount.ToString() + asa.auj.Cc();
								}
								chainHeads.Add(headId);
								chainNames.Add(name);
								headsByName.Add(name, headId);
							}
							// A head seen in an earlier chain has the new members appended to its
							// existing list rather than getting a second entry.
							if (membersByHead.ContainsKey(headId))
							{
								foreach (var memberId in members)
								{
									membersByHead[headId].Add(memberId);
								}
							}
							else
							{
								membersByHead.Add(headId, members);
							}
						}
						// With more than one chain, the sorted names go to a.A(chainNames, doc),
						// and only heads whose names come back are kept. A single chain stays
						// chosen without asking. An empty or null answer ends the command, with a
						// dialog only in auto mode.
						if (chainNames.Count > 1)
						{
							chainNames.Sort();
							var chosenNames = global::A.a.A(chainNames, doc);
							if (chosenNames == null || chosenNames.Count == 0)
							{
								if (autoMode)
								{
									TaskDialog.Show(asa.auj.Bw(), asa.auj.ajT());
								}
								return;
							}
							chainHeads = new List<ElementId>();
							foreach (var chosenName in chosenNames)
							{
								if (headsByName.ContainsKey(chosenName))
								{
									chainHeads.Add(headsByName[chosenName]);
								}
							}
						}
						// Members of the chosen heads are flattened in head order. An empty result
						// shows a dialog and stops.
						var memberIds = new List<ElementId>();
						foreach (var key in chainHeads)
						{
							if (membersByHead.ContainsKey(key))
							{
								foreach (var memberId in membersByHead[key])
								{
									memberIds.Add(memberId);
								}
							}
						}
						if (memberIds.Count == 0)
						{
							TaskDialog.Show(asa.auj.Bw(), asa.auj.ajT());
							return;
						}
						// Members not in a group go to looseIds. For each grouped member, its
						// owning group's ids from a.A(ownerGroup, null) are appended to
						// groupMemberIds, which is created if the start selection was no group.
						var looseIds = new List<ElementId>();
						foreach (var memberId in memberIds)
						{
							var member = doc.GetElement(memberId);
							if (member == null || !member.IsValidObject || member.GroupId == ElementId.InvalidElementId)
							{
								if (member != null && member.IsValidObject)
								{
									looseIds.Add(member.Id);
								}
								continue;
							}
							var ownerGroup = doc.GetElement(member.GroupId) as Group;
							if (ownerGroup == null || !ownerGroup.IsValidObject)
							{
								continue;
							}
							var ownerMembers = global::A.a.A(ownerGroup, null);
							if (ownerMembers == null || ownerMembers.Count == 0)
							{
								continue;
							}
							if (groupMemberIds == null)
							{
								groupMemberIds = ownerMembers;
							}
							else
							{
								groupMemberIds.AddRange(ownerMembers);
							}
						}
						// This pass edits each member in place and sets tagAngle and pivot. Tags
						// overwrite tagAngle, so the last tag wins, and the first tag head becomes
						// the pivot. Symbols fill the pivot from their location if it is unset,
						// and give an angle only while tagAngle is 0. Text notes fill the pivot
						// from Coord if it is unset.
						var deletedIds = new List<ElementId>();
						tagAngle = 0.0;
						XYZ pivot = null;
						foreach (var memberId in memberIds)
						{
							// A failure on one member is swallowed, so the remaining members are
							// still processed.
							try
							{
								var member = doc.GetElement(memberId);
								if (member == null)
								{
									continue;
								}
								if (member.GetType() == typeof(IndependentTag))
								{
									var tag = member as IndependentTag;
									if (tag != null)
									{
										tagAngle = tag.RotationAngle;
										if (pivot == null)
										{
											pivot = tag.TagHeadPosition;
										}
									}
								}
								else
								{
									// Symbols named Vi() are deleted in their own transaction.
									// Their ids are recorded so they can leave memberIds before
									// rotation and selection.
									if (member.GetType() == typeof(AnnotationSymbol) && member.Name != null && member.Name.Equals(asa.auj.Vi()))
									{
										using var transaction = new Transaction(doc);
										transaction.Start(asa.auj.PL());
										doc.Delete(member.Id);
										deletedIds.Add(memberId);
										transaction.Commit();
										continue;
									}
									if (member.GetType() == typeof(AnnotationSymbol))
									{
										var instance = member as Instance;
										if (instance != null)
										{
											XYZ location = null;
											if (instance.Location != null)
											{
												location = global::A.a.A(instance.Location);
											}
											if (pivot == null)
											{
												pivot = location;
											}
											var transform = instance.GetTotalTransform();
											if (transform != null)
											{
												var angle = global::A.a.bdn(XYZ.Zero, transform.BasisX, activeView);
												if (tagAngle == 0.0)
												{
													tagAngle = angle;
												}
											}
										}
									}
									else if (member.GetType() == typeof(TextNote))
									{
										var note = member as TextNote;
										if (note != null && pivot == null)
										{
											pivot = note.Coord;
										}
									}
								}
								// A text note with leaders loses them. First, if its text is F()
								// and its name is hZ(), the name of its type's LEADER_ARROWHEAD
								// element is written to the host's ajt() parameter. The second
								// stage reads that value back when creating the new note.
								if (member.GetType() == typeof(TextNote))
								{
									var textNote = member as TextNote;
									if (textNote != null && textNote.LeaderCount > 0)
									{
										if (textNote.Text != null && textNote.Text.Trim().Equals(asa.auj.F()) && textNote.Name.Equals(asa.auj.hZ()))
										{
											var arrowParam = doc.GetElement(textNote.GetTypeId()).get_Parameter(BuiltInParameter.LEADER_ARROWHEAD);
											var arrowName = asa.auj.F();
											if (arrowParam != null && arrowParam.StorageType == StorageType.ElementId && arrowParam.HasValue)
											{
												var arrow = doc.GetElement(arrowParam.AsElementId());
												if (arrow != null)
												{
													arrowName = arrow.Name;
													// The parameter is set directly when it is a
													// writable string with a value. If a repeated lookup
													// still finds it missing, empty, read-only or not a
													// string, the name goes to a.A with a resBuf of
													// v_type 3 instead.
													arrowParam = host.LookupParameter(asa.auj.ajt());
													if (arrowParam != null && arrowParam.HasValue && !arrowParam.IsReadOnly && arrowParam.StorageType == StorageType.String)
													{
														using var transaction = new Transaction(doc);
														transaction.Start(asa.auj.PK());
														try
														{
															arrowParam.Set(arrowName);
														}
														catch
														{
														}
														transaction.Commit();
													}
													arrowParam = host.LookupParameter(asa.auj.ajt());
													if (arrowParam == null || !arrowParam.HasValue || arrowParam.IsReadOnly || arrowParam.StorageType != StorageType.String)
													{
														var buffer = new resBuf();
														buffer.v_type = 3;
														buffer.v3_s = arrowName;
														global::A.a.A(host.Id, asa.auj.ajt(), buffer, true, null);
													}
												}
											}
										}
										// Leader removal runs in its own transaction, and a
										// failure there is swallowed.
										try
										{
											using var transaction = new Transaction(doc);
											transaction.Start(asa.auj.ajU());
											textNote.RemoveLeaders();
											transaction.Commit();
										}
										catch
										{
										}
									}
								}
								else if (member.GetType() == typeof(DetailLine))
								{
									// A detail line in the hZ() line style is deleted, then the
									// host's ajt() is set to aGe(). The second stage treats aGe()
									// as no stored style.
									var curveElement = member as CurveElement;
									if (curveElement != null && curveElement.LineStyle != null && curveElement.LineStyle.Name != null && curveElement.LineStyle.Name.Equals(asa.auj.hZ()))
									{
										using (var transaction = new Transaction(doc))
										{
											transaction.Start(asa.auj.PL());
											doc.Delete(member.Id);
											deletedIds.Add(memberId);
											transaction.Commit();
										}
										var arrowParam = host.LookupParameter(asa.auj.ajt());
										if (arrowParam != null && arrowParam.HasValue && !arrowParam.IsReadOnly && arrowParam.StorageType == StorageType.String)
										{
											using var transaction = new Transaction(doc);
											transaction.Start(asa.auj.PK());
											try
											{
												arrowParam.Set(asa.auj.aGe());
											}
											catch
											{
											}
											transaction.Commit();
										}
									}
								}
								else
								{
									// Any other element whose writable LEADER_LINE equals 1 has it
									// set to 0.
									var leaderParam = member.get_Parameter(BuiltInParameter.LEADER_LINE);
									if (leaderParam != null && leaderParam.HasValue && !leaderParam.IsReadOnly && leaderParam.AsInteger() == 1)
									{
										using var transaction = new Transaction(doc);
										transaction.Start(asa.auj.aju());
										leaderParam.Set(0);
										transaction.Commit();
									}
								}
							}
							catch
							{
							}
						}
						// Deleted ids are dropped so the rotation below never addresses an element
						// that is gone.
						foreach (var deletedId in deletedIds)
						{
							memberIds.Remove(deletedId);
						}
						if (memberIds.Count > 0)
						{
							if (pivot != null)
							{
								// Rotation happens when n is true, or when a.bdn(tagAngle,
								// viewAngle, one degree in radians) is false and the user answers
								// Yes. Each member turns by -(tagAngle + viewAngle): tagAngle 0.5
								// and viewAngle 0.0 give -0.5 radians.
								if (n || (!global::A.a.bdn(tagAngle, viewAngle, 0.017453292519943295) && TaskDialog.Show(asa.auj.Bw(), asa.auj.ajv(), TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes))
								{
									try
									{
										using var transaction = new Transaction(doc);
										transaction.Start(asa.auj.Vf());
										// The axis joins the a.A results for the pivot's X and Y
										// at Z 0 and at Z 30, so every member turns about one
										// shared line. Any exception abandons the whole rotation.
										var pivotView = global::A.a.A(pivot, activeView, true, false, false);
										var bottom = global::A.a.A(new XYZ(pivotView.X, pivotView.Y, 0.0), activeView, true, true, false);
										var top = global::A.a.A(new XYZ(pivotView.X, pivotView.Y, 30.0), activeView, true, true, false);
										var axis = Line.CreateBound(bottom, top);
										foreach (var memberId in memberIds)
										{
											ElementTransformUtils.RotateElement(doc, memberId, axis, (tagAngle + viewAngle) * -1.0);
										}
										transaction.Commit();
									}
									catch
									{
									}
								}
							}
							// The surviving members become the selection, which the second stage
							// reads in auto mode. In manual mode a.B is also called with ajW().
							selection.SetElementIds(memberIds);
							if (!autoMode)
							{
								global::A.a.B(asa.auj.ajW());
							}
						}
						// In manual mode the group is rebuilt from groupMemberIds through a.A. The
						// new element's id is then selected together with the loose and member
						// ids.
						if (!autoMode && groupMemberIds != null && groupMemberIds.Count > 1)
						{
							var newGroup = global::A.a.A(groupMemberIds, null);
							if (newGroup != null)
							{
								looseIds.Add(newGroup.Id);
							}
							if (memberIds != null && memberIds.Count > 0)
							{
								looseIds.AddRange(memberIds);
							}
							if (looseIds.Count > 0)
							{
								selection.SetElementIds(looseIds);
							}
							groupMemberIds = null;
						}
						// Manual mode ends after the first stage. In auto mode the new selection
						// flows into the second stage, and an empty one shows a dialog and stops.
						if (!autoMode)
						{
							return;
						}
						if (selection.GetElementIds().Count == 0)
						{
							TaskDialog.Show(asa.auj.Bw(), asa.auj.ajw());
							return;
						}
					}
				}
				// These four values are filled from the selection here, and the flags may be set
				// again from the run's chain later.
				var annotations = new List<Element>();
				Element extraText = null;
				var hasLeaderLine = false;
				var hasEndMarker = false;
				// Selected groups are swapped for their member ids, though a group without members
				// stays. The expanded list is written back so the loop below reads members.
				if (selection.GetElementIds().Count > 0)
				{
					var expanded = selection.GetElementIds().ToList();
					foreach (var id in selection.GetElementIds())
					{
						var groupElement = doc.GetElement(id) as Group;
						if (groupElement != null && groupElement.IsValidObject)
						{
							var groupMembers = groupElement.GetMemberIds().ToList();
							if (groupMembers != null && groupMembers.Count != 0)
							{
								expanded.Remove(id);
								expanded.AddRange(groupMembers);
							}
						}
					}
					selection.SetElementIds(expanded);
					// hasLeaderLine marks a detail line or a text note named hZ(), and
					// hasEndMarker marks a symbol whose name starts with VH(). A text note not
					// named wO() becomes extraText, the last one winning, and stays out of
					// annotations. Other tags, symbols, detail lines and text notes are collected.
					foreach (var id in selection.GetElementIds())
					{
						var element = doc.GetElement(id);
						if (element == null || !element.IsValidObject)
						{
							continue;
						}
						if (element.GetType() == typeof(DetailLine) || (element.GetType() == typeof(TextNote) && element.Name.Equals(asa.auj.hZ())))
						{
							hasLeaderLine = true;
						}
						if (element.GetType() == typeof(AnnotationSymbol) && element.Name != null && element.Name.StartsWith(asa.auj.VH()))
						{
							hasEndMarker = true;
						}
						if (element.GetType() == typeof(TextNote) && !element.Name.Equals(asa.auj.wO()))
						{
							extraText = element;
						}
						else if (element.GetType() == typeof(IndependentTag) || element.GetType() == typeof(AnnotationSymbol) || element.GetType() == typeof(DetailLine) || element.GetType() == typeof(TextNote))
						{
							annotations.Add(element);
						}
					}
				}
				// With nothing to align, a mode-specific dialog is shown and the command ends.
				if (annotations.Count == 0)
				{
					if (!autoMode)
					{
						TaskDialog.Show(asa.auj.Bw(), asa.auj.ajX());
						return;
					}
					TaskDialog.Show(asa.auj.Bw(), asa.auj.ajw());
					return;
				}
				List<Element> items = null;
				resultIds = null;
				tagAngle = 0.0;
				List<XYZ> markerPoints = null;
				XYZ basePoint = null;
				// Collection runs at most twice, and manual mode leaves after pass 0. In auto
				// mode, pass 0 moves the items to a point from a.A, and pass 1 reads them again so
				// basePoint, tagAngle and markerPoints describe the moved items.
				for (var pass = 0; pass < 2; pass++)
				{
					items = new List<Element>();
					var others = new List<Element>();
					resultIds = new List<ElementId>();
					tagAngle = 0.0;
					markerPoints = new List<XYZ>();
					basePoint = null;
					// Every annotation id enters resultIds before its type is checked. Tags also
					// have LEADER_LINE switched from 1 to 0.
					foreach (var element in annotations)
					{
						resultIds.Add(element.Id);
						if (element.GetType() == typeof(IndependentTag))
						{
							var tag = element as IndependentTag;
							if (tag != null)
							{
								tagAngle = tag.RotationAngle;
								if (basePoint == null)
								{
									basePoint = tag.TagHeadPosition;
								}
								items.Add(element);
							}
							var leaderParam = element.get_Parameter(BuiltInParameter.LEADER_LINE);
							if (leaderParam != null && leaderParam.HasValue && !leaderParam.IsReadOnly && leaderParam.AsInteger() == 1)
							{
								using var transaction = new Transaction(doc);
								transaction.Start(asa.auj.aju());
								leaderParam.Set(0);
								transaction.Commit();
							}
						}
						else
						{
							// Symbols named Vi() are deleted and skipped. Other symbols add an a.A
							// point to markerPoints when their name starts with VH(), fill
							// basePoint if unset, give tagAngle while it is 0, and join items.
							if (element.GetType() == typeof(AnnotationSymbol) && element.Name != null && element.Name.Equals(asa.auj.Vi()))
							{
								using var transaction = new Transaction(doc);
								transaction.Start(asa.auj.PL());
								doc.Delete(element.Id);
								transaction.Commit();
								continue;
							}
							if (element.GetType() == typeof(AnnotationSymbol))
							{
								var instance = element as Instance;
								if (instance != null)
								{
									XYZ location = null;
									if (instance.Location != null)
									{
										location = global::A.a.A(instance.Location);
									}
									if (location != null && element.GetType() == typeof(AnnotationSymbol) && element.Name != null && element.Name.StartsWith(asa.auj.VH()))
									{
										markerPoints.Add(global::A.a.A(location, activeView, true, false, false));
									}
									if (basePoint == null)
									{
										basePoint = location;
									}
									var transform = instance.GetTotalTransform();
									if (transform != null)
									{
										var angle = global::A.a.bdn(XYZ.Zero, transform.BasisX, activeView);
										if (tagAngle == 0.0)
										{
											tagAngle = angle;
										}
									}
									items.Add(element);
								}
							}
							else if (element.GetType() == typeof(DetailLine))
							{
								// Detail lines in the hZ() line style are deleted and never join
								// items.
								var curveElement = element as CurveElement;
								if (curveElement != null && curveElement.LineStyle != null && curveElement.LineStyle.Name != null && curveElement.LineStyle.Name.Equals(asa.auj.hZ()))
								{
									using var transaction = new Transaction(doc);
									transaction.Start(asa.auj.PL());
									doc.Delete(element.Id);
									transaction.Commit();
								}
							}
							else if (element.GetType() == typeof(TextNote))
							{
								// Unlike the other types, a text note always overwrites basePoint,
								// so the last text note decides it.
								if (element is TextNote textNote)
								{
									basePoint = textNote.Coord;
									items.Add(element);
								}
							}
							else
							{
								others.Add(element);
							}
						}
					}
					// Without items or a base point, auto mode leaves the loop and ends at the
					// check after it, while manual mode ends here.
					if (items.Count == 0 || basePoint == null)
					{
						if (autoMode)
						{
							break;
						}
						return;
					}
					// Plans flatten basePoint to Z 0 and sections keep Z.
					if (!isSection)
					{
						basePoint = new XYZ(basePoint.X, basePoint.Y, 0.0);
					}
					foreach (var other in others)
					{
						items.Add(other);
					}
					if (!autoMode)
					{
						break;
					}
					// On pass 0 the offset is target minus basePoint, with Z zeroed in plans. Base
					// (10, 5, 0) and target (12, 8, 3) move every item by (2, 3, 0) in one
					// transaction. A null target leaves items where they are.
					if (pass == 0 && items.Count > 0)
					{
						var target = global::A.a.A(basePoint, asa.auj.ajx(), null, asa.auj.ajY(), null);
						if (target != null)
						{
							using var transaction = new Transaction(doc);
							transaction.Start(asa.auj.ajy());
							var offset = target - basePoint;
							if (!isSection)
							{
								offset = new XYZ(offset.X, offset.Y, 0.0);
							}
							List<ElementId> moveIds = new List<ElementId>();
							foreach (var item in items)
							{
								moveIds.Add(item.Id);
							}
							ElementTransformUtils.MoveElements(doc, moveIds, offset);
							transaction.Commit();
						}
					}
				}
				if (items == null || items.Count == 0 || basePoint == null)
				{
					return;
				}
				Element hostRun = null;
				// The first item's id, as text, is the key searched for in run parameters. For id
				// 12345, a run matches when its VF() text contains Cs()+"12345"+Cs() or
				// kj()+"12345"+Cs().
				var tagIdText = items[0].Id.Value.ToString();
				Parameter linkParam = null;
				// Candidates come from a.D(VF(), true), and only conduits, cable trays and
				// category ids -2008128 and -2008126 are checked. The first match becomes hostRun,
				// and its parameter is kept as linkParam for the update at the end.
				var linkedIds = global::A.a.D(asa.auj.VF(), true);
				if (linkedIds != null && linkedIds.Count > 0)
				{
					foreach (var id in linkedIds)
					{
						var candidate = doc.GetElement(id);
						if (candidate == null || !candidate.IsValidObject)
						{
							continue;
						}
						if (candidate.GetType() == typeof(Conduit) || candidate.GetType() == typeof(CableTray) || candidate.Category.Id.Value == -2008128L || candidate.Category.Id.Value == -2008126L)
						{
							var param = candidate.LookupParameter(asa.auj.VF());
							if (param != null)
							{
								var value = param.AsString();
								if (value != null && !value.Trim().Equals(asa.auj.F()))
								{
									if (value.Contains(asa.auj.Cs() + tagIdText + asa.auj.Cs()) || value.Contains(asa.auj.kj() + tagIdText + asa.auj.Cs()))
									{
										linkParam = param;
										hostRun = candidate;
										break;
									}
								}
							}
						}
					}
				}
				ElementType arrowType = null;
				// Without a matching run the command ends. Otherwise only the first chain of the
				// run that contains the first item is scanned. That scan may set both flags, and
				// it deletes the chain's hZ() detail lines, Vi() symbols and hZ() text notes.
				if (hostRun != null)
				{
					var viewIds = new List<ElementId>();
					viewIds.Add(activeView.Id);
					foreach (var chain in global::A.a.A(hostRun, 0, null, null, viewIds))
					{
						if (!chain.Contains(items[0].Id))
						{
							continue;
						}
						foreach (var id in chain)
						{
							var chainElement = doc.GetElement(id);
							if (chainElement == null || !chainElement.IsValidObject)
							{
								continue;
							}
							if (chainElement.GetType() == typeof(DetailLine) || (chainElement.GetType() == typeof(TextNote) && chainElement.Name.Equals(asa.auj.hZ())))
							{
								hasLeaderLine = true;
							}
							if (chainElement.GetType() == typeof(AnnotationSymbol) && chainElement.Name != null && chainElement.Name.StartsWith(asa.auj.VH()))
							{
								hasEndMarker = true;
							}
							if (chainElement.GetType() == typeof(DetailLine))
							{
								var curveElement = chainElement as CurveElement;
								if (curveElement != null && curveElement.LineStyle != null && curveElement.LineStyle.Name != null && curveElement.LineStyle.Name.Equals(asa.auj.hZ()))
								{
									using var transaction = new Transaction(doc);
									transaction.Start(asa.auj.PL());
									doc.Delete(chainElement.Id);
									transaction.Commit();
								}
							}
							else if ((chainElement.GetType() == typeof(AnnotationSymbol) && chainElement.Name != null && chainElement.Name.Equals(asa.auj.Vi())) || (chainElement.GetType() == typeof(TextNote) && chainElement.Name.Equals(asa.auj.hZ())))
							{
								// Before a single-leader hZ() text note is deleted, the element
								// named by its type's LEADER_ARROWHEAD is kept as arrowType.
								// arrowType later overrides the style for the new note.
								if (chainElement.GetType() == typeof(TextNote) && chainElement.Name.Equals(asa.auj.hZ()))
								{
									var chainNote = chainElement as TextNote;
									if (chainNote != null && chainNote.IsValidObject && chainNote.LeaderCount == 1)
									{
										try
										{
											var arrowParam = chainNote.TextNoteType.get_Parameter(BuiltInParameter.LEADER_ARROWHEAD);
											if (arrowParam != null && arrowParam.AsElementId() != ElementId.InvalidElementId)
											{
												var elementType = doc.GetElement(arrowParam.AsElementId()) as ElementType;
												if (elementType != null && elementType.IsValidObject)
												{
													arrowType = elementType;
												}
											}
										}
										catch
										{
										}
									}
								}
								using var transaction = new Transaction(doc);
								transaction.Start(asa.auj.PL());
								doc.Delete(chainElement.Id);
								transaction.Commit();
							}
						}
						break;
					}
				}
				else
				{
					return;
				}

				// The run's first two connectors give start and end, and fewer than two ends the
				// command. Plans drop Z to 0, while sections keep it.
				var connectors = global::A.a.bdn(hostRun, false, false);
				if (connectors == null || connectors.Count < 2)
				{
					return;
				}
				XYZ start = new XYZ(connectors[0].Origin.X, connectors[0].Origin.Y, 0.0);
				XYZ end = new XYZ(connectors[1].Origin.X, connectors[1].Origin.Y, 0.0);
				if (isSection)
				{
					start = new XYZ(connectors[0].Origin.X, connectors[0].Origin.Y, connectors[0].Origin.Z);
					end = new XYZ(connectors[1].Origin.X, connectors[1].Origin.Y, connectors[1].Origin.Z);
				}
				// runAngle is the reference direction for the leader search and for the rotation
				// branch below.
				var runAngle = global::A.a.bdn(start, end, activeView);
				// With n set and both flags true, items are rotated onto the run and moved, and
				// the command then ends even in auto mode.
				if (n && hasLeaderLine && hasEndMarker)
				{
					try
					{
						using var transaction = new Transaction(doc);
						transaction.Start(asa.auj.ajZ());
						var center = global::A.a.A(basePoint, activeView, true, false, false);
						XYZ first = null;
						XYZ second = null;
						// With two or more marker points, two sweeps with a.A choose a pair. The
						// first sweep keeps as second the point scoring highest against first, and
						// the second sweep keeps as first the point scoring highest against
						// second. a.B of that pair replaces the center.
						if (markerPoints.Count > 1)
						{
							first = markerPoints[0];
							second = markerPoints[1];
							foreach (var point in markerPoints)
							{
								if (global::A.a.A(point, first) > global::A.a.A(second, first))
								{
									second = point;
								}
							}
							foreach (var point in markerPoints)
							{
								if (global::A.a.A(point, second) > global::A.a.A(first, second))
								{
									first = point;
								}
							}
							center = global::A.a.B(first, second);
						}
						first = global::A.a.A(new XYZ(center.X, center.Y, 0.0), activeView, true, true, false);
						second = global::A.a.A(new XYZ(center.X, center.Y, 30.0), activeView, true, true, false);
						var axis = Line.CreateBound(first, second);
						var rotateIds = new List<ElementId>();
						// The turn is runAngle - tagAngle, plus π when that falls between about
						// 91.8° and 271.8°. runAngle 3.0 with tagAngle 0.0 becomes 3.0 + π, about
						// 6.14 radians.
						var rotation = runAngle - tagAngle;
						if (rotation > 1.6022122533307945 && rotation < 4.743804906920587)
						{
							rotation += 3.141592653589793;
						}
						foreach (var item in items)
						{
							rotateIds.Add(item.Id);
							ElementTransformUtils.RotateElement(doc, item.Id, axis, rotation);
						}
						// After each item is rotated, all are moved by a.B(start, end) minus
						// first. A pending group is rebuilt inside the same transaction and
						// selected.
						ElementTransformUtils.MoveElements(doc, rotateIds, global::A.a.B(start, end) - first);
						if (groupMemberIds != null && groupMemberIds.Count > 1)
						{
							var newGroup = global::A.a.A(groupMemberIds, transaction);
							if (newGroup != null)
							{
								selection.SetElementIds(new List<ElementId>
								{
									newGroup.Id
								});
							}
							groupMemberIds = null;
						}
						transaction.Commit();
					}
					catch
					{
					}
					return;
				}
				// A lone text note has its leaders replaced by one arc leader from its Coord to
				// a.B(start, end). TNLT_ARC_L is used when the probe at angle 0 scores lower
				// against that target than the probe at angle π, otherwise TNLT_ARC_R. The command
				// then ends.
				if (annotations.Count == 1 && annotations[0].GetType() == typeof(TextNote))
				{
					if (annotations[0] is TextNote singleNote)
					{
						try
						{
							using var transaction = new Transaction(doc);
							transaction.Start(asa.auj.ajz());
							if (singleNote.LeaderCount > 0)
							{
								singleNote.RemoveLeaders();
							}
							var noteTarget = global::A.a.B(start, end);
							var leaderType = TextNoteLeaderTypes.TNLT_ARC_R;
							if (global::A.a.A(global::A.a.A(singleNote.Coord, 0.0, 1.0), noteTarget, activeView) < global::A.a.A(global::A.a.A(singleNote.Coord, 3.141592653589793, 1.0), noteTarget, activeView))
							{
								leaderType = TextNoteLeaderTypes.TNLT_ARC_L;
							}
							var leader = singleNote.AddLeader(leaderType);
							leader.Elbow = singleNote.Coord;
							leader.End = noteTarget;
							transaction.Commit();
						}
						catch
						{
						}
						return;
					}
				}

				// For tagAngle between one degree and 359 degrees, items are turned by -tagAngle
				// about basePoint, measured, then turned back by +tagAngle. The X extent is
				// therefore taken with the tag direction along X.
				if (tagAngle > 0.017453292519943295 && tagAngle < 6.265732014659643)
				{
					using var transaction = new Transaction(doc);
					transaction.Start(asa.auj.Vf());
					var pivotView = global::A.a.A(basePoint, activeView, true, false, false);
					var bottom = global::A.a.A(new XYZ(pivotView.X, pivotView.Y, 0.0), activeView, true, true, false);
					var top = global::A.a.A(new XYZ(pivotView.X, pivotView.Y, 30.0), activeView, true, true, false);
					var axis = Line.CreateBound(bottom, top);
					var rotateIds = new List<ElementId>();
					foreach (var item in items)
					{
						if (!rotateIds.Contains(item.Id))
						{
							rotateIds.Add(item.Id);
						}
					}
					ElementTransformUtils.RotateElements(doc, rotateIds, axis, tagAngle * -1.0);
					transaction.Commit();
				}

				// The extent starts at basePoint's X, through a.A in sections, and widens by each
				// item's box from a.A(boundingBox, activeView). Items with no box in the view are
				// skipped.
				var minX = basePoint.X;
				var maxX = basePoint.X;
				if (isSection)
				{
					var viewBase = global::A.a.A(basePoint, activeView, true, false, false);
					minX = viewBase.X;
					maxX = viewBase.X;
				}
				foreach (var item in items)
				{
					var boundingBox = item.get_BoundingBox(activeView);
					if (boundingBox != null)
					{
						var viewBox = global::A.a.A(boundingBox, activeView);
						minX = Math.Min(viewBox.Min.X, minX);
						maxX = Math.Max(viewBox.Max.X, maxX);
					}
				}

				if (tagAngle > 0.017453292519943295 && tagAngle < 6.265732014659643)
				{
					using var transaction = new Transaction(doc);
					transaction.Start(asa.auj.Vf());
					var pivotView = global::A.a.A(basePoint, activeView, true, false, false);
					var bottom = global::A.a.A(new XYZ(pivotView.X, pivotView.Y, 0.0), activeView, true, true, false);
					var top = global::A.a.A(new XYZ(pivotView.X, pivotView.Y, 30.0), activeView, true, true, false);
					var axis = Line.CreateBound(bottom, top);
					var rotateIds = new List<ElementId>();
					foreach (var item in items)
					{
						if (!rotateIds.Contains(item.Id))
						{
							rotateIds.Add(item.Id);
						}
					}
					ElementTransformUtils.RotateElements(doc, rotateIds, axis, tagAngle);
					transaction.Commit();
				}

				// labelNear lies from basePoint toward tagAngle + π by base X minus minX, and
				// labelFar lies toward tagAngle by maxX minus base X. Base X 10 with minX 7 and
				// maxX 15 gives offsets 3 and 5.
				var labelNear = global::A.a.A(basePoint, tagAngle + 3.141592653589793, global::A.a.A(basePoint, activeView, true, false, false).X - minX, activeView);
				var labelFar = global::A.a.A(basePoint, tagAngle, maxX - global::A.a.A(basePoint, activeView, true, false, false).X, activeView);
				// runNear comes from the six-argument a.A with the run ends and a probe 10 from
				// labelNear at runAngle + π/2. If a.A(start, end) plus a.C(1.0) is less than the
				// sum of a.A from each end to runNear, runNear moves to 0.3 of a.A(start, end)
				// along the run from the end that scores lower.
				var runNear = global::A.a.A(start, end, labelNear, global::A.a.A(labelNear, runAngle + 1.5707963267948966, 10.0, activeView), false, activeView);
				if (global::A.a.A(start, end, activeView) + global::A.a.C(1.0) < global::A.a.A(start, runNear, activeView) + global::A.a.A(end, runNear, activeView))
				{
					if (global::A.a.A(start, runNear, activeView) < global::A.a.A(end, runNear, activeView))
					{
						runNear = global::A.a.A(start, runAngle, global::A.a.A(start, end, activeView) * 0.3, activeView);
					}
					else
					{
						runNear = global::A.a.A(end, runAngle + 3.141592653589793, global::A.a.A(start, end, activeView) * 0.3, activeView);
					}
				}
				// runFar is derived from labelFar by the same rule.
				var runFar = global::A.a.A(start, end, labelFar, global::A.a.A(labelFar, runAngle + 1.5707963267948966, 10.0, activeView), false, activeView);
				if (global::A.a.A(start, end, activeView) + global::A.a.C(1.0) < global::A.a.A(start, runFar, activeView) + global::A.a.A(end, runFar, activeView))
				{
					if (global::A.a.A(start, runFar, activeView) < global::A.a.A(end, runFar, activeView))
					{
						runFar = global::A.a.A(start, runAngle, global::A.a.A(start, end, activeView) * 0.3, activeView);
					}
					else
					{
						runFar = global::A.a.A(end, runAngle + 3.141592653589793, global::A.a.A(start, end, activeView) * 0.3, activeView);
					}
				}
				// If labelFar scores lower than labelNear against the run midpoint, the two label
				// points and the two run points swap, with Z zeroed in plans. tagAngle is then
				// taken again from labelNear to labelFar.
				if (global::A.a.A(global::A.a.B(start, end), labelFar, activeView) < global::A.a.A(global::A.a.B(start, end), labelNear, activeView))
				{
					var z = 0.0;
					if (isSection)
					{
						z = runFar.Z;
					}
					var temp = new XYZ(runNear.X, runNear.Y, runNear.Z);
					runNear = new XYZ(runFar.X, runFar.Y, z);
					runFar = temp;
					z = 0.0;
					if (isSection)
					{
						z = labelFar.Z;
					}
					var tempPoint = new XYZ(labelNear.X, labelNear.Y, labelNear.Z);
					labelNear = new XYZ(labelFar.X, labelFar.Y, z);
					labelFar = tempPoint;
					tagAngle = global::A.a.bdn(labelNear, labelFar, activeView);
				}

				// When the leader from labelNear to runNear lies within a.c(15.0) of the tag
				// direction either way, two candidates at ± a.c(15.0) from the
				// labelFar-to-labelNear direction are tried.
				var leaderAngle = global::A.a.bdn(labelNear, runNear, activeView);
				if (global::A.a.bdn(tagAngle, leaderAngle, global::A.a.c(15.0)) || global::A.a.bdn(tagAngle + 3.141592653589793, leaderAngle, global::A.a.c(15.0)))
				{
					var candidate1 = global::A.a.A(start, end, labelNear, global::A.a.A(labelNear, global::A.a.bdn(labelFar, labelNear, activeView) + global::A.a.c(15.0), 10.0, activeView), false, activeView);
					var candidate2 = global::A.a.A(start, end, labelNear, global::A.a.A(labelNear, global::A.a.bdn(labelFar, labelNear, activeView) - global::A.a.c(15.0), 10.0, activeView), false, activeView);

					// If both pass the on-run check, candidate1 wins when its length from
					// labelNear agrees with candidate2's within 20% and it scores lower against
					// the midpoint. Otherwise candidate2 wins if they agree, else whichever scores
					// lower from labelNear. If only one passes, it wins. If neither passes,
					// runNear stays.
					if (candidate1 != null && global::A.a.A(start, end, activeView) + global::A.a.C(1.0) >= global::A.a.A(start, candidate1, activeView) + global::A.a.A(end, candidate1, activeView) && candidate2 != null && global::A.a.A(start, end, activeView) + global::A.a.C(1.0) >= global::A.a.A(start, candidate2, activeView) + global::A.a.A(end, candidate2, activeView))
					{
						var mid = global::A.a.B(start, end);
						if (global::A.a.A(global::A.a.A(labelNear, candidate1, activeView), global::A.a.A(labelNear, candidate2, activeView), global::A.a.A(labelNear, candidate1, activeView) * 0.2) && global::A.a.A(mid, candidate1, activeView) < global::A.a.A(mid, candidate2, activeView))
						{
							runNear = candidate1;
						}
						else if (global::A.a.A(global::A.a.A(labelNear, candidate1, activeView), global::A.a.A(labelNear, candidate2, activeView), global::A.a.A(labelNear, candidate1, activeView) * 0.2))
						{
							runNear = candidate2;
						}
						else if (global::A.a.A(labelNear, candidate1, activeView) < global::A.a.A(labelNear, candidate2, activeView))
						{
							runNear = candidate1;
						}
						else
						{
							runNear = candidate2;
						}
					}
					else if (candidate1 != null && global::A.a.A(start, end, activeView) + global::A.a.C(1.0) >= global::A.a.A(start, candidate1, activeView) + global::A.a.A(end, candidate1, activeView))
					{
						runNear = candidate1;
					}
					else if (candidate2 != null && global::A.a.A(start, end, activeView) + global::A.a.C(1.0) >= global::A.a.A(start, candidate2, activeView) + global::A.a.A(end, candidate2, activeView))
					{
						runNear = candidate2;
					}
				}
				// Below a.c(104.5), an alternative aimed at tagAngle - a.c(105.0) is tried. It is
				// pulled to the nearer end when off the run, pushed at least margin in from either
				// end, and kept only if its measure beats the current one.
				leaderAngle = global::A.a.A(runNear, labelNear, global::A.a.A(labelNear, tagAngle, 10.0, activeView), asa.auj.vg(), activeView);
				if (leaderAngle < global::A.a.c(104.5))
				{
					var altTarget = global::A.a.A(start, end, labelNear, global::A.a.A(labelNear, tagAngle - global::A.a.c(105.0), 10.0, activeView), false, activeView);
					var minOffset = global::A.a.A(activeView, 20);
					if (altTarget != null)
					{
						if (global::A.a.A(start, end, activeView) + global::A.a.C(1.0) < global::A.a.A(start, altTarget, activeView) + global::A.a.A(end, altTarget, activeView))
						{
							if (global::A.a.A(start, altTarget, activeView) < global::A.a.A(end, altTarget, activeView))
							{
								altTarget = start;
							}
							else
							{
								altTarget = end;
							}
						}
						// margin is the smaller of a.C(1.0) times minOffset and 5% of a.A(start,
						// end). For a run measuring 10, the 5% term is 0.5.
						var margin = Math.Min(global::A.a.C(1.0) * minOffset, global::A.a.A(start, end, activeView) * 0.05);
						if (global::A.a.A(start, altTarget, activeView) < margin)
						{
							altTarget = global::A.a.A(start, global::A.a.bdn(start, end, activeView), margin, activeView);
						}

						if (global::A.a.A(end, altTarget, activeView) < margin)
						{
							altTarget = global::A.a.A(end, global::A.a.bdn(end, start, activeView), margin, activeView);
						}

						if (global::A.a.A(altTarget, labelNear, global::A.a.A(labelNear, tagAngle, 10.0, activeView), asa.auj.vg(), activeView) > leaderAngle)
						{
							runNear = altTarget;
						}
					}
				}
				// A leader still within one degree of the tag direction, either way, falls back to
				// the run midpoint.
				if (global::A.a.bdn(tagAngle, global::A.a.bdn(labelNear, runNear, activeView), 0.017453292519943295) || global::A.a.bdn(tagAngle + 3.141592653589793, global::A.a.bdn(labelNear, runNear, activeView), 0.017453292519943295))
				{
					runNear = global::A.a.B(start, end);
				}

				XYZ leaderStart = new XYZ(labelNear.X, labelNear.Y, labelNear.Z);
				XYZ leaderEnd = new XYZ(runNear.X, runNear.Y, runNear.Z);
				// In sections both leader points go through a.A, get Z 0, and go through a.A again
				// with the other flag set.
				if (isSection)
				{
					leaderEnd = global::A.a.A(leaderEnd, activeView, true, false, false);
					leaderEnd = global::A.a.A(new XYZ(leaderEnd.X, leaderEnd.Y, 0.0), activeView, true, true, false);
					leaderStart = global::A.a.A(leaderStart, activeView, true, false, false);
					leaderStart = global::A.a.A(new XYZ(leaderStart.X, leaderStart.Y, 0.0), activeView, true, true, false);
				}
				Element createdNote = null;
				// A stored ajt() value other than F() and aGe() becomes the style of a note whose
				// single leader ends at leaderEnd. The note sits from leaderStart by 0.12 of
				// textSize along offsetAngle and 0.02 across, or 0.15 and -0.02 when offsetAngle
				// is between π/2 and 3π/2.
				var storedArrowhead = hostRun.LookupParameter(asa.auj.ajt());
				if (storedArrowhead != null && storedArrowhead.HasValue && storedArrowhead.StorageType == StorageType.String)
				{
					var storedName = storedArrowhead.AsString();
					if (!storedName.Trim().Equals(asa.auj.F()) && !storedName.Equals(asa.auj.aGe()))
					{
						var textSize = global::A.a.A(activeView, 50);
						var offsetAngle = global::A.a.bdn(labelNear, global::A.a.B(labelNear, labelFar), activeView);
						var along = global::A.a.C(textSize * 0.12);
						var across = global::A.a.C(textSize * 0.02);
						if (offsetAngle > 1.5707963267948966 && offsetAngle < 4.71238898038469)
						{
							along = global::A.a.C(textSize * 0.15);
							across = global::A.a.C(textSize * -0.02);
						}
						var notePoint = global::A.a.A(leaderStart, offsetAngle, along, activeView);
						notePoint = global::A.a.A(notePoint, offsetAngle - 1.5707963267948966, across, activeView);
						createdNote = global::A.a.A(doc, asa.auj.F(), notePoint, new List<XYZ>
						{
							leaderEnd
						}, global::A.a.C(textSize * 0.5), 0, 0, 0, false, false, storedName, asa.auj.hZ(), global::A.a.C(0.3));
						// A null result retries the same note from labelNear, with the leader
						// ending at runNear.
						if (createdNote == null)
						{
							notePoint = global::A.a.A(labelNear, offsetAngle, along, activeView);
							notePoint = global::A.a.A(notePoint, offsetAngle - 1.5707963267948966, across, activeView);
							createdNote = global::A.a.A(doc, asa.auj.F(), notePoint, new List<XYZ>
							{
								runNear
							}, global::A.a.C(textSize * 0.5), 0, 0, 0, false, false, storedName, asa.auj.hZ(), global::A.a.C(0.3));
						}
					}
				}
				string arrowheadStyle = null;
				// Without arrowType and without a leader line, the second part of settings entry
				// 6, split by RQ(), becomes the style unless it equals aGe(). An arrowType from
				// the chain always takes precedence.
				if (arrowType == null && !hasLeaderLine)
				{
					var styleSettings = global::A.a.g(asa.auj.aGF());
					if (styleSettings != null && styleSettings.Count > 6)
					{
						var parts = global::A.a.bdn(styleSettings[6], asa.auj.RQ());
						if (parts.Count > 1 && parts[1] != asa.auj.aGe())
						{
							arrowheadStyle = parts[1];
						}
					}
				}
				if (arrowType != null)
				{
					arrowheadStyle = arrowType.Name;
				}
				// This note is made only when no stored-style note exists, and it is placed off
				// labelNear along tagAngle.
				if (arrowheadStyle != null && createdNote == null)
				{
					var styleSize = global::A.a.A(activeView, 50);
					var stylePoint = global::A.a.A(labelNear, tagAngle, global::A.a.C(styleSize * 0.12));
					stylePoint = global::A.a.A(stylePoint, tagAngle - 1.5707963267948966, global::A.a.C(styleSize * 0.02));
					createdNote = global::A.a.A(doc, asa.auj.F(), stylePoint, new List<XYZ>
					{
						runNear
					}, global::A.a.C(styleSize * 0.5), 0, 0, 0, false, false, arrowheadStyle, asa.auj.hZ(), global::A.a.C(0.3));
				}
				// Two other a.A overloads are tried in turn, first with leaderStart and leaderEnd,
				// then with labelNear and runNear.
				if (createdNote == null)
				{
					createdNote = global::A.a.A(doc, false, leaderStart, leaderEnd, 0, 0, 0, null, false, asa.auj.F(), 1, asa.auj.hZ());
				}
				if (createdNote == null)
				{
					createdNote = global::A.a.A(doc, false, labelNear, runNear, 0, 0, 0, null, true, asa.auj.F(), 0, asa.auj.hZ());
				}
				// The new note joins resultIds. The run's link text is split by CX(), and each
				// non-empty entry holding the tag key gets Cs() appended if missing, then the note
				// id from a.A. An entry ending "Cs()12345Cs()" only gains the id text. Empty
				// entries are dropped, and the rest are joined back in one transaction.
				if (createdNote != null)
				{
					resultIds.Add(createdNote.Id);
					if (linkParam != null && linkParam.HasValue && !linkParam.IsReadOnly && linkParam.AsString() != null && linkParam.AsString().Length > 0)
					{
						var entries = new List<string>();
						foreach (var entry in global::A.a.bdn(linkParam.AsString(), asa.auj.CX()))
						{
							var text = entry;
							if (text.Length != 0)
							{
								if (text.Contains(asa.auj.Cs() + tagIdText + asa.auj.Cs()) || text.Contains(asa.auj.kj() + tagIdText + asa.auj.Cs()))
								{
									if (!text.Substring(text.Length - 1).Equals(asa.auj.Cs()))
									{
										text += asa.auj.Cs();
									}
									text += global::A.a.A(createdNote.Id, null, false);
								}
								entries.Add(text);
							}
						}
						using var transaction = new Transaction(doc);
						transaction.Start(asa.auj.PK());
						linkParam.Set(global::A.a.bdn(entries, asa.auj.CX()));
						transaction.Commit();
					}
				}

				// An extra text note whose box center scores lower against labelNear than labelFar
				// is moved along the labelNear-to-labelFar direction. The distance is (half of
				// a.A(labelNear, labelFar) plus a.A(center, labelNear)) times 2, so 10 and 2 give
				// (5 + 2) * 2 = 14.
				if (extraText != null && extraText.IsValidObject)
				{
					resultIds.Add(extraText.Id);
					var textBox = extraText.get_BoundingBox(activeView);
					XYZ textCenter = null;
					if (textBox != null)
					{
						textCenter = global::A.a.B(textBox.Min, textBox.Max);
					}
					if (textCenter != null && global::A.a.A(textCenter, labelNear, activeView) < global::A.a.A(textCenter, labelFar, activeView))
					{
						using var transaction = new Transaction(doc);
						transaction.Start(asa.auj.ajy());
						var shift = global::A.a.A(XYZ.Zero, global::A.a.bdn(labelNear, labelFar, activeView), (global::A.a.A(labelNear, labelFar, activeView) / 2.0 + global::A.a.A(textCenter, labelNear, activeView)) * 2.0);
						ElementTransformUtils.MoveElement(doc, extraText.Id, global::A.a.A(shift, activeView, true, true, false));
						transaction.Commit();
					}
				}
				// A pending group is rebuilt from groupMemberIds and, when that succeeds, becomes
				// the only result id.
				if (groupMemberIds != null && groupMemberIds.Count > 1)
				{
					var regrouped = global::A.a.A(groupMemberIds, null);
					if (regrouped != null)
					{
						resultIds = new List<ElementId>
						{
							regrouped.Id
						};
					}
					groupMemberIds = null;
				}
				// Manual mode leaves with its results. Auto mode clears the selection so the next
				// pass picks a fresh element.
				if (!autoMode)
				{
					break;
				}
				selection.SetElementIds(new List<ElementId>());
			}
			// Only manual mode reaches this line, since auto mode always leaves by a return.
			selection.SetElementIds(resultIds);
		}
	}
}
