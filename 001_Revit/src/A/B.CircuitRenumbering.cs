/*
 * Renumbers a set of electrical circuits and writes each number, with a per-type prefix, into a
 * string parameter of the circuit. Method A first sorts the dictionary keys into seven categories
 * and requires a circuit naming scheme with an exact name, which it assigns to the equipment at
 * the start of the first path. It then reads its settings from a.A. Optional passes merge all
 * selected circuits of one type into a single circuit, using four chained transactions. For each
 * flagged category it links the paths into a tree of trcTreeWay nodes, walks that tree to put the
 * circuits in order, and numbers them in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using asa;

namespace A
{
    partial class B
    {
        /// <summary>
        /// Each key is a circuit or a piece of electrical equipment, and each value is a path that
        /// the tree code reads as alternating node and segment ids. These lists are edited in place
        /// further down, so the caller's dictionary changes too. The first list must hold at least
        /// one id, because its first entry is read without a check once the naming scheme is found.
        /// </summary>
        public static void A(Dictionary<ElementId, List<ElementId>> ld)
        {
            Document document = V.Doc.Document;

            // A null or empty dictionary ends the method before any dialog or transaction.
            if (ld == null || ld.Count == 0) return;

            // When the application's version number equals auj.OQ(), a dialog is shown and nothing
            // in the model is changed.
            if (V.App.VersionNumber == auj.OQ()) { TaskDialog.Show(auj.Bw(), auj.Oq()); return; }

            // There is one flag per category, indexed like NumCategoria below: 0 is equipment or
            // any other system type, 1 power, 2 data, 3 telephone, 4 communication, 5 fire alarm
            // and 6 security. The flags feed a.A when it builds the settings, and they also gate
            // the numbering loop.
            List<bool> lb = new List<bool>() { false, false, false, false, false, false, false };
            for (int i = 0; i < ld.Count; i++)
            {
                Element e = document.GetElement(ld.ElementAt(i).Key);
                if (e == null || e.IsValidObject == false) { continue; }
                // Electrical equipment is counted under index 0 without looking up a system.
                if (e.Category != null && e.Category.Id.Value == (int)BuiltInCategory.OST_ElectricalEquipment) { lb[0] = true; continue; }
                // Keys for which a.K yields no valid ElectricalSystem set no flag at all.
                ElectricalSystem eSys = global::A.a.K(e.Id);
                if (eSys == null || eSys.IsValidObject == false) { continue; }
                if (eSys.SystemType == ElectricalSystemType.PowerCircuit) { lb[1] = true; continue; }
                if (eSys.SystemType == ElectricalSystemType.Data) { lb[2] = true; continue; }
                if (eSys.SystemType == ElectricalSystemType.Telephone) { lb[3] = true; continue; }
                if (eSys.SystemType == ElectricalSystemType.Communication) { lb[4] = true; continue; }
                if (eSys.SystemType == ElectricalSystemType.FireAlarm) { lb[5] = true; continue; }
                if (eSys.SystemType == ElectricalSystemType.Security) { lb[6] = true; continue; }
                // A system whose type is none of the six checked falls back to index 0, the same
                // as equipment.
                lb[0] = true;
            }

            List<string> lt = new List<string>();
            Element v_Elem_CNS = new FilteredElementCollector(document).OfClass(typeof(CircuitNamingScheme)).FirstOrDefault(e => e.Name.Contains("tag_Evveto"));
            // If no scheme containing the literal exists, or its name is not exactly auj.OS(),
            // auj.Os() is queued and handed to a.A before the scheme is searched for again below.
            if (v_Elem_CNS == null || v_Elem_CNS.Name == null || v_Elem_CNS.Name.Equals(auj.OS()) == false) { lt.Add(auj.Os()); }
            if (lt.Count > 0) { global::A.a.A(lt, false, false, null, false, false); }

            string circuitNaming = auj.OS();
            // Only the first scheme whose name contains circuitNaming is examined. If that one is
            // not an exact match, the auj.oC() dialog is shown and the method stops.
            Element v_Elem_CNS_0 = new FilteredElementCollector(document).OfClass(typeof(CircuitNamingScheme)).FirstOrDefault(e => e.Name.Contains(circuitNaming));
            bool _passou = false;
            if (v_Elem_CNS_0 != null && v_Elem_CNS_0.Name != null && v_Elem_CNS_0.Name.Equals(circuitNaming))
            {
                // The scheme is applied to the first entry of the first path. That entry must be a
                // FamilyInstance whose MEPModel is ElectricalEquipment; otherwise the auj.ob()
                // dialog is shown.
                FamilyInstance v_Instance = document.GetElement(ld.ElementAt(0).Value[0]) as FamilyInstance;
                if (v_Instance != null)
                {
                    ElectricalEquipment v_ElectricalEquip = v_Instance.MEPModel as ElectricalEquipment;
                    if (v_ElectricalEquip != null)
                    {
                        Transaction v_TransactionTIEquipMalhaEsp = new Transaction(document);
                        v_TransactionTIEquipMalhaEsp.Start(auj.iP());
                        try
                        {
                            v_ElectricalEquip.CircuitNamingSchemeId = v_Elem_CNS_0.Id;
                            _passou = true;
                        }
                        catch (Exception)
                        {
                            TaskDialog.Show(auj.Bw(), auj.ob());
                        }
                        // The transaction commits whether or not the assignment threw. Only a
                        // successful assignment sets _passou, and _passou is the only way past the
                        // return below.
                        v_TransactionTIEquipMalhaEsp.Commit();
                    }
                    else { TaskDialog.Show(auj.Bw(), auj.ob()); }
                }
                else { TaskDialog.Show(auj.Bw(), auj.ob()); }
            }
            else { TaskDialog.Show(auj.Bw(), auj.oC()); }
            if (_passou == false) { return; }

            List<string> ltc = global::A.a.A(lb);
            // At least sixteen settings are required. Index 15, compared with auj.ab(), turns on
            // filtering by circuit name and is removed. That leaves 0–6 as the prefixes per
            // category, 7 for the padding width, 8 for the starting number, 9 as the restart flag,
            // and 10–14 as the merge flags.
            if (ltc == null || ltc.Count < 16) { return; }
            bool _Renomear = ltc[15] == auj.ab();
            ltc.RemoveAt(15);

            // Each index from 10 to 14 whose setting equals auj.ab() merges every selected circuit
            // of the matching type into one circuit: 10 data, 11 telephone, 12 communication, 13
            // fire alarm, 14 security.
            for (int i = 10; i < 15; i++)
            {
                if (ltc[i] != auj.ab()) { continue; }

                List<string> _NamesSistemas = new List<string>();
                Dictionary<string, ElectricalSystem> _Dic_Name_Sys = new Dictionary<string, ElectricalSystem>();
                List<ElementId> _Lista_Ids = new List<ElementId>();
                List<ElementId> _Lista_Ids_Sys = new List<ElementId>();
                for (int j = 0; j < ld.Count; j++)
                {
                    Element e = document.GetElement(ld.ElementAt(j).Key);
                    if (e == null || e.IsValidObject == false) { continue; }
                    if (e.Category != null && e.Category.Id.Value == (int)BuiltInCategory.OST_ElectricalEquipment) { continue; }
                    ElectricalSystem eSys = global::A.a.K(e.Id);
                    if (eSys == null || eSys.IsValidObject == false) { continue; }
                    // Circuits with no members are skipped. _Lista_Ids_Sys stops one system from
                    // being taken twice when several keys resolve to it.
                    if (eSys.Elements == null || eSys.Elements.Size == 0) { continue; }
                    if (_Lista_Ids_Sys.Contains(eSys.Id)) { continue; }
                    if (
                        (((eSys.SystemType == ElectricalSystemType.Data) && (i == 0xA)) ||
                        ((eSys.SystemType == ElectricalSystemType.Telephone) && (i == 0xB)) ||
                        ((eSys.SystemType == ElectricalSystemType.Communication) && (i == 0xC)) ||
                        ((eSys.SystemType == ElectricalSystemType.FireAlarm) && (i == 0xD)) ||
                        ((eSys.SystemType == ElectricalSystemType.Security) && (i == 0xE)))
                       == false)
                    { continue; }
                    _Lista_Ids_Sys.Add(eSys.Id);

                    // Names are made unique by appending auj.E() until the name is free in the
                    // dictionary. A second circuit with the same name therefore gets one extra
                    // auj.E() and stays a separate entry.
                    string _NS = eSys.Name;
                    while (_Dic_Name_Sys.ContainsKey(_NS))
                    { _NS = _NS + auj.E(); }
                    _Dic_Name_Sys.Add(_NS, eSys);
                    _NamesSistemas.Add(_NS);

                    // _Lista_Ids gathers the distinct members of all matched circuits; these must
                    // end up on the surviving circuit.
                    foreach (Element _Item in eSys.Elements)
                    {
                        if (_Lista_Ids.Contains(_Item.Id)) { continue; }
                        _Lista_Ids.Add(_Item.Id);
                    }
                }
                // With fewer than two matching circuits there is nothing to merge for this type.
                if (_NamesSistemas.Count < 0x2) { continue; }

                _NamesSistemas = global::A.a.A(_NamesSistemas);
                // The circuit whose name comes first in the list a.A returns survives. Every other
                // matched circuit has its members removed and is then deleted.
                ElectricalSystem _SysElegido = _Dic_Name_Sys[_NamesSistemas[0]];
                Transaction _Transaction = new Transaction(document);
                _Transaction.Start(auj.aHl());
                FailureHandlingOptions failOpt_0 = _Transaction.GetFailureHandlingOptions();
                // Each transaction here installs an asj instance as its failure preprocessor
                // before any change, so failures raised by the edits are passed to it.
                failOpt_0.SetFailuresPreprocessor(new global::A.a.asj());
                _Transaction.SetFailureHandlingOptions(failOpt_0);
                try
                {
                    for (int j = 1; j < _NamesSistemas.Count; j++)
                    {
                        ElementSet _ElementSet = new ElementSet();
                        ElectricalSystem eSys = _Dic_Name_Sys[_NamesSistemas[j]];
                        foreach (Element _Item in eSys.Elements)
                        { _ElementSet.Insert(_Item); }
                        // Members are removed before the system is deleted. An exception ends this
                        // loop, leaves the later circuits in place, and the transaction still
                        // commits what was done.
                        eSys.RemoveFromCircuit(_ElementSet);
                        document.Delete(eSys.Id);
                    }
                }
                catch (Exception) { }
                _Transaction.Commit();

                // The same Transaction object is started again after Commit. This second
                // transaction only detaches connectors, the third adds members and the fourth
                // reconnects, each committed before the next begins.
                _Transaction.Start(auj.aHM());
                FailureHandlingOptions failOpt = _Transaction.GetFailureHandlingOptions();
                failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                _Transaction.SetFailureHandlingOptions(failOpt);
                // Members already on the surviving circuit are taken out of _Lista_Ids, so only
                // elements from the deleted circuits are added.
                foreach (Element _Item in _SysElegido.Elements)
                {
                    if (_Lista_Ids.Contains(_Item.Id) == false) { continue; }
                    _Lista_Ids.Remove(_Item.Id);
                }
                ElementSet _ElSet = new ElementSet();
                foreach (var _ElemID in _Lista_Ids)
                {
                    Element eItem = document.GetElement(_ElemID);
                    if (eItem != null && eItem.IsValidObject)
                    { _ElSet.Insert(eItem); }
                }
                // Each broken link is stored as a pair at the same index in these two lists, which
                // lets the fourth transaction restore exactly those links.
                List<Connector> _LstConectores_0 = new List<Connector>();
                List<Connector> _LstConectores_1 = new List<Connector>();
                try
                {
                    foreach (var _Item in _ElSet)
                    {
                        // For each element, a.bdn gives a connector list and a.A gives one other
                        // connector for each entry. Only pairs that are actually connected are
                        // disconnected and recorded.
                        List<Connector> _LstConNoSys = global::A.a.bdn((Element)_Item, false, true);
                        if (_LstConNoSys == null) { continue; }
                        foreach (var _ConNoSys in _LstConNoSys)
                        {
                            Connector _ConProxNoSys = global::A.a.A(_ConNoSys, false, true);
                            if (_ConProxNoSys == null) { continue; }
                            if (_ConNoSys.IsConnectedTo(_ConProxNoSys))
                            {
                                _ConNoSys.DisconnectFrom(_ConProxNoSys);
                                _LstConectores_0.Add(_ConNoSys);
                                _LstConectores_1.Add(_ConProxNoSys);
                            }
                        }
                    }
                }
                catch (Exception) { }

                _Transaction.Commit();
                _Transaction.Start(auj.iP());
                FailureHandlingOptions failOpt_1 = _Transaction.GetFailureHandlingOptions();
                failOpt_1.SetFailuresPreprocessor(new global::A.a.asj());
                _Transaction.SetFailureHandlingOptions(failOpt_1);
                // Adding members is the only step whose exception is shown to the user. The
                // recorded connectors are reconnected afterwards in either case.
                try { if (_ElSet.Size > 0) { _SysElegido.AddToCircuit(_ElSet); } }
                catch (Exception _Excecao) { TaskDialog.Show(auj.iz(), _Excecao.Message); }
                _Transaction.Commit();

                _Transaction.Start(auj.aHm());
                FailureHandlingOptions failOpt_2 = _Transaction.GetFailureHandlingOptions();
                failOpt_2.SetFailuresPreprocessor(new global::A.a.asj());
                _Transaction.SetFailureHandlingOptions(failOpt_2);
                try
                {
                    if (_LstConectores_0.Count > 0)
                    {
                        for (int j = 0; j < _LstConectores_0.Count(); j++)
                        { _LstConectores_0[j].ConnectTo(_LstConectores_1[j]); }
                    }
                }
                catch (Exception) { }
                _Transaction.Commit();
            }

            // The counter starts from ltc[8] and the padding width comes from ltc[7]. Both are
            // read once here, so without the restart flag the counter carries on across
            // categories.
            int _NumU = global::A.a.j(ltc[8]);
            int _NumMax = global::A.a.j(ltc[7]);
            // Categories are handled in index order 0 to 6, skipping any whose flag was not set in
            // the first scan.
            for (int k = 0; k < 7; k++)
            {
                if (lb[k] == false) { continue; }
                Dictionary<ElementId, List<ElementId>> ldCircuito_2 = new Dictionary<ElementId, List<ElementId>>();
                List<ElementId> ltId_1 = new List<ElementId>();
                Dictionary<string, List<ElementId>> ldCircuitoI_2 = new Dictionary<string, List<ElementId>>();
                List<string> lsI_1 = new List<string>();
                for (int i = 0; i < ld.Count; i++)
                {
                    Element e = document.GetElement(ld.ElementAt(i).Key);
                    if (e == null || e.IsValidObject == false) { continue; }
                    // NumCategoria repeats the first scan's classification, so each key falls into
                    // exactly one category pass.
                    int NumCategoria = -1;
                    if (e.Category != null && e.Category.Id.Value == (int)BuiltInCategory.OST_ElectricalEquipment) { NumCategoria = 0; }
                    else
                    {
                        ElectricalSystem eSys = global::A.a.K(e.Id);
                        if (eSys == null || eSys.IsValidObject == false) { continue; }
                        if (eSys.SystemType == ElectricalSystemType.PowerCircuit) { NumCategoria = 1; }
                        else if (eSys.SystemType == ElectricalSystemType.Data) { NumCategoria = 2; }
                        else if (eSys.SystemType == ElectricalSystemType.Telephone) { NumCategoria = 3; }
                        else if (eSys.SystemType == ElectricalSystemType.Communication) { NumCategoria = 4; }
                        else if (eSys.SystemType == ElectricalSystemType.FireAlarm) { NumCategoria = 5; }
                        else if (eSys.SystemType == ElectricalSystemType.Security) { NumCategoria = 6; }
                        else { NumCategoria = 0; }
                    }
                    if (NumCategoria != k) { continue; }
                    if (ldCircuito_2.ContainsKey(ld.ElementAt(i).Key) == false)
                    {
                        // The stored value is the caller's own list object, so the edits made to
                        // it below also change ld.
                        ldCircuito_2.Add(ld.ElementAt(i).Key, ld.ElementAt(i).Value);
                        ltId_1.Add(ld.ElementAt(i).Key);
                        // With name filtering on, keys are grouped by circuit name in
                        // ldCircuitoI_2, and lsI_1 keeps the names in first-seen order. A null
                        // name, or one whose trimmed form equals auj.F(), is grouped under
                        // auj.aHN().
                        if (_Renomear)
                        {
                            try
                            {
                                ElectricalSystem eSys = global::A.a.J(document.GetElement(ld.ElementAt(i).Key), false);
                                if (eSys != null && eSys.IsValidObject)
                                {
                                    string _IniConduite = eSys.Name;
                                    if (_IniConduite == null || _IniConduite.Trim().Equals(auj.F())) { _IniConduite = auj.aHN(); }
                                    if (ldCircuitoI_2.ContainsKey(_IniConduite) == false)
                                    {
                                        ldCircuitoI_2.Add(_IniConduite, new List<ElementId>() { ld.ElementAt(i).Key });
                                        lsI_1.Add(_IniConduite);
                                    }
                                    else { ldCircuitoI_2[_IniConduite].Add(ld.ElementAt(i).Key); }
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                }
                if (ldCircuito_2.Count == 0) { continue; }


                if (_Renomear && lsI_1.Count > 0)
                {
                    lsI_1 = global::A.a.A(lsI_1);
                    // The strings a.A returns go through a.j and act as indices into lsI_1. Groups
                    // at those indices are kept; every other group's keys leave both ldCircuito_2
                    // and ltId_1. For example, with names [X, Y, Z] and indices 0 and 2, only Y's
                    // circuits are dropped. A null or empty result skips the whole category.
                    List<string> _ListaSufixosAEliminar = global::A.a.A($"{auj.aHn()}", auj.F(), lsI_1, true, true, true);
                    if (_ListaSufixosAEliminar == null || _ListaSufixosAEliminar.Count == 0) { continue; }
                    List<int> _NumAEliminar = new List<int>();
                    foreach (var item in _ListaSufixosAEliminar) { _NumAEliminar.Add(global::A.a.j(item)); }
                    for (int i = lsI_1.Count - 0x1; i >= 0; i--)
                    {
                        if (_NumAEliminar.Contains(i)) { continue; }
                        if (ldCircuitoI_2.ContainsKey(lsI_1[i]) == false) { continue; }
                        foreach (var _Id in ldCircuitoI_2[lsI_1[i]])
                        {
                            if (ldCircuito_2.ContainsKey(_Id)) { ldCircuito_2.Remove(_Id); }
                            if (ltId_1.Contains(_Id)) { ltId_1.Remove(_Id); }
                        }
                    }
                    if (ldCircuito_2.Count == 0) { continue; }
                }

                // Each path's last id is replaced by the element a.bdn returns for the key. Then
                // InvalidElementId and the key itself are appended, so the circuit becomes the
                // final node. For example, [P, s1, E] becomes [P, s1, U, Invalid, K]. A key for
                // which a.bdn returns null keeps its path as it was.
                for (int i = 0; i < ldCircuito_2.Count; i++)
                {
                    Element eUltimo = global::A.a.bdn(ldCircuito_2.ElementAt(i).Key, true);
                    if (eUltimo == null) { continue; }
                    List<ElementId> lista = ldCircuito_2.ElementAt(i).Value;
                    lista[lista.Count - 1] = eUltimo.Id;
                    ldCircuito_2.ElementAt(i).Value.Add(ElementId.InvalidElementId); ldCircuito_2.ElementAt(i).Value.Add(ldCircuito_2.ElementAt(i).Key);
                }
                Dictionary<string, ElementId> _DictIds_2 = new Dictionary<string, ElementId>();
                for (int i = 0; i < ldCircuito_2.Count; i++)
                {
                    List<ElementId> _Lista_0 = ldCircuito_2.ElementAt(i).Value;
                    // The upper bound is re-read on every step, because inserting ids makes the
                    // list grow.
                    for (int j = 1; j < _Lista_0.Count - 1; j++)
                    {
                        Element _Element0 = document.GetElement(_Lista_0[j]);
                        if (_Element0 == null) { continue; }
                        //Verifica se Elemento é Conduite ou Eletrocalha
                        if (_Element0.GetType() != typeof(Conduit) && _Element0.GetType() != typeof(CableTray)) { continue; }
                        //Verifica se o Elemento Anterior e Posterior é Conduite ou Eletrocalha e insere um Elemento de Sync Entre.
                        for (int m = 0; m < 2; m++)
                        {
                            int _El = m == 0 ? j - 1 : j + 1;
                            //Se Conduite ou Eletrocalha
                            if (_El < 0 || _El >= _Lista_0.Count) { continue; }
                            Element _Element1 = document.GetElement(_Lista_0[_El]);
                            if (_Element1 == null) { continue; }
                            if (_Element1.GetType() != typeof(Conduit) && _Element1.GetType() != typeof(CableTray)) { continue; }
                            // The string built by a.A identifies the duct pair. A pair seen before
                            // reuses its node id, so paths running through the same two ducts
                            // share that node.
                            string _ConectaStr = global::A.a.A(_Element0.Id, _Lista_0[_El], false, auj.rJ());
                            ElementId _Id = ElementId.InvalidElementId;
                            if (_DictIds_2.ContainsKey(_ConectaStr)) { _Id = _DictIds_2[_ConectaStr]; }
                            else
                            {
                                // New node ids are negative and go down by one per distinct pair:
                                // -1000, then -1001, and so on. If the ElementId constructor
                                // throws, InvalidElementId is stored for that pair.
                                long _numero = (1000 + _DictIds_2.Count) * (-1);
                                try { _Id = new ElementId(_numero); } catch (Exception) { }
                                _DictIds_2.Add(_ConectaStr, _Id);
                            }
                            // Inserting at j + m and advancing j keeps j on the current duct. With
                            // m 0 the new id lands before the duct; with m 1 it lands after, and
                            // the extra j++ plus the loop step move past it.
                            _Lista_0.Insert(j + m, _Id); j++;
                        }
                    }
                }

                Dictionary<ElementId, trcTreeWay> _TreeWay = new Dictionary<ElementId, trcTreeWay>();
                trcTreeWay _W = new trcTreeWay();
                // The root is the first entry of the first path, and its null des is what ends the
                // tree walk below.
                _W.ori = ldCircuito_2.ElementAt(0).Value[0]; _W.des = null;
                _TreeWay.Add(_W.ori, _W);
                for (int i = 0; i < ldCircuito_2.Count; i++)
                {
                    List<ElementId> _List = ldCircuito_2.ElementAt(i).Value;
                    if (_List == null || _List.Count == 0) { continue; }
                    // Each path is read two ids at a time as origin, segment and destination. A
                    // step is attached only when its origin is already a node, and a destination
                    // already among the origin's children is not added again. _TreeWay keeps the
                    // first branch that reached each id.
                    for (int j = 0; j < _List.Count - 2;)
                    {
                        if (_TreeWay.ContainsKey(_List[j]) == false) { j += 2; continue; }
                        trcTreeWay _Tree0 = _TreeWay[_List[j]];
                        Dictionary<ElementId, trcTreeWay> _Trechos = _Tree0.trechos;
                        if (_Trechos == null) { _Trechos = new Dictionary<ElementId, trcTreeWay>(); }
                        if (_Trechos.ContainsKey(_List[j + 2])) { j += 2; continue; }
                        trcTreeWay _W1 = new trcTreeWay();
                        _W1.ori = _List[j]; _W1.tub = _List[j + 1];
                        _W1.des = _List[j + 2];
                        _Trechos.Add(_List[j + 2], _W1);
                        _Tree0.trechos = _Trechos;
                        if (_TreeWay.ContainsKey(_List[j + 2]) == false) { _TreeWay.Add(_List[j + 2], _W1); }
                        j += 2;
                    }
                }

                // _Ult_2 collects circuit keys in the order the walk below meets them.
                List<ElementId> _Ult_2 = new List<ElementId>();

                // Each pass finds the node for des through a.A. It collects the circuit keys at
                // that node and among its children, then clears those children. The loop stops
                // when the node it reaches has a null des, as the root has.
                trcTreeWay _W3 = global::A.a.bdn(_W);
                while (true)
                {
                    ElementId _Id = _W3.des;
                    if (_Id == null) { break; }
                    ElementId _IdO = _W3.ori;
                    _W3 = global::A.a.A(_W, _Id);
                    bool _parar = true;
                    while (_parar)
                    {
                        _parar = false;
                        // The node's own id is recorded first, then its children from last to
                        // first, each only once.
                        if (ltId_1.Contains(_Id))
                        {
                            if (_Ult_2.Contains(_Id) == false)
                            { _Ult_2.Add(_Id); }
                        }
                        if (_W3.trechos != null)
                        {
                            for (int i = _W3.trechos.Count - 1; i >= 0; i--)
                            {
                                if (ltId_1.Contains(_W3.trechos.ElementAt(i).Key))
                                {
                                    if (_Ult_2.Contains(_W3.trechos.ElementAt(i).Key) == false)
                                    { _Ult_2.Add(_W3.trechos.ElementAt(i).Key); }
                                }
                                // Children are removed as they are read and trechos is set to
                                // null, so a visited node counts as a leaf in the parent check.
                                _W3.trechos.Remove(_W3.trechos.ElementAt(i).Key);
                            }
                            _W3.trechos = null;
                            trcTreeWay _W2_2 = global::A.a.A(_W, _IdO);
                            if (_W2_2.trechos != null)
                            {
                                bool _Parar = false;
                                for (int i = 0; i < _W2_2.trechos.Count; i++)
                                { if (_W2_2.trechos.ElementAt(i).Value.trechos != null) { if (_W2_2.trechos.ElementAt(i).Value.trechos.Count > 0) { _Parar = true; break; } } }
                                // When no child of the parent still has children, the inner loop
                                // repeats on the parent. A finished branch is thus collected up to
                                // the first ancestor that still has a child with children.
                                if (_Parar == false) { _Id = _IdO; _IdO = _W2_2.ori; _parar = true; }
                            }
                            _W3 = _W2_2;
                        }
                    }
                    _W3 = global::A.a.bdn(_W3);
                }
                // An empty result shows auj.aHO() and numbers nothing in this category.
                if (_Ult_2.Count == 0) { TaskDialog.Show(auj.iz(), auj.aHO()); continue; }
                // The order is reversed, so the circuit met last in the walk receives the lowest
                // number.
                _Ult_2.Reverse();

                // When ltc[9] equals auj.ab(), each category restarts from the starting number;
                // otherwise it continues from the previous category.
                if (ltc[9] == auj.ab()) { _NumU = global::A.a.j(ltc[8]); }

                List<ElementId> _JaPassados_2 = new List<ElementId>();
                foreach (var item in _Ult_2)
                {
                    ElectricalSystem eSys = global::A.a.K(item);
                    // Several keys can resolve to one system; _JaPassados_2 numbers each system
                    // only once.
                    if (eSys == null || eSys.IsValidObject == false || _JaPassados_2.Contains(eSys.Id)) { continue; }
                    _JaPassados_2.Add(eSys.Id);
                    Parameter v_param = eSys.LookupParameter(auj.oB());
                    // A circuit without a writable string parameter named by auj.oB() is skipped
                    // and uses no number, because the increment comes after the transaction.
                    if (v_param == null || v_param.IsReadOnly || v_param.StorageType != StorageType.String) { continue; }
                    Transaction trs_0 = new Transaction(document);
                    trs_0.Start(auj.iP());
                    FailureHandlingOptions failOpt = trs_0.GetFailureHandlingOptions();
                    failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                    trs_0.SetFailureHandlingOptions(failOpt);
                    try
                    {
                        string _Num_numSys = _NumU.ToString();
                        string var_Str = auj.F();

                        // The prefix depends on what the circuit contains, not on the category
                        // pass. A circuit whose members are all electrical equipment takes ltc[0],
                        // and the others take their system type's prefix. An unlisted type keeps
                        // auj.F().
                        int qtdTotalEl = 0, qtdTotalElTom = 0;
                        if (eSys.Elements != null)
                        {
                            foreach (Element _ElSys in eSys.Elements)
                            { if (_ElSys == null || _ElSys.IsValidObject == false) { continue; } if (_ElSys.Category != null && _ElSys.Category.Id.Value == (int)BuiltInCategory.OST_ElectricalEquipment) { qtdTotalElTom++; } qtdTotalEl++; }
                        }
                        if (qtdTotalEl > 0 && qtdTotalEl == qtdTotalElTom) { var_Str = ltc[0]; }
                        else if (eSys.SystemType == ElectricalSystemType.PowerCircuit) { var_Str = ltc[1]; }
                        else if (eSys.SystemType == ElectricalSystemType.Data) { var_Str = ltc[2]; }
                        else if (eSys.SystemType == ElectricalSystemType.Telephone) { var_Str = ltc[3]; }
                        else if (eSys.SystemType == ElectricalSystemType.Communication) { var_Str = ltc[4]; }
                        else if (eSys.SystemType == ElectricalSystemType.FireAlarm) { var_Str = ltc[5]; }
                        else if (eSys.SystemType == ElectricalSystemType.Security) { var_Str = ltc[6]; }

                        // The number is padded on the left with auj.d() until its length reaches
                        // _NumMax, and then the prefix goes in front. For example, with counter 7
                        // and _NumMax 3, the loop runs twice if auj.d() is one character long.
                        while (_Num_numSys.Length < _NumMax) { _Num_numSys = auj.d() + _Num_numSys; }
                        _Num_numSys = var_Str + _Num_numSys;
                        // The parameter is written only when the value differs, and the
                        // transaction commits either way.
                        if (!_Num_numSys.Equals(v_param.AsString())) { v_param.Set(_Num_numSys); }
                    }
                    catch (Exception) { }
                    trs_0.Commit();
                    // The counter advances for every circuit that reached the transaction, even
                    // when setting the value threw.
                    _NumU++;
                }
            }
        }
    }
}
