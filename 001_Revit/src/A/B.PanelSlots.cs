/*
 * Fills the consecutively numbered ElementId parameters of one electrical equipment family
 * instance with family types from the Electrical Fixtures category, one electrical system per
 * slot, and records the nested sub-component each assignment changes. Method k first settles the
 * equipment and an operation number, then gathers the systems and parameters that every branch
 * shares. Operations 2 and 3 only inspect sub-components. Operation 4 resets a range of parameters
 * to the nullWire type. Operation 1 resolves a type per system, finds a slot under the side, row
 * and neutral rules, sets it, and in section views computes an offset point for each changed
 * sub-component.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using A;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Electrical;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
#endregion

namespace A
{
    partial class B
    {
        /// <summary>
        /// Works through its regions strictly in order, and most failed lookups end the command
        /// with a TaskDialog and a return, so no transaction opens before the equipment, its
        /// systems and at least one numbered parameter are known. Later regions look up
        /// eSysNamesDic, cmParas and pipingDataDic by the adjusted names those maps were built
        /// with.
        /// </summary>
        public static void k()
        {
            #region Initialization
            Document doc = V.Doc.Document;
            Selection selection = V.Doc.Selection;
            if (!global::A.a.bdn(23))
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.lu());
                return;
            }
            // The first returned number picks the branch: 1, 2 or 3 are kept, 4 leads to a second
            // step, and anything else falls through to the range check below and returns.
            int nOperation = global::A.a.A(asa.auj.Ho(), null, null, asa.auj.Ho(), asa.auj.aQX(), asa.auj.aQx(), asa.auj.aQY());
            if (nOperation == 4)
            {
                // In the second step only 1 and 2 go on: 2 calls a.L and ends, while 1 becomes
                // operation 4 (1 + 3), the parameter reset branch further down. Example: first
                // result 4, second result 1, so nOperation is 4.
                nOperation = global::A.a.A(asa.auj.Ho(), null, null, asa.auj.aQy(), asa.auj.aQZ(), null, null);
                if (nOperation < 1 || nOperation > 2) return;
                else if (nOperation == 2)
                {
                    global::A.a.L();
                    return;
                }
                else nOperation += 3;
            }
            if (nOperation < 1 || nOperation > 4) return;
            #endregion

            // dic maps a name to its electrical systems; an empty or null map ends the command
            // here, and entries with null or empty lists are left out of the fallback list below.
            Dictionary<string, List<ElectricalSystem>> dic = global::A.a.bdn(false);
            if (dic == null || dic.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.anm());
                return;
            }
            Element hostEquipment = null;
            // The selection supplies the host only when exactly one selected element is electrical
            // equipment with at least one system from a.i; selecting two such elements gives
            // selCount 2 and hostEquipment is cleared, so the fallback list below is used, as it
            // is when none qualifies.
            if (selection.GetElementIds().Count > 0)
            {
                int selCount = 0;
                foreach (ElementId elementId in selection.GetElementIds())
                {
                    Element element = doc.GetElement(elementId);
                    if (element != null && element.IsValidObject && element.Category != null && element.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                    {
                        List<ElectricalSystem> systems = global::A.a.i(element, false);
                        if (systems != null && systems.Count > 0)
                        {
                            hostEquipment = element;
                            ++selCount;
                        }
                    }
                }
                if (selCount != 1) hostEquipment = null;
            }

            #region Select host equipment
            // Fallback: only keys whose system list is non-empty are offered, sorted, and the host
            // is taken from the BaseEquipment of the first system under the returned key, not from
            // the key text itself.
            if (hostEquipment == null)
            {
                List<string> hostingElements = new List<string>();
                for (int i = 0; i < dic.Count; ++i)
                {
                    KeyValuePair<string, List<ElectricalSystem>> kvp = dic.ElementAt(i);
                    if (kvp.Value != null)
                    {
                        kvp = dic.ElementAt(i);
                        if (kvp.Value.Count > 0)
                        {
                            List<string> list = hostingElements;
                            kvp = dic.ElementAt(i);
                            string key = kvp.Key;
                            list.Add(key);
                        }
                    }
                }
                if (hostingElements.Count == 0)
                {
                    TaskDialog.Show(asa.auj.Bw(), asa.auj.anm());
                    return;
                }
                hostingElements.Sort();
                int ni = global::A.a.A(asa.auj.aQz(), hostingElements);
                // Any index outside 0 to Count - 1 ends the command without changes.
                if (ni < 0 || ni >= hostingElements.Count) return;
                hostEquipment = ((MEPSystem)dic[hostingElements[ni]][0]).BaseEquipment;
            }
            if (hostEquipment == null) return;
            #endregion

            #region Circuit Loads
            // Systems come from a.A first; only when that yields nothing does useWiring switch to
            // a.m, and the same flag later decides whether eSysNames is passed through a.A again.
            List<ElectricalSystem> eSys = global::A.a.A(hostEquipment, false);
            bool useWiring = eSys == null || eSys.Count == 0;
            if (useWiring) eSys = global::A.a.m(hostEquipment);
            if (eSys == null || eSys.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aaq());
                return;
            }
            List<string> eSysNames = new List<string>();
            Dictionary<string, ElectricalSystem> eSysNamesDic = new Dictionary<string, ElectricalSystem>();
            // System names need not be unique, so each clash gets asa.auj.E() appended until the
            // key is free; with two systems both named "1", the second is keyed "1" plus one E()
            // suffix. eSysNames keeps this order and eSysNamesDic resolves every later lookup by
            // these adjusted names.
            foreach (ElectricalSystem eS in eSys)
            {
                string name = eS.Name;
                while (eSysNamesDic.ContainsKey(name)) name += asa.auj.E();
                eSysNames.Add(name);
                eSysNamesDic.Add(name, eS);
            }
            #endregion

            #region ConnectorManager
            List<string> cmParaNames = new List<string>();
            Dictionary<string, Parameter> cmParas = new Dictionary<string, Parameter>();
            Parameter para = null;
            // Parameters are probed as the aqA() prefix plus 1, 2, 3 and so on; the search stops
            // at the first name that is missing or not ElementId-typed, so the slots must be
            // numbered without gaps. With prefix1, prefix2 and prefix4 present, only the first two
            // are collected and pSize later becomes 2.
            while (true)
            {
                string paraname = asa.auj.aqA() + (cmParaNames.Count + 1).ToString();
                para = hostEquipment.LookupParameter(paraname);
                if (para == null || para.StorageType != StorageType.ElementId) break;
                else
                {
                    cmParaNames.Add(paraname);
                    cmParas.Add(paraname, para);
                }
            }
            if (cmParaNames.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aqa());
                return;
            }
            // cmParaNames is replaced by the list a.A returns; every later slot index (ni0,
            // paraIndex, available) counts positions in that returned list, while cmParas is still
            // looked up by name.
            if (useWiring) eSysNames = global::A.a.A(eSysNames);
            cmParaNames = global::A.a.A(cmParaNames);
            #endregion

            #region Family Joint Boxes and Panelboards, multiple connectors
            // hostInstance is hostEquipment viewed as a FamilyInstance; its sub-components are
            // read by operations 2 and 3 here and again later to find which nested element a
            // parameter assignment changed.
            FamilyInstance hostInstance = hostEquipment as FamilyInstance;
            if (nOperation == 2 || nOperation == 3)
            {
                List<string> subComponentNames = new List<string>();
                Dictionary<string, string> subComponentDesc = new Dictionary<string, string>();
                Dictionary<string, ElementId> subComponents = new Dictionary<string, ElementId>();
                // For each sub-component with non-blank JY() text, the first entry of the list
                // a.bdn returns for that text and CT() is its name; operation 2 also needs a
                // second entry, used as the description, so sub-components with a single entry are
                // skipped there.
                foreach (ElementId subComponentId in hostInstance.GetSubComponentIds())
                {
                    Element element = doc.GetElement(subComponentId);
                    if (element != null && element.IsValidObject)
                    {
                        para = element.LookupParameter(asa.auj.JY());
                        if (para != null && para.HasValue && para.StorageType == StorageType.String && para.AsString().Trim().Length > 0)
                        {
                            List<string> val = global::A.a.bdn(para.AsString().Trim(), asa.auj.CT());
                            string name = val[0];
                            if (nOperation == 2 && val.Count < 2) continue;
                            while (subComponentDesc.ContainsKey(name)) name += asa.auj.E();
                            // Operation 2 makes names unique against subComponentDesc and
                            // operation 3 also against subComponents, since only one of the two
                            // maps is filled in a run.
                            if (nOperation == 2)
                            {
                                subComponentNames.Add(name);
                                subComponentDesc.Add(name, val[1]);
                            }
                            else if (nOperation == 3)
                            {
                                while (subComponents.ContainsKey(name)) name += asa.auj.E();
                                subComponentNames.Add(name);
                                subComponents.Add(name, element.Id);
                            }
                        }
                    }
                }
                if (subComponentNames.Count == 0)
                {
                    TaskDialog.Show(asa.auj.Bw(), asa.auj.aqB());
                    return;
                }
                subComponentNames = global::A.a.A(subComponentNames);
                // Only the copy passed on is padded, widening its first entry to at least 25
                // characters with E(); indexes still match subComponentNames, which keeps the
                // unpadded names used as dictionary keys.
                List<string> subCompListBox = new List<string>(subComponentNames);
                while (subCompListBox[0].Length < 25) subCompListBox[0] += asa.auj.E();
                int ni = global::A.a.A(nOperation == 2 ? asa.auj.aqC() : asa.auj.aqb(), subCompListBox);
                // Operation 2 shows the name with its description, operation 3 replaces the
                // selection with that single sub-component; both end the command without opening a
                // transaction.
                if (ni < 0 || ni >= subComponentNames.Count) return;
                else if (nOperation == 2)
                {
                    TaskDialog.Show(asa.auj.Bw(), asa.auj.aqc() + subComponentNames[ni] + asa.auj.aqD() + subComponentDesc[subComponentNames[ni]]);
                }
                else
                {
                    selection.SetElementIds(new List<ElementId>() { subComponents[subComponentNames[ni]] });
                }
                return;
            }
            #endregion

            #region Info
            List<string> pipingData = new List<string>();
            Dictionary<string, FamilySymbol> pipingDataDic = new Dictionary<string, FamilySymbol>();
            List<string> wirewayData = new List<string>();
            Dictionary<string, FamilySymbol> wirewayDataDic = new Dictionary<string, FamilySymbol>();
            List<string> cabletrayData = new List<string>();
            Dictionary<string, FamilySymbol> cabletrayDataDic = new Dictionary<string, FamilySymbol>();
            // Every Electrical Fixtures type is sorted by its upper-cased names: a type with the
            // aqd() token in both family and type name becomes nullWire (the last one found wins),
            // types whose family matches none of five tokens are dropped, and the rest are keyed
            // as family + pW() + type.
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            IList<Element> elements = collector.OfClass(typeof(FamilySymbol)).OfCategory(BuiltInCategory.OST_ElectricalFixtures).ToElements();
            FamilySymbol nullWire = null;
            foreach (FamilySymbol element in elements)
            {
                if (element.FamilyName.ToUpper().Contains(asa.auj.aqd()) && element.Name.ToUpper().Contains(asa.auj.aqd()))
                {
                    nullWire = element;
                    continue;
                }
                if (!element.FamilyName.ToUpper().Contains(asa.auj.acB()) && !element.FamilyName.ToUpper().Contains(asa.auj.aqE()) && !element.FamilyName.ToUpper().Contains(asa.auj.aqe()) && !element.FamilyName.ToUpper().Contains(asa.auj.aqF()) && !element.FamilyName.ToUpper().Contains(asa.auj.aqf())) continue;
                // By default a type goes to the piping group; the aqF()/aqf() tokens send it to
                // the wireway group instead. Types with the aqE()/aqe() tokens are also added to
                // the cable tray group, so one type can sit in two groups, and keys are
                // de-duplicated in each group separately.
                List<string> dataLB = pipingData;
                Dictionary<string, FamilySymbol> dataDic = pipingDataDic;
                if (element.FamilyName.ToUpper().Contains(asa.auj.aqF()) || element.FamilyName.ToUpper().Contains(asa.auj.aqf()))
                {
                    dataLB = wirewayData;
                    dataDic = wirewayDataDic;
                }
                string key = element.FamilyName + asa.auj.pW() + element.Name;
                while (dataDic.ContainsKey(key)) key += asa.auj.E();
                dataLB.Add(key);
                dataDic.Add(key, element);
                if (element.FamilyName.ToUpper().Contains(asa.auj.aqE()) || element.FamilyName.ToUpper().Contains(asa.auj.aqe()))
                {
                    dataLB = cabletrayData;
                    dataDic = cabletrayDataDic;
                    key = element.FamilyName + asa.auj.pW() + element.Name;
                    while (dataDic.ContainsKey(key)) key += asa.auj.E();
                    dataLB.Add(key);
                    dataDic.Add(key, element);
                }
            }
            // pipingData must be non-empty because all three later list boxes are copied from it
            // and pipingDataDic is the map used to turn a returned key back into a FamilySymbol.
            if (pipingData.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aqG());
                return;
            }
            View activeView = doc.ActiveView;
            // oldInfo is used positionally: slots 0 to 2 hold type entries for the three boxes, 3
            // the parallel flag, 4 the priority flag, 5 the row size, 6 the neutral flag and 7 the
            // first connector number; the second argument passes one value per slot.
            List<string> oldInfo = global::A.a.B(asa.auj.aqg(), new List<string>() { asa.auj.F(), asa.auj.F(), asa.auj.F(), asa.auj.ab(), asa.auj.d(), asa.auj.Bu(), asa.auj.d(), asa.auj.ab() });
            // Slot 6 is read as a flag, so a number above 1 there is moved to slot 7, the starting
            // connector, and slot 6 is reset to d(). Example: a value of 5 in slot 6 ends up as
            // slot 7 = 5.
            if (global::A.a.j(oldInfo[6]) > 1)
            {
                oldInfo[7] = oldInfo[6];
                oldInfo[6] = asa.auj.d();
            }
            // Operation 4 points every parameter from the given connector number to the end at
            // nullWire. The number is 1-based: 3 with five parameters gives k = 2, so parameters
            // 3, 4 and 5 are reset and the first two keep their types.
            if (nOperation == 4)
            {
                #region Set Wire Type
                List<string> info = global::A.a.A(asa.auj.aQy(), new List<string>() { asa.auj.aqH() }, new List<string>() { oldInfo[7] }, new List<int>() { 4 }, new List<string>() { asa.auj.Dy() });
                if (info == null || info.Count < 1) return;
                int k = global::A.a.j(info[0]) - 1;
                // Without nullWire, or with k outside the parameter range, nothing is changed and
                // only the aqI() message is shown.
                if (nullWire != null && k >= 0 && k < cmParaNames.Count)
                {
                    using (Transaction tx = new Transaction(doc, asa.auj.aqh()))
                    {
                        tx.Start();
                        for (int i = k; i < cmParaNames.Count; ++i)
                        {
                            // Each Set is wrapped separately so a parameter that rejects the id
                            // does not stop the others in the same transaction.
                            try
                            {
                                cmParas[cmParaNames[i]].Set(nullWire.Id);
                            }
                            catch { }
                        }
                        tx.Commit();
                    }
                }
                else
                {
                    TaskDialog.Show(asa.auj.Bw(), asa.auj.aqI());
                }
                // In a section view, text notes whose type name equals aqi() are gathered; aqi()
                // is also the type value passed when the full run places its points further down,
                // so these are notes of that same type.
                if (activeView.ViewType == ViewType.Section)
                {
                    ICollection<ElementId> textNotes = global::A.a.B(activeView, new List<BuiltInCategory>() { BuiltInCategory.OST_TextNotes });
                    if (textNotes != null && textNotes.Count > 0)
                    {
                        List<ElementId> toDelete = new List<ElementId>();
                        foreach (ElementId textNote in textNotes)
                        {
                            Element element = doc.GetElement(textNote);
                            if (element != null && element.IsValidObject)
                            {
                                TextNote note = element as TextNote;
                                if (note != null && note.IsValidObject && note.TextNoteType != null && note.TextNoteType.Name != null && note.TextNoteType.Name.Equals(asa.auj.aqi())) toDelete.Add(textNote);
                            }
                        }
                        // Deletion happens only when at least one note matched and the returned
                        // result is 1; any other result keeps the notes.
                        if (toDelete.Count > 0 && global::A.a.A(asa.auj.aqJ(), asa.auj.aqJ(), asa.auj.aqj(), asa.auj.aGS(), asa.auj.aqK(), null, null) == 1)
                        {
                            using (Transaction tx = new Transaction(doc, asa.auj.aqk()))
                            {
                                tx.Start();
                                doc.Delete(toDelete);
                                tx.Commit();
                            }
                        }
                    }
                }
                return;
                #endregion
            }
            #endregion
            #region Get Info
            // The three lists are reordered by a.A, and widthMax, starting at 15, grows to the
            // largest a.e value among the entries; the form below gets widthMax + 5 for its first
            // three fields.
            pipingData = global::A.a.A(pipingData);
            cabletrayData = global::A.a.A(cabletrayData);
            wirewayData = global::A.a.A(wirewayData);
            int widthMax = 15;
            List<string> data = new List<string>(pipingData);
            int j = 0;
            // Entries after the first that contain both the aqL() and acB() tokens are moved to
            // the front in their found order: inserting at j shifts the original one place right,
            // so RemoveAt(i + 1) drops the old copy and position i now holds an entry already
            // checked. Example: [a, b, X, c, Y] becomes [X, a, b, c, Y] and then [X, Y, a, b, c].
            for (int i = 0; i < data.Count; ++i)
            {
                widthMax = Math.Max(widthMax, global::A.a.e(data[i]));
                if (i > 0 && data[i].ToUpper().Contains(asa.auj.aqL()) && data[i].ToUpper().Contains(asa.auj.acB()))
                {
                    data.Insert(j, data[i]);
                    data.RemoveAt(i + 1);
                    ++j;
                }
            }
            // The cable tray and wireway boxes are also copies of pipingData and differ only in
            // which entries move to the front: aEc() with acB() here, and aEd() with acB() but
            // without aql() below.
            List<string> cabletrayListBox = new List<string>(pipingData);
            j = 0;
            for (int i = 0; i < cabletrayListBox.Count; ++i)
            {
                if (i > 0 && cabletrayListBox[i].ToUpper().Contains(asa.auj.aEc()) && cabletrayListBox[i].ToUpper().Contains(asa.auj.acB()))
                {
                    cabletrayListBox.Insert(j, cabletrayListBox[i]);
                    cabletrayListBox.RemoveAt(i + 1);
                    ++j;
                }
            }
            List<string> wirewayListBox = new List<string>(pipingData);
            j = 0;
            for (int i = 0; i < wirewayListBox.Count; ++i)
            {
                if (i > 0 && wirewayListBox[i].ToUpper().Contains(asa.auj.aEd()) && wirewayListBox[i].ToUpper().Contains(asa.auj.acB()) && !wirewayListBox[i].ToUpper().Contains(asa.auj.aql()))
                {
                    wirewayListBox.Insert(j, wirewayListBox[i]);
                    wirewayListBox.RemoveAt(i + 1);
                    ++j;
                }
            }
            // Slots 0 to 2 hold entry texts; each becomes its index in the reordered box, falling
            // back to d() when it equals F() or is no longer present, so the form gets positions
            // rather than names.
            oldInfo[0] = oldInfo[0].Trim().Equals(asa.auj.F()) || !data.Contains(oldInfo[0]) ? asa.auj.d() : data.IndexOf(oldInfo[0]).ToString();
            oldInfo[1] = oldInfo[1].Trim().Equals(asa.auj.F()) || !cabletrayListBox.Contains(oldInfo[1]) ? asa.auj.d() : cabletrayListBox.IndexOf(oldInfo[1]).ToString();
            oldInfo[2] = oldInfo[2].Trim().Equals(asa.auj.F()) || !wirewayListBox.Contains(oldInfo[2]) ? asa.auj.d() : wirewayListBox.IndexOf(oldInfo[2]).ToString();
            // Every list argument has eight entries matching the oldInfo slots: three widths of
            // widthMax + 5, the three boxes plus a two-entry list for slot 3, an integer list
            // giving slots 3 and 4 one shared number and slots 6 and 7 another, and flags enabling
            // slot 4 only when slot 3 was ab() and slot 5 only when it was d().
            oldInfo = global::A.a.A(asa.auj.Ho(), new List<string>() { asa.auj.aqM(), asa.auj.aqm(), asa.auj.aqN(), asa.auj.aqn(), asa.auj.aqO(), asa.auj.aqo(), asa.auj.aqP(), asa.auj.aqp() },
                oldInfo, new List<int>() { widthMax + 5, widthMax + 5, widthMax + 5, 0, 0, 5, 0, 4 }, 
                new List<string>() { asa.auj.F(), asa.auj.F(), asa.auj.F(), asa.auj.aqQ(), asa.auj.F(), asa.auj.Dy(), asa.auj.F(), asa.auj.Dy() }, 
                new List<List<string>>() { data, cabletrayListBox, wirewayListBox, new List<string>() { asa.auj.aqq(), asa.auj.aoE() }, null, null, null, null }, null, 
                new List<int>() { 1, 2, 3, 4, 4, 5, 6, 6 }, 
                new List<bool>() { true, true, true, true, oldInfo[3].Equals(asa.auj.ab()), oldInfo[3].Equals(asa.auj.d()), true, true });
            if (oldInfo == null || oldInfo.Count < 6) return;
            // Results are read back by slot: parallel and hasNeutral compare with ab(),
            // pipingDataPrior with d(), maxR is at least 3, and ni0 turns the 1-based connector
            // number into a 0-based start. Example: slot 7 at 1 or below gives ni0 0, slot 7 = 4
            // gives ni0 3.
            bool parallel = oldInfo[3] == asa.auj.ab();
            bool pipingDataPrior = oldInfo[4] == asa.auj.d();
            int maxR = Math.Max(3, global::A.a.j(oldInfo[5]));
            bool hasNeutral = oldInfo[6] == asa.auj.ab();
            int ni0 = Math.Max(1, global::A.a.j(oldInfo[7])) - 1;

            global::A.a.A(hostEquipment, true, null, null, true);
            // nLoads is read from the first entry a.bdn returns for the host after the a.A call
            // above, and bounds the repeating neutral values built later.
            int nLoads = global::A.a.j(global::A.a.bdn(hostEquipment, false)[0]);

            Dictionary<int, string> swTables = new Dictionary<int, string>();
            Dictionary<int, string> trayData = new Dictionary<int, string>();
            Dictionary<int, string> wwData = new Dictionary<int, string>();
            // Passes 0, 1 and 2 pair the data, cable tray and wireway boxes with swTables,
            // trayData and wwData; the index in slot zz is turned back into the entry text, which
            // this class's A receives with its box and table. The values handed to a.b are
            // therefore texts again, the same form the index lookup above compares against.
            for (int zz = 0; zz < 3; ++zz)
            {
                List<string> list = null;
                if (zz == 0) list = data;
                else if (zz == 1) list = cabletrayListBox;
                else if (zz == 2) list = wirewayListBox;
                oldInfo[zz] = list[global::A.a.j(oldInfo[zz])];
                string type = oldInfo[zz];
                Dictionary<int, string> table = null;
                if (zz == 0) table = swTables;
                else if (zz == 1) table = trayData;
                else if (zz == 2) table = wwData;
                A(type, list, table);
            }
            global::A.a.b(asa.auj.aqg(), oldInfo);
            #endregion

            #region Get Old Wire Info
            // info0 maps each system name to family + pW() + type of the first sub-component whose
            // first JY() entry equals that name; it is read before any parameter is reset, and
            // only names in eSysNames are kept.
            Dictionary<string, string> info0 = new Dictionary<string, string>();
            foreach (ElementId subComponentId in hostInstance.GetSubComponentIds())
            {
                Element element = doc.GetElement(subComponentId);
                if (element != null && element.IsValidObject)
                {
                    para = element.LookupParameter(asa.auj.JY());
                    if (para != null && para.HasValue && para.StorageType == StorageType.String && para.AsString().Trim().Length > 0)
                    {
                        string name0 = global::A.a.bdn(para.AsString().Trim(), asa.auj.CT())[0];
                        if (eSysNames.Contains(name0) && !info0.ContainsKey(name0))
                        {
                            FamilyInstance instance = element as FamilyInstance;
                            if (instance != null)
                            {
                                try
                                {
                                    info0.Add(name0, instance.Symbol.Family.Name + asa.auj.pW() + instance.Symbol.Name);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            #endregion

            // Every slot from ni0 on is set to nullWire before placement, while earlier slots keep
            // their types. This happens before subStrNames captures sub-component names, so the
            // reset is not counted as an assignment.
            if (nullWire != null)
            {
                using (Transaction tx = new Transaction(doc, asa.auj.aqh()))
                {
                    tx.Start();
                    for (int i = 0; i < cmParaNames.Count; ++i)
                    {
                        if (i >= ni0)
                        {
                            try
                            {
                                cmParas[cmParaNames[i]].Set(nullWire.Id);
                            }
                            catch { }
                        }
                    }
                    tx.Commit();
                }
            }

            // pSize counts the collected parameters and nPD sums the per value of every system
            // with loads; the first parallel mode uses half of each as its limit for the first
            // side. Example: systems with per 1, 2 and 3 give nPD 6, so the first side takes
            // systems only while their per total stays within 3.
            int pSize = cmParas.Count;
            int nPD = 0;

            #region Circuit Loads and ConnectorManager
            Dictionary<string, List<string>> circuitLoads = new Dictionary<string, List<string>>();
            foreach (string eSName in eSysNames)
            {
                // loads is read by position: 0 is per, both the slot count and the box selector (1
                // data, 2 cable tray, 3 wireway), 4 is data0, the key into the type tables, and 6
                // to 8 feed the neutral rule; systems whose list is null stay out of circuitLoads
                // and are skipped afterwards.
                List<string> loads = global::A.a.C(eSysNamesDic[eSName]);
                if (loads != null)
                {
                    if (!circuitLoads.ContainsKey(eSName)) circuitLoads.Add(eSName, loads);
                    int per = global::A.a.j(loads[0]);
                    nPD += per;
                }
            }

            // pD stays true while parallel placement is on its first side and becomes false once
            // it moves to the other side.
            bool pD = true;

            // subStrNames snapshots each sub-component's name; after each assignment, a name that
            // differs from the snapshot marks the sub-component that assignment changed.
            Dictionary<string, ElementId> newSubs = new Dictionary<string, ElementId>();
            Dictionary<ElementId, string> subStrNames = new Dictionary<ElementId, string>();
            foreach (ElementId elementId in hostInstance.GetSubComponentIds())
            {
                Element element = doc.GetElement(elementId);
                if (element != null && element.IsValidObject)
                {
                    if (!subStrNames.ContainsKey(element.Id)) subStrNames.Add(element.Id, element.Name);
                }
            }
            Dictionary<string, FamilySymbol> newWireTypes = new Dictionary<string, FamilySymbol>();
            List<string> newSubNames = new List<string>();
            List<int> newSubData = new List<int>();
            List<int> newSubDataD = new List<int>();
            // Builds the editable list of proposed types. A type already used by the system's
            // existing sub-component (info0) gives that system its own table, which takes priority
            // over the shared table for its per; the resulting key must exist in pipingDataDic,
            // otherwise the system gets no entry. newSubNames, newSubData and newSubDataD stay
            // index-aligned.
            foreach (string eSName in eSysNames)
            {
                ElectricalSystem eS = eSysNamesDic[eSName];
                if (!circuitLoads.ContainsKey(eSName)) continue;
                List<string> loads = circuitLoads[eSName];
                int per = global::A.a.j(loads[0]);
                int data0 = global::A.a.j(loads[4]);
                Dictionary<int, string> swTable = new Dictionary<int, string>();
                if (info0.ContainsKey(eSName))
                {
                    string info = info0[eSName];
                    List<string> list = null;
                    if (per == 1) list = data;
                    else if (per == 2) list = cabletrayListBox;
                    else if (per == 3) list = wirewayListBox;
                    A(info, list, swTable);
                }
                string wireName = asa.auj.F();
                FamilySymbol wireType = null;
                if (swTable.ContainsKey(data0)) wireName = swTable[data0];
                else if (per == 1 && swTables.ContainsKey(data0)) wireName = swTables[data0];
                else if (per == 2 && trayData.ContainsKey(data0)) wireName = trayData[data0];
                else if (per == 3 && wwData.ContainsKey(data0)) wireName = wwData[data0];
                if (pipingDataDic.ContainsKey(wireName)) wireType = pipingDataDic[wireName];
                if (wireType != null)
                {
                    if (!newWireTypes.ContainsKey(eSName)) newWireTypes.Add(eSName, wireType);
                    newSubNames.Add(eSName + asa.auj.m() + wireType.FamilyName + asa.auj.pW() + wireType.Name);
                    newSubData.Add(per);
                    newSubDataD.Add(data0);
                }
            }
            // Each round measures the widest entry (at least 30, plus 20) and passes the list; any
            // index outside it ends the loop. The entry is split at its first m(), the box for its
            // per is passed with the current type's index or -1, and a returned key is kept only
            // if pipingDataDic holds it.
            do
            {
                int widthMaxD = 30;
                foreach (string s in newSubNames)
                {
                    widthMaxD = Math.Max(widthMaxD, global::A.a.e(s));
                }
                widthMaxD += 20;
                int ni = global::A.a.A(asa.auj.aqR(), newSubNames, -2, widthMaxD, true, asa.auj.aqr(), asa.auj.aqS());
                if (ni < 0 || ni >= newSubNames.Count) break;
                string orig = newSubNames[ni].Substring(0, newSubNames[ni].IndexOf(asa.auj.m()));
                string s0 = newSubNames[ni].Substring(newSubNames[ni].IndexOf(asa.auj.m()) + 1);
                int per = newSubData[ni];
                int data0 = newSubDataD[ni];
                List<string> infoList = null;
                if (per == 1) infoList = data;
                else if (per == 2) infoList = cabletrayListBox;
                else if (per == 3) infoList = wirewayListBox;
                int sel = -1;
                if (infoList.Contains(s0))
                {
                    sel = infoList.IndexOf(s0);
                }
                sel = global::A.a.A(asa.auj.aqs() + orig + asa.auj.aqT() + data0.ToString() + asa.auj.aG(), infoList, sel);
                if (sel >= 0 && sel < infoList.Count)
                {
                    if (pipingDataDic.ContainsKey(infoList[sel]))
                    {
                        newSubNames[ni] = orig + asa.auj.m() + infoList[sel];
                    }
                }
            } while (true);
            // The edited entries are split back at the first m() into system name and type key; if
            // a name occurs twice, its first entry is kept.
            Dictionary<string, string> newSubDic = new Dictionary<string, string>();
            foreach (string s in newSubNames)
            {
                string key = s.Substring(0, s.IndexOf(asa.auj.m()));
                string value = s.Substring(s.IndexOf(asa.auj.m()) + 1);
                if (!newSubDic.ContainsKey(key)) newSubDic.Add(key, value);
            }
            // available holds one neutral value per slot, -1 meaning none; it is rebuilt only when
            // hasNeutral is set, and the placement code reads it only under that same flag.
            List<int> available = new List<int>();
            Dictionary<string, List<int>> availableRs = new Dictionary<string, List<int>>();
            while (available.Count < cmParaNames.Count) available.Add(-1);
            if (hasNeutral)
            {
                // Each system's loads 6 to 8 pass through a.A; values 1 to 3 become 0 to 2 in its
                // own list R, and availableR collects the distinct values over all systems.
                List<int> availableR = new List<int>();
                foreach (string eSName in eSysNames)
                {
                    List<string> loads = global::A.a.C(eSysNamesDic[eSName]);
                    if (loads != null && loads.Count >= 9)
                    {
                        List<string> Rs = new List<string>() { loads[6], loads[7], loads[8] };
                        Rs = global::A.a.A(Rs);
                        List<int> R = new List<int>();
                        for (int i = 0; i < Rs.Count; ++i)
                        {
                            int v = global::A.a.j(Rs[i]);
                            if (v >= 1 && v <= 3)
                            {
                                if (!availableR.Contains(v - 1)) availableR.Add(v - 1);
                                R.Add(v - 1);
                            }
                        }
                        if (!availableRs.ContainsKey(eSName))
                            availableRs.Add(eSName, R);
                    }
                }
                // When fewer than three distinct values occur, each system's values are replaced
                // by their rank in the sorted set, so they count from 0 without gaps. Example:
                // only 2 and 3 occur, availableR is [1, 2], and a system with [1, 2] becomes [0,
                // 1].
                if (availableR.Count < 3)
                {
                    availableR.Sort();
                    for (int i = 0; i < availableRs.Count; ++i)
                    {
                        for (int m = 0; m < availableRs.ElementAt(i).Value.Count; ++m)
                        {
                            int v = availableR.IndexOf(availableRs[availableRs.ElementAt(i).Key][m]);
                            if (v >= 0) availableRs[availableRs.ElementAt(i).Key][m] = v;
                        }
                    }
                }
                // In parallel mode slots go in pairs sharing a value; otherwise values rise along
                // rows of maxR and restart each row; in both cases the value wraps to 0 at nLoads.
                // Example: non-parallel, maxR 3, nLoads 3 and seven slots give 0,1,2,0,1,2,0;
                // parallel with six slots gives 0,0,1,1,2,2. An odd slot count in parallel mode
                // leaves available one entry longer than cmParaNames.
                available = new List<int>();
                for (int i = 0, row = 0, k = 0; i < cmParaNames.Count; ++i)
                {
                    while (i >= available.Count) available.Add(0);
                    available[i] = k;
                    if (parallel)
                    {
                        ++i;
                        while (i >= available.Count) available.Add(0);
                        available[i] = k; ++k;
                    }
                    else
                    {
                        ++k; ++row;
                        if (row >= maxR)
                        {
                            k = 0; row = 0;
                        }
                    }
                    if (k >= nLoads) k = 0;
                }
            }
            // The placement cursors start at ni0, except increRB at 1; sumP totals the per already
            // placed, and the role of each cursor is set by the branch that uses it below.
            int startLB = ni0;
            int startRB = startLB;
            int increRB = 1;
            int startRP = startLB;
            int countPRP = 0;
            int sumP = 0;
            // availableSections maps a run length to the start indexes of slots skipped in row
            // mode; once the slots run out, a system whose per equals a recorded length is placed
            // into such a run.
            Dictionary<int, List<int>> availableSections = new Dictionary<int, List<int>>();
            // wireTypePara and connectorManagerPara, keyed by the changed sub-component, keep the
            // layout code and the parameter name for the final transaction; nullCirc lists systems
            // that got no slot.
            Dictionary<ElementId, string> wireTypePara = new Dictionary<ElementId, string>();
            Dictionary<ElementId, string> connectorManagerPara = new Dictionary<ElementId, string>();
            List<string> nullCirc = new List<string>();
            foreach (string eSName in eSysNames)
            {
                ElectricalSystem eS = eSysNamesDic[eSName];
                if (!circuitLoads.ContainsKey(eSName)) continue;
                List<string> loads = circuitLoads[eSName];
                int per = global::A.a.j(loads[0]);
                int data0 = global::A.a.j(loads[4]);
                string typePara = asa.auj.F();
                string info = asa.auj.F();
                // A type from the edited list wins; otherwise the shared table for the system's
                // per is used, and a system whose key is not in pipingDataDic is skipped without
                // being listed in nullCirc.
                FamilySymbol wireType = null;
                if (newSubDic.ContainsKey(eSName) && pipingDataDic.ContainsKey(newSubDic[eSName]))
                {
                    wireType = pipingDataDic[newSubDic[eSName]];
                }
                else
                {
                    if (per == 1 && swTables.ContainsKey(data0)) info = swTables[data0];
                    else if (per == 2 && trayData.ContainsKey(data0)) info = trayData[data0];
                    else if (per == 3 && wwData.ContainsKey(data0)) info = wwData[data0];
                    if (pipingDataDic.ContainsKey(info)) wireType = pipingDataDic[info];
                }
                if (wireType != null)
                {
                    int paraIndex = -1;
                    // Side-by-side mode: the first side takes even steps from ni0 while the placed
                    // per total stays within half of nPD and its own count within half of pSize;
                    // then it restarts at index 1, where paraIndex points (per - 1) * 2 further,
                    // at the last slot of the block. Example: nPD 6, pSize 8, ni0 0, first system
                    // per 2: 0 + 0 + 2 <= 3 and 0 + 2 <= 4, so paraIndex 0, then startRB 2 and
                    // startLB 4.
                    if (parallel && !pipingDataPrior)
                    {
                        int offset = 0;
                        do
                        {
                            if (pD)
                            {
                                if (sumP + offset + per > nPD / 2 || startRB + per > pSize / 2)
                                {
                                    pD = false; startLB = 1; startRB = 0;
                                }
                            }
                            paraIndex = startLB + (pD ? 0 : (per - 1) * 2);
                            // Under the neutral rule, a system with one value takes the slot only
                            // if available matches it, and one with two values also needs the slot
                            // two steps away (forward on the first side, back on the second) to
                            // hold the other value, in either order; otherwise the cursors step to
                            // the next pair and the check repeats. Systems with all three values,
                            // or indexes past available, take the slot at once.
                            if (hasNeutral && availableRs.ContainsKey(eSName) && availableRs[eSName].Count < 3 && paraIndex < available.Count)
                            {
                                int index = paraIndex;
                                List<int> Rs = new List<int>(availableRs[eSName]);
                                if (Rs.Count == 1 && available[index] == Rs[0]) break;
                                int index0 = pD ? (index + 2) : (index - 2);
                                if (Rs.Count == 2 && index0 >= 0 && index0 < available.Count && ((available[index] == Rs[0] && available[index0] == Rs[1]) || (available[index] == Rs[1] && available[index0] == Rs[0]))) break;
                            }
                            else break;
                            offset += 1;
                            ++startRB;
                            startLB += 2;
                        } while (true);
                        // typePara starts with per, then af() and a side code, Vq() for the first
                        // side and jA() for the second; the final pass reads its start to pick the
                        // offset direction.
                        typePara = per + asa.auj.af() + (pD ? asa.auj.Vq() : asa.auj.jA());
                        startRB += per;
                        startLB += per * 2;
                    }
                    else if (parallel && pipingDataPrior)
                    {
                        // Priority mode alternates sides: startLB is the next even-side index and
                        // increRB the next odd-side one, and each system goes to whichever is
                        // lower after the previous step. Example: ni0 0 and a first system with
                        // per 1 gives index 0 and startLB 2; pD turns false since 2 is not below
                        // 1, so the next system starts at index 1.
                        do
                        {
                            startRB = pD ? startLB : increRB;
                            paraIndex = startRB + (pD ? 0 : (per - 1) * 2);
                            if (hasNeutral && availableRs.ContainsKey(eSName) && availableRs[eSName].Count < 3 && paraIndex < available.Count)
                            {
                                int index = paraIndex;
                                List<int> Rs = new List<int>(availableRs[eSName]);
                                if (Rs.Count == 1 && available[index] == Rs[0]) break;
                                int index0 = pD ? (index + 2) : (index - 2);
                                if (Rs.Count == 2 && index0 >= 0 && index0 < available.Count && ((available[index] == Rs[0] && available[index0] == Rs[1]) || (available[index] == Rs[1] && available[index0] == Rs[0]))) break;
                            }
                            else break;
                            if (pD) startLB = startRB + 2; else increRB = startRB + 2;
                        } while (true);
                        typePara = per + asa.auj.af() + (pD ? asa.auj.Vq() : asa.auj.jA());
                        if (pD) startLB = startRB + per * 2; else increRB = startRB + per * 2;
                        pD = (startLB < increRB);
                    }
                    else if (!parallel)
                    {
                        // Row mode fills rows of maxR slots in order. A block that would cross the
                        // row end records the rest of the row as a free run and jumps to the next
                        // row; a block that exactly fills it sets startRP to -per so the += per
                        // below lands on 0. Example: maxR 3, startRP 2, per 2: 4 > 3, so a run of
                        // length 1 is recorded at startLB and placement moves to countPRP + 3.
                        int sP = -1;
                        do
                        {
                            int d;
                            if (startRP + per > maxR)
                            {
                                d = maxR - startRP;
                                if (availableSections.ContainsKey(d)) availableSections[d].Add(startLB);
                                else availableSections.Add(d, new List<int>() { startLB });
                                startLB = countPRP + maxR;
                                countPRP += maxR;
                                startRP = 0;
                            }
                            else if (startRP + per == maxR)
                            {
                                countPRP += maxR;
                                startRP = per * (-1);
                            }
                            // The neutral check here looks at the slot and the next one; with two
                            // values the block must also fit its row, where index0 is the slot's
                            // position in the row plus per and must not pass maxR. A failing slot
                            // is skipped, and sP remembers where the skipped run began.
                            if (hasNeutral && availableRs.ContainsKey(eSName) && availableRs[eSName].Count < 3 && startLB < available.Count)
                            {
                                int index = startLB;
                                List<int> Rs = new List<int>(availableRs[eSName]);
                                if (Rs.Count == 1 && available[index] == Rs[0]) break;
                                int index0 = index;
                                while (index0 >= maxR) index0 -= maxR;
                                index0 = index0 + per;
                                if (Rs.Count == 2 && (index + 1 >= available.Count || ((available[index] == Rs[0] && available[index + 1] == Rs[1] && index0 <= maxR) || (available[index] == Rs[1] && available[index + 1] == Rs[0] && index0 <= maxR)))) break;
                            }
                            else break;
                            if (sP < 0) sP = startLB;
                            ++startLB;
                            ++startRP;
                        } while (true);
                        // Skipped slots are stored as free runs. When the run is longer than the
                        // current row position, part of it lies in the previous row and is split:
                        // sP 2, startLB 5 and startRP 2 give d 3, so a run of 1 is stored at 2 and
                        // a run of 2 at 3.
                        if (sP >= 0)
                        {
                            int d = startLB - sP;
                            if ((d > startRP) && (startRP > 0))
                            {
                                int d0 = d - startRP; d -= d0;
                                if (availableSections.ContainsKey(d0)) availableSections[d0].Add(sP);
                                else availableSections.Add(d0, new List<int>() { sP });
                                if (availableSections.ContainsKey(d)) availableSections[d].Add(sP + d0);
                                else availableSections.Add(d, new List<int>() { sP + d0 });
                            }
                            else
                            {
                                if (availableSections.ContainsKey(d))
                                    availableSections[d].Add(sP);
                                else availableSections.Add(d, new List<int>() { sP });
                            }
                        }
                        // Once startLB has passed the last parameter, the block goes into a
                        // recorded run of exactly per slots: the first one, or under the neutral
                        // rule the first whose slot values match; that run is removed so it is not
                        // reused. If none fits, paraIndex stays -1 and the system ends up in
                        // nullCirc.
                        startRB = startLB;
                        if (startRB >= cmParaNames.Count && availableSections.ContainsKey(per) && availableSections[per].Count > 0)
                        {
                            int sel = 0;
                            int m = 0;
                            if (hasNeutral && availableRs.ContainsKey(eSName) && availableRs[eSName].Count < 3)
                            {
                                sel = -1;
                                do
                                {
                                    if (m >= availableSections[per].Count) break;
                                    int index = availableSections[per][m];
                                    List<int> Rs = new List<int>(availableRs[eSName]);
                                    if (Rs.Count == 1 && available[index] == Rs[0])
                                    {
                                        sel = m;
                                        break;
                                    }
                                    else if (Rs.Count == 2 && (index + 1 >= available.Count || ((available[index] == Rs[0] && available[index + 1] == Rs[1]) || (available[index] == Rs[1] && available[index + 1] == Rs[0]))))
                                    {
                                        sel = m;
                                        break;
                                    }
                                    ++m;
                                } while (true);
                            }
                            if (sel >= 0 && sel < availableSections[per].Count)
                            {
                                startRB = availableSections[per][sel];
                                availableSections[per].RemoveAt(sel);
                            }
                        }
                        if (startRB < cmParaNames.Count) paraIndex = startRB;
                        // In row mode typePara is per followed by aqt(), with no side code.
                        typePara = per + asa.auj.aqt();
                        startLB += per;
                        startRP += per;
                    }
                    para = null;
                    // An index outside the parameter list means the system could not be placed; it
                    // goes to nullCirc and is reported at the end.
                    if (paraIndex >= 0 && paraIndex < cmParaNames.Count)
                    {
                        try
                        {
                            para = cmParas[cmParaNames[paraIndex]];
                        }
                        catch { }
                    }
                    else
                    {
                        nullCirc.Add(eSName);
                    }
                    // Each assignment commits in its own transaction, named after the system,
                    // before the sub-components are compared with the snapshot, so the name
                    // changes seen next belong to this assignment. sumP grows before the Set,
                    // whether or not the Set succeeds.
                    if (para != null)
                    {
                        sumP += per;
                        using (Transaction tx = new Transaction(doc, asa.auj.aqU() + eSName))
                        {
                            tx.Start();
                            try
                            {
                                para.Set(wireType.Id);
                            }
                            catch { }
                            tx.Commit();
                        }
                        // Every changed sub-component updates the snapshot, but only the first one
                        // found is tied to the system, with its typePara and parameter name; a
                        // system already in newSubs keeps its first element.
                        foreach (ElementId elementId in hostInstance.GetSubComponentIds())
                        {
                            Element element = doc.GetElement(elementId);
                            if (element != null && element.IsValidObject && subStrNames.ContainsKey(element.Id) && !subStrNames[element.Id].Equals(element.Name))
                            {
                                subStrNames[element.Id] = element.Name;
                                if (!newSubs.ContainsKey(eSName))
                                {
                                    newSubs.Add(eSName, element.Id);
                                    if (!wireTypePara.ContainsKey(element.Id)) wireTypePara.Add(element.Id, typePara);
                                    if (!connectorManagerPara.ContainsKey(element.Id)) connectorManagerPara.Add(element.Id, cmParaNames[paraIndex]);
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            bool hasHGER = false;
            // hGERCount, from a.bdn for the active view, scales the point offset below; in a
            // section view a count above 10 first gives a warning.
            int hGERCount = global::A.a.bdn(activeView);
            if (activeView.ViewType == ViewType.Section)
            {
                if (hGERCount > 10)
                    TaskDialog.Show(asa.auj.ja(), asa.auj.aqu());
                // Same removal of aqi() notes as in operation 4, with the aqV() message; it runs
                // after all assignments and before the final transaction.
                ICollection<ElementId> textNotes = global::A.a.B(activeView, new List<BuiltInCategory>() { BuiltInCategory.OST_TextNotes });
                if (textNotes != null && textNotes.Count > 0)
                {
                    List<ElementId> toDelete = new List<ElementId>();
                    foreach (ElementId textNote in textNotes)
                    {
                        Element element = doc.GetElement(textNote);
                        if (element != null && element.IsValidObject)
                        {
                            TextNote note = element as TextNote;
                            if (note != null && note.IsValidObject && note.TextNoteType != null && note.TextNoteType.Name != null && note.TextNoteType.Name.Equals(asa.auj.aqi())) toDelete.Add(textNote);
                        }
                    }
                    if (toDelete.Count > 0 && global::A.a.A(asa.auj.aqJ(), asa.auj.aqJ(), asa.auj.aqV(), asa.auj.aGS(), asa.auj.aqK(), null, null) == 1)
                    {
                        using (Transaction tx = new Transaction(doc, asa.auj.aqk()))
                        {
                            tx.Start();
                            doc.Delete(toDelete);
                            tx.Commit();
                        }
                    }
                }
            }

            #region Set Subcomponent
            // One transaction covers every changed sub-component. a.A receives its id, the JY()
            // name and rb0, whose string is the system name plus CT() and the parameter name, the
            // same two-part form that operations 2 and 3 and info0 read through CT().
            using (Transaction tx = new Transaction(doc, asa.auj.aqv()))
            {
                tx.Start();
                for (int i = 0; i < newSubs.Count; ++i)
                {
                    ElementId elementId = newSubs.ElementAt(i).Value;
                    Element element = doc.GetElement(elementId);
                    if (element != null && element.IsValidObject)
                    {
                        string s = newSubs.ElementAt(i).Key;

                        resBuf rb0 = new resBuf();
                        rb0.v_type = 3;
                        rb0.v3_s = s;
                        if (connectorManagerPara.ContainsKey(elementId))
                        {
                            rb0.v3_s += asa.auj.CT() + connectorManagerPara[elementId];
                        }
                        global::A.a.A(element.Id, asa.auj.JY(), rb0, true, tx);

                        Autodesk.Revit.DB.XYZ p = global::A.a.C(element, false, false);
                        #region Fix Wire Tag
                        // Outside section views no point is placed; the message is shown once,
                        // guarded by hasHGER, however many sub-components changed.
                        if (activeView.ViewType != ViewType.Section)
                        {
                            if (!hasHGER) TaskDialog.Show(asa.auj.ak(), asa.auj.aqW());
                            hasHGER = true;
                        }
                        else if (p != null)
                        {
                            // The point p moves by d = a.C(1.8) times hGERCount in a direction set
                            // by the start of typePara: aqw()/aqX() gives PI/2, aqx()/aqY() 3PI/2,
                            // aqy() PI and aqZ() 0; other codes leave p unchanged.
                            double d = global::A.a.C(1.8) * hGERCount;
                            string s0 = asa.auj.F();
                            if (wireTypePara.ContainsKey(elementId)) s0 = wireTypePara[elementId];
                            if (wireTypePara.ContainsKey(elementId))
                            {
                                if (s0.StartsWith(asa.auj.aqw()) || s0.StartsWith(asa.auj.aqX()))
                                {
                                    p = global::A.a.A(p, Math.PI / 2, d, activeView);
                                }
                                else
                                    if (wireTypePara.ContainsKey(elementId))
                                {
                                    if (s0.StartsWith(asa.auj.aqx()) || s0.StartsWith(asa.auj.aqY()))
                                    {
                                        p = global::A.a.A(p, 3 * Math.PI / 2, d, activeView);
                                    }
                                    else
                                        if (wireTypePara.ContainsKey(elementId) && s0.StartsWith(asa.auj.aqy()))
                                    {
                                        p = global::A.a.A(p, Math.PI, d, activeView);
                                    }
                                    else
                                            if (wireTypePara.ContainsKey(elementId) && s0.StartsWith(asa.auj.aqZ()))
                                    {
                                        p = global::A.a.A(p, 0 * Math.PI / 2, d, activeView);
                                    }
                                }
                            }

                            // ss is the system name with aqz() added on both sides.
                            string ss = s;
                            ss = asa.auj.aqz() + ss + asa.auj.aqz();
                            // viewExtOpt depends on the characters after the leading per in
                            // typePara (positions 1 and 2 for a one-digit per): 'V' then 'E' gives
                            // 2, 'V' then 'D' gives 0, an 'H' at position 1 gives 2, and anything
                            // else gives 1. Example: per 1 followed by 'H' gives 2 and also
                            // triggers the rotation below.
                            int viewExtOpt = 1;
                            if (s0.Length > 2 && s0[1] == 'V' && s0[2] == 'E')
                            {
                                viewExtOpt = 2;
                            }
                            else if (s0.Length > 2 && s0[1] == 'V' && s0[2] == 'D')
                            {
                                viewExtOpt = 0;
                            }
                            else if (s0.Length > 1 && s0[1] == 'H')
                            {
                                viewExtOpt = 2;
                            }
                            // The aqi() value passed here is the type name the removal step above
                            // matches, and the call runs inside the open transaction tx.
                            Element te = global::A.a.A(doc, activeView, ss, p, null, 0,
                                0, 0, 0, true, false, asa.auj.F(), asa.auj.aqi(), tx, global::A.a.C(1.85), true, 0.6, viewExtOpt);
                            // For 'H' codes the returned element is rotated a quarter turn about
                            // an unbound line through p along the view direction, still inside the
                            // same transaction.
                            if (s0.Length > 1 && s0[1] == 'H' && te != null && te.IsValidObject)
                            {
                                Autodesk.Revit.DB.XYZ point = p;
                                Autodesk.Revit.DB.XYZ direction = activeView.ViewDirection;
                                Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateUnbound(point, direction);
                                Autodesk.Revit.DB.ElementTransformUtils.RotateElement(doc, te.Id, axis, Math.PI / 2);
                            }
                        }
                        #endregion
                    }
                }
                tx.Commit();
            }
            #endregion

            // Systems that found no slot are joined with aD() and reported together after the
            // commit.
            if (nullCirc.Count > 0)
            {
                TaskDialog.Show(asa.auj.ja(), asa.auj.aRA() + global::A.a.bdn(nullCirc, asa.auj.aD()) + asa.auj.Ce());
            }
        }
    }
}
