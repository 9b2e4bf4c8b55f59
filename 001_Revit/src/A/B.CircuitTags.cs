/*
 * Runs an interactive command that appends, edits or removes circuit tag entries held in a string
 * parameter on picked elements, and keeps integer conductor-count parameters on those same
 * elements in step with the change. The user first chooses a mode, then the current selection is
 * split into circuited elements and tag carriers, and group members of the carriers are added.
 * Append mode takes one circuit and asks for a new tag body, while edit and remove modes collect
 * the existing tags, label them and let the user choose. For each chosen circuit number the code
 * builds signed count deltas keyed by parameter name, may write a missing load back, and then
 * rewrites each carrier's tag list and counts inside one transaction per carrier. Document,
 * selection and a cleared shared dictionary all come from the static PIC_V.V state.
 */
using Autodesk.Revit.DB;
using Revit.SDK.Samples.DALVAVAN.CS;
using System.Collections.Generic;
using Autodesk.Revit.UI.Selection;
using System.Linq;
using Autodesk.Revit.UI;
using System;
using System.IO;
using Autodesk.Revit.UI.Events;
using System.Net.Mail;
using Microsoft.Win32;
using ADB = Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Electrical;
using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
namespace A
{
    partial class B
    {
        /// <summary>
        /// Every cancel, empty pick or failed check returns before any transaction starts. Changes
        /// are made only inside the per-element transactions near the end, plus an optional load
        /// transaction for each circuit number.
        /// </summary>
        public static void b()
        {
            // Both the document and the selection come from the shared PIC_V.V.Doc, and later
            // calls use PIC_V.V.Doc.Document again, so every lookup and transaction here works on
            // the same document.
            Document doc = PIC_V.V.Doc.Document;
            Selection sel = PIC_V.V.Doc.Selection;
            // Indexed by a number parsed from the third item of Util.ParseBranchType further down,
            // so only indices 0 to Count-1 are used to choose the conductor suffix; its entries
            // are matched by upper-cased substring, not by position alone.
            List<string> unitNames = new List<string> { "1 Mil", "10 Mil", "100 Mil", "5 Mil", "25 Mil", "50 Mil", "Inches × 1/10000", "Inches × 1/16", "Inches × 1/1000", "Inches × 1/100", "Inches × 1/32", "Inches × 1/8", "Inches × 1/16", "Inches × 1/2", "Inches × 1/3", "Inches × 1/4" , "Inches × Decimal", "Inches × Fractional",
            "mm × 1/1000", "mm × 1/100", "mm × 1/2", "mm × 1/3", "mm × 1/4", "mm × 1/5" };
            // The three options map to 1 for append, 2 for edit and 3 for remove, the same order
            // the title selection below relies on.
            int tagMode = Util.TaskDialog(Strings.CircuitTagTitle(), Strings.CircuitTagTitle(), null, Strings.AppendOption(), Strings.EditOption(), Strings.RemoveOption(), null);
            // Any other return value, including dismissing the dialog, ends the command with
            // nothing changed.
            if (tagMode < 1 || tagMode > 3)
            {
                return;
            }
            // The licence is checked only after a mode has been chosen, so cancelling the first
            // dialog never shows the licence message.
            if (!Util.CheckLic(21))
            {
                TaskDialog.Show(Strings.LicenseTitle(), Strings.LicenseMessage());
                return;
            }
            // The shared dictionary is emptied, or created when it is null, so each run starts
            // with no entries in it.
            if (PIC_V.V.dElemXDATA_I != null)
            {
                PIC_V.V.dElemXDATA_I.Clear();
            }
            else
            {
                PIC_V.V.dElemXDATA_I = new Dictionary<long, ElementId>();
            }
            // selCircuit_eids gathers elements that belong to an electrical system, and
            // selNonCircuit_eids gathers the elements whose tag parameter will be rewritten.
            List<ElementId> selCircuit_eids = new List<ElementId>();
            List<ElementId> selNonCircuit_eids = new List<ElementId>();
            // Becomes true when any recorded circuit element is on hot, not just the first one.
            // Once set, nothing in the selection pass clears it.
            bool firstCircuitHot = false;
            if (sel.GetElementIds().Count > 0)
            {
                foreach (var selId in sel.GetElementIds())
                {
                    // Util.IsNotCircuitElem decides the split: elements it accepts become tag
                    // carriers, and the rest are treated as circuit sources.
                    if (Util.IsNotCircuitElem(selId, true, false))
                    {
                        selNonCircuit_eids.Add(selId);
                    }
                    else
                    {
                        // The selected element is placed at index 0, ahead of the elements
                        // Util.CircuitedElems returns, so it is tested before them. A null result
                        // is replaced with an empty list, so only the element itself is tested.
                        Element selElem = doc.GetElement(selId);
                        List<Element> cktElems = Util.CircuitedElems(selElem, true, true);
                        if (cktElems == null)
                        {
                            cktElems = new List<Element>();
                        }
                        cktElems.Insert(0, selElem);
                        foreach (var cktElem in cktElems)
                        {
                            ElectricalSystem cktSystem = Util.ElectricalSystem(cktElem);
                            // Elements without an electrical system are dropped silently, so a
                            // selection of only such elements leaves selCircuit_eids empty and
                            // sends append mode to the circuit pick prompt.
                            if (cktSystem != null)
                            {
                                selCircuit_eids.Add(cktElem.Id);
                                if (Util.IsOnHot(cktElem))
                                {
                                    firstCircuitHot = true;
                                }
                            }
                        }
                    }
                }
            }
            // ATitle defaults to the append title, is swapped for edit or remove, and is placed in
            // every later prompt and dialog title.
            string ATitle = Strings.AppendTitle();
            if (tagMode == 2)
            {
                ATitle = Strings.EditTitle();
            }
            else if (tagMode == 3)
            {
                ATitle = Strings.RemoveTitle();
            }
            // The pick prompt appears only when the pre-selection held no tag carriers. A
            // selection of circuit elements alone still asks the user to pick the elements that
            // carry the tags.
            if (selNonCircuit_eids.Count == 0)
            {
                tub_SelFilter selFilter = new tub_SelFilter();
                IList<Reference> selRepRefs = null;
                TaskDialog.Show(Strings.SelectTitle(), Strings.SelectIntro() + ATitle + Strings.SelectIntroEnd());
                // PickObjects throws when the user cancels the pick. The empty catch leaves
                // selRepRefs null, and the next check treats that as a cancel.
                try
                {
                    selRepRefs = PIC_V.V.Doc.Selection.PickObjects(ObjectType.Element, selFilter, Strings.PickPrompt() + ATitle + Strings.PickPromptMiddle() + Util.Translate(Strings.FinishKey()) + Strings.PickPromptEnd());
                }
                catch { }
                if (selRepRefs == null || selRepRefs.Count == 0)
                {
                    return;
                }
                foreach (var exElemRef in selRepRefs)
                {
                    Element exElem = PIC_V.V.Doc.Document.GetElement(exElemRef);
                    selNonCircuit_eids.Add(exElem.Id);
                }
            }
            // Guards the case where carriers came neither from the selection nor from the pick.
            if (selNonCircuit_eids.Count == 0)
            {
                return;
            }
            // The count is taken before the loop, so only the original carriers are expanded.
            // Members added by Util.GetGroupSubGElems are not expanded again, and Contains keeps
            // duplicates out. For example, 2 picked carriers that yield 3 new members make 5
            // entries, but the loop still runs 2 times.
            int selNonCkIdCounter = selNonCircuit_eids.Count;
            for (int eid = 0; eid < selNonCkIdCounter; eid++)
            {
                foreach (var addCircuits in Util.GetGroupSubGElems(selNonCircuit_eids[eid], false, false, false))
                {
                    if (!selNonCircuit_eids.Contains(addCircuits))
                    {
                        selNonCircuit_eids.Add(addCircuits);
                    }
                }
            }
            // These variables are shared by the mode branches and the write loop. sel_el and
            // sel_ct are the circuit element and electrical system of the current circuit number,
            // and newCircuitNum is the new tag body, with null meaning a cancelled prompt.
            resBuf sel_rb = null;
            Element sel_el = null;
            Parameter sel_p = null;
            bool negCircuitNum = false;
            ElectricalSystem sel_ct = null;
            string newCircuitNum = Strings.Empty();
            string newCircuitTag = Strings.Empty();
            int newCircuitNumInt = -1;
            List<string> multiAdded = null;
            // Both maps are keyed by a positive circuit number parsed from a tag. dElemXDATA holds
            // the element Util.GetElemByEid resolves, and dElemCkt holds its electrical system.
            // Only these two maps feed sel_el and sel_ct in edit and remove modes.
            Dictionary<int, Element> dElemXDATA = new Dictionary<int, Element>();
            Dictionary<int, ElectricalSystem> dElemCkt = new Dictionary<int, ElectricalSystem>();
            if (tagMode == 1)
            {
                // When the pre-selection did not give exactly one circuited element, the user
                // picks one through Util.ExtendToBestCircuit. The hot flag is then recomputed from
                // that element alone, and the list is reduced to it.
                if (selCircuit_eids.Count != 1)
                {
                    Element act_cktElem = Util.ExtendToBestCircuit(Strings.CircuitPickPrompt(), null);
                    if (act_cktElem == null || !act_cktElem.IsValidObject)
                    {
                        return;
                    }
                    firstCircuitHot = Util.IsOnHot(act_cktElem);
                    selCircuit_eids.Clear();
                    selCircuit_eids.Add(act_cktElem.Id);
                }
                sel_el = doc.GetElement(selCircuit_eids[0]);
                // The integer circuit number parameter, or -1 when it is absent or not an integer,
                // goes through Util.NextCircuitNumber. That result is written back to the circuit
                // element at the end of the append pass.
                Parameter piP = sel_el.LookupParameter(Strings.CircuitNumberParam());
                if (piP != null && piP.HasValue && piP.StorageType == StorageType.Integer)
                {
                    newCircuitNumInt = piP.AsInteger();
                }
                newCircuitNumInt = Util.NextCircuitNumber(newCircuitNumInt);
                if (sel_el != null)
                {
                    sel_ct = Util.ElectricalSystem(sel_el);
                }
                // The body returned by Util.AppendCircuit becomes the new tag body. A null return
                // stops the command at the check after the mode branches.
                newCircuitNum = Util.AppendCircuit(ATitle, Strings.Empty(), firstCircuitHot);
            }
            else if (tagMode == 2 || tagMode == 3 )
            {
                // allCkTags lists each distinct tag segment found on any carrier. dRepCktBaseElem
                // maps a segment to its panel element, and cktBaseElemIds holds the distinct
                // panels, where InvalidElementId stands for circuits with no panel. Labels are
                // prefixed with a panel name only when more than one panel group exists.
                List<string> allCkTags = new List<string>();
                Dictionary<string, Element> dRepCktBaseElem = new Dictionary<string, Element>();
                List<ElementId> cktBaseElemIds = new List<ElementId>();
                foreach (var selId in selNonCircuit_eids)
                {
                    Element exElem = doc.GetElement(selId);
                    if (exElem == null || !exElem.IsValidObject)
                    {
                        continue;
                    }
                    Parameter itagP = exElem.LookupParameter(Strings.CircuitTagParam());
                    // Carriers without a non-blank string tag parameter add no segments.
                    if (itagP == null || !itagP.HasValue || itagP.StorageType != StorageType.String || itagP.AsString().Trim().Length == 0)
                    {
                        continue;
                    }
                    // Segments without a separator, or already listed, are skipped, so a tag
                    // shared by several carriers appears once in the choice list. This also means
                    // each segment reaches the Add calls on dRepCktBaseElem at most once, so those
                    // Add calls never meet an existing key.
                    foreach (var exISegCC in Util.SplitToLoops(itagP.AsString(), Strings.Empty(), true) )
                    {
                        if (allCkTags.Contains(exISegCC) || !exISegCC.Contains(Strings.Separator()))
                        {
                            continue;
                        }
                        // The leading circuit number decides the lookup. A positive number
                        // resolves an element and its circuit, a negative number resolves a panel
                        // from the segment itself, and zero matches neither branch, so the segment
                        // is still listed but has no circuit or panel.
                        int actCRunNum = Util.CircuitNum(exISegCC);
                        allCkTags.Add(exISegCC);
                        if (actCRunNum > 0 && !dElemXDATA.ContainsKey(actCRunNum))
                        {
                            Element exXdataElem = Util.GetElemByEid(actCRunNum, true);
                            if (exXdataElem != null && exXdataElem.IsValidObject)
                            {
                                dElemXDATA.Add(actCRunNum, exXdataElem);
                            }
                        }
                        // The electrical system is taken from the cached element when there is
                        // one, otherwise straight from the number through Util.ElectricalSystem.
                        if (actCRunNum > 0 && !dElemCkt.ContainsKey(actCRunNum))
                        {
                            ElectricalSystem actCkt = null;
                            if (dElemXDATA.ContainsKey(actCRunNum))
                            {
                                actCkt = Util.ElectricalSystem(dElemXDATA[actCRunNum]);
                            }
                            else
                            {
                                actCkt = Util.ElectricalSystem(actCRunNum, true);
                            }
                            if (actCkt != null && actCkt.IsValidObject)
                            {
                                dElemCkt.Add(actCRunNum, actCkt);
                                // A circuit with a valid base equipment adds that panel once. A
                                // circuit without one adds InvalidElementId once, so all
                                // panel-less circuits together count as one extra group.
                                if (actCkt.BaseEquipment != null && actCkt.BaseEquipment.IsValidObject && !cktBaseElemIds.Contains(actCkt.BaseEquipment.Id))
                                {
                                    cktBaseElemIds.Add(actCkt.BaseEquipment.Id);
                                }
                                else if (actCkt.BaseEquipment == null || !actCkt.BaseEquipment.IsValidObject)
                                {
                                    if (!cktBaseElemIds.Contains(ElementId.InvalidElementId))
                                    {
                                        cktBaseElemIds.Add(ElementId.InvalidElementId);
                                    }
                                }
                                if (actCkt.BaseEquipment != null && actCkt.BaseEquipment.IsValidObject)
                                {
                                    dRepCktBaseElem.Add(exISegCC, actCkt.BaseEquipment);
                                }
                            }
                        }
                        else if (actCRunNum < 0)
                        {
                            // For negative numbers the segment is split on the separator, and when
                            // it has more than two pieces, the last piece is resolved to an
                            // element through Util.GetIdToElem and used as the panel.
                            List<string> exISegCID = Util.SplitToLoops(exISegCC, Strings.Separator(), true);
                            if (exISegCID.Count > 2)
                            {
                                Element exISegElem = Util.GetIdToElem(exISegCID[exISegCID.Count - 1]);
                                if (exISegElem != null && exISegElem.IsValidObject && !cktBaseElemIds.Contains(exISegElem.Id) )
                                {
                                    cktBaseElemIds.Add(exISegElem.Id);
                                }
                                if (exISegElem != null && exISegElem.IsValidObject)
                                {
                                    dRepCktBaseElem.Add(exISegCC, exISegElem);
                                }
                            }
                        }
                    }
                }
                // None of the carriers held a usable tag segment, so there is nothing to edit or
                // remove.
                if (allCkTags.Count == 0)
                {
                    TaskDialog.Show(Strings.NoTagsTitle(), Strings.NoTagsMessage());
                    return;
                }
                // DLoopTextName holds the display labels, and DLoopChName maps each label back to
                // its original tag segment, one to one.
                List<string> DLoopTextName = new List<string>();
                Dictionary<string, string> DLoopChName = new Dictionary<string, string>();
                foreach (var chainLoop in allCkTags)
                {
                    // Zero and negative numbers are never keys of dElemCkt, so those tags get no
                    // circuit name in their label.
                    int iMCRunCC = Util.CircuitNum(chainLoop);
                    ElectricalSystem getMCRunCktElem = null;
                    if (dElemCkt.ContainsKey(iMCRunCC))
                    {
                        getMCRunCktElem = dElemCkt[iMCRunCC];
                    }
                    string pPrefix = Strings.Empty();
                    // The suffix starts at the first separator and keeps the separator itself.
                    // This assumes every listed tag contains one, which the collection step
                    // enforces.
                    string pSuffix = chainLoop.Substring(chainLoop.IndexOf(Strings.Separator())).Trim();
                    // The panel prefix is added only when more than one panel group was found. A
                    // tag without a known panel then gets the no-panel prefix instead of a name.
                    if (cktBaseElemIds.Count > 1 && dRepCktBaseElem.ContainsKey(chainLoop))
                    {
                        pPrefix = Strings.PanelPrefix() + Util.ElemLabel(dRepCktBaseElem[chainLoop], false, false, Strings.Empty()) + Strings.PanelSuffix();
                    }
                    else if (cktBaseElemIds.Count > 1)
                    {
                        pPrefix = Strings.NoPanelPrefix();
                    }
                    // For amp tags, the text up to and including the first separator is kept, and
                    // the remainder is re-parsed with Util.ParseAmps and re-formatted with
                    // Util.AmpRating, followed by the amp unit text.
                    if (pSuffix.StartsWith(Strings.AmpTagPrefix()) && pSuffix.Contains(Strings.Separator()))
                    {
                        pSuffix = pSuffix.Substring(0, pSuffix.IndexOf(Strings.Separator()) + 1) + Util.AmpRating(Util.ParseAmps(pSuffix.Substring(pSuffix.IndexOf(Strings.Separator())).Trim()), 2, true) + Strings.AmpUnit();
                    }
                    if (getMCRunCktElem != null && getMCRunCktElem.IsValidObject)
                    {
                        pPrefix = pPrefix + Strings.CircuitNameOpen() + getMCRunCktElem.Name + Strings.CircuitNameClose();
                    }
                    pPrefix = pPrefix + Strings.TagOpen() + pSuffix + Strings.TagClose();
                    // Group open and close marks are removed from the whole label, including any
                    // panel and circuit name already placed in it.
                    pPrefix = pPrefix.Replace(Strings.GroupOpen(), Strings.Empty());
                    pPrefix = pPrefix.Replace(Strings.GroupClose(), Strings.Empty());
                    // Labels that come out the same are made unique by appending separators. For
                    // example, a second tag that yields label "X" becomes "X" plus one separator,
                    // so DLoopChName.Add never meets an existing key.
                    while (DLoopChName.ContainsKey(pPrefix))
                    {
                        pPrefix += Strings.Separator();
                    }
                    DLoopChName.Add(pPrefix, chainLoop);
                    DLoopTextName.Add(pPrefix);
                }
                // The labels are sorted before any choice is shown, so every index taken from the
                // dialogs refers to this sorted order.
                DLoopTextName.Sort();
                int selCkIndex = -1;
                if (tagMode == 2)
                {
                    // Edit mode allows several choices. Each returned string is parsed with
                    // Util.CircuitNum into an index into the sorted labels.
                    List<string> prefixSuffixes = Util.MultiMCSuggest(ATitle, Strings.MultiSelectPrompt(), DLoopTextName, true, false, true, 0);
                    if (prefixSuffixes == null || prefixSuffixes.Count == 0)
                    {
                        selCkIndex = -1;
                    }
                    else
                    {
                        multiAdded = new List<string>();
                        List<string> uPrefString = new List<string>();
                        // Choosing any load tag, or a tag without a separator, sets uPrefString to
                        // null, which aborts after the loop. Otherwise the distinct non-empty
                        // bodies are collected, and multiAdded receives each chosen tag's circuit
                        // number as a string.
                        foreach (var prefSel in prefixSuffixes)
                        {
                            selCkIndex = Util.CircuitNum(prefSel);
                            string subChPName = DLoopChName[DLoopTextName[selCkIndex]];
                            if (subChPName.StartsWith(Strings.LoadTagPrefix()) || !subChPName.Contains(Strings.Separator()))
                            {
                                uPrefString = null;
                            }
                            if (uPrefString != null && !uPrefString.Contains(subChPName.Substring(subChPName.IndexOf(Strings.Separator())).Trim()) && !subChPName.Substring(subChPName.IndexOf(Strings.Separator())).Trim().Equals(Strings.Empty()) )
                            {
                                uPrefString.Add(subChPName.Substring(subChPName.IndexOf(Strings.Separator())).Trim());
                            }
                            if (DLoopChName.ContainsKey(DLoopTextName[selCkIndex]) )
                            {
                                multiAdded.Add(Util.CircuitNum(subChPName).ToString());
                            }
                        }
                        // A load tag cannot be edited together with other tags.
                        if (uPrefString == null)
                        {
                            TaskDialog.Show(Strings.InvalidSelectionTitle(), Strings.LoadTagSelectedMessage());
                            return;
                        }
                        // More than one distinct body is rejected, so a multi-edit only goes ahead
                        // when every chosen tag shares one body. After the loop, selCkIndex is the
                        // last chosen index.
                        if (uPrefString.Count > 1)
                        {
                            TaskDialog.Show(Strings.InvalidSelectionTitle(), Strings.MixedTagsMessage());
                            return;
                        }
                    }
                }
                else
                {
                    // Remove mode takes a single choice. An index outside the label list is
                    // treated as a cancel by the next check.
                    selCkIndex = Util.TaskDialog(ATitle, DLoopTextName);
                }
                if (selCkIndex < 0 || selCkIndex >= DLoopTextName.Count)
                {
                    return;
                }
                // The last chosen tag supplies the old body. multiAdded falls back to its own
                // circuit number when edit mode did not fill it or remove mode is running.
                string selCircuitTag = DLoopChName[DLoopTextName[selCkIndex]];
                newCircuitNumInt = Util.CircuitNum(selCircuitTag);
                if (multiAdded == null)
                {
                    multiAdded = new List<string> { newCircuitNumInt.ToString() };
                }
                // Negative numbers have no circuit element. The flag lets the null-element check
                // below pass for them.
                negCircuitNum = newCircuitNumInt < 0;
                if (newCircuitNumInt > 0 && dElemXDATA.ContainsKey(newCircuitNumInt))
                {
                    sel_el = dElemXDATA[newCircuitNumInt];
                }
                if (newCircuitNumInt > 0 && dElemCkt.ContainsKey(newCircuitNumInt))
                {
                    sel_ct = dElemCkt[newCircuitNumInt];
                }
                newCircuitTag = selCircuitTag;
                // The hot flag can only be turned on here. A hot circuit seen in the pre-selection
                // keeps it on even when the chosen tag's element is not on hot.
                if (Util.IsOnHot(sel_el))
                {
                    firstCircuitHot = true;
                }
                // Editing a load tag reuses its body unchanged, because the new amp value is asked
                // for later. Other edited tags get a new body from Util.AppendCircuit, prefilled
                // with the old one. In remove mode newCircuitNum stays empty.
                if (tagMode == 2 && newCircuitTag.StartsWith(Strings.LoadTagPrefix()) )
                {
                    newCircuitNum = newCircuitTag.Substring(newCircuitTag.IndexOf(Strings.Separator())).Trim();
                }
                else if (tagMode == 2)
                {
                    newCircuitNum = Util.AppendCircuit(ATitle, newCircuitTag.Substring(newCircuitTag.IndexOf(Strings.Separator())).Trim(), firstCircuitHot);
                }
            }
            // Stops when append or a positive circuit number left no element, or when a body
            // prompt returned null. In append mode negCircuitNum stays false, so past this point
            // sel_el is set.
            if ((sel_el == null && !negCircuitNum) || newCircuitNum == null)
            {
                return;
            }
            // Remove mode reaches the write loop through the non-empty selected tag, even though
            // its new body is empty.
            if ( newCircuitNum != Strings.Empty() || (newCircuitTag != Strings.Empty() && (tagMode == 2 || tagMode == 3)) )
            {
                if (multiAdded == null)
                {
                    multiAdded = new List<string> { newCircuitNumInt.ToString() };
                }
                // Each circuit number is handled in turn. In a multi-edit, the same new body is
                // applied to every chosen number.
                foreach (string newCktNFrm in multiAdded)
                {
                    // sel_el and sel_ct are refreshed from the caches. A number missing from a
                    // cache keeps the previous iteration's value.
                    newCircuitNumInt = Util.CircuitNum(newCktNFrm);
                    if (newCircuitNumInt > 0 && dElemXDATA.ContainsKey(newCircuitNumInt))
                    {
                        sel_el = dElemXDATA[newCircuitNumInt];
                    }
                    if (newCircuitNumInt > 0 && dElemCkt.ContainsKey(newCircuitNumInt))
                    {
                        sel_ct = dElemCkt[newCircuitNumInt];
                    }
                    // Maps a parameter name to a signed count delta. The first pass adds for the
                    // new body and the second pass subtracts for the old body, and later the net
                    // delta is added to that integer parameter on each carrier.
                    Dictionary<string, int> dCalCount = new Dictionary<string, int>();
                    if (firstCircuitHot)
                    {
                        // For hot circuits the key is one count parameter whose name comes from
                        // the circuit element, and the count is the body's leading number, at
                        // least 1. For example, editing from a body read as 2 to one read as 3
                        // gives +3 and -2 on the same key, a net +1.
                        for (int iCo = 0; iCo < 2; iCo++)
                        {
                            string resultCnString = newCircuitNum;
                            if (iCo == 1)
                            {
                                if (newCircuitTag.Contains(Strings.Separator()))
                                {
                                    resultCnString = newCircuitTag.Substring(newCircuitTag.IndexOf(Strings.Separator())).Trim();
                                }
                                else
                                {
                                    resultCnString = Strings.Empty();
                                }
                            }
                            int newCircuitNumCount = Util.CircuitNum(resultCnString);
                            newCircuitNumCount = Math.Max(newCircuitNumCount, 1);
                            if (iCo == 1)
                            {
                                newCircuitNumCount *= -1;
                            }
                            string exCalCn = Strings.DefaultCountParam();
                            // A blank or missing count-name parameter on the circuit element leads
                            // to SetOrClearParameter being called on it first. The parameter is
                            // then read again, and the default name is used only if it is still
                            // blank.
                            sel_p = sel_el?.LookupParameter(Strings.CountParamName());
                            if (sel_el != null && (sel_p == null || !sel_p.HasValue || sel_p.StorageType != StorageType.String || sel_p.AsString().Trim().Length == 0))
                            {
                                SetOrClearParameter(new List<ElementId> { sel_el.Id }, null);
                            }
                            sel_p = sel_el?.LookupParameter(Strings.CountParamName());
                            if (sel_p != null && sel_p.HasValue && sel_p.StorageType == StorageType.String && sel_p.AsString().Trim().Length > 0)
                            {
                                exCalCn = sel_p.AsString().Trim();
                            }
                            if (dCalCount.ContainsKey(exCalCn))
                            {
                                dCalCount[exCalCn] += newCircuitNumCount;
                            }
                            else
                            {
                                dCalCount.Add(exCalCn, newCircuitNumCount);
                            }
                        }
                    }
                    else
                    {
                        // For non-hot circuits, the current comes from LoadA. For a load tag with
                        // no load value, it is parsed from the tag text past its fourth character.
                        double newCurrent = LoadA(sel_el);
                        if (newCurrent == 0d && newCircuitTag.StartsWith(Strings.LoadTagPrefix()) )
                        {
                            newCurrent = Util.ParseAmps(newCircuitTag.Substring(4));
                        }
                        // newLoadA keeps the original current for the subtracting pass. loadAshole
                        // marks a missing load, which is written back to the element after the
                        // counts are built.
                        double newLoadA = newCurrent;
                        bool loadAshole = newCurrent == 0d;
                        // Asks for amps when the load is missing, or when editing a load tag,
                        // where the prompt is prefilled with the formatted current. Cancelling the
                        // prompt keeps the current value unless a load tag is being edited.
                        if (loadAshole || (tagMode == 2 && newCircuitTag.StartsWith(Strings.LoadTagPrefix())) )
                        {
                            string searchString = Strings.LoadPromptTitle();
                            string searchStrRep = Strings.DefaultLoadText();
                            if (tagMode == 2 && newCircuitTag.StartsWith(Strings.LoadTagPrefix()) )
                            {
                                searchString = Strings.EditLoadPromptTitle();
                                searchStrRep = Util.AmpRating(newCurrent, 2, true);
                            }
                            string tInText = Util.InputBox(searchString, Strings.Empty(), searchString + Strings.PromptSuffix(), searchStrRep, 5);
                            if (tInText != null)
                            {
                                newCurrent = Util.ParseAmps(tInText);
                            }
                            // Editing a load tag ends the command on cancel or on an unchanged amp
                            // value. Otherwise the new body is the amp prefix plus the formatted
                            // current, followed by any text after a separator in the old body.
                            if (tagMode == 2 && newCircuitTag.StartsWith(Strings.LoadTagPrefix()))
                            {
                                if (tInText == null || newCurrent == Util.ParseAmps(searchStrRep))
                                {
                                    return;
                                }
                                newCircuitNum = Strings.AmpTagPrefix() + Util.AmpRating(newCurrent, 1, false, Strings.AmpFormatSuffix());
                                searchString = newCircuitTag.Substring(4).Trim();
                                if (searchString.Contains(Strings.Separator()))
                                {
                                    newCircuitNum += searchString.Substring(searchString.IndexOf(Strings.Separator()));
                                }
                            }
                        }
                        // Any zero or negative current, for example from a cancelled prompt on a
                        // missing load, falls back to 2.5 before the count keys are formed.
                        if (newCurrent <= 0d)
                        {
                            newCurrent = 2.5d;
                        }
                        // A phase counts as carrying current when its true load is above 10% of
                        // the largest phase. For example, A=10, B=10 and C=0.5 give a threshold of
                        // 1, so A and B count but C does not. When all phases are zero, none
                        // passes and the default phase letters are used.
                        List<bool> wiresABC = new List<bool> { false, false, false };
                        if (sel_ct != null)
                        {
                            double iAmpsMax = 0;
                            iAmpsMax = Math.Max(sel_ct.TrueLoadPhaseA, sel_ct.TrueLoadPhaseB);
                            iAmpsMax = Math.Max(iAmpsMax, sel_ct.TrueLoadPhaseC);
                            if (sel_ct.TrueLoadPhaseA > iAmpsMax * 0.1)
                            {
                                wiresABC[0] = true;
                            }
                            if (sel_ct.TrueLoadPhaseB > iAmpsMax * 0.1)
                            {
                                wiresABC[1] = true;
                            }
                            if (sel_ct.TrueLoadPhaseC > iAmpsMax * 0.1)
                            {
                                wiresABC[2] = true;
                            }
                        }
                        string cTrunName = Strings.Empty();
                        if (wiresABC[0])
                        {
                            cTrunName += Strings.PhaseA();
                        }
                        if (wiresABC[1])
                        {
                            cTrunName += Strings.PhaseB();
                        }
                        if (wiresABC[2])
                        {
                            cTrunName += Strings.PhaseC();
                        }
                        if (cTrunName == Strings.Empty())
                        {
                            cTrunName = Strings.DefaultPhases();
                        }
                        // The conductor suffix changes only when the third branch-type item parses
                        // to a valid unitNames index whose upper-cased name lacks the excluded key
                        // and contains either size key. Every other case keeps the default suffix.
                        string c_itemNode = Strings.ConductorSuffix();
                        if (sel_ct != null)
                        {
                            int itemNodeIndex = -1;
                            List<string> branchType = Util.ParseBranchType(sel_ct);
                            if (branchType != null && branchType.Count > 2)
                            {
                                itemNodeIndex = Util.CircuitNum(branchType[2]);
                            }
                            if (itemNodeIndex >= 0 && itemNodeIndex < unitNames.Count)
                            {
                                if (!unitNames[itemNodeIndex].ToUpper().Contains(Strings.SizeKeyExcluded()))
                                {
                                    if (unitNames[itemNodeIndex].ToUpper().Contains(Strings.SizeKeyFirst()) || unitNames[itemNodeIndex].ToUpper().Contains(Strings.SizeKeySecond()))
                                    {
                                        c_itemNode = Strings.AltConductorSuffix();
                                    }
                                    else
                                    {
                                        c_itemNode = Strings.ConductorSuffix();
                                    }
                                }
                                else
                                {
                                    c_itemNode = Strings.ConductorSuffix();
                                }
                            }
                        }
                        // Pass 0 counts the new body at +1 per conductor, using the current
                        // current. Pass 1 counts the old body at -1, using the original current
                        // newLoadA, so an unchanged body cancels out unless the amp value changed
                        // the key names.
                        for (int iCo = 0; iCo < 2; iCo++)
                        {
                            string newCalc = Util.AmpRating(newCurrent, 1, false, Strings.AmpFormatSuffix());
                            string resultCnString = newCircuitNum;
                            string wiresABCx = cTrunName;
                            int newCircuitNumCount = 1;
                            if (iCo == 1)
                            {
                                if (newCircuitTag.Contains(Strings.Separator()))
                                {
                                    resultCnString = newCircuitTag.Substring(newCircuitTag.IndexOf(Strings.Separator())).Trim();
                                }
                                else
                                {
                                    resultCnString = Strings.Empty();
                                }
                                newCircuitNumCount = -1;
                                newCalc = Util.AmpRating(newLoadA, 1, false, Strings.AmpFormatSuffix());
                            }
                            // Only the text before the first separator describes the conductors.
                            if (resultCnString.Contains(Strings.Separator()))
                            {
                                resultCnString = resultCnString.Substring(0, resultCnString.IndexOf(Strings.Separator()));
                            }
                            resultCnString = Util.RemoveNonPolarityMarks(resultCnString);
                            // Consumes the code one step at a time. A group mark skips ahead to
                            // the group close, which stays first and is then consumed by the
                            // character branch. A run of gauge characters is replaced by repeats
                            // of the following code. Any other character adds to one count key.
                            while (resultCnString.Length > 0)
                            {
                                if (resultCnString.StartsWith(Strings.GroupOpen()) && resultCnString.Contains(Strings.GroupClose()))
                                {
                                    resultCnString = resultCnString.Substring(resultCnString.IndexOf(Strings.GroupClose()));
                                }
                                else if (Util.IsStandardAWG(resultCnString[0]))
                                {
                                    // Gauge characters are stripped, and the next code character
                                    // is prepended count-1 times. For example, if Util.CircuitNum
                                    // reads 3 from "3X", then 2 copies are prepended to "X",
                                    // giving "XXX", so X is counted three times. Because the
                                    // prepended character is not a gauge character, the loop
                                    // always moves forward.
                                    int awgPlus = Util.CircuitNum(resultCnString) - 1;
                                    while (resultCnString.Length > 0 && Util.IsStandardAWG(resultCnString[0]))
                                    {
                                        resultCnString = resultCnString.Substring(1);
                                    }
                                    for (int iAW = 0; iAW < awgPlus && resultCnString.Length > 0; iAW++)
                                    {
                                        resultCnString = resultCnString.Substring(0, 1) + resultCnString;
                                    }
                                }
                                else
                                {
                                    string wireType = resultCnString.Substring(0, 1);
                                    // A phase conductor takes the next unused letter from the
                                    // phase string, in order, and falls back to phase A once the
                                    // letters run out. The key combines the amp text, a count
                                    // label and the suffix, and that key is later looked up as a
                                    // parameter name.
                                    if (wireType == Strings.PhaseWireCode())
                                    {
                                        wireType = Strings.PhaseA();
                                        if (wiresABCx.Length > 0)
                                        {
                                            wireType = wiresABCx.Substring(0, 1);
                                            wiresABCx = wiresABCx.Substring(1);
                                        }
                                        wireType = newCalc + Strings.PhaseCountLabel() + wireType + c_itemNode;
                                    }
                                    else if (wireType == Strings.WireCodeB())
                                    {
                                        wireType = newCalc + Strings.CountLabelB() + c_itemNode;
                                    }
                                    else if (wireType == Strings.WireCodeC())
                                    {
                                        wireType = newCalc + Strings.CountLabelC() + c_itemNode;
                                    }
                                    else if (wireType == Strings.WireCodeD() || wireType == Strings.PhaseC())
                                    {
                                        wireType = newCalc + Strings.CountLabelD() + c_itemNode;
                                    }
                                    else
                                    {
                                        // Unrecognised characters give an empty key and add no
                                        // count.
                                        wireType = Strings.Empty();
                                    }
                                    if (wireType != Strings.Empty())
                                    {
                                        if (dCalCount.ContainsKey(wireType))
                                        {
                                            dCalCount[wireType] += newCircuitNumCount;
                                        }
                                        else
                                        {
                                            dCalCount.Add(wireType, newCircuitNumCount);
                                        }

                                    }
                                    resultCnString = resultCnString.Substring(1);
                                }
                            }
                        }
                        // Writes the load that was found or entered back to the element. A double
                        // parameter gets the number, a string parameter gets the formatted text,
                        // and only when neither set works is a string value pushed through
                        // Util.SetGroupParameterValue for the listed fixture and equipment
                        // categories.
                        if (loadAshole && sel_el != null)
                        {
                            Transaction chamberSetGa = new Transaction(PIC_V.V.Doc.Document);
                            chamberSetGa.Start(Strings.SetLoadTransaction());
                            sel_p = sel_el.LookupParameter(Strings.LoadParam());
                            bool l_qSetLoad = false;
                            if (sel_p != null && sel_p.HasValue && sel_p.StorageType == StorageType.Double)
                            {
                                try
                                {
                                    sel_p.Set(newCurrent);
                                    l_qSetLoad = true;
                                }
                                catch
                                {
                                }
                            }
                            if (sel_p != null && sel_p.HasValue && sel_p.StorageType == StorageType.String)
                            {
                                try
                                {
                                    sel_p.Set(Util.AmpRating(newCurrent, 2, true));
                                    l_qSetLoad = true;
                                }
                                catch
                                {
                                }
                            }
                            if (!l_qSetLoad)
                            {
                                // In resBuf, v_type 3 goes with the string field v3_s, and v_type
                                // 1 goes with the integer field v1_i_yn, as set in each use here.
                                sel_rb = new resBuf();
                                sel_rb.v_type = 3;
                                sel_rb.v3_s = Util.AmpRating(newCurrent, 2, true);
                                List<BuiltInCategory> ckCats = new List<BuiltInCategory> {
                             BuiltInCategory.OST_LightingFixtures,
                             BuiltInCategory.OST_ElectricalEquipment,
                             BuiltInCategory.OST_ElectricalFixtures,
                             BuiltInCategory.OST_LightingDevices,
                             BuiltInCategory.OST_LightingFixtures};
                                Util.SetGroupParameterValue(sel_el.Id, Strings.LoadParam(), sel_rb, true, true, ckCats, Strings.Empty(), GroupTypeId.ElectricalCircuiting, chamberSetGa);
                            }
                            chamberSetGa.Commit();
                        }
                    }
                    // Append mode stores the circuit number computed from the next-number lookup
                    // on the circuit element.
                    if (tagMode == 1)
                    {
                        sel_rb = new resBuf();
                        sel_rb.v_type = 1;
                        sel_rb.v1_i_yn = newCircuitNumInt;
                        Util.SetGroupParameterValue(sel_el.Id, Strings.CircuitNumberParam(), sel_rb, true, null);
                    }
                    // The old tag's leading number is replaced with the current circuit number, so
                    // exact matching on carriers uses this circuit's form of the tag. For example,
                    // with a current number of 15, "12" plus separator plus body becomes "15" plus
                    // separator plus body.
                    if (newCircuitTag.Contains(Strings.Separator()))
                    {
                        newCircuitTag = newCktNFrm + newCircuitTag.Substring(newCircuitTag.IndexOf(Strings.Separator()));
                    }

                    foreach (var eID in selNonCircuit_eids)
                    {
                        Element sel_ex = doc.GetElement(eID);
                        // Only elements accepted by Util.IsReal are rewritten. Each one's tag
                        // parameter is split into its entries first.
                        if (Util.IsReal(sel_ex, true, false))
                        {
                            List<string> allTagNums = new List<string>();
                            sel_p = sel_ex.LookupParameter(Strings.CircuitTagParam());
                            if (sel_p != null && sel_p.HasValue && sel_p.StorageType == StorageType.String && sel_p.AsString().Trim().Length > 0)
                            {
                                allTagNums = Util.SplitToLoops(sel_p.AsString(), Strings.Empty(), true);
                            }
                            // Edit and remove touch only carriers whose list holds the exact tag,
                            // and only its first occurrence. Remove drops that entry, and edit
                            // replaces it with the number, a separator and the new body. All other
                            // carriers are skipped without a transaction.
                            if (tagMode == 2 || tagMode == 3)
                            {
                                if (allTagNums.Contains(newCircuitTag))
                                {
                                    int cCkWTag = allTagNums.IndexOf(newCircuitTag);
                                    if (tagMode == 3)
                                    {
                                        allTagNums.RemoveAt(cCkWTag);
                                    }
                                    else
                                    {
                                        allTagNums[cCkWTag] = newCktNFrm + Strings.Separator() + newCircuitNum;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                string newCircuitTagCC = newCircuitNum;
                                // Outside hot circuits, an existing entry for the same number
                                // absorbs the new body through Util.MergeTags, and only the first
                                // such entry is changed. Hot circuits, or circuits with no
                                // existing entry, get a separate new entry.
                                if (!firstCircuitHot)
                                {
                                    for (int ei = 0; ei < allTagNums.Count; ei++)
                                    {
                                        if (allTagNums[ei].StartsWith(newCktNFrm + Strings.Separator()))
                                        {
                                            allTagNums[ei] = newCktNFrm + Strings.Separator() + Util.MergeTags(allTagNums[ei].Substring(allTagNums[ei].IndexOf(Strings.Separator()) + 1), newCircuitTagCC);
                                            newCircuitTagCC = Strings.Empty();
                                            break;
                                        }
                                    }
                                }
                                if (newCircuitTagCC != Strings.Empty())
                                {
                                    allTagNums.Add(newCktNFrm + Strings.Separator() + newCircuitTagCC);
                                }
                            }
                            // One transaction per carrier covers both the joined tag list and all
                            // of its count parameters, so they are committed together.
                            Transaction replaceEx = new Transaction(PIC_V.V.Doc.Document);
                            replaceEx.Start(Strings.TagTransaction());
                            sel_rb = new resBuf();
                            sel_rb.v_type = 3;
                            sel_rb.v3_s = Util.JoinList(allTagNums, Strings.Empty());
                            Util.SetGroupParameterValue(sel_ex.Id, Strings.CircuitTagParam(), sel_rb, true, replaceEx);

                            List<string> pAreadyUsed = new List<string>();
                            for (int iy = 0; iy < dCalCount.Count; iy++)
                            {
                                // An existing integer count is first clamped to at least 0, then
                                // the delta is added and the sum is clamped to at least 0. For
                                // example, 2 with a delta of -3 becomes 0. When the parameter is
                                // missing, iCxE keeps the raw delta, which may be negative.
                                int iCxE = dCalCount.ElementAt(iy).Value;
                                sel_p = sel_ex.LookupParameter(dCalCount.ElementAt(iy).Key);
                                if (sel_p != null && sel_p.StorageType == StorageType.Integer)
                                {
                                    try
                                    {
                                        int exisitingCountInt = 0;
                                        if (sel_p.HasValue)
                                        {
                                            exisitingCountInt = Math.Max(0, sel_p.AsInteger());
                                        }
                                        iCxE = Math.Max(0, exisitingCountInt + iCxE);
                                        sel_p.Set(iCxE);
                                    }
                                    catch { }
                                }
                                sel_p = sel_ex.LookupParameter(dCalCount.ElementAt(iy).Key);
                                // When the direct set did not produce the expected value,
                                // Util.SetGroupParameterValue is tried for the listed raceway
                                // categories inside the same transaction.
                                if (sel_p == null || sel_p.StorageType != StorageType.Integer || !sel_p.HasValue || sel_p.AsInteger() != iCxE)
                                {
                                    sel_rb = new resBuf();
                                    sel_rb.v_type = 1;
                                    sel_rb.v1_i_yn = iCxE;
                                    List<BuiltInCategory> pRos = new List<BuiltInCategory> {
                             BuiltInCategory.OST_CableTray,
                             BuiltInCategory.OST_Conduit,
                             BuiltInCategory.OST_ConduitFitting,
                             BuiltInCategory.OST_CableTrayFitting };
                                    Util.SetGroupParameterValue(sel_ex.Id, dCalCount.ElementAt(iy).Key, sel_rb, true, true, pRos, Strings.Empty(), GroupTypeId.ElectricalCircuiting, replaceEx);
                                }
                                sel_p = sel_ex.LookupParameter(dCalCount.ElementAt(iy).Key);
                                // Names that still do not hold the expected value are gathered
                                // once each and reported after the commit, so the tag change is
                                // kept even when a count could not be stored.
                                if (sel_p == null || sel_p.StorageType != StorageType.Integer || !sel_p.HasValue || sel_p.AsInteger() != iCxE)
                                {
                                    if (!pAreadyUsed.Contains(dCalCount.ElementAt(iy).Key))
                                    {
                                        pAreadyUsed.Add(dCalCount.ElementAt(iy).Key);
                                    }
                                }
                            }
                            replaceEx.Commit();
                            if (pAreadyUsed.Count > 0)
                            {
                                TaskDialog.Show(Strings.ParamWarningTitle(), Strings.ParamWarningMessage() + Util.JoinList(pAreadyUsed, Strings.ListSeparator()));
                            }
                        }
                    }
                }
                // The notice appears only while the marker file is absent. Choosing the second
                // option writes that file, so the notice is not shown again.
                if (!File.Exists(Util.DataPath(true) + Strings.NoticeFileName()) && Util.TaskDialog(Strings.NoticeTitle(), Strings.NoticeMessage(), null, Strings.NoticeOption1(), Strings.NoticeOption2(), null, null) == 2)
                {
                    Util.OutputToFile(Util.DataPath(true) + Strings.NoticeFileName(), new List<string> { Strings.NoticeFileText() });
                }
            }
        }
    }
}
