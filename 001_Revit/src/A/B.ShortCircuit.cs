/*
 * Guides the user through a calculation for one electrical panel in the open Revit document, then
 * writes the results either to a text file or into a schedule. The method c picks the panel from
 * the selection or from a list and reads remembered settings and a start value. It builds a
 * dictionary of rows keyed by element id and passes it, with the panel and mode, to the
 * partial-class method A. After a list-edit loop for times or capacities, values are written to
 * element parameters in per-row transactions, and a table whose layout depends on mode is
 * produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using asa;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
	internal partial class B
	{
		/// <summary>
		/// n chooses the output: true writes the table to a file picked in a save dialog, false
		/// fills a schedule view in the document. Returns before the settings save leave nothing
		/// changed.
		/// </summary>
		public static void c(bool n)
		{
			Document doc = V.Doc.Document;
			Selection selection = V.Doc.Selection;
			// The command stops with a message when a.bdn(23) is false, before any other prompt
			// appears.
			if (!global::A.a.bdn(23))
			{
				TaskDialog.Show(auj.Bw(), auj.lu());
				return;
			}
			// Answering No to the confirmation ends the command with nothing changed.
			if (TaskDialog.Show(auj.Bw(), auj.apt(), TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.No)
				return;
			// systemsByPanel maps a text key to a list of systems; it supplies the fallback list
			// of names below, and the chosen entry's first system gives the panel through
			// BaseEquipment.
			var systemsByPanel = global::A.a.bdn(false);
			if (systemsByPanel == null || systemsByPanel.Count == 0)
			{
				TaskDialog.Show(auj.Bw(), auj.anm());
				return;
			}
			Element panel = null;
			// The selection decides only when exactly one selected element qualifies: with two
			// qualifying elements selected, panelCount ends at 2, panel is reset to null and the
			// user picks from the list instead.
			if (selection.GetElementIds().Count > 0)
			{
				int panelCount = 0;
				foreach (var elementId in selection.GetElementIds())
				{
					Element selected = doc.GetElement(elementId);
					// A selected element counts only if its category id matches this fixed value
					// and a.A finds circuits on it. Comparing the raw id avoids needing a
					// BuiltInCategory lookup.
					if (selected != null && selected.IsValidObject && selected.Category != null && selected.Category.Id.Value == -2001040L)
					{
						List<ElectricalSystem> systems = global::A.a.A(selected, false);
						if (systems != null && systems.Count != 0)
						{
							panel = selected;
							panelCount++;
						}
					}
				}
				if (panelCount != 1)
					panel = null;
			}
			// Only keys whose system list is non-empty are offered, so the [0] lookup at the end
			// of this block always has an element to read.
			if (panel == null)
			{
				var panelNames = new List<string>();
				for (int k = 0; k < systemsByPanel.Count; k++)
				{
					var entry = systemsByPanel.ElementAt(k);
					if (entry.Value != null && systemsByPanel.ElementAt(k).Value.Count > 0)
						panelNames.Add(systemsByPanel.ElementAt(k).Key);
				}
				if (panelNames.Count == 0)
				{
					TaskDialog.Show(auj.Bw(), auj.anm());
					return;
				}
				panelNames = global::A.a.A(panelNames);
				int panelIndex = global::A.a.A(auj.apU(), panelNames);
				// An index outside the list, such as -1, ends the command quietly.
				if (panelIndex < 0 || panelIndex >= panelNames.Count)
					return;
				panel = systemsByPanel[panelNames[panelIndex]][0].BaseEquipment;
			}
			if (panel == null)
				return;
			// settings has three slots: [0] the start value, [1] the mode as text and [2] the time
			// used when mode is not 0; the second list gives their defaults.
			List<string> settings = global::A.a.B(auj.apu(), new List<string>{auj.ar(), auj.d(), auj.abI()});
			string value = settings[0];
			int mode = global::A.a.j(settings[1]);
			Parameter parameter = panel.LookupParameter(auj.apV());
			// A positive double already stored on the panel replaces the remembered value as the
			// prefilled entry.
			bool hasStoredValue = parameter != null && parameter.HasValue && parameter.StorageType == StorageType.Double && parameter.AsDouble() > 0.0;
			if (hasStoredValue)
			{
				value = global::A.a.A(parameter.AsDouble(), 2, true);
			}
			// savedValue keeps the remembered slot, so that when the prefill came from the panel,
			// the value typed here is not saved over it; the mode slot is saved from the input in
			// every case.
			string savedValue = settings[0];
			// Two fields are asked for; the second offers three choices, and its parsed index
			// becomes mode, which later picks the row layout, the edit loop and the table columns.
			var input = global::A.a.A(auj.apX(), new List<string>{auj.apx(), auj.aac()}, new List<string>{value, mode.ToString()}, new List<int>{5, 27}, new List<string>{auj.Dw(), auj.F()}, new List<List<string>>{null, new List<string>{auj.apv(), auj.apW(), auj.apw()}}, new List<int>{0, 3});
			if (input == null || input.Count < 2)
				return;
			settings[0] = hasStoredValue ? savedValue : input[0];
			settings[1] = input[1];
			global::A.a.b(auj.apu(), settings);
			value = input[0];
			mode = global::A.a.j(input[1]);
			if (value == null)
				return;
			// A start value of zero or less ends the command, after the settings were already
			// saved.
			double startValue = global::A.a.J(value);
			if (startValue <= 0.0)
				return;
			string panelName = global::A.a.A(panel, false, false, auj.F());
			// rows maps element id to a list of text slots: [0] start value, [1] name, [2]
			// current, [3] label, [7] section, [8] capacity, [10] upstream reference, [11] type
			// index then insulation mark, [12] time. Mode 0 rows have 11 slots; other modes have
			// 13, so slots 11 and 12 exist.
			var rows = new Dictionary<ElementId, List<string>>();
			bool noCableSection = false;
			if (mode != 0)
			{
				// The panel's section is systemData[3] times cableData[8] with a floor of 1: 2.5
				// with 3 gives 7.5, while 2.5 with 0, a negative or a missing entry stays 2.5.
				var electricalSystem = global::A.a.N(panel);
				List<string> systemData = global::A.a.C(electricalSystem);
				List<string> cableData = global::A.a.c(electricalSystem);
				string typeIndex = auj.d();
				if (cableData != null && cableData.Count > 2)
				{
					typeIndex = cableData[2];
				}
				double section = 0.0;
				if (systemData != null && systemData.Count > 3)
				{
					section = global::A.a.J(systemData[3]);
				}
				if (cableData != null && cableData.Count > 8)
				{
					section *= Math.Max(1, global::A.a.j(cableData[8]));
				}
				if (cableData != null && cableData.Count > 2)
				{
					typeIndex = cableData[2];
				}
				// A zero section marks the panel's own row for removal after A has run.
				noCableSection = (section == 0.0);
				rows.Add(panel.Id, new List<string>
				{
					global::A.a.A(startValue, 6, false),
					panelName,
					auj.F(),
					auj.apY(),
					auj.F(),
					auj.F(),
					auj.F(),
					global::A.a.A(section, 2, true),
					auj.F(),
					auj.F(),
					auj.F(),
					typeIndex,
					auj.abI()
				});
			}
			else
			{
				rows.Add(panel.Id, new List<string>
				{
					global::A.a.A(startValue, 6, false),
					panelName,
					auj.F(),
					auj.apY(),
					auj.F(),
					auj.F(),
					auj.F(),
					auj.F(),
					auj.F(),
					auj.F(),
					auj.F()
				});
			}
			// rows goes to A together with panel and mode; everything below reads rows afresh, so
			// every entry present after the call is processed.
			A(panel, rows, mode);
			// The panel's row was added first, so ElementAt(0) is taken to be that row when the
			// section was zero.
			if (noCableSection && rows.Count > 0)
			{
				rows.Remove(rows.ElementAt(0).Key);
			}
			// With no rows left there is nothing to show, and the message names the panel.
			if (rows.Count == 0)
			{
				TaskDialog.Show(auj.Bw(), auj.apy() + global::A.a.A(panel, true, false, auj.F()));
				return;
			}
			// width is the padding target for the label and name columns in the pick lists: at
			// least 10, and at least the longest name as measured by a.e.
			int width = Math.Max(10, global::A.a.e(panelName));
			for (int l = 0; l < rows.Count; l++)
			{
				width = Math.Max(width, global::A.a.e(rows.ElementAt(l).Value[1]));
			}
			if (mode != 0)
			{
				// The default time comes from settings[2] and must be positive. A valid entry is
				// saved at once, so it is remembered even if later steps are cancelled.
				var timeInput = global::A.a.A(auj.apZ(), new List<string>{auj.apz()}, new List<string>{settings[2]}, new List<int>{7}, new List<string>{auj.Dw()});
				if (timeInput == null || timeInput.Count < 1)
					return;
				if (global::A.a.J(timeInput[0]) <= 0.0)
				{
					TaskDialog.Show(auj.ja(), auj.aQA());
					return;
				}
				settings[2] = timeInput[0];
				global::A.a.b(auj.apu(), settings);
				// typeNames is indexed by the type index held in slot 11; it has 24 entries.
				var typeNames = new List<string>
				{
					auj.P(),
					auj.p(),
					auj.Q(),
					auj.q(),
					auj.R(),
					auj.r(),
					auj.S(),
					auj.s(),
					auj.T(),
					auj.t(),
					auj.U(),
					auj.u(),
					auj.V(),
					auj.v(),
					auj.W(),
					auj.w(),
					auj.X(),
					auj.x(),
					auj.Y(),
					auj.y(),
					auj.Z(),
					auj.z(),
					auj.aA(),
					auj.aa()
				};
				// Each row starts with the default time, replaced by the second part of its stored
				// text parameter when that part exists. Slot 11 is then turned from an index into
				// an insulation mark.
				for (int index = 0; index < rows.Count; index++)
				{
					Element rowElement = doc.GetElement(rows.ElementAt(index).Key);
					double time = global::A.a.J(settings[2]);
					try
					{
						Parameter storedParameter = rowElement.LookupParameter(auj.apV());
						if (storedParameter != null && storedParameter.HasValue && storedParameter.StorageType == StorageType.String)
						{
							timeInput = global::A.a.bdn(storedParameter.AsString(), auj.G());
							if (timeInput != null && timeInput.Count > 1)
							{
								time = global::A.a.J(timeInput[1]);
							}
						}
					}
					catch
					{
					}
					rows[rows.ElementAt(index).Key][12] = global::A.a.A(time, 4, true);
					string insulationMark = auj.bj();
					// A non-numeric or out-of-range index throws inside the try, which leaves the
					// default mark auj.bj().
					try
					{
						if (typeNames[global::A.a.j(rows[rows.ElementAt(index).Key][11])].Contains(auj.aEC()))
						{
							insulationMark = auj.alF();
						}
					}
					catch
					{
					}
					rows[rows.ElementAt(index).Key][11] = insulationMark;
				}
				// The list reopens after every edit until it returns null. Picking rows and
				// entering a positive time applies that one time to all picked rows; the prompt is
				// prefilled from the first pick.
				for (;;)
				{
					var lines = new List<string>();
					string timeText = auj.F();
					double newTime = 0.0;
					for (int l = 0; l < rows.Count; l++)
					{
						string label = rows.ElementAt(l).Value[3];
						while (global::A.a.e(label) < width)
						{
							label += auj.E();
						}
						string name = rows.ElementAt(l).Value[1];
						while (global::A.a.e(name) < width)
						{
							name += auj.E();
						}
						lines.Add(label + auj.m() + name + auj.aQa() + rows.ElementAt(l).Value[12] + auj.aQB());
					}
					var picked = global::A.a.A(auj.aQb(), auj.aQC(), lines, true, false, true, -1, null, new List<string>{auj.aQc(), auj.IE()}, width * 2 + 40);
					if (picked == null)
						break;
					// An empty pick shows a message and the list reopens.
					if (picked.Count == 0)
					{
						TaskDialog.Show(auj.ja(), auj.aQD());
					}
					else
					{
						timeText = global::A.a.A(global::A.a.J(rows.ElementAt(global::A.a.j(picked[0])).Value[12]), 4, true);
						timeInput = global::A.a.A(auj.aQd(), new List<string>{auj.aQE()}, new List<string>{timeText}, new List<int>{7}, new List<string>{auj.Dw()});
						if (timeInput != null && timeInput.Count >= 1)
						{
							newTime = global::A.a.J(timeInput[0]);
							// A time of zero or less is refused with a message, and no row
							// changes.
							if (newTime <= 0.0)
							{
								TaskDialog.Show(auj.ja(), auj.aQA());
							}
							else
							{
								timeText = global::A.a.A(newTime, 4, true);
								foreach (string pickedText in picked)
								{
									int pickedIndex = global::A.a.j(pickedText);
									if (pickedIndex >= 0 && pickedIndex < rows.Count)
									{
										rows[rows.ElementAt(pickedIndex).Key][12] = timeText;
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// In the mode 0 loop each row shows its current from slot 0 and a capacity from
				// slot 8. Choosing a row and entering a capacity stores it; an index outside the
				// list ends the loop.
				for (;;)
				{
					var lines = new List<string>();
					string capacity = auj.F();
					double current = 0.0;
					for (int l = 0; l < rows.Count; l++)
					{
						string label = rows.ElementAt(l).Value[3];
						while (global::A.a.e(label) < width)
						{
							label += auj.E();
						}
						string name = rows.ElementAt(l).Value[1];
						while (global::A.a.e(name) < width)
						{
							name += auj.E();
						}
						current = global::A.a.J(rows.ElementAt(l).Value[0]);
						string currentText = global::A.a.A(current, 2, false) + auj.abS();
						// Currents below 10 get auj.aAY() placed in front of their text.
						if (current < 10.0)
						{
							currentText = auj.aAY() + currentText;
						}
						while (global::A.a.e(name) < width)
						{
							name += auj.E();
						}
						capacity = rows.ElementAt(l).Value[8].Trim();
						// An empty capacity is filled from the row's current by thresholds: a
						// current of 5 falls in the band above 4.5 up to 6 and gets auj.aQf().
						// Above 10 no band applies, so slot 8 is stored empty and the current text
						// is displayed in its place.
						if (capacity.Equals(auj.F()))
						{
							if (current <= 3.0)
							{
								capacity = auj.aQe();
							}
							else if (current <= 4.5)
							{
								capacity = auj.aQF();
							}
							else if (current <= 6.0)
							{
								capacity = auj.aQf();
							}
							else if (current <= 10.0)
							{
								capacity = auj.aQG();
							}
							rows[rows.ElementAt(l).Key][8] = capacity;
							if (capacity.Equals(auj.F()))
							{
								capacity = currentText;
							}
						}
						capacity = global::A.a.A(global::A.a.J(capacity), 2, true) + auj.abS();
						lines.Add(label + auj.m() + name + auj.m() + currentText + auj.aQa() + capacity);
					}
					int chosenIndex = global::A.a.A(auj.aQg(), lines, -1, width * 2 + 60, true);
					if (chosenIndex < 0 || chosenIndex >= lines.Count)
						break;
					capacity = global::A.a.A(global::A.a.J(rows.ElementAt(chosenIndex).Value[8]), 2, true);
					string prompt = auj.ajI() + rows.ElementAt(chosenIndex).Value[1] + auj.aQH() + global::A.a.A(global::A.a.J(rows.ElementAt(chosenIndex).Value[0]), 2, true);
					var capacityInput = global::A.a.A(prompt, new List<string>
					{
						auj.aQh()
					}, new List<string>
					{
						capacity
					}, new List<int>
					{
						5
					}, new List<string>
					{
						auj.Dw()
					});
					if (capacityInput != null)
					{
						if (capacityInput.Count >= 1)
						{
							current = global::A.a.J(capacityInput[0]);
							// A capacity of zero or less is refused. One below the row's current
							// only draws a warning and is still stored.
							if (current <= 0.0)
							{
								TaskDialog.Show(auj.ja(), auj.aQI());
							}
							else
							{
								if (current < global::A.a.J(rows.ElementAt(chosenIndex).Value[0]))
								{
									TaskDialog.Show(auj.ak(), auj.aQi() + rows.ElementAt(chosenIndex).Value[1] + auj.Ce());
								}
								rows[rows.ElementAt(chosenIndex).Key][8] = global::A.a.A(current, 2, true);
							}
						}
					}
				}
			}
			// Results go back to the model row by row, each row in its own transaction; in mode 0
			// the upstream element is written in a second transaction.
			for (int index = 0; index < rows.Count; index++)
			{
				List<string> rowData = rows.ElementAt(index).Value;
				// upstreamCapacity is slot 8 of the upstream element's row, or 0 when that element
				// is not among the rows.
				Element upstream = global::A.a.k(rowData[10]);
				Element target = doc.GetElement(rows.ElementAt(index).Key);
				double upstreamCapacity = 0.0;
				if (upstream != null && upstream.IsValidObject && rows.ContainsKey(upstream.Id))
				{
					upstreamCapacity = global::A.a.J(rows[upstream.Id][8]);
				}
				double ownCapacity = global::A.a.J(rowData[8]);
				if (target != null && target.IsValidObject)
				{
					using (Transaction transaction = new Transaction(doc, auj.aQJ()))
					{
						transaction.Start();
						bool parameterSet = false;
						Parameter targetParameter = null;
						// The stored text is slot 0 with 4 decimals plus a suffix. The existing
						// second part of the stored text is kept, but in modes other than 0 the
						// row's time from slot 12 replaces it.
						if (rows.ContainsKey(target.Id))
						{
							targetParameter = target.LookupParameter(auj.apV());
							parameterSet = false;
							double faultValue = global::A.a.J(rows[target.Id][0]);
							string suffix = auj.F();
							if (targetParameter != null && targetParameter.HasValue && targetParameter.StorageType == StorageType.String)
							{
								List<string> storedParts = global::A.a.bdn(targetParameter.AsString(), auj.G());
								if (storedParts != null && storedParts.Count > 1)
								{
									suffix = auj.G() + storedParts[1];
								}
							}
							if (mode != 0)
							{
								suffix = auj.G() + rows[target.Id][12];
							}
							string storedText = global::A.a.A(faultValue, 4, true) + suffix;
							if (targetParameter != null)
							{
								try
								{
									targetParameter.Set(storedText);
									parameterSet = true;
								}
								catch
								{
								}
							}
							// When the parameter is missing or Set throws, the value goes through
							// a.A with a resBuf. v_type 3 is paired with v3_s text here, and
							// v_type 2 with v2_d numbers below.
							if (!parameterSet)
							{
								resBuf textBuffer = new resBuf();
								textBuffer.v_type = 3;
								textBuffer.v3_s = storedText;
								global::A.a.A(target.Id, auj.apV(), textBuffer, true, false, new List<BuiltInCategory>
								{
									BuiltInCategory.OST_ElectricalEquipment,
									BuiltInCategory.OST_ElectricalCircuit
								}, auj.F(), new ForgeTypeId(string.Empty), transaction);
							}
						}
						// Mode 0 writes the row's own capacity to the parameter named by auj.Su()
						// and the upstream capacity to the one named by auj.SV(). It also sets the
						// auj.Su() parameter to 0 on each system returned by a.D.
						if (mode == 0)
						{
							targetParameter = target.LookupParameter(auj.Su());
							parameterSet = false;
							if (targetParameter != null)
							{
								try
								{
									targetParameter.Set(ownCapacity);
									parameterSet = true;
								}
								catch
								{
								}
							}
							if (!parameterSet)
							{
								resBuf capacityBuffer = new resBuf();
								capacityBuffer.v_type = 2;
								capacityBuffer.v2_d = ownCapacity;
								global::A.a.A(target.Id, auj.Su(), capacityBuffer, true, true, new List<BuiltInCategory>
								{
									BuiltInCategory.OST_ElectricalEquipment,
									BuiltInCategory.OST_ElectricalCircuit
								}, auj.F(), new ForgeTypeId(string.Empty), transaction);
							}
							targetParameter = target.LookupParameter(auj.SV());
							parameterSet = false;
							if (targetParameter != null)
							{
								try
								{
									targetParameter.Set(upstreamCapacity);
									parameterSet = true;
								}
								catch
								{
								}
							}
							if (!parameterSet)
							{
								resBuf upstreamBuffer = new resBuf();
								upstreamBuffer.v_type = 2;
								upstreamBuffer.v2_d = upstreamCapacity;
								global::A.a.A(target.Id, auj.SV(), upstreamBuffer, true, true, BuiltInCategory.OST_ElectricalEquipment, auj.F(), new ForgeTypeId(string.Empty), transaction);
							}
							var targetSystems = global::A.a.D(target, false, true);
							if (targetSystems != null && targetSystems.Count > 0)
							{
								foreach (ElectricalSystem system in targetSystems)
								{
									targetParameter = system.LookupParameter(auj.Su());
									parameterSet = false;
									if (targetParameter != null)
									{
										try
										{
											// Here parameterSet takes Set's return value, so a
											// false result also leads to the fallback.
											parameterSet = targetParameter.Set(0.0);
										}
										catch
										{
										}
									}
									if (!parameterSet)
									{
										var zeroBuffer = new resBuf();
										zeroBuffer.v_type = 2;
										zeroBuffer.v2_d = 0.0;
										global::A.a.A(system.Id, auj.Su(), zeroBuffer, true, true, new List<BuiltInCategory>
										{
											BuiltInCategory.OST_ElectricalEquipment,
											BuiltInCategory.OST_ElectricalCircuit
										}, auj.F(), new ForgeTypeId(string.Empty), transaction);
									}
								}
							}
						}
						transaction.Commit();
					}
				}
				// The upstream element's auj.Su() value is set to upstreamCapacity for every row
				// that points to it.
				if (upstream != null && upstream.IsValidObject && mode == 0)
				{
					using (Transaction transaction2 = new Transaction(doc, auj.aQJ()))
					{
						transaction2.Start();
						bool upstreamSet = false;
						Parameter upstreamParameter = upstream.LookupParameter(auj.Su());
						if (upstreamParameter != null)
						{
							try
							{
								upstreamParameter.Set(upstreamCapacity);
								upstreamSet = true;
							}
							catch
							{
							}
						}
						if (!upstreamSet)
						{
							resBuf capacityBuffer = new resBuf();
							capacityBuffer.v_type = 2;
							capacityBuffer.v2_d = upstreamCapacity;
							global::A.a.A(upstream.Id, auj.Su(), capacityBuffer, true, true, new List<BuiltInCategory>
							{
								BuiltInCategory.OST_ElectricalEquipment,
								BuiltInCategory.OST_ElectricalCircuit
							}, auj.F(), new ForgeTypeId(string.Empty), transaction2);
						}
						upstreamParameter = upstream.LookupParameter(auj.SV());
						// The auj.SV() value is written only when it is absent or not above
						// upstreamCapacity, so a larger existing value stays: with
						// upstreamCapacity 25, a stored 40 is kept and a stored 16 becomes 25.
						if (upstreamParameter == null || !upstreamParameter.HasValue || upstreamParameter.AsDouble() <= upstreamCapacity)
						{
							upstreamSet = false;
							if (upstreamParameter != null)
							{
								try
								{
									upstreamParameter.Set(upstreamCapacity);
									upstreamSet = true;
								}
								catch
								{
								}
							}
							if (!upstreamSet)
							{
								resBuf upstreamBuffer = new resBuf();
								upstreamBuffer.v_type = 2;
								upstreamBuffer.v2_d = upstreamCapacity;
								global::A.a.A(upstream.Id, auj.SV(), upstreamBuffer, true, true, BuiltInCategory.OST_ElectricalEquipment, auj.F(), new ForgeTypeId(string.Empty), transaction2);
							}
						}
						var upstreamSystems = global::A.a.D(upstream, false, true);
						if (upstreamSystems != null && upstreamSystems.Count > 0)
						{
							foreach (var system in upstreamSystems)
							{
								var systemParameter = system.LookupParameter(auj.Su());
								upstreamSet = false;
								if (systemParameter != null)
								{
									try
									{
										upstreamSet = systemParameter.Set(0.0);
									}
									catch
									{
									}
								}
								if (!upstreamSet)
								{
									var zeroBuffer = new resBuf();
									zeroBuffer.v_type = 2;
									zeroBuffer.v2_d = 0.0;
									global::A.a.A(system.Id, auj.Su(), zeroBuffer, true, true, new List<BuiltInCategory>
									{
										BuiltInCategory.OST_ElectricalEquipment,
										BuiltInCategory.OST_ElectricalCircuit
									}, auj.F(), new ForgeTypeId(string.Empty), transaction2);
								}
							}
						}
						transaction2.Commit();
					}
				}
			}
			// Mode 0 and any unlisted mode use the auj.aQj() title. Modes 1 and 2 share every
			// heading except the first two.
			string title = auj.aQj() + panelName;
			if (mode == 1)
			{
				title = auj.aQK() + panelName;
			}
			if (mode == 2)
			{
				title = auj.aQk() + panelName;
			}
			var tableRows = new List<List<string>>();
			if (mode != 0)
			{
				if (mode == 1)
				{
					tableRows.Add(new List<string>
					{
						auj.aQL(),
						auj.aQl(),
						auj.aQM(),
						auj.aQm(),
						auj.agf(),
						auj.aQN(),
						auj.aQn(),
						auj.aQO(),
						auj.aQo(),
						auj.aQP()
					});
				}
				else
				{
					tableRows.Add(new List<string>
					{
						auj.Sx(),
						auj.adO(),
						auj.aQM(),
						auj.aQm(),
						auj.agf(),
						auj.aQN(),
						auj.aQn(),
						auj.aQO(),
						auj.aQo(),
						auj.aQP()
					});
				}
				for (int index = 0; index < rows.Count; index++)
				{
					var rowData = rows.ElementAt(index).Value;
					// The section in slot 7 is multiplied by the number that follows auj.aNz()
					// when the text contains it.
					double section = global::A.a.J(rowData[7]);
					if (rowData[7].ToUpper().Contains(auj.aNz()))
					{
						section *= global::A.a.J(global::A.a.bdn(rowData[7].ToUpper(), auj.aNz())[1]);
					}
					double time = global::A.a.J(rowData[12]);
					// k is 143, or 115 when the mark contains auj.bj() and the section is below
					// 300, or 103 for that mark at 300 and above.
					double kFactor = 143.0;
					if (rowData[11].Contains(auj.bj()) && section < 300.0)
					{
						kFactor = 115.0;
					}
					else if (rowData[11].Contains(auj.bj()))
					{
						kFactor = 103.0;
					}
					// A row passes when energy, (current × 1000)² × time, is below k²·S². Example:
					// current 10 and time 0.1 give 1e7, while k 143 and section 2.5 give
					// 127806.25, so the row fails. Both values are shown divided by 1e6, with 3
					// decimals when below 1.
					double faultCurrent = global::A.a.J(rowData[2]);
					double energy = Math.Pow(faultCurrent * 1000.0, 2.0) * time;
					double withstand = Math.Pow(kFactor, 2.0) * Math.Pow(section, 2.0);
					tableRows.Add(new List<string>{rowData[3], rowData[1], global::A.a.A(faultCurrent, 2, true) + auj.abS(), rowData[7], rowData[11], global::A.a.A(kFactor, 0, true), rowData[12], global::A.a.A(energy / 1000000.0, (energy / 1000000.0 < 1.0) ? 3 : 2, true) + auj.aQp(), global::A.a.A(withstand / 1000000.0, (withstand / 1000000.0 < 1.0) ? 3 : 2, true) + auj.aQp(), (energy < withstand) ? auj.aQq() : auj.aQQ()});
				}
			}
			else
			{
				tableRows.Add(new List<string>
				{
					auj.aQL(),
					auj.aQl(),
					auj.aQR(),
					auj.aQr(),
					auj.ado(),
					auj.aQS(),
					auj.aQm(),
					auj.Vr(),
					auj.aQs(),
					auj.aQT()
				});
				for (int index = 0; index < rows.Count; index++)
				{
					var rowData = rows.ElementAt(index).Value;
					tableRows.Add(new List<string>{rowData[3], rowData[1], global::A.a.A(global::A.a.J(rowData[2]), 2, true) + auj.abS(), rowData[4], rowData[5], rowData[6], rowData[7], rowData[9], global::A.a.A(global::A.a.J(rowData[0]), 2, true) + auj.abS(), global::A.a.A(global::A.a.J(rowData[8]), 2, true) + auj.abS()});
					// The first data row has columns 2 to 7 blanked.
					if (index == 0)
					{
						for (int column = 2; column < 8; column++)
						{
							tableRows[tableRows.Count - 1][column] = auj.F();
						}
					}
				}
			}
			title = global::A.a.A(title);
			if (n)
			{
				var projectInfo = V.Doc.Document.ProjectInformation;
				string pathName = V.Doc.Document.PathName;
				// Characters are stripped from the end of the document path until it ends in
				// auj.kg() or auj.G(), which leaves the folder part; an empty path stays empty.
				while (pathName.Length > 1 && (!pathName.Substring(pathName.Length - 1).Equals(auj.kg()) && !pathName.Substring(pathName.Length - 1).Equals(auj.G())))
				{
					pathName = pathName.Substring(0, pathName.Length - 1);
				}
				// A blank project name falls back to the document title.
				string projectName = projectInfo.Name.Trim();
				if (projectName.Length == 0)
				{
					projectName = V.Doc.Document.Title;
				}
				string filePath = null;
				string fileName = global::A.a.A(projectName + auj.aF() + title);
				filePath = pathName + fileName + auj.adm();
				FileSaveDialog fileSaveDialog = new FileSaveDialog(auj.adN());
				fileSaveDialog.InitialFileName = filePath;
				fileSaveDialog.Title = auj.adn();
				fileSaveDialog.Show();
				// A cancelled dialog leaves filePath null, and the method ends without writing
				// anything.
				if (fileSaveDialog.GetSelectedModelPath() != null)
				{
					filePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(fileSaveDialog.GetSelectedModelPath());
				}
				else
				{
					filePath = null;
				}
				if (filePath != null)
				{
					// The first column gets format auj.d(); every other column gets auj.ab().
					var columnFormats = new List<string>
					{
						auj.d()
					};
					while (columnFormats.Count < tableRows[0].Count)
					{
						columnFormats.Add(auj.ab());
					}
					var fileLines = new List<string>();
					// The file holds the column count and the data-row count (header row
					// excluded), then the formats, the title, and every table row with ';' in
					// cells turned into ':'. With 10 columns and 4 table rows, the first line is
					// 10, CP() and 3.
					fileLines.Add(tableRows[0].Count.ToString() + auj.CP() + (tableRows.Count - 1).ToString());
					fileLines.Add(global::A.a.bdn(columnFormats, auj.CP()) + auj.CP());
					fileLines.Add(title);
					for (int rowIndex = 0; rowIndex < tableRows.Count; rowIndex++)
					{
						List<string> tableRow = tableRows[rowIndex];
						string line = auj.F();
						foreach (string cell in tableRow)
						{
							line = line + cell.Replace(';', ':') + auj.CP();
						}
						fileLines.Add(line);
					}
					global::A.a.A(filePath, auj.adm(), fileLines, 0, true, false);
					global::A.a.b(filePath, auj.adv());
					return;
				}
			}
			else
			{
				// The title becomes row 0 and the headings become row 1; the header-filling code
				// below relies on this order.
				tableRows.Insert(0, new List<string>
				{
					title
				});
				title += auj.adw();
				// A schedule that already has the final name is deleted first, so the newly loaded
				// one can take that name.
				var viewSchedule = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(existing => existing.Name == title);
				if (viewSchedule != null)
				{
					using (Transaction transaction3 = new Transaction(doc, auj.adX()))
					{
						transaction3.Start();
						doc.Delete(viewSchedule.Id);
						transaction3.Commit();
					}
				}
				// The schedule named auj.anl() is loaded through a.A and then looked up by that
				// name, ignoring case; if it is not found, the command stops.
				global::A.a.A(new List<string>
				{
					auj.anl()
				}, false, false, null, false, false);
				viewSchedule = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(loaded => loaded.Name.ToUpper() == auj.anl().ToUpper());
				if (viewSchedule == null)
				{
					TaskDialog.Show(auj.Bw(), auj.adY());
					return;
				}
				if (viewSchedule.Name.ToUpper() != title.ToUpper())
				{
					using (Transaction transaction4 = new Transaction(doc, auj.ady()))
					{
						transaction4.Start();
						viewSchedule.Name = title;
						transaction4.Commit();
					}
				}
				using (Transaction transaction5 = new Transaction(doc, auj.aBg()))
				{
					transaction5.Start();
					TableData tableData = viewSchedule.GetTableData();
					TableSectionData header = tableData.GetSectionData(SectionType.Header);
					if (header.NumberOfColumns > 0)
					{
						// pixelsPerChar scales all column widths: the width of column 0 divided by
						// the measure a.bdn gives for auj.adO().
						double pixelsPerChar = header.GetColumnWidthInPixels(0) / global::A.a.bdn(auj.adO(), true);
						TableSectionData body = tableData.GetSectionData(SectionType.Body);
						if (0 >= header.NumberOfRows)
						{
							header.InsertRow(0);
						}
						// Columns beyond the longest table row are removed; a failed removal stops
						// the trimming.
						int columnCount = 0;
						for (int rowIndex = 0; rowIndex < tableRows.Count; rowIndex++)
						{
							columnCount = Math.Max(columnCount, tableRows[rowIndex].Count);
						}
						while (columnCount < header.NumberOfColumns)
						{
							header.GetColumnWidthInPixels(columnCount);
							body.GetColumnWidthInPixels(0);
							try
							{
								header.RemoveColumn(columnCount);
							}
							catch
							{
								break;
							}
							body.GetColumnWidthInPixels(0);
						}
						// Row 0 holds the title, merged across all columns, bold and centred.
						header.SetCellText(0, 0, tableRows[0][0]);
						header.MergeCells(new TableMergedCell(0, 0, 0, header.NumberOfColumns - 1));
						TableCellStyle cellStyle = header.GetTableCellStyle(0, 0);
						cellStyle.IsFontBold = true;
						cellStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
						cellStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
						header.SetCellStyle(0, 0, cellStyle);
						columnCount = header.NumberOfColumns;
						for (int rowIndex = 1; rowIndex < tableRows.Count; rowIndex++)
						{
							var tableRow = tableRows[rowIndex];
							if (tableRow == null || tableRow.Count == 0)
								continue;
							while (tableRow.Count < 2)
							{
								tableRow.Add(auj.F());
							}
							// Missing rows are inserted. From row 4 on they take row 3's height,
							// and from row 5 on each column copies the style of the row above.
							if (rowIndex >= header.NumberOfRows)
							{
								header.InsertRow(rowIndex);
								if (rowIndex > 3)
								{
									for (int column = 0; column < columnCount; column++)
									{
										double rowHeight = header.GetRowHeight(3);
										header.SetRowHeight(rowIndex, rowHeight);
										if (rowIndex > 4)
										{
											TableCellStyle previousStyle = header.GetTableCellStyle(rowIndex - 1, column);
											if (previousStyle != null)
											{
												header.SetCellStyle(rowIndex, column, previousStyle);
											}
										}
									}
								}
							}
							int newColumnWidth = Convert.ToInt32(pixelsPerChar * 5.0);
							// A row longer than the header gains columns 5 characters wide. Body
							// column 0 grows by the same amount, the new column copies its left
							// neighbour's style, and the title merge is widened to cover it.
							while (tableRow.Count > columnCount)
							{
								int newColumn = columnCount;
								try
								{
									body.SetColumnWidthInPixels(0, body.GetColumnWidthInPixels(0) + newColumnWidth);
								}
								catch
								{
								}
								header.InsertColumn(newColumn);
								columnCount++;
								header.SetColumnWidthInPixels(newColumn, newColumnWidth);
								cellStyle = header.GetTableCellStyle(rowIndex, newColumn - 1);
								header.SetCellStyle(rowIndex, newColumn, cellStyle);
								header.MergeCells(new TableMergedCell(0, 0, 0, newColumn));
							}
							for (int column = 0; column < tableRow.Count; column++)
							{
								string cellText = tableRow[column];
								// When the text starts with auj.DJ(), its first character is
								// dropped.
								if (cellText.StartsWith(auj.DJ()))
								{
									cellText = cellText.Substring(1);
								}
								header.SetCellText(rowIndex, column, cellText);
								if (rowIndex == 1)
								{
									cellStyle = header.GetTableCellStyle(rowIndex, column);
									cellStyle.IsFontBold = true;
									cellStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
									cellStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
									if (header.AllowOverrideCellStyle(rowIndex, column))
									{
										header.SetCellStyle(rowIndex, column, cellStyle);
									}
								}
								// Widths are set only while filling the headings row. Each column
								// gets its widest text over all rows (heading plus auj.Rt(), at
								// least 3), plus 2, plus 4 more for the last column, times
								// pixelsPerChar: 10 characters at 7 pixels give 84. Body column 0
								// grows by the change plus 2.
								if (rowIndex == 1)
								{
									double charCount = 3.0;
									int oldWidth = header.GetColumnWidthInPixels(column);
									for (int otherRow = 1; otherRow < tableRows.Count; otherRow++)
									{
										if (column >= tableRows[otherRow].Count)
										{
											break;
										}
										string otherText = tableRows[otherRow][column];
										if (otherText.StartsWith(auj.DJ()))
										{
											otherText = otherText.Substring(1);
										}
										if (otherRow == 1)
										{
											otherText += auj.Rt();
										}
										if (column < tableRows[otherRow].Count)
										{
											charCount = Math.Max(charCount, global::A.a.bdn(otherText, false));
										}
									}
									charCount += 2.0;
									if (column == tableRow.Count - 1)
									{
										charCount += 4.0;
									}
									int newWidth = Convert.ToInt32(charCount * pixelsPerChar);
									int widthChange = newWidth - oldWidth;
									try
									{
										body.SetColumnWidthInPixels(0, body.GetColumnWidthInPixels(0) + widthChange + 2);
									}
									catch
									{
									}
									header.SetColumnWidthInPixels(column, newWidth);
								}
							}
						}
						// Rows beyond the table that are left from the loaded schedule are
						// removed, stopping at the first failure.
						while (tableRows.Count < header.NumberOfRows)
						{
							try
							{
								header.RemoveRow(tableRows.Count);
							}
							catch
							{
								break;
							}
						}
					}
					else
					{
						// A header with no columns leaves the schedule unfilled and shows a
						// message.
						TaskDialog.Show(auj.ak(), auj.adZ());
					}
					transaction5.Commit();
				}
			}
		}
	}
}
