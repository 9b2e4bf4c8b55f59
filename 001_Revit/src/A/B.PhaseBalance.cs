/*
 * Balances the circuits of a Revit electrical panel across its phases, and supplies helpers that
 * read and write panel and circuit parameters. The balancing method finds or creates the panel's
 * schedule view and plans a target load per phase for each circuit. It then switches phases in the
 * schedule until Revit reports matching loads, and recurses into sub-panels that are the sole load
 * of a circuit. Other methods compact numbered item lists into ranged, width-wrapped text, take
 * the larger of two numeric parameters on an element and its circuit, and build three strings from
 * an element and its host. One method reads or writes a fixed list of ten parameters from a
 * conductor code. Writes run inside Revit transactions, either opened here or supplied by the
 * caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Revit.SDK.Samples.DALVAVAN.CS;
using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A;

internal partial class B
{
	/// <summary>
	/// Mode 1 asks once before descending into sub-panels and shows a closing notice, mode 2
	/// descends without asking, and other values skip sub-panels. Returns null if the panel is
	/// invalid, if no schedule can be found or made, or if any circuit has more poles than the
	/// panel has phases.
	/// </summary>
	public static PanelScheduleView A(Element panel, int mode)
	{
		if (panel == null || !panel.IsValidObject)
		{
			return null;
		}
		Document document = panel.Document;
		int phaseCount = 1;
		int subPanelMode = mode;
		// The first entry of this list, passed through a.j, gives phaseCount. The sixth entry,
		// when present, names the panel in the pole-count message.
		List<string> panelData = global::A.a.b(panel);
		if (panelData != null && panelData.Count > 0)
		{
			phaseCount = global::A.a.j(panelData[0]);
		}
		string panelLabel = asa.auj.F();
		if (panelData != null && panelData.Count > 5)
		{
			panelLabel = panelData[5];
		}
		FilteredElementCollector collector = new FilteredElementCollector(document);
		IList<Element> views = collector.OfClass(typeof(View)).ToElements();
		PanelScheduleView schedule = null;
		// The first schedule view whose GetPanel matches this panel is reused.
		foreach (Element item in views)
		{
			View view = item as View;
			if (view != null && view.ViewType == ViewType.PanelSchedule)
			{
				PanelScheduleView candidate = view as PanelScheduleView;
				if (candidate != null && candidate.IsValidObject && object.Equals(panel.Id, candidate.GetPanel()))
				{
					schedule = candidate;
					break;
				}
			}
		}
		Transaction transaction = null;
		if (schedule == null)
		{
			// Creating a schedule needs an open transaction. A failed creation is swallowed and
			// leaves schedule null, which is handled below. The transaction is committed either
			// way.
			transaction = new Transaction(document, asa.auj.afQ());
			transaction.Start();
			try
			{
				schedule = PanelScheduleView.CreateInstanceView(document, panel.Id);
			}
			catch
			{
			}
			transaction.Commit();
		}
		if (schedule == null)
		{
			global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.Bw(), asa.auj.afq());
			return null;
		}
		TableSectionData body = schedule.GetTableData().GetSectionData(SectionType.Body);
		List<ElectricalSystem> circuits = global::A.a.m(panel);
		List<ElementId> circuitIds = new List<ElementId>();
		List<List<double>> loads = new List<List<double>>();
		// Starting in mode 2 marks the notice as already shown, so recursive calls, which always
		// pass 2, never repeat it.
		bool notifyAtEnd = subPanelMode == 1;
		bool notified = subPanelMode == 2;
		foreach (ElectricalSystem circuit in circuits)
		{
			circuitIds.Add(circuit.Id);
			// A circuit whose only element is electrical equipment feeds a sub-panel. The first
			// time mode 1 meets one, the a.A call settles the mode: a result of 2 makes it 2,
			// anything else makes it 0, so the question is asked at most once per call. Errors
			// from the recursion are swallowed.
			if (!circuit.Elements.IsEmpty && circuit.Elements.Size == 1)
			{
				try
				{
					Element load = Enumerable.ElementAt(Enumerable.Cast<Element>(circuit.Elements), 0);
					if (load != null && load.IsValidObject && load.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
					{
						try
						{
							if (subPanelMode == 1)
							{
								subPanelMode = ((global::A.a.A(asa.auj.afR(), asa.auj.afR(), asa.auj.afr(), asa.auj.afS(), asa.auj.afR(), null, null) == 2) ? 2 : 0);
							}
							if (subPanelMode > 0 && !notified)
							{
								global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ja(), asa.auj.afs());
								notified = true;
							}
							if (subPanelMode > 0)
							{
								A(load, 2);
							}
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
			}
			double maxLoad = Math.Max(Math.Max(circuit.ApparentLoadPhaseA, circuit.ApparentLoadPhaseB), circuit.ApparentLoadPhaseC);
			// An early return here comes after any sub-panel recursion and schedule creation have
			// already been committed.
			int poles = global::A.a.b(circuit)[0];
			if (poles > phaseCount)
			{
				global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.Bw(), asa.auj.afT() + circuit.Name + asa.auj.aft() + poles.ToString() + asa.auj.afU() + panelLabel + asa.auj.aft() + phaseCount.ToString() + asa.auj.afu());
				return null;
			}
			// Record layout: [0] starts as the largest phase load and [1] and [2] are filled
			// later. [3] is the pole count, and [4] is the index into circuits and circuitIds.
			// Slots [5] to [7] are added later and hold the actual A, B and C loads.
			loads.Add(new List<double>
			{
				maxLoad,
				0.0,
				0.0,
				poles,
				loads.Count
			});
		}
		List<List<double>> sorted = new List<List<double>>();
		List<int> used = new List<int>();
		// Selection sort, descending by largest phase load. The strict comparison keeps the
		// earlier circuit first on ties.
		while (sorted.Count < loads.Count)
		{
			int largest = -1;
			for (int i = 0; i < loads.Count; i++)
			{
				if (!used.Contains(i) && (largest < 0 || loads[i][0] > loads[largest][0]))
				{
					largest = i;
				}
			}
			used.Add(largest);
			ElectricalSystem electricalSystem = circuits[Convert.ToInt32(loads[largest][4])];
			// order lists phase indexes from highest to lowest load. Ties for highest prefer A,
			// then B, and the lowest is chosen from phases other than the highest. Example: A=10,
			// B=30, C=20 gives order [1,2,0], so the slots hold 30, 20, 10.
			List<int> order = new List<int> { -1, -1, -1 };
			if (electricalSystem.ApparentLoadPhaseA >= electricalSystem.ApparentLoadPhaseB && electricalSystem.ApparentLoadPhaseA >= electricalSystem.ApparentLoadPhaseC)
			{
				order[0] = 0;
			}
			else if (electricalSystem.ApparentLoadPhaseB >= electricalSystem.ApparentLoadPhaseA && electricalSystem.ApparentLoadPhaseB >= electricalSystem.ApparentLoadPhaseC)
			{
				order[0] = 1;
			}
			else
			{
				order[0] = 2;
			}
			if (electricalSystem.ApparentLoadPhaseC <= electricalSystem.ApparentLoadPhaseA && electricalSystem.ApparentLoadPhaseC <= electricalSystem.ApparentLoadPhaseB && order[0] != 2)
			{
				order[2] = 2;
			}
			else if (electricalSystem.ApparentLoadPhaseB <= electricalSystem.ApparentLoadPhaseA && electricalSystem.ApparentLoadPhaseB <= electricalSystem.ApparentLoadPhaseC && order[0] != 1)
			{
				order[2] = 1;
			}
			else
			{
				order[2] = 0;
			}
			if (order[0] != 0 && order[2] != 0)
			{
				order[1] = 0;
			}
			else if (order[0] != 1 && order[2] != 1)
			{
				order[1] = 1;
			}
			else
			{
				order[1] = 2;
			}
			if (order.Contains(-1))
			{
				order = new List<int> { 0, 1, 2 };
			}
			if (order[0] == 0)
			{
				loads[largest][0] = electricalSystem.ApparentLoadPhaseA;
			}
			if (order[0] == 1)
			{
				loads[largest][0] = electricalSystem.ApparentLoadPhaseB;
			}
			if (order[0] == 2)
			{
				loads[largest][0] = electricalSystem.ApparentLoadPhaseC;
			}
			if (order[1] == 0)
			{
				loads[largest][1] = electricalSystem.ApparentLoadPhaseA;
			}
			if (order[1] == 1)
			{
				loads[largest][1] = electricalSystem.ApparentLoadPhaseB;
			}
			if (order[1] == 2)
			{
				loads[largest][1] = electricalSystem.ApparentLoadPhaseC;
			}
			if (order[2] == 0)
			{
				loads[largest][2] = electricalSystem.ApparentLoadPhaseA;
			}
			if (order[2] == 1)
			{
				loads[largest][2] = electricalSystem.ApparentLoadPhaseB;
			}
			if (order[2] == 2)
			{
				loads[largest][2] = electricalSystem.ApparentLoadPhaseC;
			}
			// Slots 5 to 7 keep the real per-phase loads. They later reveal which phases a one- or
			// two-phase panel actually uses.
			while (loads[largest].Count < 8)
			{
				loads[largest].Add(0.0);
			}
			loads[largest][5] = electricalSystem.ApparentLoadPhaseA;
			loads[largest][6] = electricalSystem.ApparentLoadPhaseB;
			loads[largest][7] = electricalSystem.ApparentLoadPhaseC;
			sorted.Add(new List<double>(loads[largest]));
		}
		loads = new List<List<double>>();
		// Circuits spanning every panel phase cannot be re-phased, so they enter the plan first
		// with their slots unchanged. The index decrement offsets RemoveAt.
		for (int fullIndex = 0; fullIndex < sorted.Count; fullIndex++)
		{
			if (sorted[fullIndex][3] != phaseCount)
			{
				continue;
			}
			loads.Add(new List<double>(sorted[fullIndex]));
			loads[loads.Count - 1][0] = sorted[fullIndex][0];
			loads[loads.Count - 1][1] = sorted[fullIndex][1];
			loads[loads.Count - 1][2] = sorted[fullIndex][2];
			sorted.RemoveAt(fullIndex);
			fullIndex--;
		}
		// If no circuit spans every phase, the largest circuit seeds the plan as is.
		if (loads.Count == 0 && sorted.Count > 0)
		{
			loads = new List<List<double>>
			{
				new List<double>(sorted[0])
			};
			loads[loads.Count - 1][0] = sorted[0][0];
			loads[loads.Count - 1][1] = sorted[0][1];
			loads[loads.Count - 1][2] = sorted[0][2];
			sorted.RemoveAt(0);
		}
		// Greedy placement, largest circuit first. totals sums the plan over the first phaseCount
		// slots. Step 0 gives the circuit's largest load to the phase with the smallest total, and
		// step 1 gives the next load to the smallest unused phase. Step 2 places the last load on
		// the remaining phase, and the lower index wins ties. Example: totals [50,20,30] and loads
		// 10, 5, 0 give placed [0,10,5].
		while (sorted.Count > 0)
		{
			double first = sorted[0][0];
			double second = sorted[0][1];
			double third = sorted[0][2];
			List<double> placed = new List<double>(sorted[0]);
			placed[0] = 0.0;
			placed[1] = 0.0;
			placed[2] = 0.0;
			used = new List<int>();
			List<double> totals = new List<double>();
			while (totals.Count < phaseCount)
			{
				totals.Add(0.0);
			}
			for (int j = 0; j < loads.Count; j++)
			{
				for (int k = 0; k < phaseCount; k++)
				{
					totals[k] += loads[j][k];
				}
			}
			for (int step = 0; step < 3; step++)
			{
				int phase = 0;
				while (used.Contains(phase))
				{
					phase++;
				}
				for (int m = 0; m < phaseCount; m++)
				{
					if (phase < totals.Count && totals[m] < totals[phase] && !used.Contains(m))
					{
						phase = m;
					}
				}
				if (phase < placed.Count)
				{
					placed[phase] = (step == 0) ? first : ((step == 1) ? second : third);
				}
				used.Add(phase);
				if (sorted.Count == 1)
				{
					totals[0] += placed[0];
					if (totals.Count > 1)
					{
						totals[1] += placed[1];
					}
					if (totals.Count > 2)
					{
						totals[2] += placed[2];
					}
				}
			}
			loads.Add(placed);
			sorted.RemoveAt(0);
		}
		// On one- and two-phase panels the planned slots are moved onto the phases that really
		// carry load. Example: phaseCount 2 with actual totals A=0, B=500, C=400: C exceeds 0.1%
		// of A+B and A is below 0.1% of B+C, so slot A moves to slot C.
		if (phaseCount < 3)
		{
			List<double> phaseTotals = new List<double> { 0.0, 0.0, 0.0 };
			for (int index = 0; index < loads.Count; index++)
			{
				phaseTotals[0] += loads[index][5];
				phaseTotals[1] += loads[index][6];
				phaseTotals[2] += loads[index][7];
			}
			int fromPhase = -1;
			int toPhase = -1;
			if (phaseCount == 2 && phaseTotals[2] > (phaseTotals[0] + phaseTotals[1]) * 0.001 && (phaseTotals[0] < (phaseTotals[2] + phaseTotals[1]) * 0.001 || phaseTotals[1] < (phaseTotals[2] + phaseTotals[0]) * 0.001))
			{
				fromPhase = ((!(phaseTotals[0] < (phaseTotals[2] + phaseTotals[1]) * 0.001)) ? 1 : 0);
				toPhase = 2;
			}
			else if (phaseCount == 1 && phaseTotals[0] < (phaseTotals[2] + phaseTotals[1]) * 0.001)
			{
				fromPhase = 0;
				toPhase = ((!(phaseTotals[1] < (phaseTotals[2] + phaseTotals[0]) * 0.001)) ? 1 : 2);
			}
			if (fromPhase >= 0 && toPhase >= 0)
			{
				for (int index = 0; index < loads.Count; index++)
				{
					// phaseTotals is reused as a copy of the row's slots, so the moved value is
					// read before slot fromPhase is cleared.
					phaseTotals[0] = loads[index][0];
					phaseTotals[1] = loads[index][1];
					phaseTotals[2] = loads[index][2];
					loads[index][fromPhase] = 0.0;
					loads[index][toPhase] = phaseTotals[fromPhase];
				}
			}
		}
		try
		{
			// Schedule body rows run from FirstRowNumber through LastRowNumber, and column 1 holds
			// the circuit cell.
			for (int row = body.FirstRowNumber; row <= body.LastRowNumber; row++)
			{
				if (!schedule.IsRowInCircuitTable(row))
				{
					continue;
				}
				ElectricalSystem rowCircuit = null;
				try
				{
					rowCircuit = schedule.GetCircuitByCell(row, 1);
				}
				catch
				{
				}
				// Rows are skipped if they are unreadable, belong to another panel, or hold a
				// circuit that spans every phase.
				if (rowCircuit == null || !circuitIds.Contains(rowCircuit.Id) || global::A.a.b(rowCircuit)[0] >= phaseCount)
				{
					continue;
				}
				List<double> target = null;
				for (int index = 0; index < loads.Count; index++)
				{
					if (object.Equals(circuitIds[Convert.ToInt32(loads[index][4])], rowCircuit.Id))
					{
						target = loads[index];
						break;
					}
				}
				if (target == null)
				{
					continue;
				}
				// Up to three phase switches, each in its own transaction. The loop stops once
				// every phase passes: either a.A accepts the target, the actual load and 1% of the
				// target, or both target and actual exceed 1E-05.
				for (int attempt = 0; attempt < 3; attempt++)
				{
					if ((global::A.a.A(target[0], rowCircuit.ApparentLoadPhaseA, target[0] * 0.01) || (target[0] > 1E-05 && rowCircuit.ApparentLoadPhaseA > 1E-05)) && (global::A.a.A(target[1], rowCircuit.ApparentLoadPhaseB, target[1] * 0.01) || (target[1] > 1E-05 && rowCircuit.ApparentLoadPhaseB > 1E-05)) && (global::A.a.A(target[2], rowCircuit.ApparentLoadPhaseC, target[2] * 0.01) || (target[2] > 1E-05 && rowCircuit.ApparentLoadPhaseC > 1E-05)))
					{
						break;
					}
					transaction = new Transaction(document, asa.auj.afV());
					transaction.Start();
					try
					{
						schedule.SwitchPhases(row, 1);
					}
					catch
					{
					}
					transaction.Commit();
					// A switch that produces a match also triggers the sub-panel handling used
					// above for the circuit's single equipment load.
					if ((global::A.a.A(target[0], rowCircuit.ApparentLoadPhaseA, target[0] * 0.01) || (target[0] > 1E-05 && rowCircuit.ApparentLoadPhaseA > 1E-05)) && (global::A.a.A(target[1], rowCircuit.ApparentLoadPhaseB, target[1] * 0.01) || (target[1] > 1E-05 && rowCircuit.ApparentLoadPhaseB > 1E-05)) && (global::A.a.A(target[2], rowCircuit.ApparentLoadPhaseC, target[2] * 0.01) || (target[2] > 1E-05 && rowCircuit.ApparentLoadPhaseC > 1E-05)) && !rowCircuit.Elements.IsEmpty && rowCircuit.Elements.Size == 1)
					{
						try
						{
							Element rowLoad = Enumerable.ElementAt(Enumerable.Cast<Element>(rowCircuit.Elements), 0);
							if (rowLoad != null && rowLoad.IsValidObject && rowLoad.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
							{
								try
								{
									if (subPanelMode == 1)
									{
										subPanelMode = ((global::A.a.A(asa.auj.afR(), asa.auj.afR(), asa.auj.afr(), asa.auj.afS(), asa.auj.afR(), null, null) == 2) ? 2 : 0);
									}
									if (subPanelMode > 0 && !notified)
									{
										global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ja(), asa.auj.afs());
										notified = true;
									}
									if (subPanelMode > 0)
									{
										A(rowLoad, 2);
									}
								}
								catch
								{
								}
							}
						}
						catch
						{
						}
					}
				}
			}
		}
		catch
		{
		}
		// Shown only when the call began in mode 1, whatever the answer was.
		if (notifyAtEnd)
		{
			global::Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ja(), asa.auj.afv());
		}
		// Errors raised while switching phases are swallowed, so the schedule is returned even if
		// some rows were left unmatched.
		return schedule;
	}

	/// <summary>
	/// Joins items into text, collapsing runs that share a stem and have consecutive numbers. Lines
	/// wrap at maxWidth. Returns the text and the widest line's width, or null for a null or empty
	/// list.
	/// </summary>
	public static List<string> A(List<string> items, string rangeSeparator, string separator, double maxWidth, double scale, bool breakLines)
	{
		if (items == null || items.Count == 0)
		{
			return null;
		}
		string text = asa.auj.F();
		string stem = null;
		string lastNumber = null;
		// With breakLines, every item goes on its own line. The asa.auj.CF() string serves both as
		// the wrap marker and as the line splitter below.
		if (breakLines)
		{
			separator = asa.auj.CF();
		}
		if (rangeSeparator == null || rangeSeparator == asa.auj.F())
		{
			rangeSeparator = asa.auj.PC();
		}
		foreach (string item in items)
		{
			if (item == null || item.Equals(asa.auj.F()))
			{
				continue;
			}
			string number = asa.auj.F();
			string itemStem = item;
			// The trailing characters that a.A accepts are split off as the number, and the rest
			// is the stem.
			while (itemStem.Length > 0 && global::A.a.A(itemStem[itemStem.Length - 1]))
			{
				char c = itemStem[itemStem.Length - 1];
				number = c + number;
				itemStem = itemStem.Substring(0, itemStem.Length - 1);
			}
			// The first item is written with a leading separator, which is stripped after the
			// loop.
			if (stem == null)
			{
				stem = itemStem;
				lastNumber = number;
				string line = text + separator + item;
				// Only the last line of the candidate text is measured. If its scaled
				// PIC.strlen_real width exceeds maxWidth, the item starts a new line instead of
				// following the separator.
				if (line.Contains(asa.auj.CF()))
				{
					List<string> lines = global::A.a.bdn(line, asa.auj.CF());
					line = lines[lines.Count - 1];
				}
				text = ((PIC.strlen_real(line) * scale > maxWidth) ? (text + asa.auj.CF() + item) : (text + separator + item));
				continue;
			}
			// Same stem and a number one higher, as parsed by a.j, extends the current run without
			// writing anything. Only lastNumber advances.
			if (stem == itemStem && global::A.a.j(number) == global::A.a.j(lastNumber) + 1)
			{
				lastNumber = number;
				continue;
			}
			// Closes the previous run by appending the range separator and its last number. The
			// text already ends with that number only when the run had one item, and then nothing
			// is appended. If a.A accepts digits, A1, A2, A3 become A1, the range separator, then
			// 3.
			int start = text.Length - lastNumber.Length;
			if (lastNumber != asa.auj.F() && start >= 0 && !text.Substring(start).Equals(lastNumber))
			{
				text = text + rangeSeparator + lastNumber;
			}
			stem = itemStem;
			lastNumber = number;
			string nextLine = text + separator + item;
			if (nextLine.Contains(asa.auj.CF()))
			{
				List<string> nextLines = global::A.a.bdn(nextLine, asa.auj.CF());
				nextLine = nextLines[nextLines.Count - 1];
			}
			text = ((PIC.strlen_real(nextLine) * scale > maxWidth) ? (text + asa.auj.CF() + item) : (text + separator + item));
		}
		// The final run is closed the same way.
		if (lastNumber != null)
		{
			int end = text.Length - lastNumber.Length;
			if (lastNumber != asa.auj.F() && end >= 0 && !text.Substring(end).Equals(lastNumber))
			{
				text = text + rangeSeparator + lastNumber;
			}
		}
		if (text.StartsWith(separator))
		{
			text = text.Substring(separator.Length);
		}
		if (text.EndsWith(separator))
		{
			text = text.Substring(0, text.Length - separator.Length);
		}
		// The width is the widest line times scale, formatted by PIC.num_to_str as the second list
		// entry.
		double width = 0.0;
		List<string> finalLines = global::A.a.bdn(text, asa.auj.CF());
		for (int i = 0; i < finalLines.Count; i++)
		{
			string finalLine = finalLines[i];
			width = Math.Max(width, PIC.strlen_real(finalLine) * scale);
		}
		return new List<string>
		{
			text,
			PIC.num_to_str(width, false, 1.0, 1)
		};
	}

	/// <summary>
	/// Returns the larger of the element's asa.auj.RW() parameter and, when a.N yields a valid
	/// circuit that passes a.bdn, that circuit's asa.auj.JK() parameter. Doubles are read directly,
	/// strings go through a.J, and the result is never below zero.
	/// </summary>
	public static double A(Element element)
	{
		if (element == null || !element.IsValidObject)
		{
			return 0.0;
		}
		double ownValue = 0.0;
		double circuitValue = 0.0;
		Parameter parameter = element.LookupParameter(asa.auj.RW());
		if (parameter != null && parameter.HasValue && parameter.StorageType == StorageType.Double)
		{
			ownValue = parameter.AsDouble();
		}
		else if (parameter != null && parameter.HasValue && parameter.StorageType == StorageType.String)
		{
			ownValue = global::A.a.J(parameter.AsString());
		}
		ElectricalSystem circuit = global::A.a.N(element);
		if (circuit != null && circuit.IsValidObject && global::A.a.bdn(circuit))
		{
			parameter = circuit.LookupParameter(asa.auj.JK());
		}
		else
		{
			parameter = null;
		}
		if (parameter != null && parameter.HasValue && parameter.StorageType == StorageType.Double)
		{
			circuitValue = parameter.AsDouble();
		}
		else if (parameter != null && parameter.HasValue && parameter.StorageType == StorageType.String)
		{
			circuitValue = global::A.a.J(parameter.AsString());
		}
		return Math.Max(0.0, Math.Max(ownValue, circuitValue));
	}

	/// <summary>
	/// Returns [label, ratingValue, detail] drawn from parameters on source and its host. It may
	/// merge rows[1] into rows[rowIndex], and rows[rowIndex] needs at least two entries.
	/// </summary>
	public static List<string> A(Element element, Element source, List<List<resBuf>> rows, int rowIndex, double rating)
	{
		string ratingName = asa.auj.RW();
		string label = asa.auj.F();
		string ratingValue = asa.auj.F();
		string detail = asa.auj.F();
		string entry = rows[rowIndex][1].v3_s.Trim();
		resBuf setting = new resBuf
		{
			v_type = 3,
			v3_s = asa.auj.F()
		};
		// ratingName defaults to asa.auj.RW(), but the element's asa.auj.JY() value, when
		// non-empty, overrides it.
		if (element != null)
		{
			setting = PIC.fcn_parameter_add(element.Id, asa.auj.JY(), setting, false);
		}
		if (setting != null && setting.v3_s != null && setting.v3_s != asa.auj.F())
		{
			ratingName = setting.v3_s;
		}
		Parameter parameter = null;
		Element current = source;
		// Passes 0 to 3 read four parameters from source. Passes 4 to 7 repeat them on the element
		// reached through the first id from a.L. Values found there overwrite earlier ones, except
		// that step 3 fills label only while it is still empty.
		for (int pass = 0; pass < 8; pass++)
		{
			int step = pass;
			// Moving to the host requires the asa.auj.nN() parameter and a non-empty id list.
			// Otherwise the remaining passes are abandoned.
			if (step >= 4)
			{
				step -= 4;
				if (step == 0)
				{
					if (current == null)
					{
						break;
					}
					parameter = current.LookupParameter(asa.auj.nN());
					if (parameter == null)
					{
						break;
					}
					List<ElementId> hosts = global::A.a.L(current.Id);
					if (hosts == null || hosts.Count == 0)
					{
						break;
					}
					current = PIC_V.V.Doc.Document.GetElement(hosts[0]);
				}
			}
			string name = asa.auj.F();
			if (step == 0)
			{
				name = PIC.fcn_string_in_lang(asa.auj.sm());
			}
			else if (step == 1)
			{
				name = ratingName;
			}
			else if (step == 2)
			{
				name = PIC.fcn_string_in_lang(asa.auj.iV());
			}
			else if (step == 3)
			{
				name = PIC.fcn_string_in_lang(asa.auj.JJ());
			}
			if (current != null && name != asa.auj.F())
			{
				parameter = current.LookupParameter(name);
			}
			if (parameter == null)
			{
				continue;
			}
			// Integer values become plain text. Doubles use one decimal through PIC.num_to_str.
			if (parameter.StorageType == StorageType.String)
			{
				name = parameter.AsString();
			}
			else if (parameter.StorageType == StorageType.Integer)
			{
				name = Convert.ToString(parameter.AsInteger());
			}
			else if (parameter.StorageType == StorageType.Double)
			{
				name = PIC.num_to_str(parameter.AsDouble(), false, 1.0, 1, true);
			}
			if (name == asa.auj.F() || name == null)
			{
				continue;
			}
			if (step == 0)
			{
				label = name;
			}
			else if (step == 1)
			{
				ratingValue = name;
			}
			else if (step == 2)
			{
				detail = name;
			}
			else if (step == 3 && label == asa.auj.F())
			{
				label = name;
			}
		}
		// The second part of the entry, as split by a.d, takes precedence over any
		// parameter-derived detail.
		List<string> parts = global::A.a.d(entry);
		if (parts != null && parts.Count > 1)
		{
			detail = parts[1];
		}
		// With exactly two rows, when row 1 is the asa.auj.@in() marker and the rating agrees or
		// is zero, the marker moves onto row 0 and row 1 is removed from the caller's list.
		if (ratingValue != asa.auj.F() && (rating == 0.0 || rating == global::A.a.J(ratingValue)) && rows.Count == 2 && rowIndex == 0 && rows[1].Count > 1 && rows[1][1].v3_s.Trim() == asa.auj.@in())
		{
			if (!rows[rowIndex][1].v3_s.EndsWith(asa.auj.@in()))
			{
				rows[rowIndex][1].v3_s += asa.auj.@in();
			}
			entry = rows[rowIndex][1].v3_s.Trim();
			rows.RemoveAt(1);
		}
		// A marker entry without a rating value falls back to the rating argument, formatted to
		// two decimals.
		if (entry.Equals(asa.auj.@in()) && ratingValue.Trim().Length == 0)
		{
			ratingValue = PIC.num_to_str(rating, false, 1.0, 2, true);
		}
		return new List<string> { label, ratingValue, detail };
	}

	public static List<string> A(Element element, int mode, List<string> values, double rating, Transaction transaction)
	{
		return A(element, mode, values, rating, false, transaction);
	}

	/// <summary>
	/// Mode 2 writes values into the element's parameters, and any other mode reads them. Writing
	/// needs at least four values.
	/// </summary>
	public static List<string> A(Element element, int mode, List<string> values, double rating, bool ratingUnchanged, Transaction transaction)
	{
		bool writing = mode == 2;
		if (element == null || (writing && (values == null || values.Count < 4)))
		{
			return null;
		}
		Document document = PIC_V.V.Doc.Document;
		Transaction activeTransaction = transaction;
		// Without a caller transaction, this method opens its own with a failure preprocessor and
		// commits it at the end. A transaction supplied by the caller is left open.
		if (writing && transaction == null)
		{
			activeTransaction = new Transaction(document);
			FailureHandlingOptions failureHandlingOptions = activeTransaction.GetFailureHandlingOptions();
			failureHandlingOptions.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
			activeTransaction.SetFailureHandlingOptions(failureHandlingOptions);
			activeTransaction.Start(asa.auj.afW());
		}
		List<string> newValues = null;
		bool hasCombined = false;
		if (writing)
		{
			// Parses a conductor code of optional counts followed by N, F, R, C or T, where
			// unknown letters are ignored. Example: 3F1N1T gives three phase conductors, one
			// neutral and one earth. For 3F, the digit scan stops at F with count 3, and i moves
			// to the letter.
			string code = global::A.a.d(values[3])[0];
			int neutralCount = 0;
			int phaseConductors = 0;
			int extraCount = 0;
			int earthCount = 0;
			for (int i = 0; i < code.Length; i++)
			{
				int end;
				for (end = i; end < code.Length && code[end] >= '0' && code[end] <= '9'; end++)
				{
				}
				int count = 1;
				if (end > i)
				{
					count = global::A.a.j(code.Substring(i, end - i));
					i = end;
				}
				if (i < code.Length && code[end] == 'N')
				{
					neutralCount += count;
				}
				else if (i < code.Length && code[end] == 'F')
				{
					phaseConductors += count;
				}
				else if (i < code.Length && code[end] == 'R')
				{
					extraCount += count;
				}
				else if (i < code.Length && code[end] == 'C')
				{
					extraCount += count;
					hasCombined = true;
				}
				else if (i < code.Length && code[end] == 'T')
				{
					earthCount += count;
				}
			}
			// Neutral and earth are limited to 0 or 1, and phase conductors to 0 to 3.
			earthCount = Math.Min(earthCount, 1);
			earthCount = Math.Max(earthCount, 0);
			neutralCount = Math.Min(neutralCount, 1);
			neutralCount = Math.Max(neutralCount, 0);
			if (writing)
			{
				phaseConductors = Math.Min(phaseConductors, 3);
				phaseConductors = Math.Max(phaseConductors, 0);
			}
			// newValues aligns index for index with the parameters list below. values[3] is
			// replaced by the four counts, and the values from index 4 onward follow.
			newValues = new List<string>
			{
				values[0],
				values[1],
				values[2],
				neutralCount.ToString(),
				phaseConductors.ToString(),
				extraCount.ToString(),
				earthCount.ToString()
			};
			for (int j = 4; j < values.Count; j++)
			{
				newValues.Add(values[j]);
			}
		}
		// Slot 2 falls back to the parameter named by the localized asa.auj.iV() string.
		Parameter parameter = element.LookupParameter(asa.auj.afw());
		if (parameter == null)
		{
			parameter = element.LookupParameter(PIC.fcn_string_in_lang(asa.auj.iV()));
		}
		List<Parameter> parameters = new List<Parameter>();
		parameters.Add(element.LookupParameter(asa.auj.adO()));
		parameters.Add(element.LookupParameter(asa.auj.afX()));
		parameters.Add(parameter);
		parameters.Add(element.LookupParameter(asa.auj.afx()));
		parameters.Add(element.LookupParameter(asa.auj.Vh()));
		parameters.Add(element.LookupParameter(asa.auj.VI()));
		parameters.Add(element.LookupParameter(asa.auj.afY()));
		parameters.Add(element.LookupParameter(asa.auj.afy()));
		parameters.Add(element.LookupParameter(asa.auj.afZ()));
		parameters.Add(element.LookupParameter(asa.auj.afz()));
		List<string> result = new List<string>();
		for (int k = 0; k < parameters.Count; k++)
		{
			Parameter current = parameters[k];
			string value = asa.auj.F();
			if (writing)
			{
				if (k < newValues.Count)
				{
					value = newValues[k];
				}
				// Slot 9 is forced to asa.auj.ab() when the code contains a C.
				if (k == 9 && hasCombined)
				{
					value = asa.auj.ab();
				}
				// Missing parameters are skipped. Values equal to asa.auj.F() are skipped too,
				// except in slot 8, which is written regardless.
				if (current == null || (value == asa.auj.F() && k != 8))
				{
					continue;
				}
				if (current.StorageType == StorageType.String)
				{
					current.Set(value);
				}
				else if (current.StorageType == StorageType.Integer)
				{
					current.Set(global::A.a.j(value));
				}
				else if (current.StorageType == StorageType.Double)
				{
					current.Set(global::A.a.J(value));
				}
			}
			else if (current == null)
			{
				result.Add(asa.auj.F());
			}
			else if (current.StorageType == StorageType.String)
			{
				result.Add(current.AsString());
			}
			else if (current.StorageType == StorageType.Integer)
			{
				result.Add(current.AsInteger().ToString());
			}
			else if (current.StorageType == StorageType.Double)
			{
				result.Add(global::A.a.A(current.AsDouble(), 2, true));
			}
			else
			{
				result.Add(asa.auj.F());
			}
		}
		if (writing)
		{
			int flagValue = 1;
			// The flag is 0 when the caller says the rating is unchanged or it equals the parsed
			// second value, and 1 otherwise.
			if (ratingUnchanged || (rating > 0.0 && newValues.Count > 1 && global::A.a.J(newValues[1]) == rating))
			{
				flagValue = 0;
			}
			Parameter flagParameter = element.LookupParameter(asa.auj.aGA());
			if (flagParameter != null && !flagParameter.IsReadOnly && flagParameter.StorageType == StorageType.Integer)
			{
				flagParameter.Set(flagValue);
			}
		}
		if (writing && transaction == null && activeTransaction != null)
		{
			activeTransaction.Commit();
		}
		// Writing never fills result, so write mode always returns null. Read mode returns one
		// entry per listed parameter.
		if (result != null && result.Count == 0)
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Forwards a null id list to the other A overload.
	/// </summary>
	public static void a(int value)
	{
		A((List<ElementId>)null, value);
	}
}
