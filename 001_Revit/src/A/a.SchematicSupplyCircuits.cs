/*
 * Draws one electrical panel's circuits as a schematic in a view and returns the ids of what it
 * placed. The panel's circuits are collected and named uniquely, then split into an ungrouped row
 * and the groups listed in the panel's layout data. Each row is drawn top to bottom: one symbol or
 * wire tag per circuit, plus a header and bus for grouped rows. Optional panel-level breaker and
 * incoming symbols follow, then the panel and summary symbols, with values written to symbols and
 * circuit parameters in many short transactions. When drawSubPanels is set the method calls itself
 * for each downstream panel, sharing drawnPanelIds so each panel is drawn once, and shifts that
 * drawing to avoid earlier groups.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using System;
using System.Collections.Generic;
using System.Linq;

namespace A
{
    /// <summary>
    /// 配电盘电源回路绘制
    /// </summary>
    internal partial class a
    {
        /// <summary>
        /// 绘制配电盘的电源回路和相关元素
        /// </summary>
        /// <param name="view">当前视图</param>
        /// <param name="origin">绘制位置</param>
        /// <param name="panel">配电盘对象</param>
        /// <param name="settings">绘图设置</param>
        /// <param name="familyNames">符号族名称</param>
        /// <param name="circuitWires">回路名称与导线的映射</param>
        /// <param name="parameterMap">参数映射</param>
        /// <param name="symbolFamilies">回路符号族列表</param>
        /// <param name="loadFamilies">负荷符号族列表</param>
        /// <param name="familyTypes">族名称与类型名称的映射</param>
        /// <param name="wireTagTypes">导线标记族与类型名称的映射</param>
        /// <param name="placementOptions">放置选项</param>
        /// <param name="drawSubPanels">是否同时绘制下级配电盘</param>
        /// <param name="existingGroups">已绘制的元素组列表，避免重叠</param>
        /// <param name="clearMode">参数清除的确认方式</param>
        /// <param name="panelIds">可绘制的下级配电盘</param>
        /// <param name="drawnPanelIds">已绘制的配电盘元素列表</param>
        /// <returns>绘制的元素组ID列表，用于避免后续绘制重叠</returns>
        public static List<List<ElementId>> A(View view, XYZ origin, Element panel, List<string> settings, List<string> familyNames, Dictionary<string, Wire> circuitWires, Dictionary<string, string> parameterMap, List<string> symbolFamilies, List<string> loadFamilies, Dictionary<string, List<string>> familyTypes, Dictionary<string, List<string>> wireTagTypes, List<string> placementOptions, bool drawSubPanels, List<List<ElementId>> existingGroups, int clearMode, List<ElementId> panelIds, List<ElementId> drawnPanelIds)
        {
            // Every transaction opened below runs on this document, and the sub-panel drawings
            // produced by the recursive call use it as well.
            Document doc = V.Doc.Document;
            // drawnIds collects every element placed for this panel and becomes the first entry of
            // the result. subPanelGroups collects whole groups returned by recursive calls and
            // follows it.
            List<ElementId> drawnIds = new List<ElementId>();
            List<List<ElementId>> subPanelGroups = new List<List<ElementId>>();
            // panelName is computed once here and shown in the dialog that appears when the panel
            // has no layout data.
            string panelName = A(panel, false, false, asa.auj.F());
            A(asa.auj.abl() + bdn(bdn(panelName, asa.auj.kj())[0], asa.auj.m())[0]);
            // These five labels start from fixed defaults. Fields 15 to 19 of the first record in
            // the panel's label parameter can replace them, one field per label, in the order
            // given.
            string incomingLabel = asa.auj.abM();
            string breakerLabel = asa.auj.SL();
            string feederLabel = asa.auj.abm();
            string circuitLabel = asa.auj.abm();
            string extraDeviceLabel = asa.auj.abm();
            if (panel != null)
            {
                // The parameter is only read when it is a non-blank string, so a numeric or empty
                // parameter leaves all five defaults in place.
                Parameter labelParameter = panel.LookupParameter(asa.auj.SI());
                if (labelParameter != null && labelParameter.HasValue && labelParameter.StorageType == StorageType.String && labelParameter.AsString().Trim().Length > 0)
                {
                    // Only the first record is used. Its fields are indexed by position, so a
                    // record with 17 fields can only override incomingLabel and breakerLabel.
                    List<string> records = bdn(labelParameter.AsString().Trim(), asa.auj.ap());
                    if (records != null && records.Count > 0)
                    {
                        List<string> fields = bdn(records[0], asa.auj.Cn());
                        // A field replaces its default only when it exists and its trimmed text
                        // differs from asa.auj.F(). Blank positions inside a longer record keep
                        // their defaults.
                        if (fields.Count > 15 && fields[15].Trim() != asa.auj.F())
                        {
                            incomingLabel = fields[15];
                        }
                        if (fields.Count > 16 && fields[16].Trim() != asa.auj.F())
                        {
                            breakerLabel = fields[16];
                        }
                        if (fields.Count > 17 && fields[17].Trim() != asa.auj.F())
                        {
                            feederLabel = fields[17];
                        }
                        if (fields.Count > 18 && fields[18].Trim() != asa.auj.F())
                        {
                            circuitLabel = fields[18];
                        }
                        if (fields.Count > 19 && fields[19].Trim() != asa.auj.F())
                        {
                            extraDeviceLabel = fields[19];
                        }
                    }
                }
            }
            // With no circuits the method returns null before drawing anything. The recursive call
            // treats null as a sub-panel with nothing to add and skips it.
            List<ElectricalSystem> circuits = A(panel);
            if (circuits == null || circuits.Count == 0)
            {
                return null;
            }
            // poleCount is reused for the panel symbol type suffix, the single-column breaker wire
            // count, the incoming pole values and the supply circuit.
            int poleCount = Convert.ToInt32(A(panel.Id, false, 0.0, 1, asa.auj.F(), asa.auj.F(), -1));
            I(panel);
            // Non-spare circuits are keyed by a name that is unique in this dictionary. Later
            // steps look circuits up by the names stored in the layout and in circuitNames.
            Dictionary<string, ElectricalSystem> circuitsByName = new Dictionary<string, ElectricalSystem>();
            List<string> circuitNames = new List<string>();
            int spareCount = 0;
            foreach (ElectricalSystem system in circuits)
            {
                if (system.IsValidObject && system.CircuitType != CircuitType.Spare)
                {
                    string name = system.Name;
                    // Duplicate names get asa.auj.E() appended until the key is free. Three
                    // circuits sharing one name therefore get the name, the name plus one E, and
                    // the name plus two Es.
                    while (circuitsByName.ContainsKey(name))
                    {
                        name += asa.auj.E();
                    }
                    circuitNames.Add(name);
                    circuitsByName.Add(name, system);
                }
            }
            // Non-spare names are reordered before any spare is appended. This places every spare
            // after the regular circuits in the ungrouped row.
            circuitNames = A(circuitNames);
            // Spares share the same dictionary, so their names are made unique against regular
            // circuits too, not only against other spares.
            List<string> spareNames = new List<string>();
            foreach (ElectricalSystem system in circuits)
            {
                if (system.IsValidObject && system.CircuitType == CircuitType.Spare)
                {
                    spareCount++;
                    string name = system.Name;
                    while (circuitsByName.ContainsKey(name))
                    {
                        name += asa.auj.E();
                    }
                    spareNames.Add(name);
                    circuitsByName.Add(name, system);
                }
            }
            // Spare names are reordered on their own and only when there are at least two, then
            // appended behind the regular circuits.
            if (spareNames.Count > 1)
            {
                spareNames = A(spareNames);
            }
            if (spareNames.Count > 0)
            {
                circuitNames.AddRange(spareNames);
            }
            // Each index defaults to 0, so a configured family missing from its list falls back to
            // the first entry of that list.
            int circuitFamilyIndex = 0;
            int loadFamilyIndex = 0;
            int headerFamilyIndex = 0;
            int spareFamilyIndex = 0;
            int panelFamilyIndex = 0;
            int incomingFamilyIndex = 0;
            // familyNames is read by position: 0 load, 1 circuit, 2 single-circuit, 4 header, 5
            // alternate header, 7 spare, 8 panel, 9 incoming, 10 summary. Positions 3 and 6 are
            // not read here, and any missing position uses its asa.auj default.
            string loadFamily = ((familyNames != null && familyNames.Count > 0) ? familyNames[0] : asa.auj.abN());
            string circuitFamily = ((familyNames != null && familyNames.Count > 1) ? familyNames[1] : asa.auj.abn());
            string singleCircuitFamily = ((familyNames != null && familyNames.Count > 2) ? familyNames[2] : asa.auj.abO());
            string headerFamily = ((familyNames != null && familyNames.Count > 4) ? familyNames[4] : asa.auj.abo());
            string headerAltFamily = ((familyNames != null && familyNames.Count > 5) ? familyNames[5] : asa.auj.abP());
            string spareFamily = ((familyNames != null && familyNames.Count > 7) ? familyNames[7] : asa.auj.abQ());
            string panelFamily = ((familyNames != null && familyNames.Count > 8) ? familyNames[8] : asa.auj.abq());
            string incomingFamily = ((familyNames != null && familyNames.Count > 9) ? familyNames[9] : asa.auj.abR());
            string summaryFamily = ((familyNames != null && familyNames.Count > 10) ? familyNames[10] : asa.auj.abr());
            // These copies keep the configured names. The family variables are replaced by entries
            // of symbolFamilies further down, and later checks compare against these originals to
            // see whether a fallback family was used.
            string defaultCircuitFamily = circuitFamily;
            string defaultSingleCircuitFamily = singleCircuitFamily;
            string defaultPanelFamily = panelFamily;
            // Each configured name is searched in its list, and only a hit changes the index. The
            // header, spare, panel and incoming indexes are not range-checked later, so
            // symbolFamilies must not be empty.
            if (loadFamilies.Contains(loadFamily))
            {
                loadFamilyIndex = loadFamilies.IndexOf(loadFamily);
            }
            if (symbolFamilies.Contains(circuitFamily))
            {
                circuitFamilyIndex = symbolFamilies.IndexOf(circuitFamily);
            }
            if (symbolFamilies.Contains(headerFamily))
            {
                headerFamilyIndex = symbolFamilies.IndexOf(headerFamily);
            }
            if (symbolFamilies.Contains(spareFamily))
            {
                spareFamilyIndex = symbolFamilies.IndexOf(spareFamily);
            }
            if (symbolFamilies.Contains(panelFamily))
            {
                panelFamilyIndex = symbolFamilies.IndexOf(panelFamily);
            }
            if (symbolFamilies.Contains(incomingFamily))
            {
                incomingFamilyIndex = symbolFamilies.IndexOf(incomingFamily);
            }
            // rowSpacing, times 10 and viewScale and passed through C, gives the vertical pitch
            // between symbols. A value of 1.5 with viewScale 100 gives C(1500). loadTagMode 1
            // switches the circuit symbols to the load family and removes spares.
            double rowSpacing = ((settings != null && settings.Count > 7) ? J(settings[7]) : 1.5);
            int loadTagMode = ((settings != null && settings.Count > 8) ? j(settings[8]) : 0);
            B(true);
            // The first list returned holds layout settings. Every further list is one group of
            // circuit names drawn as its own row with a header.
            List<List<string>> layout = A(panel, true, (List<List<string>>)null);
            // Both size texts stay at asa.auj.F() unless the matching panel parameter is a
            // positive double. They then become A(value, 2, true) followed by asa.auj.abS().
            string circuitSizeText = asa.auj.F();
            string feederSizeText = asa.auj.F();
            if (panel != null && panel.IsValidObject)
            {
                Parameter parameter = panel.LookupParameter(asa.auj.Su());
                if (parameter != null && parameter.StorageType == StorageType.Double && parameter.AsDouble() > 0.0)
                {
                    circuitSizeText = A(parameter.AsDouble(), 2, true) + asa.auj.abS();
                }
                parameter = panel.LookupParameter(asa.auj.SV());
                if (parameter != null && parameter.StorageType == StorageType.Double && parameter.AsDouble() > 0.0)
                {
                    feederSizeText = A(parameter.AsDouble(), 2, true) + asa.auj.abS();
                }
            }
            // In load tag mode, spare circuits are taken out of both the name list and the
            // dictionary. The loop runs backwards so RemoveAt does not shift entries that are
            // still to be visited.
            if (loadTagMode == 1 && spareCount > 0)
            {
                int removed = 0;
                for (int index = circuitNames.Count - 1; index >= 0; index--)
                {
                    if (circuitsByName.ContainsKey(circuitNames[index]))
                    {
                        ElectricalSystem system = circuitsByName[circuitNames[index]];
                        if (system.IsValidObject && system.CircuitType == CircuitType.Spare)
                        {
                            circuitsByName.Remove(circuitNames[index]);
                            circuitNames.RemoveAt(index);
                            removed++;
                        }
                    }
                }
                // The count of removed spares is stored negated, so three removed spares give
                // spareCount -3. The negative sign later forces an extra spare row and sets its
                // slot count to 3.
                spareCount = removed * -1;
            }
            // Without layout data there is nothing to place, so the user is told which panel
            // failed and null is returned.
            if (layout == null || layout.Count == 0)
            {
                TaskDialog.Show(asa.auj.Hi(), asa.auj.abs() + panelName);
                return null;
            }
            // The settings list is copied out and removed, so the remaining entries of layout line
            // up with groupSettings, both counting only circuit groups.
            List<string> layoutSettings = new List<string>(layout[0]);
            layout.RemoveAt(0);
            // groupSettings gets one {current, breaker} pair per group, and {0, 0} for groups
            // without a settings entry. A breaker value above 0 selects the alternate header
            // family and the single-circuit family.
            List<List<int>> groupSettings = new List<List<int>>();
            if (layout.Count > 0)
            {
                for (int i = 0; i < layout.Count; i++)
                {
                    int groupCurrentSetting = 0;
                    int groupBreakerSetting = 0;
                    // The last name in a group counts as a settings entry only when it is longer
                    // than six characters and starts with asa.auj.SE(). The text after its first
                    // six characters is then split into the two values.
                    if (layout[i][layout[i].Count - 1].Length > 6 && layout[i][layout[i].Count - 1].StartsWith(asa.auj.SE()))
                    {
                        List<string> values = bdn(layout[i][layout[i].Count - 1].Substring(6), asa.auj.CT());
                        if (values != null && values.Count > 0)
                        {
                            groupCurrentSetting = j(values[0]);
                        }
                        if (values != null && values.Count > 1)
                        {
                            groupBreakerSetting = j(values[1]);
                        }
                        // The settings entry is removed so it is never looked up as a circuit name
                        // when the row is drawn.
                        layout[i].RemoveAt(layout[i].Count - 1);
                    }
                    groupSettings.Add(new List<int> { groupCurrentSetting, groupBreakerSetting });
                }
            }
            // layoutSettings is read at positions 0 to 8 and 11 to 13, so it needs at least 14
            // entries. Positions 9 and 10 are not used here.
            int showIncoming = j(layoutSettings[0]);
            int incomingPoleMode = j(layoutSettings[1]);
            int neutralMode = j(layoutSettings[2]);
            int extraDeviceMode = j(layoutSettings[3]);
            double extraDeviceCurrent = J(layoutSettings[4]);
            int singleColumn = j(layoutSettings[5]);
            int extraSpareRow = j(layoutSettings[6]);
            double spareLoad = J(layoutSettings[7]);
            int viewScale = j(layoutSettings[8]);
            // A scale read from the view overrides the stored value, whether the parameter stores
            // an integer or a double. viewScale multiplies nearly every offset and length below.
            Parameter scaleParameter = A(view);
            if (scaleParameter != null)
            {
                if (scaleParameter.StorageType == StorageType.Integer)
                {
                    viewScale = scaleParameter.AsInteger();
                }
                else if (scaleParameter.StorageType == StorageType.Double)
                {
                    viewScale = Convert.ToInt32(scaleParameter.AsDouble());
                }
            }
            // mainBreakerRating falls back to panelCurrent when it is zero or negative.
            // incomingRating and incomingSetting go straight onto the incoming symbol and the
            // supply circuit.
            double mainBreakerRating = J(layoutSettings[11]);
            double incomingRating = J(layoutSettings[12]);
            double incomingSetting = J(layoutSettings[13]);
            // In single-column mode the groups are dropped, so every circuit ends up in the one
            // ungrouped row.
            if (singleColumn == 1)
            {
                layout.Clear();
            }
            // Only the load and circuit indexes are clamped into range. The other indexes come
            // from IndexOf hits or the default 0.
            if (loadFamilyIndex < 0 || loadFamilyIndex >= loadFamilies.Count)
            {
                loadFamilyIndex = 0;
            }
            if (circuitFamilyIndex < 0 || circuitFamilyIndex >= symbolFamilies.Count)
            {
                circuitFamilyIndex = 0;
            }
            if (loadFamilies.Count > 0)
            {
                loadFamily = loadFamilies[loadFamilyIndex];
            }
            // From here on the family variables hold names taken from symbolFamilies. A configured
            // name not found in the list has been replaced by the first family in the list.
            circuitFamily = symbolFamilies[circuitFamilyIndex];
            headerFamily = symbolFamilies[headerFamilyIndex];
            spareFamily = symbolFamilies[spareFamilyIndex];
            panelFamily = symbolFamilies[panelFamilyIndex];
            incomingFamily = symbolFamilies[incomingFamilyIndex];
            // startPoint fixes the left column and the top of the drawing. lastPoint follows the
            // last placed symbol and sets the lower length of the panel symbol.
            XYZ startPoint = new XYZ(origin.X, origin.Y, 0.0);
            XYZ lastPoint = new XYZ(origin.X, origin.Y, 0.0);
            // ungroupedIndex stays -1 when every circuit belongs to a group. It becomes 0 when
            // leftover circuits form a first row of their own.
            int ungroupedIndex = -1;
            // circuitCount is taken after spares may have been removed but before grouped names
            // are removed. It therefore counts every circuit that will be drawn and feeds the
            // spare slot count.
            int circuitCount = circuitNames.Count;
            circuitNames = A(circuitNames, circuitsByName, panel);
            double apparentLoad = 0.0;
            double trueLoad = 0.0;
            double demandLoad = 0.0;
            double headerWidth = 0.0;
            List<double> rowYs = new List<double>();
            // Names already listed in a group are removed from the ungrouped list, so each circuit
            // is drawn in exactly one row.
            if (singleColumn == 0)
            {
                foreach (List<string> group in layout)
                {
                    foreach (string name in group)
                    {
                        if (circuitNames.Contains(name))
                        {
                            circuitNames.Remove(name);
                        }
                    }
                }
            }
            else
            {
                layout.Clear();
            }
            // Leftover names become row 0, ahead of the groups. Names {1,2,3,4} with one group
            // {3,4} give rows [{1,2},{3,4}] and ungroupedIndex 0.
            if (circuitNames.Count > 0)
            {
                ungroupedIndex = 0;
                List<List<string>> rows = new List<List<string>>();
                rows.Add(circuitNames);
                foreach (List<string> group in layout)
                {
                    rows.Add(group);
                }
                layout = rows;
            }
            // Filling circuitInfo and circuitFlags for every valid circuit caches the per-circuit
            // data that the drawing loop reads again. anyNeutral and anyEarth become true if at
            // least one circuit reports a neutral or an earth.
            Dictionary<ElementId, List<string>> circuitInfo = new Dictionary<ElementId, List<string>>();
            Dictionary<ElementId, bool> circuitFlags = new Dictionary<ElementId, bool>();
            bool anyNeutral = false;
            bool anyEarth = false;
            foreach (ElectricalSystem system in circuits)
            {
                if (system.IsValidObject)
                {
                    if (A(system, circuitInfo, circuitFlags))
                    {
                        anyNeutral = true;
                    }
                    if (bdn(system, circuitInfo)[2] > 0)
                    {
                        anyEarth = true;
                    }
                }
            }
            // Power and current come from positions 6 and 7 of panelData and are used only when at
            // least eight values are returned. Otherwise both stay 0 and are looked up again
            // later.
            double panelCurrent = 0.0;
            double panelPower = 0.0;
            List<string> panelData = bdn(panel, false);
            if (panelData != null && panelData.Count >= 8)
            {
                panelPower = J(panelData[6]);
                panelCurrent = J(panelData[7]);
            }
            string panelDescription = A(N(panel), panelPower);
            // supplyId starts as the panel's own id. It is replaced by the supply circuit's id
            // when one exists or can be created, so SetCircuitValue may write to either the
            // circuit or the panel.
            ElementId supplyId = null;
            ElectricalSystem supplyCircuit = null;
            if (panel != null && panel.IsValidObject)
            {
                supplyId = panel.Id;
                supplyCircuit = K(supplyId);
                if (supplyCircuit != null && supplyCircuit.IsValidObject)
                {
                    // The integer test and the value test together make the neutral count only
                    // when the parameter stores the integer 1. Any other storage or value leaves
                    // anyNeutral unchanged.
                    Parameter neutralParameter = supplyCircuit.LookupParameter(asa.auj.RU());
                    if (neutralParameter != null && (neutralParameter.HasValue || neutralParameter.AsInteger() == 1) && neutralParameter.StorageType == StorageType.Integer && neutralParameter.AsInteger() == 1)
                    {
                        anyNeutral = true;
                    }
                }
                // When the panel has no valid supply circuit, one is created for it. Its neutral
                // flag follows anyNeutral and its value argument comes from panelData[3].
                if (supplyCircuit == null || !supplyCircuit.IsValidObject)
                {
                    int neutralFlag = 0;
                    if (anyNeutral)
                    {
                        neutralFlag = 1;
                    }
                    ElectricalSystem createdCircuit = A(doc, (Element)null, new List<ElementId> { panel.Id }, J(panelData[3]), poleCount, neutralFlag, I(panel), false, asa.auj.F(), (List<string>)null);
                    if (createdCircuit != null)
                    {
                        supplyCircuit = createdCircuit;
                    }
                }
                // supplyId switches to the circuit only when the circuit is valid, so the later
                // value writes target the panel itself when creation failed.
                if (supplyCircuit != null && supplyCircuit.IsValidObject)
                {
                    supplyId = supplyCircuit.Id;
                }
            }
            // paramsToClear collects string parameters that are blanked in one transaction before
            // the drawing rewrites them. The changed collections record user-edited size texts, so
            // the user can choose to keep them.
            List<Parameter> paramsToClear = new List<Parameter>();
            List<string> changedNames = new List<string>();
            Dictionary<string, string> changedMessages = new Dictionary<string, string>();
            Dictionary<string, Parameter> changedParams = new Dictionary<string, Parameter>();
            foreach (ElectricalSystem system in circuits)
            {
                if (system == null || !system.IsValidObject)
                {
                    continue;
                }
                // Seven string parameters per circuit are considered. Only writable string
                // parameters that have a value are collected; others are skipped.
                List<string> circuitParamNames = new List<string>();
                circuitParamNames.Add(asa.auj.rI());
                circuitParamNames.Add(asa.auj.abT());
                circuitParamNames.Add(asa.auj.abt());
                circuitParamNames.Add(asa.auj.abU());
                circuitParamNames.Add(asa.auj.abu());
                circuitParamNames.Add(asa.auj.abV());
                circuitParamNames.Add(asa.auj.abv());
                foreach (string paramName in circuitParamNames)
                {
                    Parameter parameter = system.LookupParameter(paramName);
                    if (parameter == null || parameter.IsReadOnly || !parameter.HasValue || parameter.StorageType != StorageType.String)
                    {
                        continue;
                    }
                    // Only a non-blank parameter named asa.auj.abT() is compared with the text the
                    // drawing would write, which is circuitLabel plus asa.auj.E() plus the size
                    // text, or circuitLabel alone.
                    if (paramName.Equals(asa.auj.abT()) && parameter.AsString().Trim().Length > 0)
                    {
                        string expected = circuitSizeText;
                        Parameter sizeParameter = system.LookupParameter(asa.auj.Su());
                        if (sizeParameter != null && sizeParameter.StorageType == StorageType.Double && sizeParameter.HasValue && sizeParameter.AsDouble() > 0.0)
                        {
                            expected = A(sizeParameter.AsDouble(), 2, true) + asa.auj.abS();
                        }
                        // The expected text uses the circuit's own positive size when available
                        // and the panel's size text otherwise. A blank size reduces it to
                        // circuitLabel.
                        expected = ((expected.Trim() != asa.auj.F()) ? (circuitLabel + asa.auj.E() + expected) : circuitLabel);
                        if (!parameter.AsString().Trim().Equals(expected.Trim()))
                        {
                            string message = asa.auj.abW() + system.Name + asa.auj.abw() + parameter.AsString() + asa.auj.abX() + expected + asa.auj.YH();
                            // Messages and circuit keys are made unique with asa.auj.E(), so two
                            // circuits sharing a name still get separate entries that the user can
                            // pick.
                            while (changedParams.ContainsKey(message))
                            {
                                message += asa.auj.E();
                            }
                            changedParams.Add(message, parameter);
                            string key = system.Name;
                            while (changedMessages.ContainsKey(key))
                            {
                                key += asa.auj.E();
                            }
                            changedMessages.Add(key, message);
                            changedNames.Add(key);
                        }
                    }
                    // Every collected parameter, including one that differs from the expected
                    // text, is queued for clearing. A differing parameter is only spared if it is
                    // selected in the step that follows.
                    paramsToClear.Add(parameter);
                }
            }
            // The names are sorted before the messages are built, so the position of each message
            // in the list equals the index that a selection refers to.
            if (changedNames.Count > 0)
            {
                if (changedNames.Count > 1)
                {
                    changedNames = A(changedNames);
                }
                List<string> messages = new List<string>();
                foreach (string name in changedNames)
                {
                    messages.Add(changedMessages[name]);
                }
                List<string> selected = null;
                // clearMode -1 asks the user. Selecting nothing sets clearMode 0 and selecting
                // everything sets 1, and that value is passed on to recursive calls, so sub-panels
                // drawn from here do not ask again.
                if (clearMode == -1)
                {
                    selected = A(asa.auj.abx(), asa.auj.abY(), messages, true, false, true, -2);
                    if (selected == null || selected.Count == 0)
                    {
                        clearMode = 0;
                    }
                    else if (selected.Count == messages.Count)
                    {
                        clearMode = 1;
                    }
                }
                else if (clearMode == 1)
                {
                    // clearMode 1 selects the index of every message as text, "0", "1" and so on,
                    // which keeps every user-edited value.
                    selected = new List<string>();
                    while (selected.Count < messages.Count)
                    {
                        selected.Add(selected.Count.ToString());
                    }
                }
                if (selected != null && selected.Count > 0)
                {
                    // Each selected item is taken through j as an index into changedNames. The
                    // matching parameter is then removed from the clear list, so its current text
                    // survives.
                    foreach (string item in selected)
                    {
                        int index = j(item);
                        if (index >= 0 && index < changedNames.Count && changedMessages.ContainsKey(changedNames[index]) && changedParams.ContainsKey(changedMessages[changedNames[index]]) && paramsToClear.Contains(changedParams[changedMessages[changedNames[index]]]))
                        {
                            paramsToClear.Remove(changedParams[changedMessages[changedNames[index]]]);
                        }
                    }
                }
            }
            // The supply circuit and the panel element are handled together, with the panel listed
            // once even when supplyId still equals the panel's id.
            List<ElementId> clearTargets = new List<ElementId> { supplyId };
            if (!clearTargets.Contains(panel.Id))
            {
                clearTargets.Add(panel.Id);
            }
            foreach (ElementId id in clearTargets)
            {
                Element element = doc.GetElement(id);
                if (element == null || !element.IsValidObject)
                {
                    continue;
                }
                // These twelve names cover the circuit-level names above plus the incoming and
                // extra-device entries, so stale values from an earlier drawing are blanked before
                // they are rewritten.
                List<string> targetParamNames = new List<string>
                {
                    asa.auj.abU(),
                    asa.auj.abu(),
                    asa.auj.abV(),
                    asa.auj.aby(),
                    asa.auj.abZ(),
                    asa.auj.abz(),
                    asa.auj.aCA(),
                    asa.auj.aCa(),
                    asa.auj.rI(),
                    asa.auj.abT(),
                    asa.auj.abt(),
                    asa.auj.abv()
                };
                foreach (string paramName in targetParamNames)
                {
                    Parameter parameter = element.LookupParameter(paramName);
                    if (parameter != null && !parameter.IsReadOnly && parameter.HasValue && parameter.StorageType == StorageType.String)
                    {
                        paramsToClear.Add(parameter);
                    }
                }
            }
            // All queued parameters are blanked in a single transaction. The values are rewritten
            // during the drawing, except the user-edited sizes that were kept.
            if (paramsToClear.Count > 0)
            {
                using (Transaction transaction = new Transaction(doc))
                {
                    transaction.Start(asa.auj.SX());
                    foreach (Parameter parameter in paramsToClear)
                    {
                        // A failure on one parameter is ignored so that the others are still
                        // cleared and the transaction can commit.
                        try
                        {
                            parameter.Set(asa.auj.F());
                        }
                        catch
                        {
                        }
                    }
                    transaction.Commit();
                }
            }
            // Spares drawn as ordinary circuits (spareCount above 0) cancel the extra spare row.
            // Spares removed in load tag mode (spareCount below 0) force it. With no spares the
            // layout setting decides.
            if (spareCount > 0)
            {
                extraSpareRow = 0;
            }
            if (spareCount < 0)
            {
                extraSpareRow = 1;
            }
            // Each threshold that circuitCount exceeds adds one spare slot in the spare row. The
            // list is also walked when the slot count is written onto a spare symbol.
            int[] spareThresholds = { 6, 12, 30, 39, 45, 52, 59, 65, 72, 79 };
            string familyName = asa.auj.F();
            string typeName = asa.auj.F();
            bool firstCircuit = true;
            bool anyWireTag = false;
            // The loop runs once per layout row, plus one more pass at index layout.Count when the
            // extra spare row is on.
            for (int row = 0; row < layout.Count + extraSpareRow; row++)
            {
                int column = -1;
                Element header = null;
                ElectricalSystem headerCircuit = null;
                double groupCurrent = 0.0;
                List<double> phaseCurrents = new List<double> { 0.0, 0.0, 0.0 };
                bool hasGroupBreaker = false;
                double maxSize = 0.0;
                string groupLabel = asa.auj.F();
                XYZ headerPoint = null;
                // Each row restarts at the left column and keeps the current Y, so rows stack
                // downward under each other.
                origin = new XYZ(startPoint.X, origin.Y, 0.0);
                List<string> phases = new List<string>();
                List<string> rowNames = null;
                // The spare row has no circuits. A single placeholder name makes the inner loop
                // run exactly once for it.
                if (row < layout.Count)
                {
                    rowNames = layout[row];
                }
                else
                {
                    rowNames = new List<string>();
                    rowNames.Add(asa.auj.aCB());
                }
                Parameter headerCurrentParameter = null;
                Parameter headerSizeParameter = null;
                // groupIndex maps a row to its groupSettings entry. With an ungrouped row
                // (ungroupedIndex 0), row 1 maps to group 0. Without one (-1), row 0 maps to group
                // 0.
                int groupIndex = row - 1 - ungroupedIndex;
                // column counts only circuits that were found, so the first real circuit of a row
                // is column 0 even when earlier names in the row had no match.
                foreach (string circuitName in rowNames)
                {
                    column++;
                    ElectricalSystem circuit = null;
                    bool isSpareRow = row == layout.Count;
                    if (isSpareRow)
                    {
                        origin = new XYZ(startPoint.X, origin.Y, 0.0);
                    }
                    else
                    {
                        if (circuitsByName.ContainsKey(circuitName))
                        {
                            circuit = circuitsByName[circuitName];
                        }
                        // A name with no circuit is skipped without moving origin and without
                        // counting a column.
                        if (circuit == null)
                        {
                            column--;
                            continue;
                        }
                    }
                    // The spare row keeps one phase with neutral and earth. Circuits take their
                    // values from the cached info and then from overrides, clamped so phases stay
                    // between 1 and 3 and neutral and earth stay 0 or 1. An override of "5" phases
                    // becomes 3.
                    int phaseCount = 1;
                    int neutralWire = 1;
                    int earthWire = 1;
                    if (circuit != null)
                    {
                        phaseCount = bdn(circuit, circuitInfo)[0];
                        if (!A(circuit, circuitInfo, circuitFlags))
                        {
                            neutralWire = 0;
                        }
                        if (bdn(circuit, circuitInfo)[2] == 0)
                        {
                            earthWire = 0;
                        }
                        // The overrides list is read by position, 0 phases, 1 neutral, 2 earth,
                        // and each entry is applied only when the list is long enough to contain
                        // it.
                        List<string> overrides = B(circuit, circuitInfo);
                        if (overrides != null && overrides.Count > 0)
                        {
                            phaseCount = Math.Min(3, Math.Max(1, j(overrides[0])));
                        }
                        if (overrides != null && overrides.Count > 1)
                        {
                            neutralWire = Math.Min(1, Math.Max(0, j(overrides[1])));
                        }
                        if (overrides != null && overrides.Count > 2)
                        {
                            earthWire = Math.Min(1, Math.Max(0, j(overrides[2])));
                        }
                        // Position 7 of the list from c() overrides earth again, but only when its
                        // value is 0 or more. A negative value keeps the earlier result.
                        overrides = c(circuit);
                        if (overrides != null && overrides.Count > 7 && j(overrides[7]) >= 0)
                        {
                            earthWire = Math.Min(1, Math.Max(0, j(overrides[7])));
                        }
                    }
                    // sizeText starts from the panel's size text and switches to the circuit's own
                    // size when the circuit has a positive value.
                    string sizeText = circuitSizeText;
                    if (circuit != null && circuit.IsValidObject)
                    {
                        Parameter sizeParameter = circuit.LookupParameter(asa.auj.Su());
                        if (sizeParameter != null && sizeParameter.StorageType == StorageType.Double && sizeParameter.HasValue && sizeParameter.AsDouble() > 0.0)
                        {
                            sizeText = A(sizeParameter.AsDouble(), 2, true) + asa.auj.abS();
                        }
                        // Four values are written to the circuit in this transaction: rating text,
                        // size label, phase count, and a 1 or 2 marker.
                        using (Transaction transaction = new Transaction(doc))
                        {
                            transaction.Start(asa.auj.SX());
                            resBuf value = new resBuf();
                            value.v_type = 3;
                            value.v3_s = A(d(circuit), 0) + asa.auj.aG();
                            SetCircuitValue(circuit.Id, asa.auj.rI(), value, transaction);
                            value.v_type = 3;
                            if (sizeText.Trim() != asa.auj.F())
                            {
                                value.v3_s = circuitLabel + asa.auj.E() + sizeText;
                            }
                            else
                            {
                                value.v3_s = circuitLabel;
                            }
                            sizeParameter = circuit.LookupParameter(asa.auj.abT());
                            // The size label is written only when the parameter is missing or
                            // empty. A user-edited value kept in the clearing step is therefore
                            // not overwritten.
                            if (sizeParameter == null || sizeParameter.StorageType != StorageType.String || !sizeParameter.HasValue || sizeParameter.AsString().Length == 0)
                            {
                                SetCircuitValue(circuit.Id, asa.auj.abT(), value, transaction);
                            }
                            value.v_type = 3;
                            value.v3_s = phaseCount.ToString();
                            SetCircuitValue(circuit.Id, asa.auj.abt(), value, transaction);
                            // The marker is 1, and it becomes 2 when the circuit's only element is
                            // electrical equipment; a circuit feeding a single panel gets 2.
                            // Exceptions from reading that element are ignored and leave 1.
                            value.v_type = 1;
                            value.v1_i_yn = 1;
                            if (circuit.Elements.Size == 1)
                            {
                                try
                                {
                                    Element onlyLoad = circuit.Elements.Cast<Element>().FirstOrDefault();
                                    if (onlyLoad != null && onlyLoad.IsValidObject && onlyLoad.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                                    {
                                        value.v1_i_yn++;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            SetCircuitValue(circuit.Id, asa.auj.abv(), value, transaction);
                            transaction.Commit();
                        }
                    }
                    // maxSize keeps the largest J value of the size texts in the row, which later
                    // becomes the header's size text.
                    maxSize = Math.Max(maxSize, J(sizeText));
                    // A header is drawn once per grouped row, at its first real circuit. The
                    // ungrouped row is excluded by row > ungroupedIndex, and when no ungrouped row
                    // exists every row gets a header.
                    if (row > ungroupedIndex && column == 0 && !isSpareRow)
                    {
                        // phases gathers one marker per loaded phase and one more when a circuit
                        // has a neutral. Its count chooses the header type and, for groups, the
                        // wire count written later.
                        foreach (string name in rowNames)
                        {
                            ElectricalSystem member = null;
                            if (circuitsByName.ContainsKey(name))
                            {
                                member = circuitsByName[name];
                            }
                            if (member != null)
                            {
                                if (member.ApparentLoadPhaseA > 0.0 && !phases.Contains(asa.auj.aG()))
                                {
                                    phases.Add(asa.auj.aG());
                                }
                                if (member.ApparentLoadPhaseB > 0.0 && !phases.Contains(asa.auj.rc()))
                                {
                                    phases.Add(asa.auj.rc());
                                }
                                if (member.ApparentLoadPhaseC > 0.0 && !phases.Contains(asa.auj.oS()))
                                {
                                    phases.Add(asa.auj.oS());
                                }
                                if (A(member, circuitInfo, circuitFlags) && !phases.Contains(asa.auj.oR()))
                                {
                                    phases.Add(asa.auj.oR());
                                }
                            }
                        }
                        // The header sits below the row top by half of the row's circuit count in
                        // pitches. Four circuits with rowSpacing 1.5 and viewScale 100 pass
                        // 1.5*10*100*2 = 3000 to C.
                        headerPoint = new XYZ(startPoint.X, origin.Y - C(rowSpacing * 10.0 * viewScale * (layout[row].Count * 0.5)), 0.0);
                        // A group whose breaker setting is above 0 uses the alternate header
                        // family and sets hasGroupBreaker. That flag then selects the
                        // single-circuit family and drives the header values written after the
                        // row.
                        if (groupSettings != null && row > ungroupedIndex && groupIndex >= 0 && groupIndex < groupSettings.Count && groupSettings[groupIndex][1] > 0)
                        {
                            familyName = headerAltFamily;
                            hasGroupBreaker = true;
                        }
                        else
                        {
                            familyName = headerFamily;
                        }
                        typeName = asa.auj.F();
                        // With more than two conductors, the first type whose upper-cased name
                        // contains one of three markers is taken; otherwise one of three other
                        // markers is looked for. With no match the first type is used, so the type
                        // list must not be empty.
                        if (familyTypes.ContainsKey(familyName))
                        {
                            List<string> types = familyTypes[familyName];
                            int conductorCount = phases.Count;
                            foreach (string type in types)
                            {
                                if ((conductorCount > 2 && (type.ToUpper().Contains(asa.auj.aCb()) || type.ToUpper().Contains(asa.auj.Br()) || type.ToUpper().Contains(asa.auj.aCC()))) || (conductorCount <= 2 && (type.ToUpper().Contains(asa.auj.aCc()) || type.ToUpper().Contains(asa.auj.BQ()) || type.ToUpper().Contains(asa.auj.aCD()))))
                                {
                                    typeName = type;
                                    break;
                                }
                            }
                            if (typeName == asa.auj.F())
                            {
                                typeName = types[0];
                            }
                        }
                        header = A(familyName, typeName, headerPoint, 0.0, (Level)null, view, placementOptions, false, false, false, (Transaction)null);
                        if (header != null && header.IsValidObject)
                        {
                            drawnIds.Add(header.Id);
                            // headerCircuit is the row's first real circuit. It receives the
                            // group's rating, breaker label and wire count once the row is
                            // finished.
                            if (headerCircuit == null)
                            {
                                headerCircuit = circuit;
                            }
                            double width = 0.0;
                            // The header's Y is kept so the single-column breaker and panel
                            // symbols can later be centred between two rows.
                            rowYs.Add(headerPoint.Y);
                            try
                            {
                                using (Transaction transaction = new Transaction(doc))
                                {
                                    transaction.Start(asa.auj.aCd());
                                    // For a group with a breaker and only one circuit, the
                                    // header's current and size parameters are kept so the
                                    // circuit's own values can be written straight to them. A
                                    // third parameter on the header is set to 0.
                                    if (hasGroupBreaker && rowNames.Count == 1)
                                    {
                                        headerCurrentParameter = header.LookupParameter(asa.auj.aCE());
                                        headerSizeParameter = header.LookupParameter(asa.auj.Sv());
                                        Parameter visibilityParameter = header.LookupParameter(asa.auj.aCe());
                                        if (visibilityParameter != null)
                                        {
                                            try
                                            {
                                                visibilityParameter.Set(0);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    // names, orders and flags are kept the same length, and values
                                    // too when it is passed. Each index describes one mapped value
                                    // written to the element by A.
                                    List<List<string>> names = new List<List<string>>();
                                    List<resBuf> values = new List<resBuf>();
                                    List<int> orders = new List<int>();
                                    List<int> flags = new List<int>();
                                    names.Add(new List<string> { asa.auj.aCF(), asa.auj.aCf() });
                                    orders.Add(0);
                                    flags.Add(-1);
                                    resBuf value = new resBuf();
                                    value.v_type = 1;
                                    value.v1_i_yn = 1;
                                    values.Add(value);
                                    A(header.Id, names, values, parameterMap, orders, (List<string>)null, flags, transaction);
                                    // The header width is its bounding box width minus
                                    // C(2*viewScale), or two pitches when no box is available. It
                                    // is also the distance the circuit symbols start to the right
                                    // of the header.
                                    BoundingBoxXYZ box = header.get_BoundingBox(view);
                                    if (box != null)
                                    {
                                        width = Math.Abs(box.Max.X - box.Min.X) - C(2.0 * viewScale);
                                    }
                                    else
                                    {
                                        width = C(rowSpacing * 10.0 * 2.0 * viewScale);
                                    }
                                    // headerWidth holds the last header drawn. It is added to the
                                    // panel symbol's horizontal length when groups or
                                    // single-column mode are in use.
                                    headerWidth = width;
                                    // The offset is the point returned by A for headerPoint minus
                                    // the box centre taken at headerPoint's Y. Moving by it aligns
                                    // the header with that point horizontally.
                                    XYZ offset = null;
                                    if (box != null)
                                    {
                                        offset = new XYZ((box.Max.X + box.Min.X) * 0.5, headerPoint.Y, 0.0);
                                        offset = A(headerPoint, 0.0, width * 0.5) - offset;
                                    }
                                    else
                                    {
                                        offset = new XYZ(width * 0.5, 0.0, 0.0);
                                    }
                                    ElementTransformUtils.MoveElement(doc, header.Id, offset);
                                    // The bus runs from half a pitch above the row top to count
                                    // plus half a pitch below it. With three circuits it spans
                                    // four pitches, covering every circuit in the row.
                                    XYZ busStart = new XYZ(startPoint.X, origin.Y + C(rowSpacing * 10.0 * viewScale * 0.5), 0.0);
                                    XYZ busEnd = new XYZ(startPoint.X, origin.Y - C(rowSpacing * 10.0 * viewScale * (layout[row].Count + 0.5)), 0.0);
                                    // Circuit symbols of the row start one header width to the
                                    // right and half a pitch lower than the row top.
                                    origin = new XYZ(origin.X + width, origin.Y - C(rowSpacing * 10.0 * viewScale * 0.5), 0.0);
                                    Element bus = A(doc, false, busStart, busEnd, 0, 0, 0, transaction, true, asa.auj.F(), 1, asa.auj.F());
                                    if (bus != null && bus.IsValidObject)
                                    {
                                        drawnIds.Add(bus.Id);
                                    }
                                    transaction.Commit();
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            // If the header could not be placed, origin is still advanced by two
                            // pitches so the circuits keep their usual spacing.
                            origin = A(origin, 0.0, C(rowSpacing * 10.0 * 2.0 * viewScale));
                        }
                    }
                    Element symbol = null;
                    // A wire tag replaces the symbol when circuitWires has an entry under this
                    // circuit's name. The spare row never uses one.
                    bool useWireTag = !isSpareRow && circuitWires.ContainsKey(circuitName);
                    if (useWireTag)
                    {
                        anyWireTag = true;
                    }
                    typeName = asa.auj.F();
                    // Family precedence is: spare row, then load tag mode, then a single-circuit
                    // group with a breaker, then the ordinary circuit family.
                    if (isSpareRow)
                    {
                        familyName = spareFamily;
                    }
                    else if (loadTagMode == 1)
                    {
                        familyName = loadFamily;
                    }
                    else if (hasGroupBreaker && rowNames.Count == 1)
                    {
                        familyName = singleCircuitFamily;
                    }
                    else
                    {
                        familyName = circuitFamily;
                    }
                    // The type suffix is the pole count (only above 1), then asa.auj.@or(), then
                    // the neutral and earth markers when present. A 3-pole circuit with neutral
                    // and earth gets "3" followed by the three markers.
                    string typeSuffix = asa.auj.F();
                    if (!isSpareRow)
                    {
                        if (circuit.PolesNumber > 1)
                        {
                            typeSuffix += circuit.PolesNumber.ToString();
                        }
                        typeSuffix += asa.auj.@or();
                        if (neutralWire > 0)
                        {
                            typeSuffix += asa.auj.oR();
                        }
                        if (earthWire > 0)
                        {
                            typeSuffix += asa.auj.@in();
                        }
                        // The first wire tag type that equals the suffix, or ends with it, is
                        // chosen. If none fits, the code falls back to the circuit family and an
                        // ordinary symbol.
                        if (useWireTag && wireTagTypes.ContainsKey(familyName))
                        {
                            foreach (string type in wireTagTypes[familyName])
                            {
                                if (type == typeSuffix)
                                {
                                    typeName = type;
                                }
                                else if (type.Length > typeSuffix.Length && type.Substring(type.Length - typeSuffix.Length) == typeSuffix)
                                {
                                    // The character just before the suffix must be neither a digit
                                    // nor a letter. A type beginning "13" is therefore not taken
                                    // for a suffix beginning "3", because the character before it
                                    // is the digit 1.
                                    char marker = type.ToUpper()[type.Length - typeSuffix.Length - 1];
                                    if ((marker < '0' || marker > '9') && (marker < 'A' || marker > 'Z'))
                                    {
                                        typeName = type;
                                    }
                                }
                                if (typeName.Length > 0)
                                {
                                    break;
                                }
                            }
                            // With no matching tag type the circuit falls back to the plain
                            // circuit family and a placed symbol instead of a tag.
                            if (typeName == asa.auj.F())
                            {
                                familyName = circuitFamily;
                                useWireTag = false;
                            }
                        }
                    }
                    // Symbol types are matched by the same rule as tag types, and the first match
                    // stops the search.
                    if (!useWireTag && familyTypes.ContainsKey(familyName))
                    {
                        List<string> types = familyTypes[familyName];
                        foreach (string type in types)
                        {
                            if (type == typeSuffix)
                            {
                                typeName = type;
                            }
                            else if (type.Length > typeSuffix.Length && type.Substring(type.Length - typeSuffix.Length) == typeSuffix)
                            {
                                char marker = type.ToUpper()[type.Length - typeSuffix.Length - 1];
                                if ((marker < '0' || marker > '9') && (marker < 'A' || marker > 'Z'))
                                {
                                    typeName = type;
                                }
                            }
                            if (typeName.Length > 0)
                            {
                                break;
                            }
                        }
                        // Without a match the first type is used. The user is warned unless the
                        // family is one of the configured circuit or spare families, or looks like
                        // a variant of the default circuit family.
                        if (typeName == asa.auj.F())
                        {
                            typeName = types[0];
                            // A variant is a family that starts like the default circuit family
                            // and whose upper-cased name ends with asa.auj.kc(). Such families get
                            // the first type without a warning.
                            if (!familyName.Equals(defaultCircuitFamily) && !familyName.Equals(defaultSingleCircuitFamily) && !familyName.Equals(spareFamily))
                            {
                                // The first 13 characters of the default circuit family name are
                                // compared, or the whole name when it is shorter.
                                if (!familyName.StartsWith(defaultCircuitFamily.Substring(0, Math.Min(13, defaultCircuitFamily.Length))) || !familyName.ToUpper().EndsWith(asa.auj.kc()))
                                {
                                    TaskDialog.Show(asa.auj.Bw(), asa.auj.aCG() + typeSuffix + asa.auj.aCg() + familyName + asa.auj.aCH());
                                }
                            }
                        }
                    }
                    // A tag is attached to the circuit's wire at origin with horizontal
                    // orientation. Otherwise the family symbol is placed at origin in the view.
                    if (useWireTag)
                    {
                        symbol = A(BuiltInCategory.OST_Wire, (BuiltInCategory)(-2008057), circuitWires[circuitName], familyName, typeName, false, false, false, 0.0, 0.0, origin, false, TagOrientation.Horizontal);
                    }
                    else
                    {
                        symbol = A(familyName, typeName, origin, 0.0, (Level)null, view, placementOptions, false, false, false, (Transaction)null);
                    }
                    // origin moves and values are written only inside this block. If placement
                    // fails, the next circuit takes the same position.
                    if (symbol != null && symbol.IsValidObject)
                    {
                        drawnIds.Add(symbol.Id);
                        double subPanelShift = 0.0;
                        double dropOffset = 0.0;
                        // Symbols still within C(10.0) of the left column add their Y to rowYs,
                        // the same list the header positions go into.
                        if (startPoint.X + C(10.0) > origin.X)
                        {
                            rowYs.Add(origin.Y);
                        }
                        if (!isSpareRow)
                        {
                            // Sub-panels are drawn only in symbol mode with drawSubPanels set. A
                            // load qualifies only if it is electrical equipment, is listed in
                            // panelIds, and is not already in drawnPanelIds.
                            if (drawSubPanels && loadTagMode == 0 && circuit.Elements.Size > 0)
                            {
                                foreach (Element load in circuit.Elements)
                                {
                                    if (load == null || !load.IsValidObject || load.Category == null || load.Category.Id.Value != (long)BuiltInCategory.OST_ElectricalEquipment || !panelIds.Contains(load.Id) || drawnPanelIds.Contains(load.Id))
                                    {
                                        continue;
                                    }
                                    // The load is marked as drawn before recursing, so a panel
                                    // reached again through another circuit is skipped rather than
                                    // drawn twice.
                                    drawnPanelIds.Add(load.Id);
                                    // The sub-panel is attached at the right edge of this
                                    // circuit's symbol, or at origin when the symbol has no
                                    // bounding box.
                                    XYZ subOrigin = new XYZ(origin.X, origin.Y, origin.Z);
                                    BoundingBoxXYZ symbolBox = symbol.get_BoundingBox(view);
                                    if (symbolBox != null)
                                    {
                                        subOrigin = new XYZ(symbolBox.Max.X, origin.Y, origin.Z);
                                    }
                                    // occupied copies the outer list but holds drawnIds as the
                                    // same list object. Elements added to drawnIds later also
                                    // appear in it.
                                    List<List<ElementId>> occupied = ((existingGroups != null) ? new List<List<ElementId>>(existingGroups) : new List<List<ElementId>>());
                                    if (drawnIds.Count > 0)
                                    {
                                        occupied.Add(drawnIds);
                                    }
                                    if (subPanelGroups.Count > 0)
                                    {
                                        occupied.AddRange(subPanelGroups);
                                    }
                                    // The recursive call uses the same settings and the current
                                    // clearMode, and its first group is this sub-panel's own
                                    // drawing.
                                    List<List<ElementId>> subResult = A(view, subOrigin, load, settings, familyNames, circuitWires, parameterMap, symbolFamilies, loadFamilies, familyTypes, wireTagTypes, placementOptions, drawSubPanels, occupied, clearMode, panelIds, drawnPanelIds);
                                    if (subResult == null || subResult.Count == 0)
                                    {
                                        continue;
                                    }
                                    // subIds joins every group returned by the recursion,
                                    // duplicates dropped, so the whole nested drawing moves as one
                                    // block.
                                    List<ElementId> subIds = new List<ElementId>(subResult[0]);
                                    for (int k = 1; k < subResult.Count; k++)
                                    {
                                        foreach (ElementId id in subResult[k])
                                        {
                                            if (!subIds.Contains(id))
                                            {
                                                subIds.Add(id);
                                            }
                                        }
                                    }
                                    Element subPanelSymbol = null;
                                    // The sub-panel's own panel symbol is found by family name in
                                    // its first group. If several match, the last one found is
                                    // used.
                                    foreach (ElementId id in subResult[0])
                                    {
                                        Element element = doc.GetElement(id);
                                        if (element != null && element.IsValidObject)
                                        {
                                            FamilyInstance instance = element as FamilyInstance;
                                            if (instance != null && instance.IsValidObject && instance.Symbol.Family.Name.Equals(panelFamily))
                                            {
                                                subPanelSymbol = element;
                                            }
                                        }
                                    }
                                    // The sub-drawing is moved so a point on the left edge of that
                                    // panel symbol lands on subOrigin. The point's height along
                                    // the box comes from the symbol's two length parameters.
                                    if (subPanelSymbol != null && subPanelSymbol.IsValidObject)
                                    {
                                        symbolBox = subPanelSymbol.get_BoundingBox(view);
                                        double ratio = 0.5;
                                        double topLength = -1.0;
                                        double bottomLength = -1.0;
                                        Parameter lengthParameter = subPanelSymbol.LookupParameter(asa.auj.aCh());
                                        if (lengthParameter != null && lengthParameter.HasValue && lengthParameter.StorageType == StorageType.Double)
                                        {
                                            topLength = lengthParameter.AsDouble();
                                        }
                                        lengthParameter = subPanelSymbol.LookupParameter(asa.auj.aCI());
                                        if (lengthParameter != null && lengthParameter.HasValue && lengthParameter.StorageType == StorageType.Double)
                                        {
                                            bottomLength = lengthParameter.AsDouble();
                                        }
                                        // The ratio is bottom / (top + bottom) and is used only
                                        // when both values are 0 or more. Top 30 and bottom 10
                                        // give 0.25, a quarter of the box height up from its lower
                                        // edge, and the default is halfway.
                                        if (topLength >= 0.0 && bottomLength >= 0.0)
                                        {
                                            ratio = bottomLength / (topLength + bottomLength);
                                        }
                                        XYZ entry = new XYZ(symbolBox.Min.X, symbolBox.Min.Y + (symbolBox.Max.Y - symbolBox.Min.Y) * ratio, subOrigin.Z);
                                        using (Transaction transaction = new Transaction(doc))
                                        {
                                            transaction.Start(asa.auj.aCd());
                                            ElementTransformUtils.MoveElements(doc, subIds, subOrigin - entry);
                                            transaction.Commit();
                                        }
                                    }
                                    occupied = A(occupied);
                                    List<List<XYZ>> obstacles = new List<List<XYZ>>();
                                    if (occupied != null)
                                    {
                                        // Groups are walked backwards so RemoveAt keeps the
                                        // remaining indices valid. A group whose box centre is
                                        // left of subOrigin is dropped, and one right of it
                                        // becomes an obstacle rectangle.
                                        for (int k = occupied.Count - 1; k >= 0; k--)
                                        {
                                            List<XYZ> corners = A(occupied[k], view);
                                            // Each rectangle is built from the two corners
                                            // returned by A plus the two mixed corners. A group
                                            // centred exactly at subOrigin.X is neither dropped
                                            // nor used as an obstacle.
                                            if (corners != null && corners.Count > 1 && corners[0] != null && corners[1] != null && (corners[0].X + corners[1].X) / 2.0 < subOrigin.X)
                                            {
                                                occupied.RemoveAt(k);
                                            }
                                            else if (corners != null && corners.Count > 1 && corners[0] != null && corners[1] != null && (corners[0].X + corners[1].X) / 2.0 > subOrigin.X)
                                            {
                                                obstacles.Add(new List<XYZ>
                                                {
                                                    corners[0],
                                                    new XYZ(corners[1].X, corners[0].Y, corners[0].Z),
                                                    corners[1],
                                                    new XYZ(corners[0].X, corners[1].Y, corners[1].Z)
                                                });
                                            }
                                        }
                                    }
                                    // Only the sub-panel's own first group is measured, after
                                    // A(subResult) has been called on the result.
                                    List<List<XYZ>> newAreas = new List<List<XYZ>>();
                                    A(subResult);
                                    List<List<ElementId>> newGroups = new List<List<ElementId>> { subResult[0] };
                                    foreach (List<ElementId> group in newGroups)
                                    {
                                        List<XYZ> corners = A(group, view);
                                        if (corners != null && corners.Count >= 2 && corners[0] != null && corners[1] != null)
                                        {
                                            newAreas.Add(new List<XYZ>
                                            {
                                                corners[0],
                                                new XYZ(corners[1].X, corners[0].Y, corners[0].Z),
                                                corners[1],
                                                new XYZ(corners[0].X, corners[1].Y, corners[1].Z)
                                            });
                                        }
                                    }
                                    // Three obstacles are sought: the first whose X span meets the
                                    // new area, one far enough right to leave a gap of
                                    // C(50*viewScale), and the lowest one reachable near subOrigin
                                    // within C(5*viewScale).
                                    if (obstacles.Count > 0 && newAreas.Count > 0)
                                    {
                                        double clearance = C(50.0 * viewScale);
                                        double tolerance = C(5.0 * viewScale);
                                        List<double> overlap = null;
                                        List<double> rightFree = null;
                                        List<double> below = null;
                                        foreach (List<XYZ> area in newAreas)
                                        {
                                            double left = area[0].X;
                                            double right = area[1].X;
                                            double bottom = area[2].Y;
                                            foreach (List<XYZ> obstacle in obstacles)
                                            {
                                                List<double> bounds = new List<double> { obstacle[0].X, obstacle[1].X, obstacle[0].Y };
                                                // The four tests together mean the intervals [left,
                                                // right] and [obstacle X0, obstacle X1] overlap. The
                                                // Y test compares the area's bottom with the Y of
                                                // the obstacle's first corner.
                                                if (bottom >= bounds[2] && ((left <= bounds[0] && bounds[0] <= right) || (left <= bounds[1] && bounds[1] <= right) || (bounds[0] <= left && left <= bounds[1]) || (bounds[0] <= right && right <= bounds[1])))
                                                {
                                                    if (overlap == null)
                                                    {
                                                        overlap = bounds;
                                                    }
                                                }
                                                // rightFree is overwritten on each match, so it ends
                                                // as the last qualifying obstacle, and only whether
                                                // it is null is used afterwards.
                                                if (bottom >= bounds[2] && left + clearance <= bounds[0])
                                                {
                                                    rightFree = bounds;
                                                }
                                                // below keeps the qualifying obstacle with the
                                                // smallest first-corner Y, which sets how far down
                                                // the sub-drawing is dropped.
                                                if (subOrigin.Y >= bounds[2] - tolerance && left - clearance <= bounds[0])
                                                {
                                                    if (below == null || bounds[2] < below[2])
                                                    {
                                                        below = bounds;
                                                    }
                                                }
                                            }
                                        }
                                        List<XYZ> subCorners = A(subResult[0], view);
                                        // When the area overlaps an obstacle and no gap was found
                                        // on the right, the sub-drawing is pushed past the
                                        // overlapping obstacle's right edge and, if needed,
                                        // lowered.
                                        if (overlap != null && rightFree == null)
                                        {
                                            using (Transaction transaction = new Transaction(doc))
                                            {
                                                transaction.Start(asa.auj.aCd());
                                                // The shift puts the drawing's first corner
                                                // C(15*viewScale) right of the overlapping
                                                // obstacle's second X.
                                                double shiftX = overlap[1] - subCorners[0].X + C(15.0 * viewScale);
                                                // The drop is how far subOrigin lies above the
                                                // lowest reachable obstacle. subOrigin.Y 100 and
                                                // below Y 80 give a drop of 20 and, with a tolerance
                                                // of 5, an offset of 25.
                                                double drop = ((below != null) ? (subOrigin.Y - below[2]) : 0.0);
                                                Element line = null;
                                                XYZ lineStart = subOrigin;
                                                // When dropping, this circuit's symbol is lowered
                                                // too, a vertical line joins its old and new
                                                // positions, and origin and the line start move down
                                                // by the same offset.
                                                if (drop > 0.0)
                                                {
                                                    dropOffset = drop + tolerance;
                                                    ElementTransformUtils.MoveElement(doc, symbol.Id, new XYZ(0.0, dropOffset * -1.0, 0.0));
                                                    line = A(doc, false, A(origin, Math.PI / 2.0, C(10.0 * viewScale)), A(origin, Math.PI * 1.5, dropOffset), 0, 0, 0, transaction, false, asa.auj.F(), 1, asa.auj.F());
                                                    if (line != null && line.IsValidObject)
                                                    {
                                                        drawnIds.Add(line.Id);
                                                    }
                                                    origin = A(origin, Math.PI * 1.5, dropOffset);
                                                    lineStart = A(lineStart, Math.PI * 1.5, dropOffset);
                                                }
                                                // The sub-drawing moves right by shiftX and down by
                                                // the same drop. A horizontal line then joins the
                                                // circuit to it.
                                                ElementTransformUtils.MoveElements(doc, subIds, new XYZ(shiftX, dropOffset * -1.0, 0.0));
                                                // The connecting line is added to the sub-panel's
                                                // own group so it moves with that group if an
                                                // enclosing call moves it later.
                                                line = A(doc, false, lineStart, A(lineStart, 0.0, shiftX + C((double)viewScale)), 0, 0, 0, transaction, false, asa.auj.F(), 1, asa.auj.F());
                                                if (line != null && line.IsValidObject)
                                                {
                                                    drawnIds.Add(line.Id);
                                                    subResult[0].Add(line.Id);
                                                }
                                                transaction.Commit();
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise the sub-drawing stays beside the symbol,
                                            // and both move down by half the sub-drawing's height.
                                            // The first circuit drawn is not moved.
                                            subPanelShift = (subCorners[1].Y - subCorners[0].Y) / 2.0;
                                            // The shift is kept in subPanelShift, so the next
                                            // circuit also steps down by it and a link line covers
                                            // the gap.
                                            if (!firstCircuit)
                                            {
                                                using (Transaction transaction = new Transaction(doc))
                                                {
                                                    transaction.Start(asa.auj.aCd());
                                                    List<ElementId> moved = new List<ElementId>(subIds);
                                                    moved.Add(symbol.Id);
                                                    ElementTransformUtils.MoveElements(doc, moved, new XYZ(0.0, subPanelShift * -1.0, 0.0));
                                                    origin = A(origin, Math.PI * 1.5, subPanelShift);
                                                    transaction.Commit();
                                                }
                                            }
                                        }
                                    }
                                    // Only the first group joins drawnIds. Every returned group is
                                    // kept in subPanelGroups and handed back to the caller.
                                    drawnIds.AddRange(subResult[0]);
                                    subPanelGroups.AddRange(subResult);
                                }
                            }
                            // The circuit's apparent current in amperes is added to each phase
                            // whose true current is positive. Currents of 10 A on A and 6 A on A
                            // and B give 16, 6 and 0, so groupCurrent is 16.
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
                        }
                        try
                        {
                            // lastPoint is the last drawn symbol's position. It sets the lower
                            // length of the panel symbol and the start of the next link line.
                            lastPoint = new XYZ(origin.X, origin.Y, 0.0);
                            if (!isSpareRow)
                            {
                                // The next circuit goes one pitch lower, plus any sub-panel shift,
                                // so the symbols stack downward in one column.
                                origin = A(origin, Math.PI * 1.5, C(rowSpacing * 10.0 * viewScale) + subPanelShift);
                                if (subPanelShift != 0.0)
                                {
                                    // After a shift, a line joins the previous symbol to the new
                                    // origin. It starts at lastPoint for the first circuit and
                                    // higher up otherwise, covering the moved gap.
                                    Element link = A(doc, false, A(lastPoint, Math.PI / 2.0, firstCircuit ? 0.0 : (subPanelShift + C(rowSpacing * 10.0 * viewScale))), origin, 0, 0, 0, (Transaction)null, false, asa.auj.F(), 1, asa.auj.F());
                                    if (link != null && link.IsValidObject)
                                    {
                                        drawnIds.Add(link.Id);
                                    }
                                }
                            }
                            else
                            {
                                // With spares removed, the slot count equals their number.
                                // Otherwise it is 2 plus one per threshold passed: 35 circuits
                                // pass 6, 12 and 30, giving 5.
                                int spareSlots = 2;
                                if (spareCount < 0)
                                {
                                    spareSlots = Math.Abs(spareCount);
                                }
                                else
                                {
                                    foreach (int threshold in spareThresholds)
                                    {
                                        if (circuitCount > threshold)
                                        {
                                            spareSlots++;
                                        }
                                    }
                                }
                                // The spare load, slots times spareLoad, is written to the panel.
                                // Both running totals grow by the same amount, but those totals
                                // are replaced when the panel's own load parameters are read
                                // later.
                                resBuf spareValue = new resBuf();
                                spareValue.v_type = 2;
                                spareValue.v2_d = spareSlots * spareLoad;
                                A(panel.Id, asa.auj.aCi(), spareValue, true, false, BuiltInCategory.OST_ElectricalEquipment, asa.auj.F(), new ForgeTypeId(string.Empty), (Transaction)null);
                                apparentLoad += UnitUtils.ConvertToInternalUnits(spareSlots * spareLoad, UnitTypeId.VoltAmperes);
                                demandLoad += UnitUtils.ConvertToInternalUnits(spareSlots * spareLoad, UnitTypeId.VoltAmperes);
                                // The spare row takes C(7.7*viewScale) of extra height for each
                                // slot beyond the first.
                                origin = A(origin, Math.PI * 1.5, C(7.7 * viewScale * (spareSlots - 1)));
                                lastPoint = new XYZ(origin.X, origin.Y, 0.0);
                            }
                            // Values are written to placed symbols and to the spare row, not to
                            // wire tags, since tags carry no such parameters.
                            if (!useWireTag || isSpareRow)
                            {
                                using (Transaction transaction = new Transaction(doc))
                                {
                                    transaction.Start(asa.auj.SX());
                                    List<List<string>> names = new List<List<string>>();
                                    List<resBuf> values = new List<resBuf>();
                                    List<int> orders = new List<int>();
                                    List<int> flags = new List<int>();
                                    resBuf value = null;
                                    if (!isSpareRow)
                                    {
                                        // The first call passes null values and order -1 for one
                                        // mapped entry. The lists are then cleared and refilled
                                        // for the real values, so their lengths stay equal.
                                        names.Add(new List<string> { asa.auj.aCJ(), asa.auj.aCj() });
                                        orders.Add(-1);
                                        flags.Add(-1);
                                        A(circuit.Id, names, (List<resBuf>)null, parameterMap, orders, (List<string>)null, flags, transaction);
                                        names.Clear();
                                        orders.Clear();
                                        flags.Clear();
                                        // Apparent load in volt-amperes and a phase text are
                                        // queued. The text joins O() of each loaded phase's
                                        // marker, in A, B, C order.
                                        names.Add(new List<string> { asa.auj.aCK(), asa.auj.aCk() });
                                        orders.Add(0);
                                        flags.Add(-1);
                                        value = new resBuf();
                                        value.v_type = 2;
                                        value.v2_d = UnitUtils.ConvertFromInternalUnits(circuit.ApparentLoad, UnitTypeId.VoltAmperes);
                                        values.Add(value);
                                        names.Add(new List<string> { asa.auj.aCL(), asa.auj.aCl() });
                                        orders.Add(0);
                                        flags.Add(-1);
                                        value = new resBuf();
                                        value.v_type = 3;
                                        string phaseText = asa.auj.F();
                                        if (circuit.ApparentLoadPhaseA > 0.0)
                                        {
                                            phaseText += O(asa.auj.aG());
                                        }
                                        if (circuit.ApparentLoadPhaseB > 0.0)
                                        {
                                            phaseText += O(asa.auj.rc());
                                        }
                                        if (circuit.ApparentLoadPhaseC > 0.0)
                                        {
                                            phaseText += O(asa.auj.oS());
                                        }
                                        value.v3_s = phaseText;
                                        values.Add(value);
                                        // When parameterMap maps asa.auj.aCJ() to a name longer
                                        // than one character, the circuit parameter named by
                                        // everything after its first character is copied. The
                                        // storage type decides how it is read, and any other type
                                        // falls back to AsValueString.
                                        if (parameterMap.ContainsKey(asa.auj.aCJ()) && parameterMap[asa.auj.aCJ()].Length > 1)
                                        {
                                            Parameter mapped = circuit.LookupParameter(parameterMap[asa.auj.aCJ()].Substring(1));
                                            if (mapped != null && mapped.HasValue)
                                            {
                                                names.Add(new List<string> { asa.auj.aCM(), asa.auj.aCm() });
                                                orders.Add(0);
                                                flags.Add(-1);
                                                value = new resBuf();
                                                if (mapped.StorageType == StorageType.String)
                                                {
                                                    value.v_type = 3;
                                                    value.v3_s = mapped.AsString();
                                                }
                                                else if (mapped.StorageType == StorageType.Integer)
                                                {
                                                    value.v_type = 1;
                                                    value.v1_i_yn = mapped.AsInteger();
                                                }
                                                else if (mapped.StorageType == StorageType.Double)
                                                {
                                                    value.v_type = 2;
                                                    value.v2_d = mapped.AsDouble();
                                                }
                                                else
                                                {
                                                    value.v_type = 3;
                                                    value.v3_s = mapped.AsValueString();
                                                }
                                                values.Add(value);
                                            }
                                        }
                                        // A string circuit parameter whose name comes from
                                        // b(asa.auj.f()) is queued for the symbol as text when it
                                        // has a value.
                                        Parameter parameter = circuit.LookupParameter(b(asa.auj.f()));
                                        if (parameter != null && parameter.HasValue && parameter.StorageType == StorageType.String)
                                        {
                                            names.Add(new List<string> { asa.auj.aCN(), asa.auj.aCn() });
                                            orders.Add(0);
                                            flags.Add(-1);
                                            value = new resBuf();
                                            value.v_type = 3;
                                            value.v3_s = parameter.AsString();
                                            values.Add(value);
                                        }
                                        // Neutral and earth flags are set directly on the symbol.
                                        // Each setter failure is ignored so the other values are
                                        // still written.
                                        parameter = symbol.LookupParameter(asa.auj.Wg());
                                        if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Integer)
                                        {
                                            try
                                            {
                                                parameter.Set(neutralWire);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        parameter = symbol.LookupParameter(asa.auj.WH());
                                        if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Integer)
                                        {
                                            try
                                            {
                                                parameter.Set(earthWire);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // A writable string parameter on the symbol gets the text
                                        // returned by A(circuit, 0.0).
                                        parameter = symbol.LookupParameter(asa.auj.aCO());
                                        if (parameter != null && parameter.StorageType == StorageType.String && !parameter.IsReadOnly)
                                        {
                                            try
                                            {
                                                parameter.Set(A(circuit, 0.0));
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // Circuit name, pole count and the rating from d(circuit)
                                        // are queued as text, integer and double values.
                                        names.Add(new List<string> { asa.auj.aCo(), asa.auj.aCP() });
                                        orders.Add(0);
                                        flags.Add(-1);
                                        value = new resBuf();
                                        value.v_type = 3;
                                        value.v3_s = circuit.Name;
                                        values.Add(value);
                                        names.Add(new List<string> { asa.auj.aCp(), asa.auj.aCQ() });
                                        orders.Add(0);
                                        flags.Add(-1);
                                        value = new resBuf();
                                        value.v_type = 1;
                                        value.v1_i_yn = circuit.PolesNumber;
                                        values.Add(value);
                                        names.Add(new List<string> { asa.auj.aCq(), asa.auj.aCR() });
                                        orders.Add(0);
                                        flags.Add(-1);
                                        value = new resBuf();
                                        value.v_type = 2;
                                        // The same rating also feeds the single-circuit header
                                        // parameter kept earlier. It is rounded to an integer
                                        // there.
                                        double rating = d(circuit);
                                        value.v2_d = rating;
                                        values.Add(value);
                                        // If writing to a kept header parameter fails, the
                                        // reference is dropped. The header then gets the group
                                        // values after the row instead.
                                        if (headerCurrentParameter != null)
                                        {
                                            try
                                            {
                                                headerCurrentParameter.Set(Convert.ToInt32(Math.Round(rating)));
                                            }
                                            catch
                                            {
                                                headerCurrentParameter = null;
                                            }
                                        }
                                        if (headerSizeParameter != null)
                                        {
                                            try
                                            {
                                                headerSizeParameter.Set(sizeText);
                                            }
                                            catch
                                            {
                                                headerSizeParameter = null;
                                            }
                                        }
                                        // Circuits with elements report whether any element is a
                                        // lighting fixture or device, and pass on the longest
                                        // trimmed value of one parameter on those elements.
                                        if (circuit != null && circuit.IsValidObject && circuit.Elements.Size > 0)
                                        {
                                            bool hasLighting = false;
                                            string switchId = asa.auj.F();
                                            foreach (Element load in circuit.Elements)
                                            {
                                                if (load != null && load.IsValidObject && load.Category != null && (load.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures || load.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices))
                                                {
                                                    hasLighting = true;
                                                    parameter = load.get_Parameter((BuiltInParameter)(-1140110));
                                                    // A value replaces switchId only when its trimmed
                                                    // text is longer, so the longest value among the
                                                    // lighting elements wins.
                                                    if (parameter != null && parameter.HasValue && parameter.StorageType == StorageType.String && parameter.AsString().Trim().Length > switchId.Length)
                                                    {
                                                        switchId = parameter.AsString().Trim();
                                                    }
                                                }
                                            }
                                            parameter = symbol.LookupParameter(asa.auj.fV());
                                            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Integer)
                                            {
                                                try
                                                {
                                                    parameter.Set(hasLighting ? 1 : 0);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            parameter = symbol.LookupParameter(asa.auj.aCr());
                                            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.String)
                                            {
                                                try
                                                {
                                                    parameter.Set(switchId);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            // A symbol flag copies the circuit parameter with the
                                            // same name. If the circuit lacks it, the parameter is
                                            // added through A, and the symbol gets 0 because
                                            // circuitFlag is still null.
                                            parameter = symbol.LookupParameter(asa.auj.aCS());
                                            if (parameter != null && !parameter.IsReadOnly && parameter.StorageType == StorageType.Integer)
                                            {
                                                Parameter circuitFlag = circuit.LookupParameter(asa.auj.aCS());
                                                if (circuitFlag == null)
                                                {
                                                    resBuf flagValue = new resBuf();
                                                    flagValue.v_type = -1;
                                                    flagValue.v1_i_yn = 0;
                                                    A(circuit.Id, asa.auj.aCS(), flagValue, true, true, new List<BuiltInCategory> { BuiltInCategory.OST_ElectricalCircuit }, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                                                }
                                                try
                                                {
                                                    parameter.Set((circuitFlag != null && circuitFlag.StorageType == StorageType.Integer && circuitFlag.HasValue) ? circuitFlag.AsInteger() : 0);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The spare symbol gets a slot count and the spare load.
                                        // With spares removed the count comes from the threshold
                                        // list; otherwise it is circuitCount.
                                        names.Add(new List<string> { asa.auj.aCs(), asa.auj.aCT() });
                                        orders.Add(0);
                                        flags.Add(-1);
                                        value = new resBuf();
                                        value.v_type = 1;
                                        // slots takes the threshold at each step where the removed
                                        // count exceeds limit, with limit rising from 2. Four
                                        // removed spares pass at limits 2 and 3, so slots is 12,
                                        // then 13, and 14 is written. One or two spares give 3.
                                        if (spareCount < 0)
                                        {
                                            int limit = 2;
                                            int slots = 1;
                                            foreach (int threshold in spareThresholds)
                                            {
                                                if (Math.Abs(spareCount) > limit)
                                                {
                                                    slots = threshold;
                                                }
                                                limit++;
                                            }
                                            slots++;
                                            value.v1_i_yn = slots + 1;
                                        }
                                        else
                                        {
                                            value.v1_i_yn = circuitCount;
                                        }
                                        values.Add(value);
                                        names.Add(new List<string> { asa.auj.aCt(), asa.auj.aCU() });
                                        orders.Add(0);
                                        flags.Add(-1);
                                        value = new resBuf();
                                        value.v_type = 2;
                                        value.v2_d = spareLoad;
                                        values.Add(value);
                                    }
                                    // The queued values are written through parameterMap in this
                                    // same transaction, before the size and true-load parameters
                                    // are set directly.
                                    A(symbol.Id, names, values, parameterMap, orders, (List<string>)null, flags, transaction);
                                    Parameter symbolParameter = symbol.LookupParameter(asa.auj.Sv());
                                    if (symbolParameter != null && !symbolParameter.IsReadOnly && symbolParameter.StorageType == StorageType.String)
                                    {
                                        try
                                        {
                                            symbolParameter.Set(sizeText);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // True load is written in watts, while apparent loads
                                    // elsewhere are written in volt-amperes.
                                    symbolParameter = symbol.LookupParameter(asa.auj.aCu());
                                    if (symbolParameter != null && !symbolParameter.IsReadOnly && symbolParameter.StorageType == StorageType.Double)
                                    {
                                        try
                                        {
                                            symbolParameter.Set(UnitUtils.ConvertFromInternalUnits(circuit.TrueLoad, UnitTypeId.Watts));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    transaction.Commit();
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // firstCircuit turns false after the first name processed, whether or not its
                    // symbol was placed.
                    firstCircuit = false;
                }
                // Once a row with a header is finished, the group current and the header values
                // are written and the row's first circuit is updated.
                if (header != null)
                {
                    // A positive current is passed through e(). A current setting above 0 on the
                    // group then replaces the result.
                    if (groupCurrent > 0.0)
                    {
                        groupCurrent = e(groupCurrent);
                    }
                    if (groupSettings != null && row > ungroupedIndex && groupIndex >= 0 && groupIndex < groupSettings.Count && groupSettings[groupIndex][0] > 0)
                    {
                        groupCurrent = groupSettings[groupIndex][0];
                    }
                    // Only breaker groups get current, phase flags and size written to the header.
                    // The group label is built here as current, asa.auj.aCV(), and size.
                    if (hasGroupBreaker)
                    {
                        using (Transaction transaction = new Transaction(doc))
                        {
                            transaction.Start(asa.auj.SX());
                            Parameter headerParameter = header.LookupParameter(asa.auj.aCE());
                            // The group current goes to the header when no per-circuit current was
                            // written, or when a wire tag has appeared in the drawing so far.
                            if (headerParameter != null && headerParameter.StorageType == StorageType.Integer && (headerCurrentParameter == null || anyWireTag))
                            {
                                try
                                {
                                    headerParameter.Set(Convert.ToInt32(groupCurrent));
                                }
                                catch
                                {
                                }
                            }
                            // Phases with current are counted. Only the parameter named with that
                            // count plus asa.auj.vA() is set to 1, so phases A and C give 2 and
                            // set "2" plus vA to 1 and the others to 0.
                            int usedPhases = 0;
                            if (phaseCurrents[0] > 0.0)
                            {
                                usedPhases++;
                            }
                            if (phaseCurrents[1] > 0.0)
                            {
                                usedPhases++;
                            }
                            if (phaseCurrents[2] > 0.0)
                            {
                                usedPhases++;
                            }
                            for (int phase = 1; phase <= 3; phase++)
                            {
                                headerParameter = header.LookupParameter(phase.ToString() + asa.auj.vA());
                                int phaseFlag = 0;
                                if (usedPhases == phase)
                                {
                                    phaseFlag = 1;
                                }
                                if (headerParameter != null && headerParameter.StorageType == StorageType.Integer)
                                {
                                    try
                                    {
                                        headerParameter.Set(phaseFlag);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            headerParameter = header.LookupParameter(asa.auj.Sv());
                            // The size of the largest circuit is written only when positive and
                            // under the same condition as the current, with the same formatting as
                            // the other size texts.
                            if (maxSize > 0.0 && headerParameter != null && !headerParameter.IsReadOnly && headerParameter.StorageType == StorageType.String && (headerSizeParameter == null || anyWireTag))
                            {
                                try
                                {
                                    headerParameter.Set(A(maxSize, 2, true) + asa.auj.abS());
                                }
                                catch
                                {
                                }
                            }
                            groupLabel = Convert.ToInt32(groupCurrent).ToString() + asa.auj.aCV() + A(maxSize, 2, true) + asa.auj.abS();
                            transaction.Commit();
                        }
                    }
                    // When parameterMap has the asa.auj.aCv() key and the current is positive, the
                    // group current is written through the mapping with a null transaction.
                    if (parameterMap.ContainsKey(asa.auj.aCv()) && groupCurrent > 0.0)
                    {
                        List<List<string>> names = new List<List<string>>();
                        List<resBuf> values = new List<resBuf>();
                        List<int> orders = new List<int>();
                        List<int> flags = new List<int>();
                        names.Add(new List<string> { asa.auj.aCv(), asa.auj.aCW() });
                        orders.Add(0);
                        flags.Add(-1);
                        resBuf value = new resBuf();
                        value.v_type = 2;
                        value.v2_d = groupCurrent;
                        values.Add(value);
                        A(header.Id, names, values, parameterMap, orders, (List<string>)null, flags, (Transaction)null);
                    }
                    // The row's first circuit receives the group rating text, the breaker label
                    // and the wire count.
                    if (headerCircuit != null)
                    {
                        using (Transaction transaction = new Transaction(doc))
                        {
                            transaction.Start(asa.auj.SX());
                            resBuf value = new resBuf();
                            value.v_type = 3;
                            value.v3_s = A(groupCurrent, 0) + asa.auj.aG();
                            SetCircuitValue(headerCircuit.Id, asa.auj.abU(), value, transaction);
                            value.v_type = 3;
                            // Breaker groups append asa.auj.aCw() and the group label to
                            // breakerLabel. Other groups get breakerLabel alone.
                            if (hasGroupBreaker)
                            {
                                value.v3_s = breakerLabel + asa.auj.aCw() + groupLabel;
                            }
                            else
                            {
                                value.v3_s = breakerLabel;
                            }
                            SetCircuitValue(headerCircuit.Id, asa.auj.abu(), value, transaction);
                            value.v_type = 3;
                            // Three markers become 4 wires. Phases A, B, C give 4, and A plus a
                            // neutral gives 2.
                            int wireCount = phases.Count;
                            if (wireCount == 3)
                            {
                                wireCount = 4;
                            }
                            value.v3_s = wireCount.ToString();
                            SetCircuitValue(headerCircuit.Id, asa.auj.abV(), value, transaction);
                            transaction.Commit();
                        }
                    }
                }
            }
            // After all rows, origin returns to the left column at the last symbol's height before
            // B adjusts it.
            origin = new XYZ(startPoint.X, lastPoint.Y, 0.0);
            origin = B(startPoint, origin);
            // origin is moved to the midpoint between the first pair of recorded Ys where it sits
            // no lower than C(10.0) below the second. Rows at 0 and -10 with origin at -5 give -5.
            if (rowYs.Count > 1)
            {
                for (int k = 0; k < rowYs.Count - 1; k++)
                {
                    if (origin.Y >= rowYs[k + 1] - C(10.0))
                    {
                        origin = new XYZ(origin.X, (rowYs[k + 1] + rowYs[k]) * 0.5, 0.0);
                        break;
                    }
                }
            }
            // panelCurrent is taken from a panel parameter through E() only if it is still 0.
            // Apparent and demand loads are replaced outright when the parameters exist.
            if (panel != null)
            {
                Parameter panelParameter = panel.get_Parameter((BuiltInParameter)(-1140153));
                if (panelCurrent == 0.0 && panelParameter != null && panelParameter.StorageType == StorageType.Double && panelParameter.HasValue)
                {
                    panelCurrent = E(UnitUtils.ConvertFromInternalUnits(panelParameter.AsDouble(), UnitTypeId.Amperes));
                }
                panelParameter = panel.get_Parameter((BuiltInParameter)(-1140068));
                if (panelParameter != null && panelParameter.StorageType == StorageType.Double && panelParameter.HasValue)
                {
                    apparentLoad = panelParameter.AsDouble();
                }
                panelParameter = panel.get_Parameter((BuiltInParameter)(-1140069));
                if (panelParameter != null && panelParameter.StorageType == StorageType.Double && panelParameter.HasValue)
                {
                    demandLoad = panelParameter.AsDouble();
                }
            }
            XYZ anchor = null;
            Element panelSymbol = null;
            // In single-column mode the header family draws a panel-level breaker left of origin.
            // Its type is chosen by the panel's pole count rather than by the group's conductors.
            if (singleColumn == 1)
            {
                anchor = origin;
                familyName = headerFamily;
                typeName = asa.auj.F();
                // With more than one pole the three-conductor markers are used, and with exactly
                // one pole the others. With no match the first type is taken.
                if (familyTypes.ContainsKey(familyName))
                {
                    List<string> types = familyTypes[familyName];
                    foreach (string type in types)
                    {
                        if ((poleCount > 1 && (type.ToUpper().Contains(asa.auj.aCb()) || type.ToUpper().Contains(asa.auj.Br()) || type.ToUpper().Contains(asa.auj.aCC()))) || (poleCount == 1 && (type.ToUpper().Contains(asa.auj.aCc()) || type.ToUpper().Contains(asa.auj.BQ()) || type.ToUpper().Contains(asa.auj.aCD()))))
                        {
                            typeName = type;
                            break;
                        }
                    }
                    if (typeName == asa.auj.F())
                    {
                        typeName = types[0];
                    }
                }
                // Unlike group headers, this symbol gets 0 for the first mapped value, and its
                // current is the main breaker rating.
                panelSymbol = A(familyName, typeName, anchor, 0.0, (Level)null, view, placementOptions, false, false, false, (Transaction)null);
                if (panelSymbol != null && panelSymbol.IsValidObject)
                {
                    drawnIds.Add(panelSymbol.Id);
                    double width = 0.0;
                    try
                    {
                        using (Transaction transaction = new Transaction(doc))
                        {
                            transaction.Start(asa.auj.aCX());
                            List<List<string>> names = new List<List<string>>();
                            List<resBuf> values = new List<resBuf>();
                            List<int> orders = new List<int>();
                            List<int> flags = new List<int>();
                            names.Add(new List<string> { asa.auj.aCF(), asa.auj.aCf() });
                            orders.Add(0);
                            flags.Add(-1);
                            resBuf value = new resBuf();
                            value.v_type = 1;
                            value.v1_i_yn = 0;
                            values.Add(value);
                            names.Add(new List<string> { asa.auj.aCv(), asa.auj.aCW() });
                            orders.Add(0);
                            flags.Add(-1);
                            value = new resBuf();
                            value.v_type = 2;
                            // A main breaker rating of 0 or less falls back to panelCurrent, both
                            // on the symbol and in the supply values.
                            if (mainBreakerRating <= 0.0)
                            {
                                mainBreakerRating = panelCurrent;
                            }
                            value.v2_d = mainBreakerRating;
                            values.Add(value);
                            A(panelSymbol.Id, names, values, parameterMap, orders, (List<string>)null, flags, transaction);
                            // Width comes from the bounding box, less C(2*viewScale), as for group
                            // headers. The symbol is centred on the point returned by A(anchor,
                            // Math.PI, half width), and origin moves left by the width.
                            BoundingBoxXYZ box = panelSymbol.get_BoundingBox(view);
                            if (box != null)
                            {
                                width = Math.Abs(box.Max.X - box.Min.X) - C(2.0 * viewScale);
                            }
                            else
                            {
                                width = C(rowSpacing * 10.0 * 2.0 * viewScale);
                            }
                            headerWidth = width;
                            XYZ offset = null;
                            if (box != null)
                            {
                                offset = new XYZ((box.Max.X + box.Min.X) * 0.5, anchor.Y, 0.0);
                                offset = A(anchor, Math.PI, width * 0.5) - offset;
                            }
                            else
                            {
                                offset = new XYZ(width * -0.5, 0.0, 0.0);
                            }
                            ElementTransformUtils.MoveElement(doc, panelSymbol.Id, offset);
                            transaction.Commit();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The incoming and panel symbols are anchored at the new origin and so sit
                    // further left.
                    origin = new XYZ(origin.X - width, origin.Y, 0.0);
                }
                // The supply circuit, or the panel if no circuit exists, gets the main breaker
                // rating text, the breaker label and a wire count.
                if (panel != null)
                {
                    using (Transaction transaction = new Transaction(doc))
                    {
                        transaction.Start(asa.auj.SX());
                        resBuf value = new resBuf();
                        value.v_type = 3;
                        if (mainBreakerRating <= 0.0)
                        {
                            mainBreakerRating = panelCurrent;
                        }
                        value.v3_s = A(mainBreakerRating, 0) + asa.auj.aG();
                        SetCircuitValue(supplyId, asa.auj.abU(), value, transaction);
                        value.v_type = 3;
                        value.v3_s = breakerLabel;
                        SetCircuitValue(supplyId, asa.auj.abu(), value, transaction);
                        value.v_type = 3;
                        // Wires are poles plus one for a neutral, with 3 raised to 4. Three poles
                        // without a neutral give 4, and two poles with one also give 3, raised to
                        // 4.
                        int wireCount = poleCount;
                        if (anyNeutral)
                        {
                            wireCount++;
                        }
                        if (wireCount == 3)
                        {
                            wireCount = 4;
                        }
                        value.v3_s = wireCount.ToString();
                        SetCircuitValue(supplyId, asa.auj.abV(), value, transaction);
                        transaction.Commit();
                    }
                }
            }
            // The incoming symbol is drawn when layout setting 0 is 1. Its type is the first whose
            // upper-cased name contains asa.auj.aCx(), or the first type.
            if (showIncoming == 1)
            {
                anchor = origin;
                familyName = incomingFamily;
                typeName = asa.auj.F();
                if (familyTypes.ContainsKey(familyName))
                {
                    List<string> types = familyTypes[familyName];
                    foreach (string type in types)
                    {
                        if (type.ToUpper().Contains(asa.auj.aCx()))
                        {
                            typeName = type;
                            break;
                        }
                    }
                    if (typeName == asa.auj.F())
                    {
                        typeName = types[0];
                    }
                }
                panelSymbol = A(familyName, typeName, anchor, 0.0, (Level)null, view, placementOptions, false, false, false, (Transaction)null);
                if (panelSymbol != null && panelSymbol.IsValidObject)
                {
                    drawnIds.Add(panelSymbol.Id);
                    double width = 0.0;
                    try
                    {
                        using (Transaction transaction = new Transaction(doc))
                        {
                            transaction.Start(asa.auj.aCX());
                            List<List<string>> names = new List<List<string>>();
                            List<resBuf> values = new List<resBuf>();
                            List<int> orders = new List<int>();
                            List<int> flags = new List<int>();
                            // Rating, setting, pole count and a neutral flag are written. The flag
                            // is 1 only when some circuit has a neutral and neutralMode is 1.
                            names.Add(new List<string> { asa.auj.aCY(), asa.auj.aby() });
                            orders.Add(0);
                            flags.Add(-1);
                            resBuf value = new resBuf();
                            value.v_type = 2;
                            value.v2_d = incomingRating;
                            values.Add(value);
                            names.Add(new List<string> { asa.auj.aCy(), asa.auj.abZ() });
                            orders.Add(0);
                            flags.Add(-1);
                            value = new resBuf();
                            value.v_type = 2;
                            value.v2_d = incomingSetting;
                            values.Add(value);
                            names.Add(new List<string> { asa.auj.aCZ(), asa.auj.aCz() });
                            orders.Add(0);
                            flags.Add(-1);
                            value = new resBuf();
                            value.v_type = 1;
                            value.v1_i_yn = poleCount;
                            values.Add(value);
                            names.Add(new List<string> { asa.auj.acA(), asa.auj.aca() });
                            orders.Add(0);
                            flags.Add(-1);
                            value = new resBuf();
                            value.v_type = 1;
                            if (anyNeutral && neutralMode == 1)
                            {
                                value.v1_i_yn = 1;
                            }
                            else
                            {
                                value.v1_i_yn = 0;
                            }
                            values.Add(value);
                            A(panelSymbol.Id, names, values, parameterMap, orders, (List<string>)null, flags, transaction);
                            // An integer symbol parameter mirrors extraDeviceMode as 1 or 0, and
                            // another takes the extra device current as an integer.
                            Parameter symbolParameter = panelSymbol.LookupParameter(asa.auj.acB());
                            if (symbolParameter != null && !symbolParameter.IsReadOnly && symbolParameter.StorageType == StorageType.Integer)
                            {
                                symbolParameter.Set((extraDeviceMode == 1) ? 1 : 0);
                            }
                            symbolParameter = panelSymbol.LookupParameter(asa.auj.aCE());
                            if (symbolParameter != null && !symbolParameter.IsReadOnly && symbolParameter.StorageType == StorageType.Integer)
                            {
                                symbolParameter.Set(Convert.ToInt32(extraDeviceCurrent));
                            }
                            BoundingBoxXYZ box = panelSymbol.get_BoundingBox(view);
                            if (box != null)
                            {
                                // The incoming width adds C(2*viewScale) where the headers
                                // subtract it. The fallback width is a single pitch.
                                width = Math.Abs(box.Max.X - box.Min.X) + C(2.0 * viewScale);
                            }
                            else
                            {
                                width = C(rowSpacing * 10.0 * 1.0 * viewScale);
                            }
                            XYZ offset = null;
                            if (box != null)
                            {
                                offset = new XYZ((box.Max.X + box.Min.X) * 0.5, anchor.Y, 0.0);
                                offset = A(anchor, Math.PI, width * 0.5) - offset;
                            }
                            else
                            {
                                offset = new XYZ(width * -0.5, 0.0, 0.0);
                            }
                            // In grouped layout the incoming symbol moves a further
                            // C(3.5*viewScale) along the same angle as its centring.
                            if (singleColumn == 0)
                            {
                                offset = A(offset, Math.PI, C(3.5 * viewScale));
                            }
                            ElementTransformUtils.MoveElement(doc, panelSymbol.Id, offset);
                            transaction.Commit();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // The supply values repeat the incoming data as text, and incomingPoleMode 0
                // writes 0 poles.
                if (panel != null)
                {
                    using (Transaction transaction = new Transaction(doc))
                    {
                        transaction.Start(asa.auj.SX());
                        int incomingPoles = poleCount;
                        if (incomingPoleMode == 0)
                        {
                            incomingPoles = 0;
                        }
                        // The neutral count is 1 only when some circuit has a neutral and
                        // neutralMode is not 0.
                        int incomingNeutral = 0;
                        if (anyNeutral)
                        {
                            incomingNeutral++;
                        }
                        if (neutralMode == 0)
                        {
                            incomingNeutral = 0;
                        }
                        resBuf value = new resBuf();
                        value.v_type = 3;
                        value.v3_s = A(incomingRating, 0) + asa.auj.acb();
                        SetCircuitValue(supplyId, asa.auj.aby(), value, transaction);
                        value.v_type = 3;
                        value.v3_s = A(incomingSetting, 0) + asa.auj.af();
                        SetCircuitValue(supplyId, asa.auj.abZ(), value, transaction);
                        value.v_type = 3;
                        value.v3_s = incomingLabel;
                        SetCircuitValue(supplyId, asa.auj.abz(), value, transaction);
                        value.v_type = 3;
                        value.v3_s = incomingPoles.ToString();
                        SetCircuitValue(supplyId, asa.auj.aCA(), value, transaction);
                        value.v_type = 3;
                        value.v3_s = incomingNeutral.ToString();
                        SetCircuitValue(supplyId, asa.auj.aCa(), value, transaction);
                        // Extra device entries are written only when the mode is on, its current
                        // is positive and at least one pole results. Extra poles are 1 for an
                        // active neutral plus poleCount when incomingPoleMode is 1.
                        if (extraDeviceMode == 1 && extraDeviceCurrent > 0.0)
                        {
                            int extraPoles = 0;
                            if (anyNeutral && neutralMode == 1)
                            {
                                extraPoles++;
                            }
                            if (incomingPoleMode == 1)
                            {
                                extraPoles += poleCount;
                            }
                            if (extraPoles > 0)
                            {
                                value.v_type = 3;
                                value.v3_s = extraDeviceLabel;
                                SetCircuitValue(supplyId, asa.auj.acC(), value, transaction);
                                value.v_type = 3;
                                value.v3_s = extraPoles.ToString();
                                SetCircuitValue(supplyId, asa.auj.acc(), value, transaction);
                                value.v_type = 3;
                                value.v3_s = A(extraDeviceCurrent, 0) + asa.auj.aG();
                                SetCircuitValue(supplyId, asa.auj.acD(), value, transaction);
                            }
                        }
                        transaction.Commit();
                    }
                }
            }
            // The panel symbol is placed at the current origin, to the left of any breaker and
            // incoming symbols drawn above.
            anchor = origin;
            familyName = panelFamily;
            typeName = asa.auj.F();
            // panelFamily differs from the configured name only when that name was missing from
            // symbolFamilies and the first family was taken. Only then is a type matched by
            // suffix.
            if (familyTypes.ContainsKey(familyName) && !defaultPanelFamily.Equals(panelFamily))
            {
                List<string> types = familyTypes[familyName];
                string suffix = asa.auj.F();
                if (poleCount > 1)
                {
                    suffix += poleCount.ToString();
                }
                suffix += asa.auj.@or();
                if (anyNeutral)
                {
                    suffix += asa.auj.oR();
                }
                if (anyEarth)
                {
                    suffix += asa.auj.@in();
                }
                // The suffix follows the circuit rule: pole count above 1, asa.auj.@or(), then
                // neutral and earth markers from anyNeutral and anyEarth.
                foreach (string type in types)
                {
                    if (type == suffix)
                    {
                        typeName = type;
                    }
                    else if (type.Length > suffix.Length && type.Substring(type.Length - suffix.Length) == suffix)
                    {
                        char marker = type.ToUpper()[type.Length - suffix.Length - 1];
                        if ((marker < '0' || marker > '9') && (marker < 'A' || marker > 'Z'))
                        {
                            typeName = type;
                        }
                    }
                    if (typeName.Length > 0)
                    {
                        break;
                    }
                }
                // If no type matches, the first type is used and the user is told which suffix and
                // family were involved.
                if (typeName == asa.auj.F())
                {
                    typeName = types[0];
                    TaskDialog.Show(asa.auj.Bw(), asa.auj.aCG() + suffix + asa.auj.aCg() + familyName + asa.auj.aCH());
                }
            }
            else if (familyTypes.ContainsKey(familyName))
            {
                // When the configured panel family was found, its first type is used without
                // matching.
                typeName = familyTypes[familyName][0];
            }
            // The panel symbol receives currents, loads, names and flags in one transaction, then
            // is moved and sized to span the drawn rows.
            panelSymbol = A(familyName, typeName, anchor, 0.0, (Level)null, view, placementOptions, false, false, false, (Transaction)null);
            if (panelSymbol != null && panelSymbol.IsValidObject)
            {
                drawnIds.Add(panelSymbol.Id);
                double length = 0.0;
                try
                {
                    using (Transaction transaction = new Transaction(doc))
                    {
                        transaction.Start(asa.auj.aCX());
                        List<List<string>> names = new List<List<string>>();
                        List<resBuf> values = new List<resBuf>();
                        List<int> orders = new List<int>();
                        List<int> flags = new List<int>();
                        resBuf value = null;
                        // A supply circuit adds two entries to the lists, the circuit's and the
                        // panel's own mapped parameters, in null-value calls like the one for
                        // circuits. The lists are cleared after each call.
                        if (supplyCircuit != null)
                        {
                            names.Add(new List<string> { asa.auj.aCJ(), asa.auj.aCj() });
                            orders.Add(-1);
                            flags.Add(-1);
                            A(supplyCircuit.Id, names, (List<resBuf>)null, parameterMap, orders, (List<string>)null, flags, transaction);
                            names.Clear();
                            orders.Clear();
                            flags.Clear();
                            names.Add(new List<string> { asa.auj.acd(), asa.auj.acE() });
                            orders.Add(-1);
                            flags.Add(-1);
                            A(panel.Id, names, (List<resBuf>)null, parameterMap, orders, (List<string>)null, flags, transaction);
                            names.Clear();
                            orders.Clear();
                            flags.Clear();
                        }
                        // Panel current is written. The next flag is 1 only in grouped layout
                        // without an incoming symbol.
                        names.Add(new List<string> { asa.auj.ace(), asa.auj.acF() });
                        orders.Add(0);
                        flags.Add(-1);
                        value = new resBuf();
                        value.v_type = 2;
                        value.v2_d = panelCurrent;
                        values.Add(value);
                        names.Add(new List<string> { asa.auj.acf(), asa.auj.acG() });
                        orders.Add(0);
                        flags.Add(-1);
                        value = new resBuf();
                        value.v_type = 1;
                        if (singleColumn == 0 && showIncoming == 0)
                        {
                            value.v1_i_yn = 1;
                        }
                        else
                        {
                            value.v1_i_yn = 0;
                        }
                        values.Add(value);
                        if (supplyCircuit != null)
                        {
                            // If panelPower is still 0, it takes the mapped supply circuit value.
                            // The parameter name is the mapping's text after its first character,
                            // read by storage type.
                            if (panelPower == 0.0 && parameterMap.ContainsKey(asa.auj.aCJ()) && parameterMap[asa.auj.aCJ()].Length > 1)
                            {
                                Parameter mapped = supplyCircuit.LookupParameter(parameterMap[asa.auj.aCJ()].Substring(1));
                                if (mapped != null && mapped.HasValue)
                                {
                                    if (mapped.StorageType == StorageType.String)
                                    {
                                        panelPower = Math.Max(panelPower, J(mapped.AsString()));
                                    }
                                    else if (mapped.StorageType == StorageType.Integer)
                                    {
                                        panelPower = Math.Max(panelPower, Convert.ToDouble(mapped.AsInteger()));
                                    }
                                    else if (mapped.StorageType == StorageType.Double)
                                    {
                                        panelPower = Math.Max(panelPower, mapped.AsDouble());
                                    }
                                }
                            }
                            // The supply circuit's true load is written in volt-amperes, converted
                            // from internal units.
                            names.Add(new List<string> { asa.auj.acg(), asa.auj.acH() });
                            orders.Add(0);
                            flags.Add(-1);
                            value = new resBuf();
                            value.v_type = 2;
                            value.v2_d = UnitUtils.ConvertFromInternalUnits(supplyCircuit.TrueLoad, UnitTypeId.VoltAmperes);
                            values.Add(value);
                        }
                        // A panel parameter mapped under asa.auj.acd() is the last fallback for
                        // panelPower, used only if it is still 0.
                        if (panel != null && panelPower == 0.0 && parameterMap.ContainsKey(asa.auj.acd()) && parameterMap[asa.auj.acd()].Length > 1)
                        {
                            Parameter mapped = panel.LookupParameter(parameterMap[asa.auj.acd()].Substring(1));
                            if (mapped != null && mapped.HasValue)
                            {
                                if (mapped.StorageType == StorageType.String)
                                {
                                    panelPower = Math.Max(panelPower, J(mapped.AsString()));
                                }
                                else if (mapped.StorageType == StorageType.Integer)
                                {
                                    panelPower = Math.Max(panelPower, Convert.ToDouble(mapped.AsInteger()));
                                }
                                else if (mapped.StorageType == StorageType.Double)
                                {
                                    panelPower = Math.Max(panelPower, mapped.AsDouble());
                                }
                            }
                        }
                        // Panel power is written only when one of the sources gave a positive
                        // value.
                        if (panelPower > 0.0)
                        {
                            names.Add(new List<string> { asa.auj.ach(), asa.auj.acI() });
                            orders.Add(0);
                            flags.Add(-1);
                            value = new resBuf();
                            value.v_type = 2;
                            value.v2_d = panelPower;
                            values.Add(value);
                        }
                        // apparentLoad is in internal units at this point. It is either the panel
                        // parameter read after the rows or the spare-only total when that
                        // parameter was absent.
                        names.Add(new List<string> { asa.auj.aci(), asa.auj.acJ() });
                        orders.Add(0);
                        flags.Add(-1);
                        value = new resBuf();
                        value.v_type = 2;
                        value.v2_d = UnitUtils.ConvertFromInternalUnits(apparentLoad, UnitTypeId.VoltAmperes);
                        values.Add(value);
                        // A string panel parameter is passed as text. The same parameter later
                        // fills the summary symbol's name field.
                        Parameter panelParameter = panel.get_Parameter((BuiltInParameter)(-1140078));
                        if (panelParameter != null && panelParameter.StorageType == StorageType.String)
                        {
                            names.Add(new List<string> { asa.auj.acj(), asa.auj.acK() });
                            orders.Add(0);
                            flags.Add(-1);
                            value = new resBuf();
                            value.v_type = 3;
                            value.v3_s = panelParameter.AsString();
                            values.Add(value);
                        }
                        A(panelSymbol.Id, names, values, parameterMap, orders, (List<string>)null, flags, transaction);
                        // The description built before drawing, from N(panel) and panelPower, goes
                        // to the panel symbol.
                        panelParameter = panelSymbol.LookupParameter(asa.auj.aCO());
                        if (panelParameter != null && panelParameter.StorageType == StorageType.String && !panelParameter.IsReadOnly)
                        {
                            try
                            {
                                panelParameter.Set(panelDescription);
                            }
                            catch
                            {
                            }
                        }
                        // Poles, neutral and earth flags describe the panel as a whole: neutral
                        // follows anyNeutral, including a neutral on the supply circuit, and earth
                        // follows anyEarth.
                        panelParameter = panelSymbol.LookupParameter(asa.auj.ack());
                        if (panelParameter != null && panelParameter.StorageType == StorageType.Integer && !panelParameter.IsReadOnly)
                        {
                            try
                            {
                                panelParameter.Set(poleCount);
                            }
                            catch
                            {
                            }
                        }
                        panelParameter = panelSymbol.LookupParameter(asa.auj.Wg());
                        if (panelParameter != null && panelParameter.StorageType == StorageType.Integer && !panelParameter.IsReadOnly)
                        {
                            try
                            {
                                int neutralValue = 1;
                                if (!anyNeutral)
                                {
                                    neutralValue = 0;
                                }
                                panelParameter.Set(neutralValue);
                            }
                            catch
                            {
                            }
                        }
                        panelParameter = panelSymbol.LookupParameter(asa.auj.WH());
                        if (panelParameter != null && panelParameter.StorageType == StorageType.Integer && !panelParameter.IsReadOnly)
                        {
                            try
                            {
                                int earthValue = 1;
                                if (!anyEarth)
                                {
                                    earthValue = 0;
                                }
                                panelParameter.Set(earthValue);
                            }
                            catch
                            {
                            }
                        }
                        // Without a bounding box, a fallback length of three pitches is used for
                        // centring.
                        BoundingBoxXYZ box = panelSymbol.get_BoundingBox(view);
                        if (box != null)
                        {
                            length = Math.Abs(box.Max.X - box.Min.X);
                            origin = new XYZ(box.Min.X, origin.Y, 0.0);
                        }
                        else
                        {
                            length = C(rowSpacing * 10.0 * 3.0 * viewScale);
                            origin = new XYZ(anchor.X - C(55.0 * viewScale), origin.Y, 0.0);
                        }
                        // The symbol is centred on the point returned by A(anchor, Math.PI, half
                        // length). In grouped layout it moves C(0.5*viewScale) more, and in every
                        // case it moves another C(0.5*viewScale) along X.
                        XYZ offset = null;
                        if (box != null)
                        {
                            offset = new XYZ((box.Max.X + box.Min.X) * 0.5, anchor.Y, 0.0);
                            offset = A(anchor, Math.PI, length * 0.5) - offset;
                        }
                        else
                        {
                            offset = new XYZ(length * -0.5, 0.0, 0.0);
                        }
                        if (singleColumn == 0)
                        {
                            offset = A(offset, 0.0, C(0.5 * viewScale));
                        }
                        offset = new XYZ(offset.X + C(0.5 * viewScale), offset.Y, offset.Z);
                        ElementTransformUtils.MoveElement(doc, panelSymbol.Id, offset);
                        // The upper length is the gap between the drawing top and the anchor,
                        // through b and divided by viewScale, plus 15. The lower length reaches
                        // lastPoint, plus 10.
                        Parameter lengthParameter = panelSymbol.LookupParameter(asa.auj.aCh());
                        length = b(startPoint.Y - anchor.Y) / viewScale + 15.0;
                        if (lengthParameter != null && !lengthParameter.IsReadOnly && lengthParameter.StorageType == StorageType.Double)
                        {
                            lengthParameter.Set(length);
                        }
                        lengthParameter = panelSymbol.LookupParameter(asa.auj.aCI());
                        length = b(anchor.Y - lastPoint.Y) / viewScale + 10.0;
                        if (lengthParameter != null && !lengthParameter.IsReadOnly && lengthParameter.StorageType == StorageType.Double)
                        {
                            lengthParameter.Set(length);
                        }
                        lengthParameter = panelSymbol.LookupParameter(asa.auj.acL());
                        // The horizontal length starts at 33, adds 8 with incoming and 2 with an
                        // extra device, adds the header width in single-column mode or with more
                        // than one row, and takes 5 off for grouped rows without incoming.
                        // Incoming with one group gives 41.
                        length = 33.0;
                        if (showIncoming == 1)
                        {
                            length += 8.0;
                        }
                        if (extraDeviceMode == 1)
                        {
                            length += 2.0;
                        }
                        if (singleColumn == 1 || layout.Count > 1)
                        {
                            length += b(headerWidth) / viewScale;
                        }
                        if (showIncoming == 0 && singleColumn == 0 && layout.Count > 1)
                        {
                            length -= 5.0;
                        }
                        if (lengthParameter != null && !lengthParameter.IsReadOnly && lengthParameter.StorageType == StorageType.Double)
                        {
                            lengthParameter.Set(length);
                        }
                        // The panel symbol gets the feeder size text read from the panel at the
                        // start, not a circuit size.
                        panelParameter = panelSymbol.LookupParameter(asa.auj.Sv());
                        if (panelParameter != null && !panelParameter.IsReadOnly && panelParameter.StorageType == StorageType.String)
                        {
                            try
                            {
                                panelParameter.Set(feederSizeText);
                            }
                            catch
                            {
                            }
                        }
                        // A grouped layout sets one integer parameter on the panel symbol to 1. In
                        // single-column mode it is left unchanged.
                        panelParameter = panelSymbol.LookupParameter(asa.auj.acl());
                        if (singleColumn == 0 && panelParameter != null && !panelParameter.IsReadOnly && panelParameter.StorageType == StorageType.Integer)
                        {
                            panelParameter.Set(1);
                        }
                        transaction.Commit();
                    }
                }
                catch (Exception)
                {
                }
                if (familyName == panelFamily)
                {
                    // The summary symbol sits C(30.8*viewScale) left of the panel anchor and
                    // C(15*viewScale) above the drawing top, using the first type of its family.
                    anchor = new XYZ(anchor.X - C(viewScale * 30.8), startPoint.Y + C(viewScale * 15.0), 0.0);
                    familyName = summaryFamily;
                    typeName = asa.auj.F();
                    if (familyTypes.ContainsKey(familyName))
                    {
                        typeName = familyTypes[familyName][0];
                    }
                    panelSymbol = A(familyName, typeName, anchor, 0.0, (Level)null, view, placementOptions, false, false, false, (Transaction)null);
                    if (panelSymbol != null && panelSymbol.IsValidObject)
                    {
                        drawnIds.Add(panelSymbol.Id);
                        try
                        {
                            using (Transaction transaction = new Transaction(doc))
                            {
                                transaction.Start(asa.auj.aCX());
                                // The summary gets the panel's name, apparent load in
                                // volt-amperes, true load in watts and demand load. The demand
                                // load is written only when a supply circuit exists.
                                Parameter summaryParameter = panelSymbol.LookupParameter(asa.auj.abE());
                                Parameter nameParameter = panel.get_Parameter((BuiltInParameter)(-1140078));
                                if (summaryParameter != null && !summaryParameter.IsReadOnly && summaryParameter.StorageType == StorageType.String && nameParameter != null && nameParameter.HasValue && nameParameter.StorageType == StorageType.String)
                                {
                                    summaryParameter.Set(nameParameter.AsString());
                                }
                                // Apparent and demand loads are read from the panel again here.
                                // trueLoad comes only from a supply circuit with a positive value
                                // and stays 0 otherwise.
                                summaryParameter = panel.get_Parameter((BuiltInParameter)(-1140068));
                                if (summaryParameter != null && summaryParameter.StorageType == StorageType.Double && summaryParameter.HasValue)
                                {
                                    apparentLoad = summaryParameter.AsDouble();
                                }
                                if (supplyCircuit != null && supplyCircuit.IsValidObject && supplyCircuit.TrueLoad > 0.0)
                                {
                                    trueLoad = supplyCircuit.TrueLoad;
                                }
                                summaryParameter = panel.get_Parameter((BuiltInParameter)(-1140069));
                                if (summaryParameter != null && summaryParameter.StorageType == StorageType.Double && summaryParameter.HasValue)
                                {
                                    demandLoad = summaryParameter.AsDouble();
                                }
                                summaryParameter = panelSymbol.LookupParameter(asa.auj.acM());
                                if (summaryParameter != null && !summaryParameter.IsReadOnly && summaryParameter.StorageType == StorageType.Double)
                                {
                                    summaryParameter.Set(UnitUtils.ConvertFromInternalUnits(apparentLoad, UnitTypeId.VoltAmperes));
                                }
                                summaryParameter = panelSymbol.LookupParameter(asa.auj.acm());
                                if (summaryParameter != null && !summaryParameter.IsReadOnly && summaryParameter.StorageType == StorageType.Double)
                                {
                                    summaryParameter.Set(UnitUtils.ConvertFromInternalUnits(trueLoad, UnitTypeId.Watts));
                                }
                                summaryParameter = panelSymbol.LookupParameter(asa.auj.acN());
                                if (summaryParameter != null && !summaryParameter.IsReadOnly && summaryParameter.StorageType == StorageType.Double && supplyCircuit != null)
                                {
                                    summaryParameter.Set(UnitUtils.ConvertFromInternalUnits(demandLoad, UnitTypeId.VoltAmperes));
                                }
                                transaction.Commit();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            // The supply circuit, or the panel itself, is written last: panel current text, feeder
            // label with size, pole count and marker 1.
            if (supplyId != null)
            {
                using (Transaction transaction = new Transaction(doc))
                {
                    transaction.Start(asa.auj.SX());
                    resBuf value = new resBuf();
                    value.v_type = 3;
                    value.v3_s = A(panelCurrent, 0) + asa.auj.aG();
                    SetCircuitValue(supplyId, asa.auj.rI(), value, transaction);
                    value.v_type = 3;
                    // A blank feeder size leaves the feeder label alone, matching how the circuit
                    // size labels are built.
                    if (feederSizeText.Trim() != asa.auj.F())
                    {
                        value.v3_s = feederLabel + asa.auj.E() + feederSizeText;
                    }
                    else
                    {
                        value.v3_s = feederLabel;
                    }
                    SetCircuitValue(supplyId, asa.auj.abT(), value, transaction);
                    value.v_type = 3;
                    value.v3_s = poleCount.ToString();
                    SetCircuitValue(supplyId, asa.auj.abt(), value, transaction);
                    value.v_type = 1;
                    value.v1_i_yn = 1;
                    SetCircuitValue(supplyId, asa.auj.abv(), value, transaction);
                    transaction.Commit();
                }
            }
            // Null tells the caller that nothing was placed, here or in any sub-panel, so there is
            // no group to add.
            if (drawnIds.Count + subPanelGroups.Count == 0)
            {
                return null;
            }
            // The result starts with this panel's own ids, followed by every sub-panel group.
            // Callers use the first entry to find and move this drawing.
            List<List<ElementId>> result = new List<List<ElementId>> { drawnIds };
            result.AddRange(subPanelGroups);
            return result;

            // Circuit values go through one helper because supplyId can name either an electrical
            // circuit or the equipment itself. The helper passes both categories, the circuiting
            // group and the caller's open transaction to A.
            void SetCircuitValue(ElementId id, string name, resBuf value, Transaction transaction)
            {
                A(id, name, value, true, true, new List<BuiltInCategory> { BuiltInCategory.OST_ElectricalCircuit, BuiltInCategory.OST_ElectricalEquipment }, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
            }
        }
    }
}
