/*
 * Connects electrical loads to a panel or, depending on a settings dialog's answers, changes that
 * panel's existing circuits, its circuit naming scheme, its distribution system type or the
 * circuits that feed it. D sorts the preselection into loads, panel candidates and an optional
 * circuit, then settles on one panel, through a sorted chooser when more than one candidate has a
 * label. A result list from the settings dialog then selects the branch; stored settings under the
 * autoSetting key fill the dialogs first and are written back later. Model changes run in separate
 * Transactions, most with an a.asj failures preprocessor, so work committed by an earlier stage
 * stays when a later stage returns early.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Collections;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Electrical;
using System.ComponentModel;
using Autodesk.Revit.DB.Structure;

using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

using Parameter = Autodesk.Revit.DB.Parameter;
using Line = Autodesk.Revit.DB.Line;
using Document = Autodesk.Revit.DB.Document;
using Element = Autodesk.Revit.DB.Element;

using Rebar = Autodesk.Revit.DB.Structure.Rebar;
using MessageBox = System.Windows.Forms.MessageBox;
using DialogResult = System.Windows.Forms.DialogResult;
using Application = Autodesk.Revit.ApplicationServices.Application;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using TextAlign = System.Windows.Forms.HorizontalAlignment;
using View = Autodesk.Revit.DB.View;
using ViewSchedule = Autodesk.Revit.DB.ViewSchedule;
using FontStyle = System.Drawing.FontStyle;
using Level = Autodesk.Revit.DB.Level;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;
using Autodesk.Revit.DB.IFC;
   
using Autodesk.Revit.Exceptions;

using Autodesk.Revit.ApplicationServices;

namespace A
{
    partial class B
    {
        /// <summary>
        /// Runs as one long sequence with many early returns: each failed check shows a TaskDialog
        /// and exits, so every later stage can rely on the earlier ones having succeeded. Because
        /// several Transactions are committed one after another, an exit part way through leaves
        /// the changes of the earlier transactions in the model; nothing here undoes them.
        /// </summary>
        public static void D()
        {
            // i is the document behind every lookup, collector and transaction below; j is the UI
            // selection, read once in the loop at 99 and emptied at 444 before any pick prompt
            // runs.
            Document i = V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection j = V.Doc.Selection;

            // l starts as the active view and is replaced by the first view returned at 58 when
            // that list is not empty; the level check at 85 then runs against whichever view l
            // ends up holding.
            View l = i.ActiveView;
            
            // When a.bdn(21) returns false the command stops here with a dialog, before the
            // selection is read or the model is touched.
            if (!(global::A.a.bdn(21)))
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.lu());

                return;
            }

            // The view list comes from a.A with the FloorPlan type and the other arguments shown;
            // a null or empty result leaves the active view in use.
            List<View>
                views = global::A.a.A(
                            ViewType.FloorPlan,
                            1, 2, true, 3,
                            asa.auj.aln());

            if (views != null && views.Count > 0) l = views[0];

            // PLAN_VIEW_LEVEL is read as a string holding a level name; the Level found from it is
            // passed to circuit creation at 2430.
            Parameter view_level
                                = l.get_Parameter(
                                        BuiltInParameter.PLAN_VIEW_LEVEL);

            Level lv = null;

            // When the parameter is missing or blank, lv stays null and the check at 85 ends the
            // command.
            if (view_level == null || view_level.AsString().Trim().Length == 0) ;
            else
            {
                // Matching is by exact, case-sensitive name against every Level in the document,
                // and the first match wins, so two levels sharing a name cannot be told apart
                // here.
                lv = new FilteredElementCollector(i)
                                    .OfClass(typeof(Level))
                                    .FirstOrDefault(
                                            delegate (Element e)
                                            {
                                                return e.Name.Equals(
                                                        view_level.AsString());
                                            }) as Level;
            }

            // All three must hold: the view has the level parameter, a Level with that name
            // exists, and l is a floor plan. For example, with a section active and no view
            // returned at 58, the command ends here.
            if (view_level == null || lv == null || l.ViewType != ViewType.FloorPlan)
            {
                TaskDialog.Show(asa.auj.L(),
                    asa.auj.MT());
                return;
            }

            // loadIdList records loads taken from the preselection, selIdList is the working list
            // of elements to put on a circuit, and equipmentIdList holds panel candidates, meaning
            // equipment that exposes RBS_ELEC_PANEL_NAME.
            List<ElementId> loadIdList = new List<ElementId>();
            List<ElementId> selIdList = new List<ElementId>();
            List<ElementId> equipmentIdList = new List<ElementId>();

            // es is set only when the preselection contains a circuit; at 642 it chooses which
            // entry of the existing-circuit list starts selected.
            Autodesk.Revit.DB.Electrical.ElectricalSystem es
                                            = null;

            // Each preselected element is sorted into the three lists; ids that no longer resolve
            // to an element are skipped.
            foreach (ElementId idx in j.GetElementIds())
            {
                Element x = i.GetElement(idx);

                if (x == null) continue;
                // A selected circuit ends the scan: all three lists are emptied, so elements
                // scanned before the circuit are dropped, and elements after it are never read.
                if (x.Category != null 
                    && x.Category.Id.Value
                            == (int)BuiltInCategory.OST_ElectricalCircuit)
                {
                    es = x as Autodesk.Revit.DB.Electrical.ElectricalSystem;

                    loadIdList.Clear();
                    selIdList.Clear();
                    equipmentIdList.Clear();

                    break;
                }

                // Only family instances go further; other selected element kinds add nothing to
                // any list.
                FamilyInstance fi = x as FamilyInstance;

                if (fi == null) continue;

                bool b = false;

                // For hosts that are not electrical equipment, nested subcomponents in the
                // fixture, lighting fixture or lighting device categories become the loads in
                // place of the host. For example, a family holding two nested lights adds those
                // two ids and not its own.
                if (x.Category != null
                    && x.Category.Id.Value != (int)(
                                BuiltInCategory.OST_ElectricalEquipment))
                {
                    foreach (ElementId eid in fi.GetSubComponentIds())
                    {
                        Element e = i.GetElement(eid);

                        // The Contains checks keep each subcomponent id once in loadIdList and
                        // selIdList.
                        if (e.Category.Id.Value == (int)(
                                    BuiltInCategory.OST_ElectricalFixtures)
                            || (e.Category.Id.Value == (int)(
                                    BuiltInCategory.OST_LightingFixtures))
                            || (e.Category.Id.Value == (int)(
                                    BuiltInCategory.OST_LightingDevices)))
                        {
                            b = true;

                            if (!loadIdList.Contains(eid)) loadIdList.Add(eid);
                            if (!selIdList.Contains(eid)) selIdList.Add(eid);
                        }
                    }
                }

                // When no subcomponent qualified, the element itself is taken if it falls in one
                // of the four categories; electrical equipment is among them, so a selected panel
                // lands in selIdList and loadIdList here as well.
                if (!b && x.Category != null
                    && !(selIdList.Contains(idx)))
                {
                    if (x.Category.Id.Value == (int)(
                                    BuiltInCategory.OST_ElectricalFixtures)
                            || (x.Category.Id.Value == (int)(
                                    BuiltInCategory.OST_LightingFixtures))
                            || (x.Category.Id.Value == (int)(
                                    BuiltInCategory.OST_LightingDevices))
                            || (x.Category.Id.Value == (int)(
                                    BuiltInCategory.OST_ElectricalEquipment)))
                    {
                        selIdList.Add(idx);
                        loadIdList.Add(idx);
                    }
                }

                // Equipment that carries a panel name parameter also becomes a panel candidate, so
                // one element can be both a load and a candidate until the step at 177 separates
                // them.
                if (x.Category != null && (!equipmentIdList.Contains(idx))
                    && (x.Category.Id.Value == (int)(
                                    BuiltInCategory.OST_ElectricalEquipment))
                    && x.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_NAME)
                                                            != null)
                {
                    equipmentIdList.Add(idx);
                }
            }

            // More than one preselected panel gives no default panel: the candidates are dropped,
            // the count becomes zero, and the search below runs.
            if (equipmentIdList.Count > 1)
            {
                equipmentIdList.Clear();
            }
            // With exactly one preselected panel, that panel is removed from the loads, so it
            // cannot be put on a circuit of its own.
            if (equipmentIdList.Count == 1
                && selIdList.Contains(equipmentIdList[0]))
            {
                selIdList.Remove(equipmentIdList[0]);
            }
            if (equipmentIdList.Count == 2)
            {
                if (selIdList.Contains(equipmentIdList[0]))
                {
                    selIdList.Remove(equipmentIdList[0]);
                }
                if (selIdList.Contains(equipmentIdList[1]))
                {
                    selIdList.Remove(equipmentIdList[1]);
                }
            }


            // panelFilterList is filled only by the search below and at 333 picks the entry
            // highlighted first in the chooser; defPanelId remembers a single preselected panel so
            // it can be placed at the top of that chooser.
            ICollection<ElementId> panelFilterList = null;
            ElementId defPanelId = null;

            if (equipmentIdList.Count == 1)
            {
                defPanelId = equipmentIdList[0];
            }
            // The preselection is kept as it is when one panel and at least one load were
            // selected. Otherwise the candidates are rebuilt from the whole model: for example,
            // selecting only a panel reaches the search, and defPanelId still makes that panel the
            // top entry at 363.
            if (equipmentIdList.Count == 1
                && selIdList.Count > 0) ;
            else if (equipmentIdList.Count == 2
                    && selIdList.Count == 0) ;
            else
            {
                // Loads are discarded only when some panel had been preselected, so a selection
                // holding loads alone keeps its loads through the search.
                if (equipmentIdList.Count > 0) selIdList.Clear();
                equipmentIdList.Clear();

                List<BuiltInCategory> panelCatList
                                = new List<BuiltInCategory>();

                panelCatList.Add(BuiltInCategory.OST_ElectricalEquipment);

                // This result is used only at 333, to decide which panel is highlighted first.
                panelFilterList
                    = global::A.a.B(l, panelCatList);

                // This collection is the pool the loop below filters into panel candidates.
                ICollection<ElementId>
                        allElectricalList = global::A.a.bdn(panelCatList);

                foreach (ElementId lid in allElectricalList)
                {
                    Element le = i.GetElement(lid);

                    // A candidate must still be valid, report the equipment category through a.D,
                    // and carry a panel name parameter; anything else is skipped.
                    if (le == null || (!le.IsValidObject)
                        || ((int)global::A.a.D(le) != (int)(
                                BuiltInCategory.OST_ElectricalEquipment))
                        || le.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_NAME)
                                                            == null)
                        continue;

                    // An element whose a.B result reports a category other than equipment is
                    // skipped; a null result keeps the candidate.
                    Element lve = global::A.a.B(le, true);

                    if (lve != null && (int)global::A.a.D(lve) !=
                            (int)(BuiltInCategory.OST_ElectricalEquipment))
                        continue;

                    if (!equipmentIdList.Contains(lid))
                        equipmentIdList.Add(lid);
                }
            }

            // equipment becomes the panel the rest of the command works on; at 457 the command
            // ends if it is still null.
            Element equipment = null;

            // panIdList holds the chooser labels and panIdListbyName maps each label back to its
            // element id; the two must stay in step, which is why the extra top entry is removed
            // again at 439.
            List<string> panIdList = new List<string>();
            Dictionary<string, ElementId>
                panIdListbyName
                    = new Dictionary<string, ElementId>();

            // lenMax is the width passed to the chooser: it starts at 10 and grows to the longest
            // label plus 12, so a 30-character label gives 42.
            int lenMax = 10;

            // The chooser path runs only with two or more candidates; a single candidate is taken
            // directly at 446.
            if (equipmentIdList.Count > 1)
            {
                // The first pass only counts how often each panel-and-level label occurs, so the
                // second pass can make duplicate labels distinct.
                Dictionary<string, int> countByName
                                = new Dictionary<string, int>();

                foreach (ElementId loadId in equipmentIdList)
                {
                    Element load = i.GetElement(loadId);

                    if (load == null || (!load.IsValidObject)) continue;

                    Parameter refNumP
                                = load.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_NAME);

                    if (refNumP == null || refNumP.StorageType != StorageType.String)
                        continue;

                    // Candidates for which a.I returns no level are skipped in both passes and so
                    // never appear in the chooser.
                    Level llv = global::A.a.I(load);

                    if (llv == null) continue;

                    string name = refNumP.AsString()
                                            + asa.auj.aDp()
                                            + llv.Name + asa.auj.Ce();

                    if (countByName.ContainsKey(name))
                    {
                        countByName[name] = countByName[name] + 1;
                    }
                    else
                    {
                        countByName.Add(name, 1);
                    }
                }

                // allViewStr and selViewStr keep the F() value unless a candidate matches at 336
                // or 329, and the checks at 344 and 358 compare against that same value to tell
                // whether a match was found.
                string allViewStr = asa.auj.F();

                string selViewStr = asa.auj.F();

                foreach (ElementId loadId in equipmentIdList)
                {
                    Element load = i.GetElement(loadId);

                    if (load == null || (!load.IsValidObject)) continue;

                    Parameter refNumP
                                = load.get_Parameter(
                                        BuiltInParameter.RBS_ELEC_PANEL_NAME);

                    if (refNumP == null || refNumP.StorageType != StorageType.String)
                        continue;

                    Level llv = global::A.a.I(load);

                    if (llv == null) continue;

                    string name = refNumP.AsString()
                                            + asa.auj.aDp()
                                            + llv.Name + asa.auj.Ce();

                    // A label that occurs more than once gets the element id added, so two panels
                    // with the same name on the same level show as two different entries.
                    if (countByName.ContainsKey(name)
                                && countByName[name] > 1)
                    {
                        name = name + asa.auj.alO()
                                        + load.Id.Value
                                        + asa.auj.Ce();
                    }

                    // The width is measured before the final id suffix is added, which is why a
                    // margin of 12 is allowed on top.
                    lenMax = Math.Max(lenMax, global::A.a.e(name) + 12);

                    // Every label ends with the element id, so two different candidates never
                    // share a key and the Add below does not meet a duplicate key.
                    name = name + asa.auj.NP()
                                    + load.Id.Value;

                    panIdListbyName.Add(name, loadId);

                    // selViewStr becomes the label of the preselected panel; allViewStr takes the
                    // label of the last candidate that is also in panelFilterList, later ones
                    // replacing earlier ones.
                    if (defPanelId != null
                        && (defPanelId).Equals(loadId)) selViewStr = name;

                    if (!panIdList.Contains(name)) panIdList.Add(name);

                    if (panelFilterList != null
                            && panelFilterList.Contains(loadId))
                    {
                        allViewStr = name;
                    }
                }

                // Sorting happens after all labels are built, so every index below, including the
                // one stored in wire_params, refers to sorted positions.
                panIdList.Sort();

                int selIndex0 = 0;

                // The first highlighted entry is the one found through panelFilterList, otherwise
                // index 0.
                if (allViewStr != asa.auj.F()
                    && panIdList.Contains(allViewStr))
                {
                    selIndex0 = panIdList.IndexOf(allViewStr);
                }

                // none is a prefix on the extra top entry for a preselected panel, so that entry
                // can be recognised and removed at 439.
                string none = asa.auj.alo();
                int lsi = 0;

                if (panIdList.Count > 1)
                {
                    // wire_params is a stored list under the aFb() key; its first item holds the
                    // last chosen index and is used as the default when no panel was preselected.
                    List<string> wire_params
                                    = global::A.a.g(asa.auj.aFb());

                    bool insert_sel = (selViewStr != asa.auj.F() &&
                                            panIdList.Contains(selViewStr));

                    int tmp_lenMax = lenMax;

                    // A preselected panel is listed twice, once at the top with the none prefix
                    // and selected, and once in its sorted place. For example, [P1, P2, P3] with
                    // P2 preselected becomes [none+P2, P1, P2, P3] with index 0 selected.
                    if (insert_sel)
                    {
                        panIdList.Insert(0, none + selViewStr);
                        tmp_lenMax = Math.Max(
                                        tmp_lenMax,
                                        global::A.a.e(panIdList[0]) + 12);

                        selIndex0 = 0;
                    }
                    else if (wire_params != null
                                && wire_params.Count > 0)
                    {
                        // The stored index is reused only while it fits the current list; it is
                        // stored as a position, not as a panel, so it highlights whichever panel
                        // now sits at that position.
                        int ind = global::A.a.j(wire_params[0]);

                        if (ind >= 0 && ind
                                    < panIdList.Count)
                        {
                            selIndex0 = ind;
                        }
                    }

                    // lsi is the index returned by the chooser; a negative value makes the command
                    // stop at 412 without changes.
                    lsi = global::A.a.A(
                            asa.auj.alP(),
                            asa.auj.F(),
                            panIdList,
                            tmp_lenMax,
                            selIndex0);

                    // Only an index inside the list is stored; when the stored list is missing or
                    // empty it is first created with one item so that item 0 can be written.
                    if (lsi >= 0 && lsi < panIdList.Count)
                    {
                        if (wire_params == null
                            || wire_params.Count == 0)
                        {
                            wire_params = new List<string>()
                                            { asa.auj.F() };
                        }

                        // Choosing the top entry is mapped to the position of the same panel's
                        // plain entry, so in the example above 0 becomes 2, and both the stored
                        // index and the lookup at 416 use 2.
                        if (lsi == 0 && insert_sel)
                            lsi = panIdList.IndexOf(selViewStr);

                        wire_params[0] = lsi.ToString();
                        global::A.a.b(asa.auj.aFb(), wire_params);
                    }
                }
                else
                {
                    lsi = 0;
                }

                // A negative choice ends the command; the selection in the UI has not been cleared
                // yet at this point.
                if (lsi < 0) return;

                // The chosen panel becomes equipment and leaves the candidate list. Other
                // candidates remain only if they were also preselected as loads, and those join
                // selIdList at 451.
                if (panIdList.Count > lsi)
                {
                    equipment = i.GetElement(
                    panIdListbyName[panIdList[lsi]]);

                    equipmentIdList.Remove(
                        panIdListbyName[panIdList[lsi]]);

                    List<ElementId> removeIdList
                        = new List<ElementId>();

                    foreach (ElementId eid in equipmentIdList)
                    {
                        if (!loadIdList.Contains(eid))
                            removeIdList.Add(eid);
                    }

                    foreach (ElementId eid in removeIdList)
                        equipmentIdList.Remove(eid);
                }
                else
                {
                    equipmentIdList.Clear();
                }

                // Removing the prefixed top entry lines panIdList up with panIdListbyName again
                // before the upstream branch at 1290 walks it.
                if (panIdList.Count > 0 &&
                    panIdList[0].StartsWith(none))
                    panIdList.RemoveAt(0);
            }

            // The UI selection is emptied before any later dialog or pick prompt.
            j.SetElementIds(new List<ElementId>());

            // When no chooser ran, a single remaining candidate becomes the panel.
            if (equipmentIdList.Count == 1 && equipment == null)
            {
                equipment = i.GetElement(equipmentIdList[0]);
                equipmentIdList.RemoveAt(0);
            }
            // Any candidates still left are added to the loads.
            while (equipmentIdList.Count > 0)
            {
                selIdList.Add(equipmentIdList[0]);
                equipmentIdList.RemoveAt(0);
            }

            // With no panel resolved, the command ends here with a message.
            if (equipment == null)
            {
                TaskDialog.Show(asa.auj.Bw(),
                    asa.auj.alp());

                return;
            }

            // A panel never stays in its own load list.
            if (selIdList.Contains(equipment.Id))
            {
                selIdList.Remove(equipment.Id);
            }

            // equipmentSysType is read from the panel's distribution system parameter; it stays
            // null when the parameter is unset, may be replaced in the system-type branch at 1471,
            // and must be valid at 2326 before any circuit is made.
            DistributionSysType equipmentSysType = null;

            Parameter equipmentSysType_P
                = equipment.get_Parameter(
                        BuiltInParameter.RBS_FAMILY_CONTENT_DISTRIBUTION_SYSTEM);

            if (equipmentSysType_P != null && equipmentSysType_P.HasValue)
            {
                DistributionSysType dst
                    = i.GetElement(
                        equipmentSysType_P.AsElementId())
                            as DistributionSysType;

                if (dst != null) equipmentSysType = dst;
            }

            // autoSetting is the key prefix for stored settings; when it is empty, nothing is read
            // at 501 and nothing is written at 1445 or 1584.
            string autoSetting = global::A.a.B(true);

            // These defaults are used by the system-type dialog at 1533 only when no stored values
            // under the aMh() key replace them.
            double upload_vol = 127;
            double avail_volt = 220;

            int phase = 1;
            int wires = 1;

            int deltaPhases = 1;
            int deltaWires = 1;

            string volDefault = asa.auj.F();
            string panelRefNo = asa.auj.ab();
            int upstreamCircuitId = 0;

            if (autoSetting.Length > 0)
            {
                // Stored order is phases, wires, default load name, panel reference text and the
                // upstream-circuit option; missing items at the end keep the defaults set above.
                List<string> rList = global::A.a.g(autoSetting
                    + asa.auj.alQ());

                if (rList != null)
                {
                    if (rList.Count > 0)
                    {
                        deltaPhases = global::A.a.j(rList[0]);
                    }
                    if (rList.Count > 1)
                    {
                        deltaWires = global::A.a.j(rList[1]);
                    }
                    if (rList.Count > 2)
                    {
                        volDefault = rList[2];
                    }
                    if (rList.Count > 3)
                    {
                        panelRefNo = rList[3];
                    }
                    if (rList.Count > 4)
                    {
                        upstreamCircuitId = global::A.a.j(rList[4]);
                    }
                }
            }

            // The dialog's first choice list: with a distribution system, its name comes first and
            // the alq() entry second; without one, only the alR() entry is listed. A result[0]
            // equal to the last index, 1 or 0 respectively, selects changing the system type at
            // 1380.
            List<string> autoSetList = new List<string>();
            
            if (equipmentSysType != null)
            {
                autoSetList.Add(equipmentSysType.Name);
                autoSetList.Add(asa.auj.alq());
            }
            else
            {
                autoSetList.Add(asa.auj.alR());
            }

            // isNS is true only when the panel's circuit naming scheme element is named OS(); when
            // MEPModel is not ElectricalEquipment, ee is null, the access throws, and the empty
            // catch leaves isNS false.
            bool isNS
                    = false;

            if ((equipment as FamilyInstance) != null)
            {
                ElectricalEquipment ee
                        = (equipment as FamilyInstance).MEPModel
                                as ElectricalEquipment;
                try
                {
                    Element ns
                        = i.GetElement(ee.CircuitNamingSchemeId);

                    if (ns != null && ns.Name != null)
                        isNS = ns.Name.Equals(asa.auj.OS());
                }
                catch { }
            }

            List<string> results = null;

            // Only with that naming scheme does the dialog receive the stored panel reference, and
            // a reference returned at index 7 replaces it.
            if (isNS)
            {
                results = global::A.a.A(
                    autoSetList,
                    deltaPhases, deltaWires,
                    volDefault, upstreamCircuitId, panelRefNo);

                if (results != null && results.Count > 7)
                {
                    panelRefNo = results[7].Trim();
                }
            }
            else
            {
                results = global::A.a.A(
                    autoSetList,
                    deltaPhases, deltaWires,
                    volDefault, upstreamCircuitId, (string)null);
            }

            // Fewer than seven items means the dialog gave no usable answer; indexes 0 to 6 are
            // read without further checks after this.
            if (results == null || results.Count < 7) return;

            // autoCreate comes from item 8 when present; it makes one circuit per load at 2314
            // unless an existing circuit was chosen, see 1387.
            bool autoCreate = (results.Count > (8)
                                        && results[8] == asa.auj.ab());

            Autodesk.Revit.DB.Electrical.ElectricalSystem
                            autoCircuit = null;
            List<Autodesk.Revit.DB.Electrical.ElectricalSystem>
                            upstreamCircuits = null;

            // The comparisons on results[4] and results[5] pick one of several branches: working
            // with existing circuits, the naming scheme, bfn, upstream feeding, or falling through
            // to plain circuit creation.
            if (results[4] == asa.auj.ab() ||
                    results[5] == asa.auj.Bq())
            {
                // The panel's assigned systems are listed here; this cast assumes the panel is a
                // FamilyInstance.
                ISet<Autodesk.Revit.DB.Electrical.ElectricalSystem>
                            existedCircuits = ((equipment as FamilyInstance)
                                        .MEPModel.GetAssignedElectricalSystems());

                List<string> auto_c2 = new List<string>();
                Dictionary<string,
                            Autodesk.Revit.DB.Electrical.ElectricalSystem>
                            auto_c2SYS
                        = new Dictionary<string,
                            Autodesk.Revit.DB.Electrical.ElectricalSystem>();

                if (existedCircuits != null)
                {
                    foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem fi in
                                    existedCircuits)
                    {
                        // Only power circuits whose base equipment is this panel are offered; each
                        // label is the circuit name, the aF() separator and the load name, and a
                        // repeated label gets E() appended until it is unique.
                        if (fi.SystemType ==
                            ElectricalSystemType.PowerCircuit
                            && fi.BaseEquipment != null
                            && fi.BaseEquipment.Id.Equals(equipment.Id))
                        {
                            string name = fi.Name + asa.auj.aF()
                                                    + fi.LoadName;

                            while (auto_c2SYS.ContainsKey(name))
                                name = name + asa.auj.E();

                            auto_c2.Add(name);
                            auto_c2SYS.Add(name, fi);
                        }
                    }
                }

                if (auto_c2.Count == 0)
                {
                    TaskDialog.Show(asa.auj.Bw(),
                    asa.auj.alr());
                }
                else
                {
                    // The list returned by a.A replaces the labels; the lookups below still go
                    // through auto_c2SYS by label.
                    auto_c2 = global::A.a.A(auto_c2,
                            asa.auj.aF(), (string)null, (string)null);

                    int AAindex = -1;

                    // When a circuit was preselected, its position in the label list becomes the
                    // starting choice, otherwise -1.
                    if (es != null && es.IsValidObject)
                    {
                        foreach (string s in auto_c2)
                        {
                            if (!auto_c2SYS.ContainsKey(s)) continue;
                            if (auto_c2SYS[s].Id.Equals(es.Id))
                            {
                                AAindex = auto_c2.IndexOf(s);
                                break;
                            }
                        }
                    }

                    // The prompt text depends on whether results[5] matched Bq().
                    string instr = asa.auj.alS();
                    if (results[5] == asa.auj.Bq())
                        instr = asa.auj.als();

                    // The fourth argument is true exactly in the branch that removes circuits
                    // below, so that branch hands it true and the pick branch hands it false.
                    auto_c2 = global::A.a.A(
                                instr, asa.auj.F(),
                                auto_c2, results[4] == asa.auj.ab(),
                                false, false, AAindex);

                    if (auto_c2 == null) return;

                    // The transaction is opened only in removal mode; in pick mode nothing in the
                    // model changes here.
                    Transaction t = null;

                    if (results[4] == asa.auj.ab())
                    {
                        t = new Transaction(i);
                        t.Start(asa.auj.alT());
        
                        FailureHandlingOptions foo
                            = t.GetFailureHandlingOptions();

                        foo.SetFailuresPreprocessor(
                            new global::A.a.asj());

                        t.SetFailureHandlingOptions(foo);
                    }

                    // In removal mode each chosen circuit is detached from its panel and then
                    // emptied, and a failure on one circuit is swallowed so the rest still run. In
                    // pick mode the last chosen label becomes autoCircuit, which is passed to a.A
                    // at 2430 and turns autoCreate off at 1387.
                    foreach (string s in auto_c2)
                    {
                        if (results[4] == asa.auj.ab())
                        {
                            try
                            {
                                auto_c2SYS[s].DisconnectPanel();
                                auto_c2SYS[s].RemoveFromCircuit(
                                    auto_c2SYS[s].Elements);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            autoCircuit = auto_c2SYS[s];
                        }
                    }

                    if (results[4] == asa.auj.ab())
                    {
                        t.Commit();
                    }
                }

                // Removal ends the command; a picked circuit falls through to the stages after
                // 1380.
                if (results[4] == asa.auj.ab()) return;
            }
            else if (results[5] == asa.auj.ab() ||
                        results[5] == asa.auj.BQ())
            {
                // CCIssue collects messages about naming schemes that cannot be found; they are
                // shown together at 742 and do not stop the branch.
                List<string> CCIssue = new List<string>();

                Element found_PCNS = (new FilteredElementCollector(i))
                                .OfClass(typeof(CircuitNamingScheme))
                                .FirstOrDefault(e => e.Name
                                                    .Equals(asa.auj.alt()));

                if (found_PCNS == null || found_PCNS.Name == null ||
                    !found_PCNS.Name.Equals(asa.auj.alt()))
                {
                    CCIssue.Add(asa.auj.alU());
                }

                // The OS() scheme is looked for only when VersionNumber differs from OQ().
                if (V.App.VersionNumber != asa.auj.OQ())
                {
                    found_PCNS = (new FilteredElementCollector(i))
                                .OfClass(typeof(CircuitNamingScheme))
                                .FirstOrDefault(e => e.Name
                                                    .Equals(asa.auj.OS()));

                    if (found_PCNS == null
                        || found_PCNS.Name == null
                        || !found_PCNS.Name.Equals(asa.auj.OS()))
                    {
                        CCIssue.Add(asa.auj.Os());
                    }
                }

                if (CCIssue.Count > 0)
                    global::A.a.A(CCIssue, false, false, null, false, false);
                
                // The scheme applied to the panel is alt() by default and OS() when results[5]
                // matched BQ().
                string schemeName = asa.auj.alt();
                if (results[5] == asa.auj.BQ())
                    schemeName = asa.auj.OS();

                // Both the lookup and the check below use an exact name match, so a scheme that
                // differs only in case is not found.
                found_PCNS = (new FilteredElementCollector(i))
                    .OfClass(typeof(CircuitNamingScheme))
                    .FirstOrDefault(e => e.Name.Equals(schemeName));

                if (found_PCNS != null && found_PCNS.Name != null &&
                    found_PCNS.Name.Equals(schemeName))
                {
                    FamilyInstance fi = equipment as FamilyInstance;

                    if (fi != null)
                    {
                        ElectricalEquipment ee
                                = fi.MEPModel as ElectricalEquipment;

                        if (ee != null)
                        {
                            // auto_check_nameP keeps circuits whose oB() text parameter is
                            // writable and blank, with the circuit name as the value to fill in;
                            // auto_check_nameP2C keeps every circuit whose oB() parameter is
                            // writable and is the set later reworked by prefix.
                            Dictionary<
                                    Autodesk.Revit.DB.Electrical.ElectricalSystem,
                                    string>
                                    auto_check_nameP
                                            = new Dictionary<
                                    Autodesk.Revit.DB.Electrical.ElectricalSystem,
                                    string>();

                            Dictionary<
                                    Autodesk.Revit.DB.Electrical.ElectricalSystem,
                                    string>
                                    auto_check_nameP2C
                                            = new Dictionary<
                                    Autodesk.Revit.DB.Electrical.ElectricalSystem,
                                    string>();

                            foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem
                                    es2c in fi.MEPModel.GetAssignedElectricalSystems())
                            {
                                // Circuits for which a.bdn returns false are left out of both
                                // maps.
                                if (!global::A.a.bdn(es2c))
                                    continue;

                                Parameter P
                                    = es2c.LookupParameter(asa.auj.oB());

                                try
                                {

                                    if (P != null && !P.IsReadOnly
                                            && P.StorageType == StorageType.String
                                                && es2c.Name != null)
                                    {
                                        if (!P.HasValue
                                            || P.AsString().Trim().Length == 0)
                                        {
                                            // The name stored here is read before the scheme
                                            // changes at 826, so the fill at 870 writes the name
                                            // the circuit had under the old scheme.
                                            auto_check_nameP.Add(es2c, es2c.Name);
                                        }
                                    }

                                    if (P != null && !P.IsReadOnly
                                            && P.StorageType == StorageType.String)
                                    {
                                        auto_check_nameP2C.Add(es2c, es2c.Name);
                                    }
                                }
                                catch { }
                            }

                            {
                                // The scheme is set in its own transaction; when the assignment
                                // throws, a message is shown and the transaction is still
                                // committed.
                                Transaction t = new Transaction(i);
                                t.Start(asa.auj.iP());

                                FailureHandlingOptions foo
                                    = t.GetFailureHandlingOptions();

                                foo.SetFailuresPreprocessor(
                                    new global::A.a.asj());

                                t.SetFailureHandlingOptions(foo);

                                try
                                {
                                    ee.CircuitNamingSchemeId
                                        = found_PCNS.Id;
                                }
                                catch
                                {
                                    TaskDialog.Show(asa.auj.Bw(),
                                        asa.auj.ob());
                                }

                                t.Commit();

                                // Only in BQ() mode are the blank oB() parameters filled, in a
                                // second transaction, with the names captured before the scheme
                                // change.
                                if (results[5] == asa.auj.BQ()
                                    && auto_check_nameP.Count > 0)
                                {
                                    t = new Transaction(i);
                                    t.Start(asa.auj.iP());

                                    foo
                                        = t.GetFailureHandlingOptions();

                                    foo.SetFailuresPreprocessor(
                                        new global::A.a.asj());

                                    t.SetFailureHandlingOptions(foo);

                                    for (int j2 = 0; j2 < auto_check_nameP.Count; j2++)
                                    {
                                        try
                                        {
                                            Autodesk.Revit.DB.Electrical.ElectricalSystem es2c
                                                    = auto_check_nameP.ElementAt(j2).Key;

                                            Parameter P
                                                = es2c.LookupParameter(asa.auj.oB());

                                            string value = auto_check_nameP.ElementAt(j2).Value;

                                            if (P != null && !P.IsReadOnly
                                                    && P.StorageType == StorageType.String
                                                        && es2c.Name != null)
                                            {
                                                if (!P.HasValue
                                                    || P.AsString().Trim().Length == 0)
                                                {
                                                    P.Set(value);
                                                }
                                            }
                                        }
                                        catch { }
                                    }

                                    t.Commit();
                                }

                                // Also only in BQ() mode, and only when some circuit has a
                                // writable oB() parameter, does the renumbering dialog run.
                                if (results[5] == asa.auj.BQ()
                                    && auto_check_nameP2C.Count > 0)
                                {
                                    // AAA comes from a seven-text dialog; values 2, 3 and 4 start
                                    // renumbering of the oB() values, and any other value goes
                                    // straight to the prefix step at 1142.
                                    int AAA
                                            = global::A.a.A(
                                                asa.auj.alu(),
                                                asa.auj.F(),
                                                asa.auj.F(),
                                                asa.auj.alV(),
                                                asa.auj.alv(),
                                                asa.auj.alW(),
                                                asa.auj.alw());

                                    if (AAA > 1 && AAA < 5)
                                    {
                                        // esa2 is the circuit list returned by a.A for the panel;
                                        // its oB() values are the ones renumbered below.
                                        List<Autodesk.Revit.DB.Electrical.ElectricalSystem>
                                                        esa2 = global::A.a.A(
                                                                equipment, true);

                                        Dictionary<string, Parameter> namePa
                                            = new Dictionary<string, Parameter>();

                                        Dictionary<string, ElementId> idsCl
                                            = new Dictionary<string, ElementId>();

                                        List<string> nameList
                                            = new List<string>();

                                        List<string> nameList2
                                            = new List<string>();

                                        int seno_mini = int.MaxValue;

                                        // nameList[k] holds a unique key for the parameter in
                                        // namePa and nameList2[k] its raw value at the same
                                        // position; the two lists must stay aligned because the
                                        // write at 1124 pairs them by index.
                                        for (int j2 = 0; j2 < esa2.Count; j2++)
                                        {
                                            Parameter P
                                                = esa2.ElementAt(j2).LookupParameter(asa.auj.oB());

                                            if (P != null && !P.IsReadOnly
                                                    && P.StorageType == StorageType.String
                                                    && P.HasValue)
                                            {
                                                // Repeated values get E() appended until unique, so
                                                // two circuits with the same value still map to two
                                                // parameters.
                                                string nameV = P.AsString();

                                                while (namePa.ContainsKey(nameV))
                                                    nameV = nameV + asa.auj.E();

                                                namePa.Add(nameV, P);
                                                idsCl.Add(nameV, esa2.ElementAt(j2).Id);
                                                nameList.Add(nameV);
                                                nameList2.Add(P.AsString());

                                                nameV = nameV.Trim();

                                                // ind walks back from the end over the trailing run
                                                // of characters that a.A(char) accepts; when no such
                                                // character trails, ind stays at the length and
                                                // nothing is parsed at 957.
                                                int ind = nameV.Length;

                                                while (ind > 0 && global::A.a.A(nameV[ind - 1]))
                                                    ind -= 1;

                                                if (ind > 1 && nameV[ind - 1] == ',')
                                                {
                                                    nameV = nameV.Substring(0, nameV.Length - ind);
                                                    ind = nameV.Length;

                                                    while (ind > 0 && global::A.a.A(nameV[ind - 1]))
                                                        ind -= 1;

                                                    if (ind > 1 && nameV[ind - 1] == ',')
                                                    {
                                                        nameV = nameV.Substring(0, nameV.Length - ind);
                                                        ind = nameV.Length;

                                                        while (ind > 0 && global::A.a.A(nameV[ind - 1]))
                                                            ind -= 1;
                                                    }
                                                }

                                                // The trailing run, when present, is parsed with a.j
                                                // and kept as the smallest value seen in seno_mini.
                                                if (ind >= 0 && ind < nameV.Length)
                                                    seno_mini = Math.Min(seno_mini,
                                                                    global::A.a.j(nameV.Substring(ind)));
                                            }
                                        }

                                        // AAA 3 and 4 renumber in sequence, 4 first letting the
                                        // user choose which circuits take part; AAA 2 edits values
                                        // one at a time.
                                        if (AAA >= 3)
                                        {
                                            if (AAA == 4)
                                            {
                                                // Each returned string is parsed as a position in
                                                // nameList2; every other position is dropped from
                                                // both lists and its circuit from
                                                // auto_check_nameP2C, so the prefix step at 1147
                                                // skips it too.
                                                List<string> keepList
                                                    = global::A.a.A(
                                                        asa.auj.alX(), asa.auj.F(),
                                                        nameList2, true, true, true);

                                                if (keepList == null || keepList.Count == 0) return;

                                                List<int> keepIndexes = new List<int>();

                                                foreach (string keep in keepList)
                                                    keepIndexes.Add(global::A.a.j(keep));

                                                // The loop runs from the end so RemoveAt does not
                                                // shift positions still waiting to be checked.
                                                for (int j2 = nameList2.Count - 1; j2 >= 0; j2--)
                                                {
                                                    if (keepIndexes.Contains(j2)) continue;

                                                    if (idsCl.ContainsKey(nameList[j2]))
                                                    {
                                                        for (int k2 = 0; k2 < auto_check_nameP2C.Count; k2++)
                                                        {
                                                            Autodesk.Revit.DB.Electrical.ElectricalSystem candidate
                                                                = auto_check_nameP2C.ElementAt(k2).Key;

                                                            if (candidate.Id.Equals(idsCl[nameList[j2]]))
                                                            {
                                                                auto_check_nameP2C.Remove(candidate);
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    nameList2.RemoveAt(j2);
                                                    nameList.RemoveAt(j2);
                                                }
                                            }

                                            // The sequence dialog starts with start 1, step 1 and
                                            // the d() value as the width field.
                                            seno_mini = 1;
                                            int seDist = 1;

                                            List<string> rList
                                                        = new List<string>()
                                                        { seno_mini.ToString(),
                                                          seDist.ToString(),
                                                          asa.auj.d() };

                                            // The loop repeats until the preview is confirmed; a
                                            // cancelled dialog empties nameList2 so nothing is
                                            // written at 1124.
                                            while (true)
                                            {
                                                rList = global::A.a.A(
                                                    asa.auj.alx(),
                                                    new List<string>()
                                                    { asa.auj.alY(),
                                                      asa.auj.aly(),
                                                      asa.auj.alZ() },
                                                    rList,
                                                    new List<int>() {5, 5, 5},
                                                    new List<string>()
                                                    { asa.auj.Dz(),
                                                      asa.auj.Dy(),
                                                      asa.auj.dA() });

                                                // A result without exactly three fields counts as
                                                // cancel.
                                                if (rList == null || rList.Count != 3)
                                                {
                                                    nameList2.Clear();
                                                    break;
                                                }

                                                seno_mini = global::A.a.j(rList[0]);
                                                seDist = global::A.a.j(rList[1]);

                                                int loopC = global::A.a.j(rList[2]);

                                                string tmpStr = asa.auj.F();
                                                
                                                // Values are handed out in list order: start 1 with
                                                // step 2 over three entries gives 1, 3 and 5 before
                                                // padding.
                                                for (int j2 = 0; j2 < nameList2.Count; j2++)
                                                {
                                                    tmpStr = seno_mini.ToString();
                                                    
                                                    // While shorter than loopC, a leading rJ() text is
                                                    // replaced by alz() followed by the rest, and
                                                    // otherwise d() is put in front.
                                                    while(tmpStr.Length < loopC)
                                                    {
                                                        if(tmpStr.StartsWith(asa.auj.rJ()))
                                                        {
                                                            tmpStr= asa.auj.alz() + tmpStr.Substring(1);
                                                        }
                                                        else
                                                        {
                                                           tmpStr= asa.auj.d() + tmpStr;
                                                        }
                                                    }

                                                    nameList2[j2] = tmpStr;
                                                    seno_mini += seDist;
                                                }

                                                string llStr = asa.auj.F();

                                                // Lists of up to 32 values are shown in full; from
                                                // 33 on, the first 30 are shown, then the aMA()
                                                // marker and the last value, so 40 values show 31
                                                // lines.
                                                for (int j2 = 0; j2 < nameList2.Count; j2++)
                                                {
                                                    if (j2 < 30 || nameList2.Count < 33)
                                                    {
                                                        llStr = llStr + asa.auj.CF()
                                                                + nameList2[j2];
                                                    }
                                                    else
                                                    {
                                                        llStr = llStr + asa.auj.aMA()
                                                                + nameList2[nameList2.Count - 1];
                                                        break;
                                                    }
                                                }
                                                if (TaskDialog.Show(asa.auj.Bw(),
                                                        asa.auj.aMa()
                                                            + llStr
                                                            + asa.auj.aMB(),
                                                        TaskDialogCommonButtons.Yes
                                                                | TaskDialogCommonButtons.No)
                                                        == TaskDialogResult.Yes)
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // ind is passed back into a.A on each round; a
                                            // negative result ends editing.
                                            int ind = -1;

                                            while (true)
                                            {
                                                ind = global::A.a.A(
                                                    asa.auj.aMb(), nameList2,
                                                    ind, 30, true);

                                                if (ind < 0) break;

                                                string name
                                                    = global::A.a.A(
                                                        asa.auj.alx(),
                                                        asa.auj.aMC(),
                                                        nameList2[ind],
                                                        nameList2[ind],
                                                        20);

                                                // A null or blank edit leaves the value unchanged
                                                // and the loop continues.
                                                if (name == null) continue;
                                                if (name.Trim().Length == 0) continue;

                                                nameList2[ind] = name;
                                            }
                                        }

                                        // Each value in nameList2 is written to the parameter
                                        // found through its key in nameList; after a cancel both
                                        // lists may differ in length, but nameList2 is empty then
                                        // so nothing is written.
                                        t = new Transaction(i);
                                        t.Start(asa.auj.iP());

                                        foo
                                            = t.GetFailureHandlingOptions();

                                        foo.SetFailuresPreprocessor(
                                            new global::A.a.asj());

                                        t.SetFailureHandlingOptions(foo);

                                        for (int j2 = 0; j2 < nameList2.Count; j2++)
                                        {
                                            try
                                            {
                                                Parameter P = namePa[nameList[j2]];

                                                if(P == null || P.IsReadOnly
                                                        || P.StorageType != StorageType.String)
                                                    continue;

                                                P.Set(nameList2[j2]);
                                            }
                                            catch { }
                                        }
                                        
                                        t.Commit();
                                    }

                                    // ncString becomes the longest common prefix of the oB()
                                    // values still in auto_check_nameP2C; for example L1-01 and
                                    // L1-02 give L1-0, and a single value is its own prefix.
                                    string ncString = null;

                                    string pre = asa.auj.F();
                                    string suf = asa.auj.F();

                                    for (int j2 = 0; j2 < auto_check_nameP2C.Count; j2++)
                                    {
                                        Parameter P
                                            = auto_check_nameP2C.ElementAt(j2).Key
                                                    .LookupParameter(asa.auj.oB());

                                        if (P != null && !P.IsReadOnly
                                                && P.StorageType == StorageType.String
                                                    && P.HasValue)
                                        {
                                            string testString = P.AsString();
                                            if (ncString == null)
                                            {
                                                ncString = testString;
                                            }
                                            else
                                            {
                                                pre = asa.auj.F();
                                                // The prefix grows one character at a time while
                                                // both strings are long enough and agree at the next
                                                // position.
                                                while (testString.Length > pre.Length
                                                       && ncString.Length > pre.Length
                                                       && ncString[pre.Length]
                                                            == testString[pre.Length])
                                                {
                                                    pre = pre + ncString[pre.Length];
                                                }
                                                ncString = pre;
                                            }
                                        }
                                    }

                                    // The dialog starts with the prefix in both fields; result2[0]
                                    // is the text to cut from the front and result2[1] the text to
                                    // put in its place.
                                    List<string> result2 = new List<string> {

                                        ncString, ncString
                                    };

                                    result2 = global::A.a.A(
                                            asa.auj.aMc(),
                                            new List<string>() {
                                            asa.auj.aMD(), asa.auj.aMd()
                                                  },
                                            result2,
                                            new List<int>() { 10, 10 },
                                            (List<string>)null,
                                            (List<List<string>>)null,
                                            (List<int>)null,
                                            (List<int>)null,
                                            new List<bool>() { false, true });

                                    // Without two answers both fields get the F() value instead.
                                    if (result2 != null && result2.Count > 1)
                                    {
                                        ncString = result2[0];
                                        suf = result2[1];
                                    }
                                    else
                                    {
                                        ncString = asa.auj.F();
                                        suf = asa.auj.F();
                                    }

                                    t = new Transaction(i);
                                    t.Start(asa.auj.iP());

                                    foo
                                        = t.GetFailureHandlingOptions();

                                    foo.SetFailuresPreprocessor(
                                        new global::A.a.asj());

                                    t.SetFailureHandlingOptions(foo);

                                    // The write step runs only when the two answers have some
                                    // length between them.
                                    if (ncString.Length + suf.Length > 0)
                                    {
                                        for (int j2 = 0; j2 < auto_check_nameP2C.Count; j2++)
                                        {
                                            try
                                            {
                                                Parameter P
                                                    = auto_check_nameP2C.ElementAt(j2).Key
                                                            .LookupParameter(asa.auj.oB());

                                                if (P != null && !P.IsReadOnly
                                                        && P.StorageType == StorageType.String
                                                            && P.HasValue)
                                                {
                                                    string testString = P.AsString();
                                                    // The cut is by length only: prefix L1-0 and
                                                    // replacement P turn L1-02 into P2, and a value
                                                    // shorter than the prefix is written back unchanged.
                                                    if (testString.Length >= ncString.Length)
                                                    {
                                                        testString
                                                            = suf + testString.Substring(ncString.Length);
                                                    }

                                                    if (P != null && !P.IsReadOnly
                                                        && P.StorageType == StorageType.String)
                                                    {
                                                        P.Set(testString);
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                    }

                                    t.Commit();
                                }

                                // After the scheme stage, whatever ran inside it, the command ends
                                // here.
                                return;
                            }
                        }
                    }

                    // Reached when the panel is not a FamilyInstance or has no ElectricalEquipment
                    // model.
                    TaskDialog.Show(asa.auj.Bw(),
                        asa.auj.ob());
                }
                else
                {
                    // Reached when the chosen scheme name was not found.
                    TaskDialog.Show(asa.auj.Bw(),
                        asa.auj.oC());
                }

                return;
            }
            else
            {
                // The Br() answer hands over to bfn and ends the command.
                if (results[5] == asa.auj.Br())
                {
                    bfn();

                    return;
                }
                else if (results[5] == asa.auj.BS())
                {
                    // The upstream feed stage runs only when a.bdn(23) returns true.
                    if (!(global::A.a.bdn(23)))
                    {
                        TaskDialog.Show(asa.auj.Bw(), asa.auj.lu());
                        return;
                    }

                    Dictionary<ElementId,
                                List<Autodesk.Revit.DB.Electrical.ElectricalSystem>>

                                upstreamELSYSDict = new Dictionary<ElementId,
                                        List<Autodesk.Revit.DB.Electrical.ElectricalSystem>>();

                    // Walking backwards, entries without an id, the current panel, panels for
                    // which a.j returns no circuits, and panels already listed are dropped. The
                    // list is empty when the chooser path at 253 never ran, so a single candidate
                    // always leads to the message at 1317.
                    for (int j2 = panIdList.Count - 1; j2 >= 0; j2--)
                    {
                        if (!panIdListbyName.ContainsKey(panIdList[j2])
                                    || panIdListbyName[panIdList[j2]].Equals(equipment.Id))
                        {
                            panIdList.RemoveAt(j2);
                            continue;
                        }

                        // The circuit list a.j returns for each remaining panel is kept in
                        // upstreamELSYSDict and checked again at 1361.
                        List<Autodesk.Revit.DB.Electrical.ElectricalSystem>
                            list3ES = global::A.a.j(panIdListbyName[panIdList[j2]]);

                        if (list3ES != null && list3ES.Count > 0
                                    && (!upstreamELSYSDict.ContainsKey(panIdListbyName[panIdList[j2]])))
                        {
                            upstreamELSYSDict.Add(
                                            panIdListbyName[panIdList[j2]],
                                            list3ES);
                        }
                        else
                        {
                            panIdList.RemoveAt(j2);
                        }
                    }

                    if (upstreamELSYSDict.Count == 0)
                    {
                        TaskDialog.Show(asa.auj.ja(),
                                    asa.auj.aME());

                        return;
                    }

                    // The aMe() entry is put at index 0 and stands for choosing a panel directly
                    // instead of from the list.
                    panIdList.Insert(0, asa.auj.aMe());
                    lenMax = Math.Max(lenMax, global::A.a.e(panIdList[0]) + 12);

                    int sel30 = global::A.a.A(
                            asa.auj.alP(),
                            asa.auj.F(),
                            panIdList,
                            lenMax,
                            0);

                    ElementId sel31ID = null;

                    // Choosing index 0 uses the element returned by a.A for the equipment
                    // category; that element must be a panel already in upstreamELSYSDict.
                    if (sel30 == 0)
                    {
                        Element ep = global::A.a.A(
                            asa.auj.aMF(),
                            new List<BuiltInCategory> {
                                BuiltInCategory.OST_ElectricalEquipment});

                        if (ep == null || (!ep.IsValidObject)) return;
                        else if (!upstreamELSYSDict.ContainsKey(ep.Id))
                        {
                            TaskDialog.Show(asa.auj.ja(),
                                    asa.auj.aMf());
                            return;
                        }

                        sel31ID = ep.Id;
                    }
                    else if (sel30 > 0 && sel30 < panIdList.Count)
                    {
                        if (panIdListbyName.ContainsKey(panIdList[sel30]))
                        {
                            sel31ID = panIdListbyName[panIdList[sel30]];
                        }
                    }

                    // No id, or an id without circuits in the map, ends the command silently.
                    if (null == sel31ID) return;
                    else if (!upstreamELSYSDict.ContainsKey(sel31ID))
                        return;

                    Element refPC = i.GetElement(sel31ID);

                    if (refPC != null && refPC.IsValidObject)
                    {
                        // upstreamCircuits stays null when the element is invalid, and null or
                        // empty ends the command with a message.
                        upstreamCircuits = global::A.a.A(refPC);
                    }

                    if (upstreamCircuits == null || upstreamCircuits.Count == 0)
                    {
                        TaskDialog.Show(asa.auj.ja(),
                                    asa.auj.aMf());
                        return;
                    }
                }
            }

            // Choosing the last entry of autoSetList switches on the system-type change at 1471.
            bool changeSystemType = global::A.a.j(results[0]) == (autoSetList.Count - 1);

            // The dialog's answers replace the stored values read at 503.
            deltaPhases = global::A.a.j(results[1]);
            deltaWires = global::A.a.j(results[2]);
            volDefault = results[3];
            upstreamCircuitId = global::A.a.j(results[6]);

            // An existing circuit chosen at 698 takes precedence over one circuit per load.
            if (autoCircuit != null) autoCreate = false;

            // The map returned by a() is keyed by default load name; its list supplies values
            // written to each load from 2506 on.
            Dictionary<string, List<string>> syAre2mm2 = a();

            List<string> wire_param9 = null;

            if (volDefault.Trim().Length > 0 &&
                        syAre2mm2 != null &&
                        syAre2mm2.ContainsKey(volDefault))
            {
                wire_param9 = syAre2mm2[volDefault];
            }
            else
            {
                // Without a matching key, three F() values are used, which still passes the count
                // check at 2506.
                wire_param9
                    = new List<string>()
                    { asa.auj.F(),
                      asa.auj.F(),
                      asa.auj.F() };
            }

            // With the OS() scheme and no upstream stage, the command refuses a panel reference
            // that an existing circuit already holds in oB(); for example, a second run with the
            // same reference stops here.
            if (isNS && upstreamCircuits == null)
            {
                FamilyInstance fi = equipment as FamilyInstance;

                if (fi != null)
                {
                    ElectricalEquipment ee
                                = fi.MEPModel as ElectricalEquipment;

                    if (ee != null)
                    {
                        foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem
                                es2c in fi.MEPModel.GetAssignedElectricalSystems())
                        {
                            if(!global::A.a.bdn(es2c))
                                continue;

                            Parameter P = es2c.LookupParameter(asa.auj.oB());

                            try
                            {
                                if (P != null && P.StorageType == StorageType.String
                                    && P.HasValue && P.AsString().Equals(panelRefNo))
                                {
                                    TaskDialog.Show(asa.auj.Bw(),
                                        asa.auj.aMG() + panelRefNo
                                        + asa.auj.aMg());

                                    return;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }

            // Settings are stored before the trimming at 1459, so the stored load name keeps any
            // text that trimming removes.
            if (autoSetting.Length > 0)
            {
                global::A.a.b(autoSetting
                    + asa.auj.alQ(),
                    new List<string>()
                    {
                        deltaPhases.ToString(),
                        deltaWires.ToString(),
                        volDefault,
                        panelRefNo,
                        upstreamCircuitId.ToString()
                    });
            }

            // When volDefault contains aMH() and ends with vV(), characters are removed from the
            // end back to the last aMH(), then one more character is removed and the rest trimmed.
            if (volDefault.Contains(asa.auj.aMH())
                && volDefault.Trim().EndsWith(asa.auj.vV()))
            {
                while (!volDefault.EndsWith(asa.auj.aMH()))
                    volDefault
                        = volDefault.Substring(0, volDefault.Length - 1);

                volDefault
                    = volDefault.Substring(0, volDefault.Length - 1)
                                .Trim();
            }

            if (changeSystemType)
            {
                List<string> wire_param = null;

                // Stored phase, wires and both voltages seed the system-type dialog; without
                // stored values the defaults at 488 apply.
                if (autoSetting.Length > 0)
                {
                    wire_param
                        = global::A.a.g(autoSetting
                            + asa.auj.aMh());

                    if (wire_param != null)
                    {
                        if (wire_param.Count > 0)
                        {
                            phase = global::A.a.j(wire_param[0]);
                        }
                        if (wire_param.Count > 1)
                        {
                            wires = global::A.a.j(wire_param[1]);
                        }
                        if (wire_param.Count > 2)
                        {
                            avail_volt = global::A.a.J(wire_param[2]);
                        }
                        if (wire_param.Count > 3)
                        {
                            upload_vol = global::A.a.J(wire_param[3]);
                        }
                    }
                }

                ICollection<Element> selectionList;

                // Every voltage type with a positive value is listed once after formatting through
                // a.A.
                FilteredElementCollector collector1
                        = new FilteredElementCollector(i);

                selectionList
                    = collector1.OfClass(typeof(VoltageType))
                                .ToElements();

                List<string> voltList = new List<string>();

                foreach (Element e in selectionList)
                {
                    Autodesk.Revit.DB.Electrical.VoltageType electricalSystem
                            = e as Autodesk.Revit.DB.Electrical.VoltageType;

                    if ((electricalSystem == null)
                        || electricalSystem.ActualValue <= 0)
                        continue;

                    string volts
                        = global::A.a.A(electricalSystem.ActualValue,
                                            false, 1, 0);

                    if (!voltList.Contains(volts))
                        voltList.Add(volts);
                }

                // The sort is by string, so 1000 comes before 120; the aMI() entry is added after
                // sorting and so stays last.
                voltList.Sort();
                voltList.Add(asa.auj.aMI());

                results
                    = global::A.a.A(phase, wires,
                          avail_volt, upload_vol,
                          voltList);

                if (results == null || results.Count < 4) return;

                // Runs only after the dialog answered; this transaction commits even when the
                // check at 1575 then rejects the answer.
                Transaction
                    t = new Transaction(i);

                t.Start(asa.auj.iP());

                FailureHandlingOptions foo
                    = t.GetFailureHandlingOptions();

                foo.SetFailuresPreprocessor(
                    new global::A.a.asj());

                t.SetFailureHandlingOptions(foo);

                // The circuit returned by a.N, when valid, loses the panel, and a failure is
                // swallowed.
                Autodesk.Revit.DB.Electrical.ElectricalSystem
                                    e0 = global::A.a.N(equipment);

                if (e0 != null && e0.IsValidObject)
                {
                    ElementSet removeSet = new ElementSet();
                    removeSet.Insert(equipment);

                    try
                    {
                        e0.RemoveFromCircuit(removeSet);
                    }
                    catch { }
                }

                t.Commit();

                phase = global::A.a.j(results[0]);
                wires = global::A.a.j(results[1]);
                avail_volt = global::A.a.J(results[2]);
                upload_vol = global::A.a.J(results[3]);

                // Equal line and upload voltages with more than one phase are rejected with a
                // message; nothing below runs then.
                if (avail_volt == upload_vol && phase > 1)
                {
                    TaskDialog.Show(asa.auj.ak(),
                        asa.auj.aMi());
                }
                else
                {
                    // dSS starts at the upload voltage and becomes the line voltage for two or
                    // three phases before being passed to a.A at 1647.
                    double dSS = upload_vol;

                    if (autoSetting.Length > 0)
                    {
                        global::A.a.b(autoSetting
                                + asa.auj.aMh(),
                            results);
                    }

                    // voltParaName is built from both voltages plus phase and wire suffixes, and
                    // becomes the tail of distSys used as the new type name at 1781.
                    string voltParaName
                            = global::A.a.A(upload_vol, false, 1, 0) + asa.auj.iI()
                                + global::A.a.A(avail_volt, false, 1, 0)
                                + asa.auj.ii();

                    if (phase == 1) voltParaName += asa.auj.iJ();
                    if (phase == 2)
                    {
                        dSS = avail_volt;
                        voltParaName += asa.auj.ij();
                    }
                    if (phase == 3)
                    {
                        dSS = avail_volt;
                        voltParaName += asa.auj.iK();
                    }

                    if (wires == 1) voltParaName += asa.auj.ik();
                    else voltParaName += asa.auj.iL();

                    // distSys is read later by fixed positions: character 0 for the phase kind,
                    // character 2 against ip(), character 4 as the wire count, 6 to 8 and 10 to 12
                    // as voltages, and the name from 14 on.
                    string distSys = asa.auj.F();

                    if (phase == 3 && wires > 0)
                        distSys = asa.auj.il();
                    else if (phase == 3)
                        distSys = asa.auj.iM();
                    else distSys = asa.auj.im();

                    // The wire count is phase plus one with a neutral and phase without one: three
                    // phases with a neutral give 4, without give 3, and one phase with a neutral
                    // gives 2.
                    if (wires > 0)
                    {
                        distSys = distSys + global::A.a.A(
                                                phase + 1, false, 1, 0);
                    }
                    else
                    {
                        distSys = distSys + global::A.a.A(phase, false, 1, 0);
                    }

                    string LLsuf = asa.auj.F();

                    // A single phase uses iN() in the first voltage slot; otherwise the line
                    // voltage is written there.
                    if (phase == 1) LLsuf = asa.auj.iN();
                    else LLsuf = global::A.a.A(avail_volt, false, 1, 0);

                    // Each voltage slot is filled at the front with d() up to three characters, so
                    // 48 takes one d() in front and 120 takes none.
                    while (LLsuf.Length < 3)
                        LLsuf = asa.auj.d() + LLsuf;

                    distSys = distSys + asa.auj.E() + LLsuf;

                    LLsuf = global::A.a.A(upload_vol, false, 1, 0);
                    while (LLsuf.Length < 3)
                        LLsuf = asa.auj.d() + LLsuf;

                    distSys = distSys + asa.auj.E()
                                    + LLsuf + asa.auj.E()
                                    + voltParaName;

                    dSS = global::A.a.A(equipment.Id,
                        true, dSS, 0,
                        asa.auj.F(),
                        asa.auj.F(), -1);

                    Convert.ToInt32(
                        global::A.a.A(equipment.Id,
                            true, phase, 1,
                            asa.auj.F(),
                            asa.auj.F(), -1));

                    // Matching and assignment need the panel's distribution system parameter from
                    // 472; without it the system type is left as it was.
                    if (equipmentSysType_P != null)
                    {
                        FilteredElementCollector collector99
                            = new FilteredElementCollector(i);

                        selectionList
                            = collector99
                                .OfClass(typeof(DistributionSysType))
                                .ToElements();

                        if (selectionList.Count > 0)
                        {
                            // The type found before is forgotten, so from here equipmentSysType
                            // only holds a type that passed every test below.
                            equipmentSysType = null;

                            foreach (Element e in selectionList)
                            {
                                DistributionSysType
                                    dswp
                                        = e as DistributionSysType;

                                if (dswp == null) continue;

                                bool ok = true;

                                // A type must match the phase kind, the wye or delta layout for
                                // three phases, the wire count and both voltages; a voltage of 0
                                // in distSys requires the type to have no positive voltage for
                                // that slot.
                                if (distSys.Substring(0, 1) == asa.auj.@in()
                                    && dswp.ElectricalPhase
                                            != ElectricalPhase.Three)
                                    ok = false;

                                if (distSys.Substring(0, 1) == asa.auj.iO()
                                    && dswp.ElectricalPhase
                                            != ElectricalPhase.Single)
                                    ok = false;

                                if (distSys.Substring(0, 1) == asa.auj.@in()
                                    && wires > 0
                                    && dswp.ElectricalPhaseConfiguration
                                            != ElectricalPhaseConfiguration.Wye)
                                    ok = false;

                                if (distSys.Substring(0, 1) == asa.auj.@in()
                                    && wires <= 0
                                    && dswp.ElectricalPhaseConfiguration
                                            != ElectricalPhaseConfiguration.Delta)
                                    ok = false;

                                if (distSys.Substring(0, 1) == asa.auj.iO())
                                {
                                    if (dswp.ElectricalPhaseConfiguration
                                                == ElectricalPhaseConfiguration.Wye
                                        || dswp.ElectricalPhaseConfiguration
                                                == ElectricalPhaseConfiguration.Delta)
                                        ok = false;
                                }

                                // The wire digit from distSys must equal NumWires exactly.
                                if (global::A.a.j(distSys.Substring(4, 1))
                                        != dswp.NumWires) ok = false;

                                if (global::A.a.j(distSys.Substring(6, 3)) == 0
                                    && dswp.VoltageLineToLine != null
                                    && dswp.VoltageLineToLine.ActualValue > 0)
                                    ok = false;

                                if (global::A.a.j(distSys.Substring(6, 3)) > 0)
                                {
                                    if (dswp.VoltageLineToLine == null
                                        || (!global::A.a.A(dswp.VoltageLineToLine.ActualValue,
                                            global::A.a.j(distSys.Substring(6, 3)), 2)))
                                        ok = false;
                                }

                                if (global::A.a.j(distSys.Substring(10, 3)) == 0
                                    && dswp.VoltageLineToGround != null
                                    && dswp.VoltageLineToGround.ActualValue > 0)
                                    ok = false;

                                if (global::A.a.j(distSys.Substring(10, 3)) > 0)
                                {
                                    if (dswp.VoltageLineToGround == null
                                        || (!global::A.a.A(dswp.VoltageLineToGround.ActualValue,
                                            global::A.a.j(distSys.Substring(10, 3)), 2)))
                                        ok = false;
                                }

                                // Among matching types the first is kept, except that with a
                                // neutral a name containing io() wins, and without one a name
                                // lacking io() wins.
                                if (ok && equipmentSysType == null)
                                    equipmentSysType = dswp;
                                else if (ok && wires > 0
                                         && (!equipmentSysType.Name
                                                .Contains(asa.auj.io()))
                                         && dswp.Name.Contains(asa.auj.io()))
                                    equipmentSysType = dswp;
                                else if (ok && wires <= 0
                                         && equipmentSysType.Name
                                                .Contains(asa.auj.io())
                                         && (!dswp.Name
                                                .Contains(asa.auj.io())))
                                    equipmentSysType = dswp;
                            }

                            Transaction Trans = null;

                            // The first DistributionSysType serves as the template for duplicates.
                            DistributionSysType dstTemplate
                                    = selectionList.ElementAt(0) as DistributionSysType;

                            // At most two tries: the first uses the matched type when there is
                            // one, the second always duplicates, and the loop ends after the first
                            // commit that was not rolled back.
                            for (int j25 = 0; j25 < 2; j25++)
                            {
                                Trans = new Transaction(i);

                                Trans.Start(asa.auj.iP());

                                FailureHandlingOptions fox
                                    = Trans.GetFailureHandlingOptions();

                                fox.SetFailuresPreprocessor(
                                    new global::A.a.asj());

                                Trans.SetFailureHandlingOptions(fox);

                                // A new type is made when nothing matched or on the second try; it
                                // is named from distSys at position 14 and given phase, layout and
                                // wire count from distSys.
                                if (equipmentSysType == null || j25 == 1)
                                {
                                    DistributionSysType dst
                                            = dstTemplate;

                                    dst = dst.Duplicate(
                                                    distSys.Substring(14))
                                                as DistributionSysType;

                                    if (distSys.Substring(0, 1) == asa.auj.@in())
                                    {
                                        dst.ElectricalPhase
                                                = ElectricalPhase.Three;
                                    }
                                    else
                                    {
                                        dst.ElectricalPhase
                                                = ElectricalPhase.Single;
                                    }

                                    if (distSys.Substring(0, 1) != asa.auj.@in())
                                    {
                                        dst.ElectricalPhaseConfiguration
                                                    = ElectricalPhaseConfiguration.Undefined;
                                    }
                                    else if (distSys.Substring(2, 1) == asa.auj.ip())
                                    {
                                        dst.ElectricalPhaseConfiguration
                                                = ElectricalPhaseConfiguration.Wye;
                                    }
                                    else
                                    {
                                        dst.ElectricalPhaseConfiguration
                                                = ElectricalPhaseConfiguration.Delta;
                                    }

                                    dst.NumWires = global::A.a.j(distSys.Substring(4, 1));

                                    FilteredElementCollector collector2
                                         = new FilteredElementCollector(i);

                                    selectionList
                                        = collector2.OfClass(typeof(VoltageType))
                                                    .ToElements();

                                    // voltList lists the voltage numbers the new type needs that
                                    // no existing voltage type has yet.
                                    voltList = new List<string>();

                                    if (global::A.a.j(distSys.Substring(10, 3)) > 0)
                                    {
                                        voltList.Add(distSys.Substring(10, 3));
                                    }

                                    if (global::A.a.j(distSys.Substring(6, 3)) > 0)
                                    {
                                        voltList.Add(distSys.Substring(6, 3));
                                    }

                                    foreach (Element e in selectionList)
                                    {
                                        Autodesk.Revit.DB.Electrical.VoltageType vt
                                                = e as Autodesk.Revit.DB.Electrical.VoltageType;

                                        if (vt == null) continue;

                                        string volts
                                            = global::A.a.A(vt.ActualValue, false, 1, 0);

                                        if (voltList.Contains(volts))
                                        {
                                            voltList.Remove(volts);
                                        }
                                    }

                                    // Each missing voltage duplicates the first voltage type,
                                    // named with the af() suffix, with minimum and maximum at
                                    // 0.914 and 1.045 times the value, converted to int; 230 gives
                                    // 230, 210 and 240.
                                    if (voltList.Count > 0)
                                    {
                                        while (voltList.Count > 0)
                                        {
                                            Autodesk.Revit.DB.Electrical.VoltageType
                                                vt
                                                    = selectionList.ElementAt(0)
                                                         as Autodesk.Revit.DB.Electrical.VoltageType;

                                            try
                                            {
                                                vt
                                                    = vt.Duplicate(
                                                            voltList[0] + asa.auj.af())
                                                      as Autodesk.Revit.DB.Electrical.VoltageType;

                                                double dData = global::A.a.J(voltList[0]);

                                                double dMinus
                                                    = Convert.ToInt32(global::A.a.J(voltList[0]) * 0.914);

                                                double dAdd
                                                    = Convert.ToInt32(global::A.a.J(voltList[0]) * 1.045);

                                                vt.SetVoltageValue(
                                                    dData, dMinus, dAdd);
                                            }
                                            catch { }

                                            voltList.RemoveAt(0);
                                        }
                                    }

                                    FilteredElementCollector collector3
                                         = new FilteredElementCollector(i);

                                    selectionList
                                        = collector3.OfClass(typeof(VoltageType))
                                                    .ToElements();

                                    // The first voltage type that a.A accepts against the
                                    // line-to-ground number with 0.1 becomes the type's
                                    // line-to-ground voltage.
                                    Autodesk.Revit.DB.Electrical.VoltageType
                                            vtPX = null;

                                    foreach (Element e in selectionList)
                                    {
                                        Autodesk.Revit.DB.Electrical.VoltageType vt
                                                = e as Autodesk.Revit.DB.Electrical.VoltageType;

                                        if (vt != null
                                            && global::A.a.A(vt.ActualValue,
                                                global::A.a.J(distSys.Substring(10, 3)), 0.1))
                                        {
                                            vtPX = vt;
                                            break;
                                        }
                                    }

                                    // A zero line-to-ground slot gives no voltage type, and the
                                    // duplicate keeps whatever the template had for it.
                                    if (global::A.a.j(distSys.Substring(10, 3)) == 0) vtPX = null;

                                    if (vtPX != null)
                                    {
                                        dst.VoltageLineToGround = vtPX;
                                    }

                                    vtPX = null;

                                    foreach (Element e in selectionList)
                                    {
                                        Autodesk.Revit.DB.Electrical.VoltageType vt
                                                = e as Autodesk.Revit.DB.Electrical.VoltageType;

                                        if (vt != null
                                            && global::A.a.A(vt.ActualValue,
                                                global::A.a.J(distSys.Substring(6, 3)), 0.1))
                                        {
                                            vtPX = vt;
                                            break;
                                        }
                                    }

                                    if (global::A.a.j(distSys.Substring(6, 3)) == 0) vtPX = null;

                                    if (vtPX != null)
                                    {
                                        dst.VoltageLineToLine = vtPX;
                                    }
                                    else if (dst.VoltageLineToLine != null)
                                    {
                                        // When there is no line-to-line match, the duplicate is
                                        // left without a line-to-line voltage type.
                                        dst.VoltageLineToLine = null;
                                    }

                                    equipmentSysType = dst;
                                }

                                // The panel parameter is set to the type only when it is writable;
                                // an error during the set is swallowed.
                                if (equipmentSysType != null
                                    && equipmentSysType.IsValidObject
                                    && (!equipmentSysType_P.IsReadOnly))
                                {
                                    try
                                    {
                                        equipmentSysType_P.Set(
                                            equipmentSysType.Id);
                                    }
                                    catch
                                    {
                                    }
                                }

                                // A read-only parameter produces a message naming the parameter,
                                // and the transaction still commits.
                                if (equipmentSysType != null
                                    && equipmentSysType.IsValidObject
                                    && equipmentSysType_P.IsReadOnly)
                                {
                                    TaskDialog.Show(asa.auj.iz(),
                                        asa.auj.aMJ()
                                        + equipmentSysType_P.Definition.Name
                                        + asa.auj.aMj());
                                }

                                Trans.Commit();

                                // A rolled-back commit leads to the second try with a fresh
                                // duplicate.
                                if (!Trans.GetStatus().Equals(
                                        TransactionStatus.RolledBack))
                                    break;
                            }
                        }
                    }
                }
            }

            // Loads are picked interactively only when none were preselected and the upstream
            // stage did not run.
            if (selIdList.Count == 0 && upstreamCircuits == null)
            {
                List<BuiltInCategory>
                    selectionCatL = new List<BuiltInCategory>() {
                            BuiltInCategory.OST_ElectricalFixtures,
                            BuiltInCategory.OST_LightingFixtures,
                            BuiltInCategory.OST_ElectricalEquipment,
                            BuiltInCategory.OST_LightingDevices };

                // The No answer to the nk() question is passed to a.A as a flag when building the
                // pick filter.
                listIdSelFilter list
                                    = global::A.a.A(
                                            true, selectionCatL,
                                            TaskDialog.Show(asa.auj.Bw(),
                                                asa.auj.nk(),
                                                TaskDialogCommonButtons.Yes
                                                | TaskDialogCommonButtons.No)
                                            == TaskDialogResult.No,
                                            true);

                // The prompt depends on mode; when both flags are set the autoCircuit text,
                // assigned last, is used.
                string promptS
                    = asa.auj.aGu() + global::A.a.b(asa.auj.mw()) + asa.auj.mX();

                if (autoCreate)
                {
                    promptS
                        = asa.auj.aMK() + global::A.a.b(asa.auj.mw()) + asa.auj.mX();
                }

                if (autoCircuit != null)
                {
                    promptS
                        = asa.auj.aMk() + global::A.a.b(asa.auj.mw()) + asa.auj.mX();
                }

                // selection may be null, in which case no loads are added and 2090 ends the
                // command.
                IList<Reference> selection
                    = global::A.a.A(list, promptS, selectionCatL, true);

                if (selection != null)
                {
                    for (int l1 = 0; l1 < selection.Count; l1++)
                    {
                        Element e = i.GetElement(selection[l1]);

                        if (e == null || (!e.IsValidObject)) continue;

                        long val = e.Category.Id.Value;

                        // Picked equipment is added directly, without the a.b check that applies
                        // to other loads.
                        if (val == (int)BuiltInCategory.OST_ElectricalEquipment)
                        {
                            selIdList.Add(e.Id);
                            continue;
                        }

                        FamilyInstance fi = e as FamilyInstance;

                        if (fi == null) continue;

                        bool b = false;

                        ICollection<ElementId> subIdList
                            = fi.GetSubComponentIds();

                        foreach (ElementId eid in subIdList)
                        {
                            Element esub = i.GetElement(eid);

                            if (esub == null || (!esub.IsValidObject)) continue;

                            long valsub = esub.Category.Id.Value;

                            if (valsub == (int)BuiltInCategory.OST_ElectricalFixtures
                                || valsub == (int)BuiltInCategory.OST_LightingFixtures
                                || valsub == (int)BuiltInCategory.OST_LightingDevices)
                            {
                                // A nested fixture or light is added only when a.b returns true
                                // for it.
                                if (global::A.a.b(esub, false, false))
                                {
                                    b = true;

                                    if (!selIdList.Contains(eid)) selIdList.Add(eid);
                                }
                            }
                        }

                        // When no nested element was taken, the picked element itself is checked
                        // with a.b.
                        if ((!b) && (e.Category != null)
                            && (!selIdList.Contains(e.Id)))
                        {
                            if (val == (int)BuiltInCategory.OST_ElectricalFixtures
                                || val == (int)BuiltInCategory.OST_LightingFixtures
                                || val == (int)BuiltInCategory.OST_LightingDevices
                                || val == (int)BuiltInCategory.OST_ElectricalEquipment)
                            {
                                if (global::A.a.b(e, false, false))
                                    selIdList.Add(e.Id);
                            }
                        }
                    }
                }
            }

            // A panel picked as its own load triggers a message and every copy of its id is
            // removed.
            if (selIdList.Contains(equipment.Id))
            {
                TaskDialog.Show(asa.auj.Bw(),
                    asa.auj.aML());

                while (selIdList.Contains(equipment.Id))
                {
                    selIdList.Remove(equipment.Id);
                }
            }

            // Nothing to connect and no upstream circuits ends the command.
            if (selIdList.Count == 0 && upstreamCircuits == null)
            {
                TaskDialog.Show(asa.auj.Bw(),
                    asa.auj.aMl());
                return;
            }

            // The upstream stage reconnects the chosen circuits to this panel and then ends the
            // command, so the circuit creation below never runs in that case.
            if (upstreamCircuits != null)
            {
                ElementId rPA
                    = ElementId.InvalidElementId;
                ElementId rPB
                    = ElementId.InvalidElementId;

                // rPB is this panel's secondary distribution system and rPA that of the panel
                // currently feeding the first circuit; both stay invalid when unset.
                equipmentSysType_P
                    = equipment.get_Parameter(
                                    BuiltInParameter.RBS_FAMILY_CONTENT_SECONDARY_DISTRIBSYS);

                if (equipmentSysType_P != null
                    && equipmentSysType_P.HasValue)
                {
                    rPB = equipmentSysType_P.AsElementId();
                }

                equipmentSysType_P = null;

                try
                {
                    equipmentSysType_P
                                = upstreamCircuits[0].BaseEquipment
                                .get_Parameter(
                                BuiltInParameter.RBS_FAMILY_CONTENT_SECONDARY_DISTRIBSYS);
                }
                catch { }

                if (equipmentSysType_P != null
                    && equipmentSysType_P.HasValue)
                {
                    rPA = equipmentSysType_P.AsElementId();
                }

                // With no secondary system on this panel, the user must agree to go on; with a
                // system that differs from the feeding panel's, the user must agree as well.
                if (rPB.Equals(
                        ElementId.InvalidElementId)
                    && TaskDialog.Show(asa.auj.ak(),
                            asa.auj.aMM()
                            + global::A.a.A(equipment, false, false,
                                    asa.auj.F())
                            + asa.auj.aMm(),
                            TaskDialogCommonButtons.Yes
                            | TaskDialogCommonButtons.No)
                                == TaskDialogResult.No)
                {
                    return;
                }
                else if (!rPB.Equals(rPA) &&
                            TaskDialog.Show(asa.auj.ak(),
                            asa.auj.aMN(),
                            TaskDialogCommonButtons.Yes
                            | TaskDialogCommonButtons.No)
                                == TaskDialogResult.No)
                {
                    return;
                }

                // With more than one circuit, the user picks which to move, and only those remain
                // in upstreamCircuits.
                if (upstreamCircuits.Count > 1)
                {
                    List<string> eName = new List<string>();
                    Dictionary<string,
                        Autodesk.Revit.DB.Electrical.ElectricalSystem>
                        eSystem = new Dictionary<string,
                        Autodesk.Revit.DB.Electrical.ElectricalSystem>();

                    foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem
                                    es8i in upstreamCircuits)
                    {
                        if (es8i == null || (!es8i.IsValidObject)) continue;

                        // Repeated circuit names get E() appended until unique, so each label maps
                        // to one circuit.
                        string none = es8i.Name;
                        while (eSystem.ContainsKey(none))
                            none = none + asa.auj.E();

                        eName.Add(none);
                        eSystem.Add(none, es8i);
                    }

                    // vM is a copy, so padding its first label to 40 characters leaves eName
                    // unchanged for the index lookups at 2190.
                    List<string> vM = new List<string>(eName);

                    while (vM[0].Length < 40)
                        vM[0] = vM[0] + asa.auj.E();

                    vM = global::A.a.A(asa.auj.aMn(),
                            asa.auj.aMO(),
                            vM, true, true, true);

                    if (vM == null || vM.Count == 0) return;

                    upstreamCircuits.Clear();

                    // Each returned string is parsed as a position in eName; out-of-range
                    // positions are skipped.
                    foreach (string s in vM)
                    {
                        int ind2 = global::A.a.j(s);

                        if (ind2 < 0 || ind2 >= eName.Count) continue;
                        if (!eSystem.ContainsKey(eName[ind2])) continue;

                        upstreamCircuits.Add(eSystem[eName[ind2]]);
                    }
                }

                // equipmentInstance is what each circuit is attached to; a panel that is not a
                // FamilyInstance makes it null.
                FamilyInstance equipmentInstance = equipment as FamilyInstance;

                // iRule3 counts successful moves and iCount4 counts every entry, including null or
                // invalid ones and circuits already holding the panel, so those show as not moved
                // in the summary.
                int iRule3 = 0;
                int iCount4 = 0;

                Element tmpElement = null;

                List<string> failureMsgList = new List<string>();

                foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem
                                city7 in upstreamCircuits)
                {
                    iCount4++;

                    if (city7 == null || (!city7.IsValidObject)) continue;

                    // The base equipment is read from the first valid circuit before its panel is
                    // changed, so tmpElement is the panel that fed it until now.
                    if (tmpElement == null)
                    {
                        try
                        {
                            tmpElement = city7.BaseEquipment;
                        }
                        catch { }
                    }

                    try
                    {
                        // A circuit that already contains this panel would feed the panel from
                        // itself; it is skipped with a message.
                        if (city7.Elements.Contains(equipment))
                        {
                            TaskDialog.Show(asa.auj.ak(),
                                asa.auj.aMo());

                            continue;
                        }
                    }
                    catch { }

                    // Each circuit moves in its own transaction, so one failure does not undo the
                    // others.
                    Transaction t700
                        = new Transaction(i);

                    t700.Start(asa.auj.aMP());

                    try
                    {
                        city7.DisconnectPanel();
                        city7.SelectPanel(equipmentInstance);

                        iRule3++;
                    }
                    catch (Exception failMsg)
                    {
                        // Distinct failure messages are collected and shown once after the loop.
                        if (!failureMsgList.Contains(failMsg.Message))
                            failureMsgList.Add(failMsg.Message);
                    }

                    t700.Commit();
                }

                if (failureMsgList.Count > 0)
                    TaskDialog.Show(asa.auj.aMp(),
                        global::A.a.bdn(failureMsgList, asa.auj.zQ()));

                // When this panel's SI() parameter is blank, the value from the previous feeding
                // panel is copied over through a.A.
                if (tmpElement != null)
                {
                    Parameter cK001
                        = tmpElement.LookupParameter(
                                asa.auj.SI());

                    Parameter cE001
                        = equipment.LookupParameter(
                                asa.auj.SI());

                    if (cE001 == null || (!cE001.HasValue)
                        || cE001.AsString().Trim().Equals(asa.auj.F()))
                    {
                        if (cK001 != null && cK001.HasValue
                            && (!cK001.AsString().Trim()
                                .Equals(asa.auj.F())))
                        {
                            resBuf wK001 = new resBuf();
                            wK001.v_type = (int)StorageType.String;
                            wK001.v3_s
                                = cK001.AsString();

                            global::A.a.A(equipment.Id,
                                asa.auj.SI(),
                                wK001, true, false,
                                BuiltInCategory.OST_ElectricalEquipment,
                                asa.auj.F(),
                                new ForgeTypeId(string.Empty),
                                (Transaction)null);
                        }
                    }
                }

                // For example, three circuits with one already holding the panel give iRule3 2 and
                // iCount4 3, so the summary reports 2 and 1.
                if (iCount4 > iRule3)
                {
                    TaskDialog.Show(asa.auj.Bw(),
                             iRule3.ToString()
                                    + asa.auj.aMQ()
                                    + (iCount4 - iRule3).ToString()
                                    + asa.auj.aMq());
                    return;
                }

                TaskDialog.Show(asa.auj.Bw(),
                    iRule3.ToString()
                                    + asa.auj.aMR());

                return;
            }

            // With autoCreate and more than one load, each load gets its own circuit; otherwise
            // all loads go on one circuit.
            List<List<ElementId>> loopList
                = new List<List<ElementId>>();

            if (autoCreate && selIdList.Count > 1)
            {
                foreach (ElementId idx in selIdList)
                {
                    loopList.Add(new List<ElementId>() { idx });
                }
            }
            else
            {
                loopList.Add(selIdList);
            }

            // Without a valid distribution system type the command ends silently at this point.
            if (equipmentSysType == null
                || (!equipmentSysType.IsValidObject))
                return;

            for (int j62 = 0; j62 < loopList.Count; j62++)
            {
                selIdList = loopList[j62];

                // Phase and neutral come from the type: three-phase wye gives 3 and 1, delta gives
                // 3 and 0, a single-phase type with positive line voltage and at least two wires
                // gives 2, and anything else gives 1 and 1.
                if (equipmentSysType.ElectricalPhase
                        .Equals(ElectricalPhase.Three))
                {
                    phase = 3;
                    if (equipmentSysType.ElectricalPhaseConfiguration
                            .Equals(ElectricalPhaseConfiguration.Wye))
                        wires = 1;
                    else wires = 0;
                }
                else if (equipmentSysType.VoltageLineToLine != null
                        && equipmentSysType.VoltageLineToLine.ActualValue > 0
                        && equipmentSysType.NumWires >= 2)
                {
                    phase = 2;

                    // A two-pole type keeps a neutral only with more than two wires, so a
                    // single-phase three-wire type gives phase 2 and wires 1.
                    if (equipmentSysType.NumWires > 2) wires = 1;
                    else wires = 0;
                }
                else
                {
                    phase = 1;
                    wires = 1;
                }

                // Asking for more poles than the type offers stops the command; for example, 3
                // poles on a phase 2 type.
                if (deltaPhases > phase)
                {
                    TaskDialog.Show(asa.auj.Bw(),
                        asa.auj.aMr()
                            + phase.ToString()
                            + asa.auj.aMS()
                            + deltaPhases.ToString()
                            + asa.auj.aMs());
                    return;
                }

                // Asking for a neutral the type lacks stops the command as well.
                if (deltaWires > wires)
                {
                    TaskDialog.Show(asa.auj.Bw(),
                        asa.auj.aMT());
                    return;
                }

                // Single-pole circuits use line-to-ground voltage and multi-pole circuits use
                // line-to-line voltage. Without a VoltageLineToGround value, line-to-line is used.
                double voltage
                    = equipmentSysType.VoltageLineToGround != null
                        ? equipmentSysType.VoltageLineToGround.ActualValue
                        : equipmentSysType.VoltageLineToLine.ActualValue;

                // Multi-pole circuits always take the line-to-line voltage, replacing the choice
                // made above.
                if (deltaPhases > 1)
                    voltage
                    = equipmentSysType.VoltageLineToLine.ActualValue;

                // A single-pole circuit is given at least one wire.
                if (deltaPhases == 1)
                {
                    deltaWires = Math.Max(1, deltaWires);
                }

                // With the upstream-circuit option set to 1 and no chosen circuit, an existing
                // circuit of this panel can be reused for the loads.
                if (upstreamCircuitId == 1 && autoCircuit == null)
                {
                    List<Autodesk.Revit.DB.Electrical.ElectricalSystem>
                        es00 = new List<Autodesk.Revit.DB.Electrical.ElectricalSystem>(),
                        es01 = new List<Autodesk.Revit.DB.Electrical.ElectricalSystem>();

                    // es01 gets one entry per load with a circuit that a.bdn accepts, and es00 the
                    // subset whose base equipment is this panel; entries are per load, not per
                    // circuit.
                    foreach (ElementId ids in selIdList)
                    {
                        Autodesk.Revit.DB.Electrical.ElectricalSystem esp
                            = global::A.a.K(ids);

                        if(esp != null && global::A.a.bdn(esp))
                        {
                            es01.Add(esp);
                        }

                        if (esp != null && global::A.a.bdn(esp) &&
                            esp.BaseEquipment != null &&
                            esp.BaseEquipment.IsValidObject
                            && esp.BaseEquipment.Id.Equals(equipment.Id))
                            es00.Add(esp);
                    }

                    // Reuse happens when each list holds exactly one entry and that circuit has
                    // more than one element, for example one load already on a shared circuit of
                    // this panel with the other loads unassigned.
                    if(es01.Count == es00.Count
                        && es01.Count == 1 
                        && es00[0].Elements.Size > 1)
                       autoCircuit = es00[0];
                }

                Autodesk.Revit.DB.Electrical.ElectricalSystem
                    newCircuit = null;

                // A reused or chosen circuit keeps its load name, replacing the default.
                if (autoCircuit != null && autoCircuit.IsValidObject
                    && autoCircuit.LoadName != null)
                {
                    volDefault = autoCircuit.LoadName;
                }

                // The returned circuit, when valid, gets its parameters below; null or invalid
                // ends the command with a message at 2915.
                newCircuit = global::A.a.A(
                                i, equipment,
                                selIdList, voltage,
                                deltaPhases, deltaWires,
                                lv,
                                true, volDefault,
                                (List<string>)null, autoCircuit,
                                true);                

                if (newCircuit != null
                    && newCircuit.IsValidObject)
                {
                    // A non-blank load name is written to the parameter named by a.b(f()), in a
                    // transaction without the failures preprocessor.
                    if (volDefault.Trim().Length > 0)
                    {
                        equipmentSysType_P
                            = newCircuit.LookupParameter(
                                global::A.a.b(asa.auj.f()));

                        if (equipmentSysType_P != null 
                                    && (!equipmentSysType_P.IsReadOnly))
                        {
                            Transaction no = new Transaction(i);

                            no.Start(asa.auj.aMt());

                            try
                            {
                                equipmentSysType_P.Set(volDefault);
                            }
                            catch (Exception)
                            {
                            }

                            no.Commit();
                        }
                    }

                    // With the OS() scheme, a blank oB() parameter on the new circuit receives the
                    // panel reference.
                    if (isNS)
                    {
                        equipmentSysType_P
                                = newCircuit.LookupParameter(
                                        asa.auj.oB());

                        if (equipmentSysType_P != null
                            && !equipmentSysType_P.IsReadOnly
                            && equipmentSysType_P.StorageType == StorageType.String
                            && (
                            (!equipmentSysType_P.HasValue)
                                || equipmentSysType_P.AsString().Trim().Length == 0)
                            && newCircuit.Name != null)
                        {
                            Transaction no = new Transaction(i);

                            no.Start(asa.auj.aMt());

                            try
                            {
                                equipmentSysType_P.Set(panelRefNo);
                            }
                            catch (Exception)
                            {
                            }

                            no.Commit();
                        }
                    }

                    // circuitAvailsArea holds the answer to the connector question at 2743 and is
                    // asked once per command; throwNameWarn keeps the missing-scheme warning to
                    // one per command.
                    int circuitAvailsArea = -1;
                    bool throwNameWarn = false;

                    // Naming scheme elements are collected once here and reused for every load.
                    List<Element> pcnsList
                            = new FilteredElementCollector(i)
                                .OfCategory(BuiltInCategory.OST_ElectricalCircuitNaming)
                                .ToElements()
                                .ToList();

                    // Each load gets values from wire_param9 in its own transaction; calls to a.A
                    // that take an element id are bracketed by commit and restart, so trX is
                    // always open again at 2909.
                    if (wire_param9 != null && wire_param9.Count > 2)
                    {
                        foreach (ElementId ctid in selIdList)
                        {
                            Element ctE = i.GetElement(ctid);

                            if (ctE == null || (!ctE.IsValidObject))
                                continue;

                            Transaction trX
                                = new Transaction(i);

                            trX.Start(asa.auj.aMU());

                            FailureHandlingOptions foo
                                = trX.GetFailureHandlingOptions();

                            foo.SetFailuresPreprocessor(
                                new global::A.a.asj());

                            trX.SetFailureHandlingOptions(foo);

                            // The first value goes to the first writable apparent power parameter
                            // in volt-amperes, converted to internal units, then to the first
                            // writable electrical power parameter in watts.
                            double volts
                                    = global::A.a.J(wire_param9[0]);

                            if (volts > 0)
                            {
                                bool nickOK = false;

                                ParameterSetIterator 
                                        param1
                                            = ctE.Parameters.ForwardIterator();

                                if (param1 != null)
                                {
                                    while (param1.MoveNext())
                                    {
                                        equipmentSysType_P = param1.Current as Parameter;

                                        if (equipmentSysType_P != null
                                                    && (!equipmentSysType_P.IsReadOnly)
                                                    && equipmentSysType_P.Definition
                                                                .GetDataType().Equals(
                                                                    SpecTypeId.ApparentPower))
                                        {
                                            try
                                            {
                                                // Any error during the set stops the search for that
                                                // kind of parameter.
                                                equipmentSysType_P.Set(
                                                                UnitUtils.ConvertToInternalUnits(
                                                                        volts,
                                                                        UnitTypeId.VoltAmperes));

                                                nickOK = true;
                                                break;
                                            }
                                            catch
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (!nickOK)
                                {
                                    param1 = ctE.Parameters.ForwardIterator();

                                    if (param1 != null)
                                    {
                                        while (param1.MoveNext())
                                        {
                                            equipmentSysType_P = param1.Current as Parameter;

                                            if (equipmentSysType_P != null
                                                        && (!equipmentSysType_P.IsReadOnly)
                                                        && equipmentSysType_P.Definition
                                                                    .GetDataType().Equals(
                                                                        SpecTypeId.ElectricalPower))
                                            {
                                                try
                                                {
                                                    equipmentSysType_P.Set(
                                                        UnitUtils.ConvertToInternalUnits(
                                                            volts,
                                                            UnitTypeId.Watts));

                                                    nickOK = true;
                                                    break;
                                                }
                                                catch
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // When neither kind of parameter took the value, it is passed to
                                // a.A with slot 2, read back, and passed again with slot 3 when
                                // the read-back differs by more than 0.001.
                                if (!nickOK)
                                {
                                    trX.Commit();
                                    trX = null;

                                    global::A.a.A(ctid, true, volts,
                                                2,
                                                asa.auj.F(),
                                                asa.auj.F(), -1);

                                    nickOK = global::A.a.A(volts,
                                                global::A.a.A(ctid, false, 0, 2,
                                                        asa.auj.F(),
                                                        asa.auj.F(), -1), 0.001);

                                    if (!nickOK)
                                    {
                                        global::A.a.A(ctid, true, volts,
                                                    3,
                                                    asa.auj.F(),
                                                    asa.auj.F(), -1);
                                    }

                                    trX
                                        = new Transaction(i);

                                    trX.Start(asa.auj.aMU());

                                    foo
                                        = trX.GetFailureHandlingOptions();

                                    foo.SetFailuresPreprocessor(
                                        new global::A.a.asj());

                                    trX.SetFailureHandlingOptions(foo);
                                }
                            }

                            // The second value is used only when it lies above 0 and at most 1.
                            volts
                                = global::A.a.J(
                                        wire_param9[1]);

                            if (volts > 0 && volts <= 1)
                            {
                                equipmentSysType_P
                                    = ctE.LookupParameter(
                                                asa.auj.VQ());
                              
                                if (equipmentSysType_P != null
                                         && (!equipmentSysType_P.IsReadOnly)
                                            && equipmentSysType_P.StorageType
                                                    == StorageType.Double)
                                {
                                    try
                                    {
                                        equipmentSysType_P.Set(volts);
                                    }
                                    catch { }
                                }

                                // The value is also passed through slot 4 when a.A's read-back of
                                // that slot differs from it.
                                if (!global::A.a.A(volts,
                                            global::A.a.A(ctid, false, 0, 4,
                                                    asa.auj.F(),
                                                    asa.auj.F(), -1), 0.001))
                                {
                                    trX.Commit();
                                    trX = null;
                                    global::A.a.A(ctid, true, volts,
                                            4,
                                            asa.auj.F(),
                                            asa.auj.F(), -1);

                                    trX
                                        = new Transaction(i);

                                    trX.Start(asa.auj.aMU());

                                    foo
                                        = trX.GetFailureHandlingOptions();

                                    foo.SetFailuresPreprocessor(
                                        new global::A.a.asj());

                                    trX.SetFailureHandlingOptions(foo);
                                }
                            }

                            // The third value is compared, times 10 and through a.C, against a
                            // Wd() or WE() parameter on the load and then on the element a.B
                            // returns for it.
                            if (global::A.a.J(wire_param9[2]) > 0)
                            {
                                for (int i62 = 0; i62 < 2; i62++)
                                {
                                    Element ctE2 = ctE;

                                    if (i62 == 1)
                                        ctE2 = global::A.a.B(ctE, true);

                                    if (ctE2 == null || (!ctE2.IsValidObject))
                                        continue;

                                    equipmentSysType_P
                                         = ctE2.LookupParameter(
                                             asa.auj.Wd());

                                    if (equipmentSysType_P == null)
                                    {
                                        equipmentSysType_P
                                         = ctE2.LookupParameter(
                                             asa.auj.WE());
                                    }

                                    // Only a difference larger than a.C(10) counts; a value of 3
                                    // makes the target a.C(30).
                                    if (equipmentSysType_P != null
                                            && (!equipmentSysType_P.IsReadOnly)
                                            && equipmentSysType_P.StorageType == StorageType.Double
                                            && equipmentSysType_P.HasValue
                                            && Math.Abs(equipmentSysType_P.AsDouble()
                                                    - global::A.a.C(global::A.a.J(wire_param9[2]) * 10.0))
                                            > global::A.a.C(10.0))
                                    {
                                        List<Connector> listConnector
                                           = global::A.a.bdn(ctE2, false, true);

                                        if (listConnector != null)
                                        {
                                            foreach (Connector connector
                                                        in listConnector)
                                            {
                                                Connector connector2 =
                                                        global::A.a.A(connector, false, false, -1);

                                                // Only connectors whose Z axis lies less than 0.9
                                                // from vertical count, and only when the partner
                                                // from a.A is connected to them.
                                                if((connector.IsValidObject)
                                                   && (Math.Abs(
                                                        connector.CoordinateSystem.BasisZ.Z)
                                                                < 0.9)
                                                   && connector2 != null
                                                   && connector2.IsConnectedTo(
                                                            connector))
                                                {
                                                    // The question is asked on the first such connector;
                                                    // a negative answer becomes 0, so cancel changes
                                                    // neither connectors nor the parameter.
                                                    if (circuitAvailsArea < 0)
                                                    {
                                                        circuitAvailsArea
                                                            = global::A.a.A(asa.auj.aMu(),
                                                                asa.auj.aMV(),
                                                                asa.auj.aMv(),
                                                                asa.auj.aMW(),
                                                                asa.auj.aMw(),
                                                                asa.auj.aMX(),
                                                                asa.auj.aMx());

                                                        if (circuitAvailsArea < 0)
                                                            circuitAvailsArea = 0;
                                                    }

                                                    // Answer 1 disconnects the pair and answer 2 deletes
                                                    // the partner's owner element; other answers leave
                                                    // the connectors alone.
                                                    if (circuitAvailsArea == 1)
                                                    {
                                                        connector.DisconnectFrom(
                                                                    connector2);
                                                    }
                                                    else if (circuitAvailsArea == 2)
                                                    {
                                                        try
                                                        {
                                                            i.Delete(
                                                                connector2.Owner.Id);
                                                        }
                                                        catch { }
                                                    }
                                                }
                                            }
                                        }

                                        // The parameter is set for answers 1 to 3, and after a
                                        // successful set the second element is not visited.
                                        if (Math.Abs(circuitAvailsArea) > 0
                                                && circuitAvailsArea < 4)
                                        {
                                            try
                                            {
                                                equipmentSysType_P.Set(
                                                    global::A.a.C(
                                                    global::A.a.J(wire_param9[2]) * 10.0));

                                                break;
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }

                            // The fourth value goes to the first writable text parameter whose
                            // upper-cased name starts with WD(); on the second element only a
                            // blank parameter is filled.
                            if (wire_param9.Count > 3
                                    && wire_param9[3].Trim().Length > 0)
                            {
                                for (int i62 = 0; i62 < 2; i62++)
                                {
                                    Element ctE2 = ctE;

                                    if (i62 == 1)
                                        ctE2 = global::A.a.B(ctE, true);

                                    if (ctE2 == null || (!ctE2.IsValidObject))
                                        continue;

                                    ParameterSetIterator P
                                        = ctE2.Parameters.ForwardIterator();

                                    if (P != null)
                                    {
                                        while (P.MoveNext())
                                        {
                                            equipmentSysType_P = P.Current as Parameter;

                                            if (equipmentSysType_P != null
                                                    && (!equipmentSysType_P.IsReadOnly)
                                                    && equipmentSysType_P.StorageType == StorageType.String
                                                    && equipmentSysType_P.Definition.Name.ToUpper()
                                                            .StartsWith(asa.auj.WD()))
                                            {
                                                if (i62 != 0 && equipmentSysType_P.HasValue
                                                            && (!equipmentSysType_P.AsString()
                                                                    .Trim().Equals(asa.auj.F())))
                                                {
                                                    break;
                                                }

                                                try
                                                {
                                                    equipmentSysType_P.Set(
                                                        wire_param9[3]);
                                                    break;
                                                }
                                                catch { break; }
                                            }
                                        }
                                    }
                                }
                            }

                            // The fifth value names a naming scheme, matched exactly after
                            // trimming.
                            if (wire_param9.Count > 4
                                    && wire_param9[4].Trim().Length > 0)
                            {
                                Element circuitNamingScheme = null;

                                if (pcnsList != null)
                                {
                                    foreach (Element pcns
                                                in pcnsList)
                                    {
                                        if(!pcns.IsValidObject
                                            || pcns.Name == null
                                            || pcns.Name.Trim() == asa.auj.F())
                                        {
                                            continue;
                                        }

                                        if(pcns.Name.Equals(wire_param9[4].Trim()))
                                        {
                                            circuitNamingScheme = pcns;
                                            break;
                                        }
                                    }
                                }

                                // A missing scheme name is reported once per command, and that
                                // load keeps its current scheme.
                                if (circuitNamingScheme == null)
                                {
                                    if (!throwNameWarn)
                                    {
                                        TaskDialog.Show(asa.auj.ja(),
                                            asa.auj.aMY()
                                                + wire_param9[4].Trim());
                                    }

                                    throwNameWarn = true;
                                }
                                else
                                {
                                    // A found scheme name is passed to a.A with slot 5, between a
                                    // commit and a new transaction.
                                    trX.Commit();
                                    trX = null;

                                    resBuf rB2
                                        = new resBuf();

                                    rB2.v_type
                                            = (int)StorageType.String;

                                    rB2.v3_s
                                        = circuitNamingScheme.Name;

                                    global::A.a.A(ctid, true, rB2,
                                                5,
                                                asa.auj.F(),
                                                asa.auj.F(), -1);

                                    trX
                                        = new Transaction(i);

                                    trX.Start(asa.auj.aMU());

                                    foo
                                        = trX.GetFailureHandlingOptions();

                                    foo.SetFailuresPreprocessor(
                                        new global::A.a.asj());

                                    trX.SetFailureHandlingOptions(foo);
                                }
                            }

                            // Commits this load's changes before the next load starts.
                            trX.Commit();
                        }
                    }
                }
                else
                {
                    // A missing or invalid circuit ends the command with a message, and any later
                    // entries of loopList are not processed.
                    TaskDialog.Show(asa.auj.Bw(),
                        asa.auj.aMy());
                    return;
                }
            }
        }
    }
}
