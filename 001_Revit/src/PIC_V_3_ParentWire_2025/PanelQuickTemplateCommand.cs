/*
 * Builds a panel schedule from detail items in a drafting view, one view for each electrical panel
 * the user picks. Run groups the model's circuits by their owning panel and lets the user pick
 * panels, unless a qualifying panel is already selected. Display settings come from a settings
 * file, are then replaced by settings stored with the panel's circuit groups, and are written
 * back. For each panel it finds or creates a named drafting view, clears it and places one header
 * item. It splits circuit rows and spare rows between two columns, then writes widths, offsets,
 * feeder text and phase totals to the header.
 */
using System;

using System.Xml.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;

using System.IO;
using System.Linq;
using Autodesk.Revit.UI.Events;
using Revit.SDK.Samples.DALVAVAN.CS;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Plumbing;

namespace PIC_V_3_ParentWire_2025
{
	internal partial class PanelQuickTemplateCommand
	{
		/// <summary>
		/// Fixed category id, used only to tell tag symbols apart from generic annotation types
		/// when the annotation families are scanned.
		/// </summary>
		private const Autodesk.Revit.DB.BuiltInCategory TagSymbolCategory = (Autodesk.Revit.DB.BuiltInCategory)(-2008057);
		/// <summary>
		/// The panel name must be stored as a string on the panel element, or that panel's circuits
		/// are left out of the pick list.
		/// </summary>
		private const Autodesk.Revit.DB.BuiltInParameter PanelNameParameter = (Autodesk.Revit.DB.BuiltInParameter)(-1140078);
		/// <summary>
		/// The phase load and phase current parameters of the panel are read only in the final
		/// header transaction, where they replace the summed totals for load modes 1 and 2.
		/// </summary>
		private const Autodesk.Revit.DB.BuiltInParameter PhaseALoadParameter = (Autodesk.Revit.DB.BuiltInParameter)(-1140053);
		private const Autodesk.Revit.DB.BuiltInParameter PhaseBLoadParameter = (Autodesk.Revit.DB.BuiltInParameter)(-1140054);
		private const Autodesk.Revit.DB.BuiltInParameter PhaseCLoadParameter = (Autodesk.Revit.DB.BuiltInParameter)(-1140055);
		private const Autodesk.Revit.DB.BuiltInParameter PhaseACurrentParameter = (Autodesk.Revit.DB.BuiltInParameter)(-1140164);
		private const Autodesk.Revit.DB.BuiltInParameter PhaseBCurrentParameter = (Autodesk.Revit.DB.BuiltInParameter)(-1140165);
		private const Autodesk.Revit.DB.BuiltInParameter PhaseCCurrentParameter = (Autodesk.Revit.DB.BuiltInParameter)(-1140166);

		/// <summary>
		/// Works on the document and selection held by PE_Def.Doc and returns nothing. It stops
		/// early, with no model change, when no panel qualifies or the pick dialog is cancelled.
		/// For a panel with no annotation families, or when the license check fails, it stops the
		/// whole run, including any panels still left in the selection.
		/// </summary>
		public static void Run()
		{
			Autodesk.Revit.DB.Document doc = PE_Def.Doc.Document;
			Autodesk.Revit.UI.Selection.Selection selection = PE_Def.Doc.Selection;
			Element selectedElement = null;
			// A preselection counts only when exactly one element is selected, and it is dropped
			// when its category id is not the fixed id tested here. An element with no category
			// passes this test but must still be found in keyByPanelId further down.
			if (selection.GetElementIds().Count == 1)
			{
				selectedElement = doc.GetElement(selection.GetElementIds().ElementAt(0));
				if (selectedElement != null && selectedElement.Category != null && selectedElement.Category.Id.Value != -2001040L)
				{
					selectedElement = null;
				}
			}
			List<string> familyNames = new List<string>();
			string templateFamily = PE_Text.TemplateFamily();
			string leftRowFamily = PE_Text.LeftRowFamily();
			string rightRowFamily = PE_Text.RightRowFamily();
			string extraFamily1 = PE_Text.ExtraFamily1();
			string extraFamily2 = PE_Text.ExtraFamily2();
			familyNames.Add(templateFamily);
			familyNames.Add(leftRowFamily);
			familyNames.Add(rightRowFamily);
			familyNames.Add(extraFamily1);
			familyNames.Add(extraFamily2);
			// The family names are loaded before any placement, because PlaceDetailItem later
			// places instances by these same names (templateFamily for the header, the row
			// families for the columns).
			PE_U.LoadFamilies(familyNames, true, true, null, false);
			Autodesk.Revit.DB.View targetView = null;
			Autodesk.Revit.DB.View openDraftingView = null;
			List<Autodesk.Revit.DB.ElementId> openViewIds = new List<Autodesk.Revit.DB.ElementId>();
			// Open view ids matter only when the active view is the project browser. The first
			// open drafting view found then becomes openDraftingView, and an active drafting view
			// overrides it just below.
			foreach (Autodesk.Revit.UI.UIView uiView in PE_Def.Doc.GetOpenUIViews())
			{
				openViewIds.Add(uiView.ViewId);
			}
			if (doc.ActiveView.ViewType == Autodesk.Revit.DB.ViewType.ProjectBrowser)
			{
				foreach (Autodesk.Revit.DB.ElementId openViewId in openViewIds)
				{
					Element viewElement = doc.GetElement(openViewId);
					if (viewElement != null)
					{
						Autodesk.Revit.DB.View openView = viewElement as Autodesk.Revit.DB.View;
						if (openView.ViewType == Autodesk.Revit.DB.ViewType.DraftingView)
						{
							openDraftingView = openView;
							break;
						}
					}
				}
			}
			if (doc.ActiveView.ViewType == Autodesk.Revit.DB.ViewType.DraftingView)
			{
				openDraftingView = doc.ActiveView;
			}
			// Every electrical circuit in the document is scanned once. The result is a per-panel
			// list of circuits plus a sorted list of panel keys for the pick dialog.
			ICollection<Autodesk.Revit.DB.ElementId> circuitIds = PE_U.CollectIds(new List<Autodesk.Revit.DB.BuiltInCategory> { Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalCircuit });
			List<string> names = new List<string>();
			Dictionary<string, List<Autodesk.Revit.DB.Electrical.ElectricalSystem>> circuitsByPanel = new Dictionary<string, List<Autodesk.Revit.DB.Electrical.ElectricalSystem>>();
			Dictionary<Autodesk.Revit.DB.ElementId, string> keyByPanelId = new Dictionary<Autodesk.Revit.DB.ElementId, string>();
			int maxKeyLength = 10;
			foreach (Autodesk.Revit.DB.ElementId circuitId in circuitIds)
			{
				Element circuitElement = doc.GetElement(circuitId);
				if (circuitElement != null && circuitElement.IsValidObject)
				{
					Autodesk.Revit.DB.Electrical.ElectricalSystem system = circuitElement as Autodesk.Revit.DB.Electrical.ElectricalSystem;
					// Only Circuit and Space circuit types that have base equipment are kept. Any
					// other circuit type, or a circuit with no panel, never reaches a panel list.
					if (system != null && system.IsValidObject && (system.CircuitType == Autodesk.Revit.DB.Electrical.CircuitType.Circuit || system.CircuitType == Autodesk.Revit.DB.Electrical.CircuitType.Space) && system != null && system.IsValidObject && system.BaseEquipment != null)
					{
						Element panelElement = doc.GetElement(system.BaseEquipment.Id);
						if (panelElement != null)
						{
							Autodesk.Revit.DB.Parameter nameParam = panelElement.get_Parameter(PanelNameParameter);
							if (nameParam != null && nameParam.StorageType == Autodesk.Revit.DB.StorageType.String)
							{
								// A panel for which GetLevel returns null is skipped entirely, so
								// its circuits cannot be scheduled.
								Level level = PE_U.GetLevel(panelElement);
								if (level != null)
								{
									// Key layout: panel name, LevelStart text, level name,
									// GroupEnd text, IdSeparator text, then the panel's element
									// id. The id suffix keeps two panels with the same name on the
									// same level apart. maxKeyLength is measured before the id is
									// appended.
									string key = nameParam.AsString() + PE_Text.LevelStart() + level.Name + PE_Text.GroupEnd();
									maxKeyLength = Math.Max(maxKeyLength, key.Length);
									long panelIdValue = panelElement.Id.Value;
									key = key + PE_Text.IdSeparator() + panelIdValue.ToString();
									List<Autodesk.Revit.DB.Electrical.ElectricalSystem> panelCircuits = null;
									// The list is removed and added back under the same key, so
									// the net effect is appending this circuit to that panel's
									// list.
									if (circuitsByPanel.ContainsKey(key))
									{
										panelCircuits = circuitsByPanel[key];
										circuitsByPanel.Remove(key);
									}
									else
									{
										panelCircuits = new List<Autodesk.Revit.DB.Electrical.ElectricalSystem>();
									}
									panelCircuits.Add(system);
									circuitsByPanel.Add(key, panelCircuits);
									// keyByPanelId maps each panel id to its single key. It is
									// what lets a preselected panel be matched at the check below.
									if (!keyByPanelId.ContainsKey(panelElement.Id))
									{
										keyByPanelId.Add(panelElement.Id, key);
									}
									if (!names.Contains(key))
									{
										names.Add(key);
									}
								}
							}
						}
					}
				}
			}
			// When the preselected element is one of the listed panels, the pick list shrinks to
			// that panel alone. Otherwise the selection is dropped and all panels are offered.
			if (names.Count > 0 && selectedElement != null && keyByPanelId.ContainsKey(selectedElement.Id))
			{
				names.Clear();
				names.Add(keyByPanelId[selectedElement.Id]);
			}
			else
			{
				selectedElement = null;
			}
			// Nothing qualified: a message is shown and the command ends before any settings are
			// read.
			if (names.Count == 0)
			{
				Autodesk.Revit.UI.TaskDialog.Show(PE_Text.DialogTitle(), PE_Text.NoPanelsMessage());
				return;
			}
			// These defaults hold when the settings file is missing or short. Each line of that
			// file overrides one value by position: 0 phases, 1 phase loads, 2 phase neutral, 3
			// phase totals, 4 width1, 5 flat layout, 6 spares, 7 spare load, 8 scale, 9 neutral
			// column, 10 ground column, 11 width2, 12 width3, 13 load mode, 14 selected indexes.
			int scale = 50;
			int flatLayout = 1;
			int showPhases = 1;
			int addSpares = 1;
			double spareLoad = 1200.0;
			int lastIndex = 0;
			int showPhaseLoads = 1;
			int showPhaseNeutral = 1;
			int showPhaseTotals = 1;
			double width1 = 25.0;
			double width2 = 45.0;
			double width3 = 275.0;
			int loadMode = 0;
			int showNeutralColumn = 1;
			int showGroundColumn = 1;
			// An empty folder string turns off all reads and writes of the settings and mapping
			// files.
			string settingsFolder = PE_U.GetSettingsFolder(true);
			List<int> selectedIndexes = new List<int> { 0 };
			if (settingsFolder.Length > 0)
			{
				List<string> settingsLines = PE_U.ReadLines(settingsFolder + PE_Text.SettingsFileName());
				if (settingsLines != null)
				{
					if (settingsLines.Count > 0)
					{
						showPhases = PE_U.ToInt(settingsLines[0]);
					}
					if (settingsLines.Count > 1)
					{
						showPhaseLoads = PE_U.ToInt(settingsLines[1]);
					}
					if (settingsLines.Count > 2)
					{
						showPhaseNeutral = PE_U.ToInt(settingsLines[2]);
					}
					if (settingsLines.Count > 3)
					{
						showPhaseTotals = PE_U.ToInt(settingsLines[3]);
					}
					if (settingsLines.Count > 4)
					{
						width1 = PE_U.ToDouble(settingsLines[4]);
					}
					if (settingsLines.Count > 5)
					{
						flatLayout = PE_U.ToInt(settingsLines[5]);
					}
					if (settingsLines.Count > 6)
					{
						addSpares = PE_U.ToInt(settingsLines[6]);
					}
					if (settingsLines.Count > 7)
					{
						spareLoad = PE_U.ToDouble(settingsLines[7]);
					}
					if (settingsLines.Count > 8)
					{
						scale = PE_U.ToInt(settingsLines[8]);
					}
					if (settingsLines.Count > 9)
					{
						showNeutralColumn = PE_U.ToInt(settingsLines[9]);
					}
					if (settingsLines.Count > 10)
					{
						showGroundColumn = PE_U.ToInt(settingsLines[10]);
					}
					if (settingsLines.Count > 11)
					{
						width2 = PE_U.ToDouble(settingsLines[11]);
					}
					if (settingsLines.Count > 12)
					{
						width3 = PE_U.ToDouble(settingsLines[12]);
					}
					if (settingsLines.Count > 13)
					{
						loadMode = PE_U.ToInt(settingsLines[13]);
					}
					if (settingsLines.Count > 14)
					{
						lastIndex = PE_U.ToInt(settingsLines[14]);
						List<string> indexTokens = PE_U.Split(settingsLines[14], PE_Text.Separator());
						selectedIndexes = new List<int>();
						foreach (string indexToken in indexTokens)
						{
							selectedIndexes.Add(PE_U.ToInt(indexToken));
						}
					}
				}
			}
			// Sorting happens before the dialog, so dialog indexes and the saved indexes refer to
			// sorted key order. That order is kept in allKeys.
			names.Sort();
			// A single preselected panel bypasses the dialog and is scheduled at index 0.
			if (selectedElement != null && names.Count == 1)
			{
				selectedIndexes = new List<int> { 0 };
			}
			else
			{
				// The dialog returns its picks as strings, which are parsed back into indexes into
				// the sorted key list. A null or empty result ends the command with no changes.
				List<string> picked = PE_U.ShowSelectionDialog(PE_Text.SelectPanelsTitle(), PE_Text.SelectPanelsPrompt(), names, true, false, true, lastIndex, selectedIndexes);
				if (picked == null || picked.Count == 0)
				{
					return;
				}
				selectedIndexes = new List<int>();
				foreach (string pick in picked)
				{
					selectedIndexes.Add(PE_U.ToInt(pick));
				}
			}
			// A copy is needed because names is cleared and refilled with circuit names for each
			// panel inside the loop below.
			List<string> allKeys = new List<string>(names);
			// A negative value means not asked yet. The row spacing prompt therefore appears only
			// for the first panel that reaches placement, and later panels reuse the answer.
			double rowSpacing = -1.0;
			for (int i = 0; i < selectedIndexes.Count; i++)
			{
				int index = selectedIndexes[i];
				lastIndex = index;
				// Negative indexes are skipped, but they still become lastIndex.
				if (index >= 0)
				{
					string panelKey = allKeys[index];
					// The view name is the prefix plus the panel key cut at its first
					// PartSeparator and then at its first NameEnd, made valid by ToValidName. A
					// drafting view with exactly that name is reused; if there are several, the
					// last one found wins.
					string viewName = PE_U.ToValidName(PE_Text.ViewNamePrefix() + PE_U.Split(PE_U.Split(panelKey, PE_Text.PartSeparator())[0], PE_Text.NameEnd())[0]);
					List<Autodesk.Revit.DB.Electrical.ElectricalSystem> circuits = circuitsByPanel[panelKey];
					// The panel comes from the first circuit's base equipment. Every circuit in
					// this list shares it, because the key contains the panel id.
					Element panel = doc.GetElement(circuitsByPanel[panelKey][0].BaseEquipment.Id);
					Convert.ToInt32(PE_U.ReadPanelNumber(panel.Id, false, 0.0, 1, PE_Text.NoText(), PE_Text.NoText(), -1));
					PE_U.GetLevel(panel);
					Autodesk.Revit.DB.FilteredElementCollector viewCollector = new Autodesk.Revit.DB.FilteredElementCollector(doc);
					viewCollector.OfClass(typeof(Autodesk.Revit.DB.View));
					List<Autodesk.Revit.DB.View> allViews = viewCollector.Cast<Autodesk.Revit.DB.View>().ToList<Autodesk.Revit.DB.View>();
					Autodesk.Revit.DB.View panelView = null;
					foreach (Autodesk.Revit.DB.View candidate in allViews)
					{
						if (candidate != null && candidate.ViewType == Autodesk.Revit.DB.ViewType.DraftingView && candidate.Name.Equals(viewName))
						{
							panelView = candidate;
						}
					}
					names.Clear();
					// circuitByName maps row names to circuits. conductorInfo holds, per row name:
					// the first GetConductorCounts value, a neutral flag of 0 or 1, and their sum.
					// The sum is the row's slot count used for layout. The two caches are shared
					// by the HasNeutral and GetConductorCounts calls for this panel.
					Dictionary<string, Autodesk.Revit.DB.Electrical.ElectricalSystem> circuitByName = new Dictionary<string, Autodesk.Revit.DB.Electrical.ElectricalSystem>();
					Dictionary<string, List<int>> conductorInfo = new Dictionary<string, List<int>>();
					Dictionary<Autodesk.Revit.DB.ElementId, List<string>> conductorCache = new Dictionary<Autodesk.Revit.DB.ElementId, List<string>>();
					Dictionary<Autodesk.Revit.DB.ElementId, bool> neutralCache = new Dictionary<Autodesk.Revit.DB.ElementId, bool>();
					foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem circuit in circuits)
					{
						if (circuit.IsValidObject && circuit.CircuitType != Autodesk.Revit.DB.Electrical.CircuitType.Space)
						{
							string circuitName = circuit.Name;
							// Duplicate circuit names get Separator appended until unique. Two
							// circuits named alike become the name and the name plus one
							// separator, so every row name is a unique dictionary key.
							while (circuitByName.ContainsKey(circuitName))
							{
								circuitName += PE_Text.Separator();
							}
							names.Add(circuitName);
							circuitByName.Add(circuitName, circuit);
							int neutral = 0;
							if (PE_U.HasNeutral(circuit, conductorCache, neutralCache))
							{
								neutral = 1;
							}
							conductorInfo.Add(circuitName, new List<int>
							{
								PE_U.GetConductorCounts(circuit, conductorCache)[0],
								neutral,
								PE_U.GetConductorCounts(circuit, conductorCache)[0] + neutral
							});
						}
					}
					// Ordinary circuits are sorted by SortNames first. Spaces are appended after
					// them, and OrderCircuits then sets the final order against the panel.
					names = PE_U.SortNames(names);
					int spaceCount = 0;
					List<string> spaceNames = new List<string>();
					// Spaces get the same de-duplication and conductor info as circuits. A nonzero
					// spaceCount later turns off spare rows.
					foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem space in circuits)
					{
						if (space.IsValidObject && space.CircuitType == Autodesk.Revit.DB.Electrical.CircuitType.Space)
						{
							string spaceName = space.Name;
							while (circuitByName.ContainsKey(spaceName))
							{
								spaceName += PE_Text.Separator();
							}
							spaceNames.Add(spaceName);
							circuitByName.Add(spaceName, space);
							int neutral = 0;
							if (PE_U.HasNeutral(space, conductorCache, neutralCache))
							{
								neutral = 1;
							}
							conductorInfo.Add(spaceName, new List<int>
							{
								PE_U.GetConductorCounts(space, conductorCache)[0],
								neutral,
								PE_U.GetConductorCounts(space, conductorCache)[0] + neutral
							});
							spaceCount++;
						}
					}
					if (spaceNames.Count > 1)
					{
						spaceNames = PE_U.SortNames(spaceNames);
					}
					if (spaceNames.Count > 0)
					{
						names.AddRange(spaceNames);
					}
					names = PE_U.OrderCircuits(names, circuitByName, panel);
					Dictionary<string, List<string>> annotationTypes = new Dictionary<string, List<string>>();
					Dictionary<string, List<string>> tagTypes = new Dictionary<string, List<string>>();
					List<string> templateFamilies = new List<string>();
					List<string> tagFamilies = new List<string>();
					List<string> otherFamilies = new List<string>();
					// Annotation types are gathered from two categories, generic annotations and
					// the tag category. Tag types are listed by family. Other families whose first
					// four characters, lower-cased, equal PanelFamilyPrefix count as template
					// families, and the rest as other families.
					List<Autodesk.Revit.DB.ElementFilter> filters = new List<Autodesk.Revit.DB.ElementFilter>();
					PE_U.RegisterCategory(Autodesk.Revit.DB.BuiltInCategory.OST_GenericAnnotation);
					PE_U.RegisterCategory(TagSymbolCategory);
					filters.Add(new Autodesk.Revit.DB.ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_GenericAnnotation));
					filters.Add(new Autodesk.Revit.DB.ElementCategoryFilter(TagSymbolCategory));
					Autodesk.Revit.DB.LogicalOrFilter categoryFilter = new Autodesk.Revit.DB.LogicalOrFilter(filters);
					foreach (Element symbol in new Autodesk.Revit.DB.FilteredElementCollector(doc).WherePasses(categoryFilter))
					{
						string familyName = PE_Text.NoText();
						if (symbol != null)
						{
							Autodesk.Revit.DB.ElementType symbolType = symbol as Autodesk.Revit.DB.ElementType;
							if (symbolType != null)
							{
								familyName = symbolType.FamilyName;
							}
						}
						// Anything that is not an ElementType, or that has a blank name or family
						// name, is ignored.
						if (familyName != PE_Text.NoText() && familyName != null && symbol != null && symbol.IsValidObject && symbol.Name != null && symbol.Name.Trim() != PE_Text.NoText())
						{
							if ((long)PE_U.GetCategoryId(symbol) == (long)TagSymbolCategory)
							{
								if (!tagFamilies.Contains(familyName))
								{
									tagFamilies.Add(familyName);
								}
								// Remove-and-re-add keeps one list per family; it only appends a
								// type name that is not already present.
								List<string> tagTypeNames = null;
								if (tagTypes.ContainsKey(familyName))
								{
									tagTypeNames = tagTypes[familyName];
									tagTypes.Remove(familyName);
								}
								else
								{
									tagTypeNames = new List<string>();
								}
								if (!tagTypeNames.Contains(symbol.Name))
								{
									tagTypeNames.Add(symbol.Name);
								}
								tagTypes.Add(familyName, tagTypeNames);
							}
							else
							{
								List<string> annotationTypeNames = null;
								if (annotationTypes.ContainsKey(familyName))
								{
									annotationTypeNames = annotationTypes[familyName];
									annotationTypes.Remove(familyName);
								}
								else
								{
									annotationTypeNames = new List<string>();
								}
								if (!annotationTypeNames.Contains(symbol.Name))
								{
									annotationTypeNames.Add(symbol.Name);
								}
								annotationTypes.Add(familyName, annotationTypeNames);
								if (familyName.Length >= 4 && familyName.Substring(0, 4).ToLower() == PE_Text.PanelFamilyPrefix())
								{
									if (!templateFamilies.Contains(familyName))
									{
										templateFamilies.Add(familyName);
									}
								}
								else if (!otherFamilies.Contains(familyName))
								{
									otherFamilies.Add(familyName);
								}
							}
						}
					}
					// With no annotation families at all, the command ends here, so panels later
					// in the selection are not processed either.
					if (templateFamilies.Count == 0 && otherFamilies.Count == 0)
					{
						Autodesk.Revit.UI.TaskDialog.Show(PE_Text.DialogTitle(), PE_Text.NoTemplatesMessage());
						return;
					}
					if (templateFamilies.Count > 0)
					{
						templateFamilies.Sort();
					}
					if (tagFamilies.Count > 0)
					{
						tagFamilies.Sort();
					}
					if (otherFamilies.Count > 0)
					{
						otherFamilies.Sort();
					}
					// Template families come first, then the other families, each part sorted on
					// its own.
					foreach (string otherFamily in otherFamilies)
					{
						templateFamilies.Add(otherFamily);
					}
					List<List<string>> groups = new List<List<string>>();
					double headerSize = 0.0;
					bool hasNeutral = false;
					bool hasGround = false;
					int phaseCount = 1;
					string systemText = PE_Text.SystemText();
					double primarySize = 2.5;
					double secondarySize = 10.0;
					// Panel settings are used only when there are at least five entries: 0 phase
					// count, 1 neutral when positive, 2 ground when positive, 5 system text when
					// present and non-empty, 6 primary size, 7 secondary size. Index 3 divides
					// spare loads in load mode 2, and index 8 feeds the panel info text.
					List<string> panelSettings = PE_U.GetPanelSettings(panel);
					if (panelSettings != null && panelSettings.Count >= 5)
					{
						phaseCount = PE_U.ToInt(panelSettings[0]);
						if (PE_U.ToInt(panelSettings[1]) > 0)
						{
							hasNeutral = true;
						}
						if (PE_U.ToInt(panelSettings[2]) > 0)
						{
							hasGround = true;
						}
						if (panelSettings.Count > 5 && panelSettings[5].Length > 0)
						{
							systemText = panelSettings[5];
						}
						primarySize = panelSettings.Count > 6 ? PE_U.ToDouble(panelSettings[6]) : primarySize;
						secondarySize = panelSettings.Count > 7 ? PE_U.ToDouble(panelSettings[7]) : secondarySize;
					}
					// headerSize is still 0.0 here, so it takes secondarySize. It is replaced
					// again by saved setting 11 further down.
					if (headerSize == 0.0)
					{
						headerSize = secondarySize;
					}
					List<string> phaseLabels = new List<string>();
					// A phase label is added for each phase that carries positive apparent load on
					// any circuit. If panel settings say one phase but circuits load phases A and
					// C, phaseCount becomes 2. The neutral and ground flags can be switched on by
					// circuits here but never off.
					foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem circuit in circuits)
					{
						if (circuit.ApparentLoadPhaseA > 0.0 && !phaseLabels.Contains(PE_U.FormatPhase(PE_Text.PhaseA())))
						{
							phaseLabels.Add(PE_U.FormatPhase(PE_Text.PhaseA()));
						}
						if (circuit.ApparentLoadPhaseB > 0.0 && !phaseLabels.Contains(PE_U.FormatPhase(PE_Text.PhaseB())))
						{
							phaseLabels.Add(PE_U.FormatPhase(PE_Text.PhaseB()));
						}
						if (circuit.ApparentLoadPhaseC > 0.0 && !phaseLabels.Contains(PE_U.FormatPhase(PE_Text.PhaseC())))
						{
							phaseLabels.Add(PE_U.FormatPhase(PE_Text.PhaseC()));
						}
						if (PE_U.HasNeutral(circuit, conductorCache, neutralCache))
						{
							hasNeutral = true;
						}
						if (PE_U.GetConductorCounts(circuit, conductorCache)[2] > 0)
						{
							hasGround = true;
						}
					}
					if (phaseLabels.Count > 0)
					{
						phaseLabels.Sort();
					}
					if (phaseLabels.Count > phaseCount)
					{
						phaseCount = phaseLabels.Count;
					}
					// The first list returned holds saved settings and the remaining lists are
					// circuit groups. A null or empty result shows a message, and the loop moves
					// on to the next panel.
					groups = PE_U.GetCircuitGroups(panel, true, null, panelSettings);
					if (groups == null || groups.Count == 0)
					{
						Autodesk.Revit.UI.TaskDialog.Show(PE_Text.GroupsTitle(), PE_Text.NoGroupsMessage() + systemText);
					}
					else
					{
						string leftRating = PE_Text.NoText();
						string rightRating = PE_Text.NoText();
						if (panel != null && panel.IsValidObject)
						{
							// The first rating becomes each row's default rating text. The second
							// goes to the header in the final transaction. Both are used only when
							// stored as a positive double.
							Autodesk.Revit.DB.Parameter ratingParam = panel.LookupParameter(PE_Text.RatingParam());
							if (ratingParam != null && ratingParam.StorageType == Autodesk.Revit.DB.StorageType.Double && ratingParam.AsDouble() > 0.0)
							{
								leftRating = PE_U.FormatNumber(ratingParam.AsDouble(), 2, true) + PE_Text.RatingSuffix();
							}
							ratingParam = panel.LookupParameter(PE_Text.RatingParam2());
							if (ratingParam != null && ratingParam.StorageType == Autodesk.Revit.DB.StorageType.Double && ratingParam.AsDouble() > 0.0)
							{
								rightRating = PE_U.FormatNumber(ratingParam.AsDouble(), 2, true) + PE_Text.RatingSuffix();
							}
						}
						// groups[0] is copied and removed, leaving only circuit groups. The copy
						// must have at least fifteen entries, because indexes 0 to 14 are read
						// below.
						List<string> savedSettings = new List<string>(groups[0]);
						groups.RemoveAt(0);
						List<List<int>> groupTags = new List<List<int>>();
						if (groups.Count > 0)
						{
							// One tag pair is recorded per group, in group order. When a group's
							// last item is longer than six characters and starts with
							// GroupTagPrefix, the text after its first six characters is split on
							// GroupTagSeparator into two numbers. Otherwise the pair is 0, 0. The
							// second number selects the paired row family.
							for (int g = 0; g < groups.Count; g++)
							{
								int tagFirst = 0;
								int tagSecond = 0;
								if (groups[g][groups[g].Count - 1].Length > 6 && groups[g][groups[g].Count - 1].StartsWith(PE_Text.GroupTagPrefix()))
								{
									List<string> tagParts = PE_U.Split(groups[g][groups[g].Count - 1].Substring(6), PE_Text.GroupTagSeparator());
									if (tagParts != null && tagParts.Count > 0)
									{
										tagFirst = PE_U.ToInt(tagParts[0]);
									}
									if (tagParts != null && tagParts.Count > 1)
									{
										tagSecond = PE_U.ToInt(tagParts[1]);
									}
								}
								groupTags.Add(new List<int>
								{
									tagFirst,
									tagSecond
								});
							}
						}
						// The group-stored settings override the file values. Unlike the file
						// layout, this list has header size at index 11, so width2, width3 and
						// load mode sit at 12, 13 and 14.
						showPhases = PE_U.ToInt(savedSettings[0]);
						showPhaseLoads = PE_U.ToInt(savedSettings[1]);
						showPhaseNeutral = PE_U.ToInt(savedSettings[2]);
						showPhaseTotals = PE_U.ToInt(savedSettings[3]);
						width1 = PE_U.ToDouble(savedSettings[4]);
						flatLayout = PE_U.ToInt(savedSettings[5]);
						addSpares = PE_U.ToInt(savedSettings[6]);
						spareLoad = PE_U.ToDouble(savedSettings[7]);
						scale = PE_U.ToInt(savedSettings[8]);
						showNeutralColumn = PE_U.ToInt(savedSettings[9]);
						showGroundColumn = PE_U.ToInt(savedSettings[10]);
						headerSize = PE_U.ToDouble(savedSettings[11]);
						width2 = PE_U.ToDouble(savedSettings[12]);
						width3 = PE_U.ToDouble(savedSettings[13]);
						loadMode = PE_U.ToInt(savedSettings[14]);
						// The license check runs after settings are read and before any view
						// changes. A failure ends the whole command.
						if (!PE_U.IsFeatureLicensed(21))
						{
							Autodesk.Revit.UI.TaskDialog.Show(PE_Text.DialogTitle(), PE_Text.NotLicensedMessage());
							return;
						}
						// In flat layout all groups are dropped, so no group tags, breaker
						// overrides or grouped rows apply.
						if (flatLayout == 1)
						{
							groups.Clear();
						}
						Dictionary<string, int> groupBreakers = new Dictionary<string, int>();
						if (groups.Count > 0)
						{
							// For each group still present, a trailing tag is removed so the group
							// holds only circuit names. The text after the tag's first six
							// characters is parsed as one breaker number. When that number is
							// positive, each member maps to it, and the first group that names a
							// member wins.
							for (int g = 0; g < groups.Count; g++)
							{
								int breaker = 0;
								if (groups[g][groups[g].Count - 1].Length > 6 && groups[g][groups[g].Count - 1].StartsWith(PE_Text.GroupTagPrefix()))
								{
									breaker = PE_U.ToInt(groups[g][groups[g].Count - 1].Substring(6));
									groups[g].RemoveAt(groups[g].Count - 1);
									if (breaker > 0)
									{
										foreach (string member in groups[g])
										{
											if (!groupBreakers.ContainsKey(member))
											{
												groupBreakers.Add(member, breaker);
											}
										}
									}
								}
							}
						}
						targetView = openDraftingView;
						if (savedSettings == null)
						{
							savedSettings = new List<string>();
						}
						else
						{
							savedSettings.Clear();
						}
						// The settings are written back in the file layout, without header size.
						// The selected indexes are appended only when a settings folder exists,
						// and the file is written only in that case.
						savedSettings.Add(showPhases.ToString());
						savedSettings.Add(showPhaseLoads.ToString());
						savedSettings.Add(showPhaseNeutral.ToString());
						savedSettings.Add(showPhaseTotals.ToString());
						savedSettings.Add(PE_U.FormatValue(width1, false, 1.0, 2, true));
						savedSettings.Add(flatLayout.ToString());
						savedSettings.Add(addSpares.ToString());
						savedSettings.Add(PE_U.FormatValue(spareLoad, false, 1.0, 2, true));
						savedSettings.Add(scale.ToString());
						savedSettings.Add(showNeutralColumn.ToString());
						savedSettings.Add(showGroundColumn.ToString());
						savedSettings.Add(PE_U.FormatValue(width2, false, 1.0, 2, true));
						savedSettings.Add(PE_U.FormatValue(width3, false, 1.0, 2, true));
						savedSettings.Add(loadMode.ToString());
						if (settingsFolder.Length > 0)
						{
							savedSettings.Add(PE_U.Join(selectedIndexes, PE_Text.Separator()));
							PE_U.WriteLines(settingsFolder + PE_Text.SettingsFileName(), savedSettings);
						}
						// An existing panel view is activated when no drafting view was found
						// open, or when it is not already the active view.
						if (panelView != null)
						{
							if (targetView == null || (targetView != null && panelView.Id.Value != doc.ActiveView.Id.Value))
							{
								PE_Def.UiApp.ActiveUIDocument.ActiveView = panelView;
							}
						}
						else
						{
							// A missing view is created from the first drafting ViewFamilyType in
							// the document, named, committed, and then made active.
							using (Autodesk.Revit.DB.Transaction viewTransaction = new Autodesk.Revit.DB.Transaction(doc))
							{
								viewTransaction.Start(PE_Text.CreateViewTransaction());
								Autodesk.Revit.DB.ViewFamilyType draftingType = new Autodesk.Revit.DB.FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.ViewFamilyType)).Cast<Autodesk.Revit.DB.ViewFamilyType>().FirstOrDefault((Autodesk.Revit.DB.ViewFamilyType x) => x.ViewFamily == Autodesk.Revit.DB.ViewFamily.Drafting);
								panelView = Autodesk.Revit.DB.ViewDrafting.Create(doc, draftingType.Id);
								panelView.Name = PE_U.ToValidName(viewName);
								viewTransaction.Commit();
							}
							if (panelView != null)
							{
								PE_Def.UiApp.ActiveUIDocument.ActiveView = panelView;
							}
						}
						if (panelView == null)
						{
							Autodesk.Revit.UI.TaskDialog.Show(PE_Text.DialogTitle(), PE_Text.NoViewMessage());
						}
						else
						{
							targetView = panelView;
							using (Autodesk.Revit.DB.Transaction setupTransaction = new Autodesk.Revit.DB.Transaction(doc))
							{
								setupTransaction.Start(PE_Text.ViewSetupTransaction());
								// The view scale parameter is set to the saved scale when it is
								// writable. The view type is renamed when its upper-cased name
								// contains the keyword, and a failed rename is ignored so the
								// scale still commits.
								Autodesk.Revit.DB.Parameter scaleParam = PE_U.GetScaleParameter(targetView);
								if (scaleParam != null && !scaleParam.IsReadOnly)
								{
									scaleParam.Set(scale);
								}
								try
								{
									Autodesk.Revit.DB.ViewFamilyType viewFamilyType = doc.GetElement(panelView.GetTypeId()) as Autodesk.Revit.DB.ViewFamilyType;
									if (viewFamilyType != null && viewFamilyType.Name.ToUpper().Contains(PE_Text.DraftingTypeKeyword()))
									{
										viewFamilyType.Name = PE_Text.DraftingTypeName();
									}
								}
								catch
								{
								}
								setupTransaction.Commit();
							}
							XYZ insertPoint = new XYZ(0.0, 0.0, 0.0);
							// Everything already in the view is deleted except elements of one
							// fixed category id. Each deletion is tried on its own, so one failure
							// does not stop the rest.
							ICollection<Autodesk.Revit.DB.ElementId> existingIds = PE_U.GetElementsInView(targetView);
							if (existingIds != null && existingIds.Count > 0)
							{
								using (Autodesk.Revit.DB.Transaction clearTransaction = new Autodesk.Revit.DB.Transaction(doc))
								{
									clearTransaction.Start(PE_Text.ClearViewTransaction());
									foreach (Autodesk.Revit.DB.ElementId existingId in existingIds)
									{
										try
										{
											Element existing = doc.GetElement(existingId);
											if (existing != null && existing.Category != null && existing.Category.Id.Value != -2000279L)
											{
												doc.Delete(existingId);
											}
										}
										catch
										{
										}
									}
									clearTransaction.Commit();
								}
							}
							// Each mapping line is split on MappingSeparator. It is kept only when
							// both trimmed parts are longer than one character, and a later line
							// with the same key replaces an earlier one.
							Dictionary<string, string> textMapping = new Dictionary<string, string>();
							if (settingsFolder.Length > 0)
							{
								List<string> mappingLines = PE_U.ReadLines(settingsFolder + PE_Text.MappingFileName());
								if (mappingLines != null)
								{
									foreach (string mappingLine in mappingLines)
									{
										List<string> mappingParts = PE_U.Split(mappingLine, PE_Text.MappingSeparator());
										if (mappingParts.Count > 1 && mappingParts[0].Trim().Length > 1 && mappingParts[1].Trim().Length > 1)
										{
											if (textMapping.ContainsKey(mappingParts[0].Trim()))
											{
												textMapping.Remove(mappingParts[0].Trim());
											}
											textMapping.Add(mappingParts[0].Trim(), mappingParts[1].Trim());
										}
									}
								}
							}
							List<string> placedNames = new List<string>();
							int ungroupedIndex = -1;
							int rowCount = names.Count;
							// In grouped layout, members of any group are removed from the flat
							// name list so each circuit is placed once. The leftover names become
							// group 0 below. In flat layout every name stays in one ungrouped
							// list.
							if (flatLayout == 0)
							{
								foreach (List<string> group in groups)
								{
									foreach (string member in group)
									{
										if (names.Contains(member))
										{
											names.Remove(member);
										}
									}
								}
							}
							else
							{
								groups.Clear();
							}
							// When ungrouped names remain, they are put first and ungroupedIndex
							// becomes 0. Otherwise it stays -1, and every group is treated as a
							// real group.
							if (names.Count > 0)
							{
								ungroupedIndex = 0;
								List<List<string>> ordered = new List<List<string>>();
								ordered.Add(names);
								foreach (List<string> group in groups)
								{
									ordered.Add(group);
								}
								groups = ordered;
							}
							// totalSlots is the sum of the slot counts of every row to be placed.
							// It is the basis for splitting rows between the two columns.
							int totalSlots = 0;
							foreach (List<string> group in groups)
							{
								foreach (string member in group)
								{
									if (conductorInfo.ContainsKey(member))
									{
										totalSlots += conductorInfo[member][2];
									}
								}
							}
							// The header is placed at the origin. If placement fails, a message is
							// shown and nothing else is drawn for this panel.
							Element header = PE_U.PlaceDetailItem(templateFamily, templateFamily, insertPoint, 0.0, null, targetView, placedNames, false, false, false, null);
							if (header == null || !header.IsValidObject)
							{
								Autodesk.Revit.UI.TaskDialog.Show(PE_Text.PlacementTitle(), PE_Text.PlacementFailedMessage());
							}
							else
							{
								using (Autodesk.Revit.DB.Transaction headerTransaction = new Autodesk.Revit.DB.Transaction(doc))
								{
									headerTransaction.Start(PE_Text.HeaderTransaction());
									Autodesk.Revit.DB.FailureHandlingOptions headerOptions = headerTransaction.GetFailureHandlingOptions();
									headerOptions.SetFailuresPreprocessor(new PE_U.FailureSwallower());
									headerTransaction.SetFailureHandlingOptions(headerOptions);
									Autodesk.Revit.DB.Parameter headerParam = null;
									int headerFlag = 0;
									// Each header switch is written as 1 or 0. Switch1 is on only
									// when phases and phase loads are both shown.
									if (showPhases == 1 && showPhaseLoads == 1)
									{
										headerFlag = 1;
									}
									headerParam = header.LookupParameter(PE_Text.Switch1Param());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(headerFlag);
										}
										catch
										{
										}
									}
									// Switch2 needs phases, phase neutral and a neutral on the
									// panel or on any circuit.
									if (showPhases == 1 && showPhaseNeutral == 1 && hasNeutral)
									{
										headerFlag = 1;
									}
									else
									{
										headerFlag = 0;
									}
									headerParam = header.LookupParameter(PE_Text.Switch2Param());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(headerFlag);
										}
										catch
										{
										}
									}
									if (flatLayout == 1)
									{
										headerFlag = 1;
									}
									else
									{
										headerFlag = 0;
									}
									headerParam = header.LookupParameter(PE_Text.Switch3Param());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(headerFlag);
										}
										catch
										{
										}
									}
									// The neutral and ground column switches need both the display
									// setting and the matching conductor.
									if (showNeutralColumn == 1 && hasNeutral)
									{
										headerFlag = 1;
									}
									else
									{
										headerFlag = 0;
									}
									headerParam = header.LookupParameter(PE_Text.NeutralParam());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(headerFlag);
										}
										catch
										{
										}
									}
									if (showGroundColumn == 1 && hasGround)
									{
										headerFlag = 1;
									}
									else
									{
										headerFlag = 0;
									}
									headerParam = header.LookupParameter(PE_Text.GroundParam());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(headerFlag);
										}
										catch
										{
										}
									}
									// Switch4, for totals, is on only when phases, phase loads and
									// phase totals are all shown.
									if (showPhases == 1 && showPhaseLoads == 1 && showPhaseTotals == 1)
									{
										headerFlag = 1;
									}
									else
									{
										headerFlag = 0;
									}
									headerParam = header.LookupParameter(PE_Text.Switch4Param());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(headerFlag);
										}
										catch
										{
										}
									}
									headerParam = header.LookupParameter(PE_Text.PhaseCountParam());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(phaseCount);
										}
										catch
										{
										}
									}
									// Up to three phase labels are written in sorted order. A
									// label slot with no phase is left unchanged.
									headerParam = header.LookupParameter(PE_Text.PhaseLabel1Param());
									if (headerParam != null && phaseLabels.Count > 0)
									{
										try
										{
											headerParam.Set(phaseLabels[0]);
										}
										catch
										{
										}
									}
									headerParam = header.LookupParameter(PE_Text.PhaseLabel2Param());
									if (headerParam != null && phaseLabels.Count > 1)
									{
										try
										{
											headerParam.Set(phaseLabels[1]);
										}
										catch
										{
										}
									}
									headerParam = header.LookupParameter(PE_Text.PhaseLabel3Param());
									if (headerParam != null && phaseLabels.Count > 2)
									{
										try
										{
											headerParam.Set(phaseLabels[2]);
										}
										catch
										{
										}
									}
									headerParam = header.LookupParameter(PE_Text.PrimarySizeParam());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(primarySize);
										}
										catch
										{
										}
									}
									headerParam = header.LookupParameter(PE_Text.SecondarySizeParam());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(secondarySize);
										}
										catch
										{
										}
									}
									headerParam = header.LookupParameter(PE_Text.HeaderSizeParam());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(headerSize);
										}
										catch
										{
										}
									}
									headerParam = header.LookupParameter(PE_Text.Width1Param());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(width1);
										}
										catch
										{
										}
									}
									headerParam = header.LookupParameter(PE_Text.Width2Param());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(width2);
										}
										catch
										{
										}
									}
									headerParam = header.LookupParameter(PE_Text.Width3Param());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(width3);
										}
										catch
										{
										}
									}
									// The parameter named by the system text string receives the
									// panel's system text, or the default text when panel settings
									// give none.
									headerParam = header.LookupParameter(PE_Text.SystemText());
									if (headerParam != null)
									{
										try
										{
											headerParam.Set(systemText);
										}
										catch
										{
										}
									}
									headerTransaction.Commit();
								}
								int slotsSoFar = 0;
								bool leftSide = true;
								string rowFamily = leftRowFamily;
								double currentY = 0.0;
								// One slot is five units through ToInternal, times the view scale.
								// Every vertical step below is a multiple of slotHeight or rowGap.
								double slotHeight = scale * PE_U.ToInternal(5.0);
								double rowGap = rowSpacing;
								// The row gap defaults to 5. The row spacing file can replace it,
								// and a dialog answer replaces it again and is saved. Because
								// rowSpacing is set afterwards, the prompt runs once per command.
								if (rowSpacing < 0.0)
								{
									rowGap = 5.0;
									List<string> spacingLines = PE_U.ReadLines(PE_U.GetSettingsFolder(true) + PE_Text.RowSpacingFileName());
									if (spacingLines != null && spacingLines.Count > 0)
									{
										rowGap = PE_U.ToDouble(spacingLines[0]);
									}
									spacingLines = PE_U.AskRowSpacing(rowGap);
									if (spacingLines != null && spacingLines.Count > 0)
									{
										rowGap = PE_U.ToDouble(spacingLines[0]);
										PE_U.WriteLines(PE_U.GetSettingsFolder(true) + PE_Text.RowSpacingFileName(), spacingLines);
									}
									rowSpacing = rowGap;
								}
								// The row gap is scaled the same way as slotHeight.
								rowGap = scale * PE_U.ToInternal(rowGap);
								PE_U.ToInternal(7.5);
								double leftWidth = 0.0;
								double rightWidth = 0.0;
								double leftOffset = -1.0;
								double rightOffset = -1.0;
								List<string> rightQueue = new List<string>();
								List<string> leftQueue = new List<string>();
								List<string> spareQueue = new List<string>();
								Dictionary<string, int> positionInGroup = new Dictionary<string, int>();
								List<string> groupLeaders = new List<string>();
								rowCount = 0;
								// Rows are split into the two column queues. Ungrouped rows are
								// one-member chunks, while a group stays one chunk so it never
								// straddles the columns. The split moves to the right once placed
								// slots plus half the next chunk reach 49% of the total, and it
								// never moves back. With 20 slots in chunks of 4: test 0 is
								// skipped, 4+2=6 and 8+2=10 against 9.8, so the left column gets 8
								// slots.
								for (int g = 0; g < groups.Count; g++)
								{
									List<List<string>> chunks = new List<List<string>>();
									if (g == ungroupedIndex)
									{
										foreach (string member in groups[g])
										{
											chunks.Add(new List<string> { member });
										}
									}
									else
									{
										if (groups[g].Count > 0)
										{
											groupLeaders.Add(groups[g][0]);
										}
										chunks.Add(groups[g]);
									}
									foreach (List<string> chunk in chunks)
									{
										int chunkSlots = 0;
										foreach (string member in chunk)
										{
											if (conductorInfo.ContainsKey(member))
											{
												chunkSlots += conductorInfo[member][2];
											}
										}
										if (leftSide && slotsSoFar > 0 && slotsSoFar + chunkSlots * 0.5 >= totalSlots * 0.49)
										{
											leftSide = false;
										}
										slotsSoFar += chunkSlots;
										rowCount += chunk.Count;
										int position = -1;
										foreach (string member in chunk)
										{
											position++;
											if (g != ungroupedIndex)
											{
												// Each grouped member's index within its group is
												// recorded. Index 0 marks the group leader, which
												// later resets the group's current and breaker
												// bookkeeping.
												positionInGroup.Add(member, position);
											}
											if (leftSide)
											{
												leftQueue.Add(member);
											}
											else
											{
												rightQueue.Add(member);
											}
										}
									}
								}
								double totalA = 0.0;
								double totalB = 0.0;
								double totalC = 0.0;
								Dictionary<string, double> groupY = new Dictionary<string, double>();
								bool placedBefore = false;
								// Spare rows are added only when the panel has no space circuits.
								if (spaceCount > 0)
								{
									addSpares = 0;
								}
								if (addSpares == 1)
								{
									// The spare count starts at 2 and gains one for each threshold
									// the row count exceeds: 6, 12, 30, 39, 45, 52, 59, 65, 72,
									// 79. A panel with 40 rows gets 2+4=6 spares.
									int spareCount = 2;
									if (rowCount > 6)
									{
										spareCount++;
									}
									if (rowCount > 12)
									{
										spareCount++;
									}
									if (rowCount > 30)
									{
										spareCount++;
									}
									if (rowCount > 39)
									{
										spareCount++;
									}
									if (rowCount > 45)
									{
										spareCount++;
									}
									if (rowCount > 52)
									{
										spareCount++;
									}
									if (rowCount > 59)
									{
										spareCount++;
									}
									if (rowCount > 65)
									{
										spareCount++;
									}
									if (rowCount > 72)
									{
										spareCount++;
									}
									if (rowCount > 79)
									{
										spareCount++;
									}
									// The panel parameter receives spare count times spare load as
									// a double. Five spares at 1200 give 6000.
									resBuf spareValue = new resBuf();
									spareValue.v_type = 2;
									spareValue.v2_d = spareCount * spareLoad;
									PE_U.SetParameter(panel.Id, PE_Text.PanelLengthParam(), spareValue, true, false, Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalEquipment, PE_Text.NoText(), new Autodesk.Revit.DB.ForgeTypeId(string.Empty), null);
									// Spare names cycle through phases 1, 2, 3, and each spare's
									// load is added to that phase's total. Four spares at 1200 in
									// mode 0 add 2400 to A and 1200 each to B and C. In the third
									// mode the load is divided by panel setting 3 first.
									int phase = 1;
									for (int s = 0; s < spareCount; s++)
									{
										spareQueue.Add(PE_Text.SpareRowPrefix() + phase.ToString());
										if (loadMode == 0)
										{
											if (phase == 1)
											{
												totalA += spareLoad;
											}
											if (phase == 2)
											{
												totalB += spareLoad;
											}
											if (phase == 3)
											{
												totalC += spareLoad;
											}
										}
										else if (loadMode == 1)
										{
											if (phase == 1)
											{
												totalA += spareLoad;
											}
											if (phase == 2)
											{
												totalB += spareLoad;
											}
											if (phase == 3)
											{
												totalC += spareLoad;
											}
										}
										else if (panelSettings != null && panelSettings.Count > 3)
										{
											if (phase == 1)
											{
												totalA += spareLoad / PE_U.ToDouble(panelSettings[3]);
											}
											if (phase == 2)
											{
												totalB += spareLoad / PE_U.ToDouble(panelSettings[3]);
											}
											if (phase == 3)
											{
												totalC += spareLoad / PE_U.ToDouble(panelSettings[3]);
											}
										}
										phase++;
										if (phase > 3)
										{
											phase = 1;
										}
									}
								}
								// Placement starts on the right column and flips side after every
								// turn. When the current side's queue is empty, a spare is taken
								// instead. The loop ends when all three queues are empty.
								leftSide = false;
								int leftCount = 0;
								int rightCount = 0;
								int leftLastSlots = 0;
								int rightLastSlots = 0;
								double extraSpace = 0.0;
								double groupCurrent = 0.0;
								double maxMeasure = 0.0;
								List<double> phaseCurrents = new List<double> { 0.0, 0.0, 0.0 };
								List<Autodesk.Revit.DB.Parameter> groupParams = new List<Autodesk.Revit.DB.Parameter>();
								Dictionary<string, double> groupCurrentByLeader = new Dictionary<string, double>();
								Dictionary<string, List<double>> phaseCurrentsByLeader = new Dictionary<string, List<double>>();
								Dictionary<string, List<Autodesk.Revit.DB.Parameter>> groupParamsByLeader = new Dictionary<string, List<Autodesk.Revit.DB.Parameter>>();
								Dictionary<string, string> leaderByName = new Dictionary<string, string>();
								// leaderByName maps each group member to the member at position 0,
								// so a member can find its group's running totals.
								if (groups != null && groups.Count > 0)
								{
									foreach (List<string> group in groups)
									{
										string leader = null;
										foreach (string member in group)
										{
											if (positionInGroup.ContainsKey(member) && positionInGroup[member] == 0)
											{
												leader = member;
											}
										}
										if (leader != null)
										{
											foreach (string member in group)
											{
												if (!leaderByName.ContainsKey(member))
												{
													leaderByName.Add(member, leader);
												}
											}
										}
									}
								}
								while (leftQueue.Count > 0 || rightQueue.Count > 0 || spareQueue.Count > 0)
								{
									string rowName = null;
									if (leftSide && leftQueue.Count > 0)
									{
										rowName = leftQueue[0];
										leftQueue.RemoveAt(0);
										leftCount++;
									}
									else if (!leftSide && rightQueue.Count > 0)
									{
										rowName = rightQueue[0];
										rightQueue.RemoveAt(0);
										rightCount++;
									}
									else if (spareQueue.Count > 0)
									{
										rowName = spareQueue[0];
										spareQueue.RemoveAt(0);
									}
									// A turn with nothing to place clears placedBefore, which
									// makes the next grouped row drop extra space first.
									if (rowName == null)
									{
										placedBefore = false;
									}
									else
									{
										// isSpare must be computed now, because a spare's rowName
										// is replaced by SpareName further down.
										bool isGrouped = positionInGroup.ContainsKey(rowName);
										bool isSpare = rowName.StartsWith(PE_Text.SpareRowPrefix());
										int position = -1;
										if (leftSide)
										{
											rowFamily = leftRowFamily;
										}
										else
										{
											rowFamily = rightRowFamily;
										}
										if (isGrouped && groupTags != null)
										{
											// A group holding just this one circuit with a
											// positive second tag number uses the paired row
											// family. The tag index skips group 0 when that is the
											// ungrouped list.
											for (int g = ungroupedIndex + 1; g < groups.Count; g++)
											{
												try
												{
													if (groups[g].Contains(rowName) && groups[g].Count == 1 && g - ungroupedIndex - 1 < groupTags.Count && groupTags[g - ungroupedIndex - 1][1] > 0)
													{
														rowFamily += PE_Text.PairedSuffix();
														break;
													}
												}
												catch
												{
												}
											}
										}
										double shift = 0.0;
										// The first non-spare right-column row moves up by four
										// slots when the row spacing is below 5. That shift is
										// recorded in extraSpace, which puts the header into
										// extra-space mode at the end.
										if (rowSpacing < 5.0 && !leftSide && rightCount == 1 && !isSpare)
										{
											shift = 4.0 * slotHeight;
											extraSpace = shift;
										}
										// A grouped row that follows an empty turn starts lower:
										// four slots for a group leader, one slot for any other
										// member.
										if (isGrouped && currentY < 0.0 && !placedBefore)
										{
											if (groupLeaders.Contains(rowName))
											{
												currentY -= 4.0 * slotHeight;
											}
											else
											{
												currentY -= 1.0 * slotHeight;
											}
										}
										currentY += shift;
										if (isGrouped)
										{
											position = positionInGroup[rowName];
										}
										if (position == 0)
										{
											// lastSlots is the slot count of the row last placed
											// on the opposite column. When that row used fewer
											// than three slots, a new group leader drops two more
											// slots.
											int lastSlots = leftLastSlots;
											if (leftSide)
											{
												lastSlots = rightLastSlots;
											}
											if (isGrouped && currentY < 0.0 && placedBefore && lastSlots < 3)
											{
												currentY -= 1.0 * slotHeight;
												if (lastSlots < 3)
												{
													currentY -= 1.0 * slotHeight;
												}
											}
											// A leader starts fresh current sums and a fresh
											// breaker parameter list, registered under its name.
											// It records the current Y for every member of its
											// group.
											groupCurrent = 0.0;
											phaseCurrents = new List<double> { 0.0, 0.0, 0.0 };
											groupParams = new List<Autodesk.Revit.DB.Parameter>();
											if (!groupCurrentByLeader.ContainsKey(rowName))
											{
												groupCurrentByLeader.Add(rowName, groupCurrent);
											}
											if (!phaseCurrentsByLeader.ContainsKey(rowName))
											{
												phaseCurrentsByLeader.Add(rowName, phaseCurrents);
											}
											if (!groupParamsByLeader.ContainsKey(rowName))
											{
												groupParamsByLeader.Add(rowName, groupParams);
											}
											foreach (List<string> group in groups)
											{
												if (group.Contains(rowName))
												{
													foreach (string member in group)
													{
														if (!groupY.ContainsKey(member))
														{
															groupY.Add(member, currentY);
														}
													}
												}
											}
										}
										else if (isGrouped && leaderByName.ContainsKey(rowName))
										{
											// Members after the leader reuse the leader's lists,
											// so currents and breaker parameters build up across
											// the group even while rows alternate between columns.
											if (groupCurrentByLeader.ContainsKey(leaderByName[rowName]))
											{
												groupCurrent = groupCurrentByLeader[leaderByName[rowName]];
											}
											if (phaseCurrentsByLeader.ContainsKey(leaderByName[rowName]))
											{
												phaseCurrents = phaseCurrentsByLeader[leaderByName[rowName]];
											}
											if (groupParamsByLeader.ContainsKey(leaderByName[rowName]))
											{
												groupParams = groupParamsByLeader[leaderByName[rowName]];
											}
										}
										// rowY is the Y recorded for the group, which is the
										// leader's Y or the previous member's. The group's
										// recorded Y then moves to the current row, so each member
										// measures its offset from the member before it.
										double rowY = currentY;
										if (groupY.ContainsKey(rowName))
										{
											rowY = groupY[rowName];
										}
										if (isGrouped)
										{
											foreach (List<string> group in groups)
											{
												if (group.Contains(rowName))
												{
													foreach (string member in group)
													{
														if (groupY.ContainsKey(member))
														{
															groupY[member] = currentY;
														}
													}
												}
											}
										}
										Autodesk.Revit.DB.Electrical.ElectricalSystem circuit = null;
										List<string> circuitData = null;
										List<string> wireData = null;
										// The rating text defaults to the panel's first rating and
										// is replaced by the circuit's own rating when that is a
										// positive double.
										string ratingText = leftRating;
										if (!isSpare && circuitByName.ContainsKey(rowName))
										{
											circuit = circuitByName[rowName];
											circuitData = PE_U.GetCircuitData(circuit, conductorCache);
											wireData = PE_U.GetWireData(circuit);
											Autodesk.Revit.DB.Parameter circuitRating = null;
											try
											{
												circuitRating = circuit.LookupParameter(PE_Text.RatingParam());
											}
											catch
											{
											}
											if (circuitRating != null && circuitRating.StorageType == Autodesk.Revit.DB.StorageType.Double && circuitRating.HasValue && circuitRating.AsDouble() > 0.0)
											{
												ratingText = PE_U.FormatNumber(circuitRating.AsDouble(), 2, true) + PE_Text.RatingSuffix();
											}
										}
										if (circuitData == null)
										{
											// Rows with no circuit data get defaults. By position
											// the entries are: poles, neutral count, an unused
											// third value, rating, length, description, phase
											// number, wire count and conductor count.
											circuitData = new List<string>
											{
												PE_Text.PhaseSuffix1(),
												PE_Text.PhaseSuffix1(),
												PE_Text.PhaseSuffix1(),
												PE_Text.DefaultRating(),
												PE_Text.DefaultLength(),
												PE_Text.NoText(),
												PE_Text.PhaseSuffix1(),
												PE_Text.DefaultFlag(),
												PE_Text.DefaultFlag()
											};
										}
										// A spare takes its phase number from the suffix of its
										// generated name before that name is replaced by
										// SpareName.
										if (isSpare)
										{
											circuitData[5] = PE_Text.SpareDescription();
											if (rowName.EndsWith(PE_Text.PhaseSuffix1()))
											{
												circuitData[6] = PE_Text.PhaseSuffix1();
											}
											else if (rowName.EndsWith(PE_Text.PhaseSuffix2()))
											{
												circuitData[6] = PE_Text.PhaseSuffix2();
											}
											else if (rowName.EndsWith(PE_Text.PhaseSuffix3()))
											{
												circuitData[6] = PE_Text.PhaseSuffix3();
											}
											rowName = PE_Text.SpareName();
										}
										int poles = PE_U.ToInt(circuitData[0]);
										int neutralCount = PE_U.ToInt(circuitData[1]);
										PE_U.ToInt(circuitData[2]);
										double rating = PE_U.ToDouble(circuitData[3]);
										double length = PE_U.ToDouble(circuitData[4]);
										double trueLoad = 0.0;
										double apparentLoad = 0.0;
										// Circuit loads are converted to watts and volt-amperes.
										// Spares use the spare load for both values.
										if (circuit != null)
										{
											trueLoad = UnitUtils.ConvertFromInternalUnits(circuit.TrueLoad, UnitTypeId.Watts);
											apparentLoad = UnitUtils.ConvertFromInternalUnits(circuit.ApparentLoad, UnitTypeId.VoltAmperes);
										}
										else
										{
											trueLoad = spareLoad;
											apparentLoad = spareLoad;
										}
										insertPoint = new XYZ(0.0, currentY, 0.0);
										// Non-spare rows add to the phase totals by load mode: 0
										// true watts, 1 apparent VA, anything else apparent
										// amperes. Modes 1 and 2 are later replaced by the panel's
										// own phase parameters.
										if (!isSpare)
										{
											if (loadMode == 0)
											{
												totalA += UnitUtils.ConvertFromInternalUnits(circuit.TrueLoadPhaseA, UnitTypeId.Watts);
												totalB += UnitUtils.ConvertFromInternalUnits(circuit.TrueLoadPhaseB, UnitTypeId.Watts);
												totalC += UnitUtils.ConvertFromInternalUnits(circuit.TrueLoadPhaseC, UnitTypeId.Watts);
											}
											else if (loadMode == 1)
											{
												totalA += UnitUtils.ConvertFromInternalUnits(circuit.ApparentLoadPhaseA, UnitTypeId.VoltAmperes);
												totalB += UnitUtils.ConvertFromInternalUnits(circuit.ApparentLoadPhaseB, UnitTypeId.VoltAmperes);
												totalC += UnitUtils.ConvertFromInternalUnits(circuit.ApparentLoadPhaseC, UnitTypeId.VoltAmperes);
											}
											else
											{
												totalA += UnitUtils.ConvertFromInternalUnits(circuit.ApparentCurrentPhaseA, UnitTypeId.Amperes);
												totalB += UnitUtils.ConvertFromInternalUnits(circuit.ApparentCurrentPhaseB, UnitTypeId.Amperes);
												totalC += UnitUtils.ConvertFromInternalUnits(circuit.ApparentCurrentPhaseC, UnitTypeId.Amperes);
											}
											double measure = PE_U.GetCircuitMeasure(circuit);
											// For grouped rows, the circuit's whole apparent
											// current is added to each phase on which it draws
											// true current. The group current is the largest phase
											// sum. A 10 A circuit on A and a 6 A circuit on A and
											// B give A 16 and B 6, so the group current is 16.
											if (isGrouped)
											{
												double current = UnitUtils.ConvertFromInternalUnits(circuit.ApparentCurrent, UnitTypeId.Amperes);
												if (circuit.TrueCurrentPhaseA > 0.0)
												{
													phaseCurrents[0] += current;
												}
												if (circuit.TrueCurrentPhaseB > 0.0)
												{
													phaseCurrents[1] += current;
												}
												if (circuit.TrueCurrentPhaseC > 0.0)
												{
													phaseCurrents[2] += current;
												}
												groupCurrent = Math.Max(Math.Max(phaseCurrents[0], phaseCurrents[1]), phaseCurrents[2]);
												if (leaderByName.ContainsKey(rowName) && groupCurrentByLeader.ContainsKey(leaderByName[rowName]))
												{
													groupCurrentByLeader[leaderByName[rowName]] = groupCurrent;
												}
											}
											maxMeasure = Math.Max(maxMeasure, measure);
										}
										Element row = PE_U.PlaceDetailItem(rowFamily, rowFamily, insertPoint, 0.0, null, targetView, placedNames, false, false, false, null);
										if (row != null)
										{
											try
											{
												Autodesk.Revit.DB.Parameter rowParam;
												// The first row on each side sets that column's
												// width from its view bounding box, divided by
												// scale: the left column from its minimum X, the
												// right from its maximum X. These widths go to the
												// header at the end.
												if (leftSide && leftWidth == 0.0)
												{
													BoundingBoxXYZ leftBox = row.get_BoundingBox(targetView);
													if (leftBox != null)
													{
														leftWidth = Math.Abs(leftBox.Min.X) / scale;
													}
												}
												if (!leftSide && rightWidth == 0.0)
												{
													BoundingBoxXYZ rightBox = row.get_BoundingBox(targetView);
													if (rightBox != null)
													{
														rightWidth = Math.Abs(rightBox.Max.X) / scale;
													}
												}
												rowParam = null;
												// Each row parameter is set on its own, and failures
												// are swallowed, so a family missing any parameter
												// still gets the rest.
												using (Autodesk.Revit.DB.Transaction rowTransaction = new Autodesk.Revit.DB.Transaction(doc))
												{
													rowTransaction.Start(PE_Text.RowTransaction());
													Autodesk.Revit.DB.FailureHandlingOptions rowOptions = rowTransaction.GetFailureHandlingOptions();
													rowOptions.SetFailuresPreprocessor(new PE_U.FailureSwallower());
													rowTransaction.SetFailureHandlingOptions(rowOptions);
													int rowFlag = 0;
													double groupOffset = 0.0;
													if (isGrouped)
													{
														rowFlag = 1;
													}
													else
													{
														rowFlag = 0;
													}
													rowParam = row.LookupParameter(PE_Text.GroupedParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(rowFlag);
														}
														catch
														{
														}
													}
													if (isGrouped && position == 0)
													{
														rowFlag = 1;
													}
													else
													{
														rowFlag = 0;
													}
													rowParam = row.LookupParameter(PE_Text.GroupStartParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(rowFlag);
														}
														catch
														{
														}
													}
													// Later members of a group store, divided by scale,
													// their distance up to the previous member. Leaders
													// and ungrouped rows store a fixed five units.
													if (isGrouped && position > 0)
													{
														groupOffset = (rowY - currentY) / scale;
													}
													else
													{
														groupOffset = PE_U.ToInternal(5.0);
													}
													rowParam = row.LookupParameter(PE_Text.GroupOffsetParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(groupOffset);
														}
														catch
														{
														}
													}
													if (showNeutralColumn == 1 && hasNeutral && neutralCount > 0)
													{
														rowFlag = 1;
													}
													else
													{
														rowFlag = 0;
													}
													rowParam = row.LookupParameter(PE_Text.NeutralParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(rowFlag);
														}
														catch
														{
														}
													}
													// The ground flag is 0 only when wire data item 7,
													// trimmed, equals DefaultFlag. Rows with no wire
													// data, including spares, get 1.
													rowFlag = (wireData != null && wireData.Count > 7 && wireData[7].Trim() == PE_Text.DefaultFlag()) ? 0 : 1;
													rowParam = row.LookupParameter(PE_Text.GroundParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(rowFlag);
														}
														catch
														{
														}
													}
													rowParam = row.LookupParameter(PE_Text.PhaseCountParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(poles);
														}
														catch
														{
														}
													}
													// The load value is written in VA for mode 1 and in
													// watts for every other mode, including the ampere
													// totals mode.
													if (loadMode == 1)
													{
														rowParam = row.LookupParameter(PE_Text.LoadParam());
														if (rowParam != null)
														{
															try
															{
																rowParam.Set(apparentLoad);
															}
															catch
															{
															}
														}
														rowParam = row.LookupParameter(PE_Text.LoadUnitParam());
														if (rowParam != null)
														{
															try
															{
																rowParam.Set(PE_Text.VaUnit());
															}
															catch
															{
															}
														}
													}
													else
													{
														rowParam = row.LookupParameter(PE_Text.LoadParam());
														if (rowParam != null)
														{
															try
															{
																rowParam.Set(trueLoad);
															}
															catch
															{
															}
														}
														rowParam = row.LookupParameter(PE_Text.LoadUnitParam());
														if (rowParam != null)
														{
															try
															{
																rowParam.Set(PE_Text.WattUnit());
															}
															catch
															{
															}
														}
													}
													rowParam = row.LookupParameter(PE_Text.CircuitTextParam());
													if (rowParam != null && !isSpare && circuit != null && circuit.IsValidObject)
													{
														string circuitText = PE_U.GetCircuitText(circuit, PE_Text.CircuitTextFormat());
														try
														{
															rowParam.Set(circuitText);
														}
														catch
														{
														}
													}
													rowParam = row.LookupParameter(PE_Text.PanelPhasesParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(phaseCount);
														}
														catch
														{
														}
													}
													rowParam = row.LookupParameter(PE_Text.LengthParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(length);
														}
														catch
														{
														}
													}
													rowParam = row.LookupParameter(PE_Text.DescriptionParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(circuitData[5]);
														}
														catch
														{
														}
													}
													rowParam = row.LookupParameter(PE_Text.CircuitNameParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(rowName);
														}
														catch
														{
														}
													}
													rowParam = row.LookupParameter(PE_Text.RatingValueParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(rating);
														}
														catch
														{
														}
													}
													rowParam = row.LookupParameter(PE_Text.PhaseNumberParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(Math.Max(1, PE_U.ToInt(circuitData[6])));
														}
														catch
														{
														}
													}
													rowParam = row.LookupParameter(PE_Text.WireCountParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(Math.Max(1, PE_U.ToInt(circuitData[7])));
														}
														catch
														{
														}
													}
													rowParam = row.LookupParameter(PE_Text.ConductorCountParam());
													if (rowParam != null)
													{
														try
														{
															rowParam.Set(Math.Max(1, PE_U.ToInt(circuitData[8])));
														}
														catch
														{
														}
													}
													// The group breaker parameter is only collected
													// here. It is written after the row is committed,
													// together with the parameters of the group's
													// earlier members.
													rowParam = row.LookupParameter(PE_Text.GroupBreakerParam());
													if (isGrouped && rowParam != null)
													{
														groupParams.Add(rowParam);
													}
													// Cable texts are written only when at least two
													// come back. For spares the circuit passed is null.
													List<string> cableTexts = PE_U.GetCableTexts(circuit, rating, true);
													if (cableTexts != null && cableTexts.Count > 1)
													{
														rowParam = row.LookupParameter(PE_Text.CableTextParam());
														if (rowParam != null)
														{
															try
															{
																rowParam.Set(cableTexts[0]);
															}
															catch
															{
															}
														}
														rowParam = row.LookupParameter(PE_Text.CableTextParam2());
														if (rowParam != null)
														{
															try
															{
																rowParam.Set(cableTexts[1]);
															}
															catch
															{
															}
														}
													}
													rowParam = row.LookupParameter(PE_Text.RatingTextParam());
													if (rowParam != null && !rowParam.IsReadOnly && rowParam.StorageType == Autodesk.Revit.DB.StorageType.String)
													{
														try
														{
															rowParam.Set(ratingText);
														}
														catch
														{
														}
													}
													rowTransaction.Commit();
												}
												// The row offset read after commit, plus the row's
												// distance from the origin over scale, is kept for
												// the first row on each side only, since -1 marks
												// not yet set.
												rowParam = row.LookupParameter(PE_Text.RowOffsetParam());
												if (rowParam != null && rowParam.HasValue)
												{
													double offsetValue = rowParam.AsDouble();
													offsetValue = Math.Abs(currentY) / scale + offsetValue;
													if (leftSide && leftOffset == -1.0)
													{
														leftOffset = offsetValue;
													}
													if (!leftSide && rightOffset == -1.0)
													{
														rightOffset = offsetValue;
													}
												}
											}
											catch
											{
											}
										}
										// currentY drops by two row gaps plus the row's slots.
										// With scale 50 and a 3-slot circuit, that is 2·rowGap +
										// 3·(50·ToInternal(5)). Spares drop one slot but record 2
										// as the last slot count for that column.
										if (isSpare)
										{
											currentY -= rowGap * 2.0 + slotHeight;
											if (leftSide)
											{
												leftLastSlots = 2;
											}
											else
											{
												rightLastSlots = 2;
											}
										}
										else
										{
											currentY -= rowGap * 2.0 + conductorInfo[rowName][2] * slotHeight;
											if (leftSide)
											{
												leftLastSlots = conductorInfo[rowName][2];
											}
											else
											{
												rightLastSlots = conductorInfo[rowName][2];
											}
										}
										if (isGrouped && groupParams.Count > 0)
										{
											using (Autodesk.Revit.DB.Transaction groupTransaction = new Autodesk.Revit.DB.Transaction(doc))
											{
												groupTransaction.Start(PE_Text.RowTransaction());
												Autodesk.Revit.DB.FailureHandlingOptions groupOptions = groupTransaction.GetFailureHandlingOptions();
												groupOptions.SetFailuresPreprocessor(new PE_U.FailureSwallower());
												groupTransaction.SetFailureHandlingOptions(groupOptions);
												// The breaker rating comes from GetBreakerRating on
												// the group current so far, unless a positive
												// breaker from the group tag is mapped to this row.
												// It is written to every collected parameter of the
												// group, so the last member leaves the final value
												// on all rows.
												double breakerRating = PE_U.GetBreakerRating(groupCurrent);
												if (groupBreakers != null && groupBreakers.ContainsKey(rowName) && groupBreakers[rowName] > 0)
												{
													breakerRating = groupBreakers[rowName];
												}
												foreach (Autodesk.Revit.DB.Parameter groupParam in groupParams)
												{
													try
													{
														groupParam.Set(breakerRating);
													}
													catch
													{
													}
												}
												groupTransaction.Commit();
											}
										}
										placedBefore = true;
									}
									// The side flips after every turn, including empty ones, so
									// rows from the two columns alternate in placement order.
									leftSide = !leftSide;
								}
								using (Autodesk.Revit.DB.Transaction finalTransaction = new Autodesk.Revit.DB.Transaction(doc))
								{
									finalTransaction.Start(PE_Text.HeaderTransaction());
									Autodesk.Revit.DB.FailureHandlingOptions finalOptions = finalTransaction.GetFailureHandlingOptions();
									finalOptions.SetFailuresPreprocessor(new PE_U.FailureSwallower());
									finalTransaction.SetFailureHandlingOptions(finalOptions);
									Autodesk.Revit.DB.Parameter finalParam = null;
									if (leftWidth > 0.0)
									{
										finalParam = header.LookupParameter(PE_Text.LeftWidthParam());
										if (finalParam != null)
										{
											try
											{
												finalParam.Set(leftWidth);
											}
											catch
											{
											}
										}
									}
									if (rightWidth > 0.0)
									{
										finalParam = header.LookupParameter(PE_Text.RightWidthParam());
										if (finalParam != null)
										{
											try
											{
												finalParam.Set(rightWidth);
											}
											catch
											{
											}
										}
									}
									// An unset offset of -1 is clamped to 0.
									leftOffset = Math.Max(leftOffset, 0.0);
									rightOffset = Math.Max(rightOffset, 0.0);
									// In extra-space mode, the header gets a flag, an extra space
									// of at least 1 (the shift in FromInternal units divided by
									// scale, converted back through ToInternal), and zero column
									// offsets. Otherwise it gets the measured column offsets.
									if (extraSpace > 0.0)
									{
										finalParam = header.LookupParameter(PE_Text.ExtraSpaceFlagParam());
										if (finalParam != null)
										{
											try
											{
												finalParam.Set(1);
											}
											catch
											{
											}
										}
										finalParam = header.LookupParameter(PE_Text.ExtraSpaceParam());
										if (finalParam != null)
										{
											try
											{
												finalParam.Set(PE_U.ToInternal(Math.Max(PE_U.FromInternal(Math.Abs(extraSpace)) / scale, 1.0)));
											}
											catch
											{
											}
										}
										finalParam = header.LookupParameter(PE_Text.LeftOffsetParam());
										if (finalParam != null)
										{
											try
											{
												finalParam.Set(0);
											}
											catch
											{
											}
										}
										finalParam = header.LookupParameter(PE_Text.RightOffsetParam());
										if (finalParam != null)
										{
											try
											{
												finalParam.Set(0);
											}
											catch
											{
											}
										}
									}
									else
									{
										finalParam = header.LookupParameter(PE_Text.LeftOffsetParam());
										if (finalParam != null)
										{
											try
											{
												finalParam.Set(leftOffset);
											}
											catch
											{
											}
										}
										finalParam = header.LookupParameter(PE_Text.RightOffsetParam());
										if (finalParam != null)
										{
											try
											{
												finalParam.Set(rightOffset);
											}
											catch
											{
											}
										}
									}
									finalParam = header.LookupParameter(PE_Text.RowCountParam());
									if (finalParam != null)
									{
										try
										{
											// The row count is the drawn depth in slots plus 2,
											// rounded by Convert.ToInt32. A depth of 10.4 slots
											// gives 12.
											finalParam.Set(Convert.ToInt32(Math.Abs(currentY) / slotHeight + 2.0));
										}
										catch
										{
										}
									}
									finalParam = header.LookupParameter(PE_Text.PanelInfoParam());
									if (finalParam != null && panelSettings != null && panelSettings.Count > 8)
									{
										try
										{
											finalParam.Set(PE_Text.PanelInfoPrefix() + panelSettings[8]);
										}
										catch
										{
										}
									}
									finalParam = header.LookupParameter(PE_Text.FeederParam());
									string label;
									if (finalParam != null)
									{
										// The feeder text is written only when GetFeederCircuit
										// finds a feeder and its text is not empty.
										Autodesk.Revit.DB.Electrical.ElectricalSystem feeder = PE_U.GetFeederCircuit(panel);
										if (feeder != null)
										{
											string feederText = PE_U.GetCircuitText(feeder, PE_Text.NoText());
											if (feederText != PE_Text.NoText())
											{
												try
												{
													finalParam.Set(feederText);
												}
												catch
												{
												}
											}
										}
									}
									finalParam = header.LookupParameter(PE_Text.FeederCableParam());
									label = PE_Text.NoText();
									if (finalParam != null)
									{
										try
										{
											// The numeric prefix is kept only when the trimmed
											// cable text starts with a digit, contains the cable
											// keyword and has an X right after the number; the
											// prefix then includes that X. If the cable ends with
											// CableSuffix and lacks GroundMarker, the label is
											// rebuilt from primary size: phase count and
											// PartSeparator when there are several phases, a
											// neutral part, then a separator and the size again
											// when there is a ground.
											string cable = PE_U.GetFeederCable(PE_U.GetFeederCircuit(panel), primarySize);
											string prefix = PE_Text.NoText();
											if (cable != null && cable.Trim().Length > 1 && PE_U.IsDigit(cable.Trim()[0]) && cable.ToUpper().Contains(PE_Text.CableKeyword()))
											{
												prefix = PE_U.ToInt(cable.Trim()).ToString();
												if (cable.Trim().Length > prefix.Length && cable.Trim().ToUpper()[prefix.Length] == 'X')
												{
													prefix = cable.Trim().Substring(0, prefix.Length + 1);
												}
												else
												{
													prefix = PE_Text.NoText();
												}
											}
											label = cable;
											if (cable.EndsWith(PE_Text.CableSuffix()) && !cable.Contains(PE_Text.GroundMarker()))
											{
												cable = PE_U.FormatNumber(primarySize, 2, true);
												label = PE_Text.NoText();
												if (phaseCount > 1)
												{
													label = label + phaseCount.ToString() + PE_Text.PartSeparator();
												}
												label += cable;
												if (panelSettings != null && PE_U.ToInt(panelSettings[1]) > 0)
												{
													label = label + PE_Text.NeutralPrefix() + cable + PE_Text.GroupEnd();
												}
												if (panelSettings != null && PE_U.ToInt(panelSettings[2]) > 0 && PE_U.ToInt(panelSettings[1]) == 0)
												{
													label += PE_Text.Separator();
												}
												if (panelSettings != null && PE_U.ToInt(panelSettings[2]) > 0)
												{
													label += cable;
												}
											}
											// CableSuffix is appended to whichever label results.
											// Any exception leaves the feeder cable parameter
											// unchanged.
											label += PE_Text.CableSuffix();
											finalParam.Set(prefix + label);
										}
										catch
										{
										}
									}
									// Mode 0 keeps the summed watt totals, spares included. Mode 1
									// takes the panel's phase loads rounded to whole VA, and other
									// modes take the panel's phase currents rounded to two
									// decimals. A panel value is used only when it is a double
									// with a value.
									if (loadMode == 0)
									{
										label = PE_Text.WattTotalsLabel();
									}
									else if (loadMode == 1)
									{
										label = PE_Text.VaTotalsLabel();
										finalParam = panel.get_Parameter(PhaseALoadParameter);
										if (finalParam != null && finalParam.StorageType == Autodesk.Revit.DB.StorageType.Double && finalParam.HasValue)
										{
											totalA = UnitUtils.ConvertFromInternalUnits(finalParam.AsDouble(), UnitTypeId.VoltAmperes);
										}
										finalParam = panel.get_Parameter(PhaseBLoadParameter);
										if (finalParam != null && finalParam.StorageType == Autodesk.Revit.DB.StorageType.Double && finalParam.HasValue)
										{
											totalB = UnitUtils.ConvertFromInternalUnits(finalParam.AsDouble(), UnitTypeId.VoltAmperes);
										}
										finalParam = panel.get_Parameter(PhaseCLoadParameter);
										if (finalParam != null && finalParam.StorageType == Autodesk.Revit.DB.StorageType.Double && finalParam.HasValue)
										{
											totalC = UnitUtils.ConvertFromInternalUnits(finalParam.AsDouble(), UnitTypeId.VoltAmperes);
										}
										totalA = Math.Round(totalA);
										totalB = Math.Round(totalB);
										totalC = Math.Round(totalC);
									}
									else
									{
										label = PE_Text.AmpTotalsLabel();
										finalParam = panel.get_Parameter(PhaseACurrentParameter);
										if (finalParam != null && finalParam.StorageType == Autodesk.Revit.DB.StorageType.Double && finalParam.HasValue)
										{
											totalA = UnitUtils.ConvertFromInternalUnits(finalParam.AsDouble(), UnitTypeId.Amperes);
										}
										finalParam = panel.get_Parameter(PhaseBCurrentParameter);
										if (finalParam != null && finalParam.StorageType == Autodesk.Revit.DB.StorageType.Double && finalParam.HasValue)
										{
											totalB = UnitUtils.ConvertFromInternalUnits(finalParam.AsDouble(), UnitTypeId.Amperes);
										}
										finalParam = panel.get_Parameter(PhaseCCurrentParameter);
										if (finalParam != null && finalParam.StorageType == Autodesk.Revit.DB.StorageType.Double && finalParam.HasValue)
										{
											totalC = UnitUtils.ConvertFromInternalUnits(finalParam.AsDouble(), UnitTypeId.Amperes);
										}
										totalA = PE_U.ToDouble(PE_U.FormatRounded(totalA, 2));
										totalB = PE_U.ToDouble(PE_U.FormatRounded(totalB, 2));
										totalC = PE_U.ToDouble(PE_U.FormatRounded(totalC, 2));
									}
									finalParam = header.LookupParameter(PE_Text.TotalAParam());
									if (finalParam != null)
									{
										try
										{
											finalParam.Set(totalA);
										}
										catch
										{
										}
									}
									finalParam = header.LookupParameter(PE_Text.TotalBParam());
									if (finalParam != null)
									{
										try
										{
											finalParam.Set(totalB);
										}
										catch
										{
										}
									}
									finalParam = header.LookupParameter(PE_Text.TotalCParam());
									if (finalParam != null)
									{
										try
										{
											finalParam.Set(totalC);
										}
										catch
										{
										}
									}
									finalParam = header.LookupParameter(PE_Text.TotalsLabelParam());
									if (finalParam != null)
									{
										try
										{
											finalParam.Set(label);
										}
										catch
										{
										}
									}
									// The panel's second rating is written to the header rating
									// text only when that parameter is a writable string.
									finalParam = header.LookupParameter(PE_Text.RatingTextParam());
									if (finalParam != null && !finalParam.IsReadOnly && finalParam.StorageType == Autodesk.Revit.DB.StorageType.String)
									{
										try
										{
											finalParam.Set(rightRating);
										}
										catch
										{
										}
									}
									finalTransaction.Commit();
								}
							}
						}
					}
				}
			}
		}
	}
}
