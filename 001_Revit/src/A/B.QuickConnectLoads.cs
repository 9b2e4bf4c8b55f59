/*
 * The two static commands on B work on the document and selection held by V.Doc. J finds a floor
 * plan and its level and sorts the selection into one distribution panel and a set of devices. It
 * falls back to a panel-choice dialog and an interactive pick when the selection falls short. It
 * then detaches each device from any circuit it is on, creates a new single-device electrical
 * system, and assigns that system to the panel. j gathers elements that a.h accepts, or that are
 * picked through tub_SelFilter, and maps the user's answer to 1 or 0. It writes that value to the
 * parameter named by auj.aGx() on each element and calls a.A(element, 9) where the value reads
 * back as 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Collections;
using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Structure;
using System.Drawing;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using Revit.SDK.Samples.DALVAVAN.CS;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Plumbing;

namespace A
{
    using auj = asa.auj;

    partial class B
    {
        #region 一键创建配电箱系统
        /// <summary>
        /// 一键创建配电箱系统
        /// </summary>
        public static void J()
        {
            // _levelMatch carries the view's level parameter in bhg, and its A method is the
            // predicate that picks the matching Level out of every level in the document.
            aui _levelMatch = new aui();
            Document doc = V.Doc.Document;
            Selection sel = V.Doc.Selection;
            // This starts as the active view and is replaced by the first view the floor plan
            // chooser returns, when it returns any.
            View V_Actice = doc.ActiveView;
            //选择一个视图
            if (global::A.a.bdn(21) == false)
            {
                // When the bdn(21) check fails, only a message is shown and the command ends.
                TaskDialog.Show(auj.Bw(), auj.lu());
                return;
            }
            List<View> V_sListView = global::A.a.A(ViewType.FloorPlan, 1, 2, true, 3, auj.aln());
            if (V_sListView != null && V_sListView.Count > 0)
                V_Actice = V_sListView[0];
            //获取本层 标高
            _levelMatch.bhg = V_Actice.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level _levelCur = null;
            // The level search runs only when the parameter has non-blank text, so a blank level
            // name leaves _levelCur null and ends the command below.
            if (_levelMatch.bhg != null && _levelMatch.bhg.AsString().Trim().Length > 0)
                _levelCur = new FilteredElementCollector(doc).OfClass(typeof(Level)).FirstOrDefault(_levelMatch.A) as Level;
            // The command stops unless the view has the level parameter, a Level matches it, and
            // the view is a floor plan. So a non-plan active view kept because the chooser
            // returned nothing also stops here.
            if (_levelMatch.bhg == null || null == _levelCur || V_Actice.ViewType != ViewType.FloorPlan)
            {
                TaskDialog.Show(auj.L(), auj.MT());
                return;
            }
            // _list and _listYb both collect device ids from the selection. _list is used later
            // only to decide which leftover panel ids survive once a panel has been chosen.
            List<ElementId> _list = new List<ElementId>();
            //存储设备ID
            List<ElementId> _listYb = new List<ElementId>();
            //存储配电箱ID
            List<ElementId> _listID = new List<ElementId>();
            foreach (ElementId _idSel in sel.GetElementIds())
            {
                Element _ele = doc.GetElement(_idSel);
                if (_ele == null) continue;

                // A circuit anywhere in the selection discards everything gathered so far,
                // including items seen before it, and stops the scan. The command then goes on to
                // the panel search and the interactive pick.
                if (_ele.Category != null && _ele.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalCircuit)
                {
                    //选择的是干线设置面板，退出
                    _list.Clear();
                    _listYb.Clear();
                    _listID.Clear();
                    break;
                }
                if (_ele is FamilyInstance)
                {
                    FamilyInstance _faminsEle = _ele as FamilyInstance;
                    //获取用电设备
                    bool _blIsSub = false;
                    // For elements that aren't electrical equipment, nested subcomponents in the
                    // data devices category are taken as the devices. The host itself is used only
                    // when none of its subcomponents qualified.
                    if (_ele.Category != null && _ele.Category.Id.Value != (long)BuiltInCategory.OST_ElectricalEquipment)
                    {
                        foreach (ElementId esub in _faminsEle.GetSubComponentIds())
                        {
                            Element _eleSub = doc.GetElement(esub);
                            if (_eleSub.Category.Id.Value == (long)BuiltInCategory.OST_DataDevices)
                            {
                                _blIsSub = true;
                                if (_list.Contains(esub) == false)
                                    _list.Add(esub);
                                if (_listYb.Contains(esub) == false)
                                    _listYb.Add(esub);
                            }
                        }
                    }
                    //下面判断是否是电气设备还是机械设备，先判断电气设备
                    if (_blIsSub == false && _ele.Category != null)
                        if (_listYb.Contains(_idSel) == false && _ele.Category.Id.Value == (long)BuiltInCategory.OST_DataDevices)
                        {
                            _listYb.Add(_idSel);
                            _list.Add(_idSel);
                        }
                    //获取电气设备
                    if (_ele.Category != null)
                        if (_listID.Contains(_idSel) == false && _ele.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                        {
                            // A selected panel counts only if it is electrical equipment, carries
                            // the circuit panel parameter, and passes a.G.
                            if (_ele.get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_PANEL_PARAM) != null)
                            { //是电气设备，且该参数不为空
                                if (global::A.a.G(_ele))
                                    _listID.Add(_idSel);
                            }
                        }


                }

            }
            // Two or more selected panels count as no panel at all, so the panel is found by the
            // search below.
            if (_listID.Count > 1) _listID.Clear();
            //清理当前选择
            sel.SetElementIds(new List<ElementId>());
            // The panel id and the device ids come from different categories, so this removal only
            // matters if the same id entered both lists.
            if (_listID.Count == 1)//如果已经选择了用电设备，则配电箱要在同一层
            {
                if (_listYb.Contains(_listID[0])) _listYb.Remove(_listID[0]);
            }
            ICollection<ElementId> _ic = null;
            // This runs unless the selection gave exactly one panel and at least one device. Panel
            // ids gathered so far are dropped and rebuilt from a.bdn over the electrical equipment
            // category.
            if (_listID.Count != 1 || _listYb.Count <= 0)
            {
                //没有选择用电设备的情况
                if (_listID.Count > 0) _listYb.Clear();
                _listID.Clear();

                //通过类型搜索匹配的配电箱
                List<BuiltInCategory> _listcat = new List<Autodesk.Revit.DB.BuiltInCategory>();
                _listcat.Add(BuiltInCategory.OST_ElectricalEquipment);
                // _ic holds the ids that a.B returns for the chosen view. It is used only to
                // preselect an entry in the panel dialog, while the candidates themselves come
                // from bdn.
                _ic = global::A.a.B(V_Actice, _listcat);
                //收集所有已经选中的配电箱
                ICollection<ElementId> _icSelsYB = global::A.a.bdn(_listcat);
                List<string> _liststr = new List<string>();
                Dictionary<string, List<Element>> _dictEle = new Dictionary<string, List<Element>>();
                //先按类型进行查找
                foreach (ElementId _idPanel in _icSelsYB)
                {
                    Element _ele = doc.GetElement(_idPanel);
                    if (_ele == null || !_ele.IsValidObject) continue;
                    // The category comes from a.D and is compared as a long against the electrical
                    // equipment value. Candidates also need the circuit panel parameter and a
                    // passing a.G check.
                    if ((long)global::A.a.D(_ele) == (long)BuiltInCategory.OST_ElectricalEquipment)
                    {//电气设备配电箱，判断回路号参数是否有
                        if (_listID.Contains(_idPanel) == false && _ele.get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_PANEL_PARAM) != null)
                        {
                            if (global::A.a.G(_ele)) _listID.Add(_idPanel);
                        }

                    }
                }
            }
            Element _eleYB = null;
            // With several candidates the user chooses from labels built in two passes. The first
            // pass counts how often each panel-text-plus-level label occurs, and the second builds
            // the final, unique labels.
            if (_listID.Count > 1)
            {
                Dictionary<string, int> _dictCount = new Dictionary<string, int>();
                foreach (ElementId _idPanel in _listID)
                {
                    Element _elePanel = doc.GetElement(_idPanel);
                    if (_elePanel == null || !_elePanel.IsValidObject) continue;
                    Parameter _p = _elePanel.get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_PANEL_PARAM);
                    if (null == _p || _p.StorageType != StorageType.String)
                        continue;
                    Level _lv = global::A.a.I(_elePanel);
                    if (null == _lv)
                        continue;
                    // Panels without a string panel parameter, or without a level from a.I, are
                    // skipped in both passes, so the counts match the labels built in the second
                    // pass.
                    string _str = _p.AsString() + auj.aDp() + _lv.Name + auj.Ce();
                    if (_dictCount.ContainsKey(_str) == false)
                        _dictCount.Add(_str, 1);
                    else
                        _dictCount[_str] = _dictCount[_str] + 1;
                }
                List<string> _listName = new List<string>();
                //存储名名称和ID关系
                Dictionary<string, ElementId> _dictNameId = new Dictionary<string, ElementId>();
                // _iSel starts at 10 and grows to the largest a.e value of a label plus 12. It is
                // passed as the dialog's fourth argument, then overwritten with the index the
                // dialog returns.
                int _iSel = 10;
                string _strCur = auj.F();
                foreach (ElementId _idPanel in _listID)
                {
                    Element _elePanel = doc.GetElement(_idPanel);
                    if (_elePanel == null || !_elePanel.IsValidObject) continue;
                    Parameter _p = _elePanel.get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_PANEL_PARAM);
                    if (null == _p || _p.StorageType != StorageType.String)
                        continue;

                    Level _lv = global::A.a.I(_elePanel);
                    if (null == _lv)
                        continue;
                    string _str = _p.AsString() + auj.aDp() + _lv.Name + auj.Ce();
                    // A label shared by several panels gets the element id inserted. For example,
                    // two panels labelled X on the same level become X plus each panel's own id,
                    // so the user can tell them apart.
                    if (_dictCount.ContainsKey(_str) && _dictCount[_str] > 1)
                        _str = _str + auj.alO() + _elePanel.Id.Value.ToString() + auj.Ce();
                    //求最大值
                    _iSel = Math.Max(_iSel, (global::A.a.e(_str) + 12));
                    // Appending the element id to every label keeps the keys of _dictNameId
                    // unique, since Add would throw on a repeated key.
                    _str = _str + auj.NP() + _elePanel.Id.Value.ToString();

                    _dictNameId.Add(_str, _idPanel);
                    if (_listName.Contains(_str) == false) _listName.Add(_str);
                    //获取已经选中的对像
                    if (_ic != null && _ic.Contains(_idPanel))
                        _strCur = _str;
                }

                // The default is the sorted position of a panel found in _ic; when several match,
                // the last one seen wins.
                _listName.Sort();
                int _iDefault = 0;
                if (_strCur != auj.F() && _listName.Contains(_strCur))
                    _iDefault = _listName.IndexOf(_strCur);
                if (_listName.Count > 1)
                {
                    //先读自定义数据获取缺省选择的配电箱
                    List<string> _listReg = global::A.a.g(auj.aFb());
                    if (_listReg != null && _listReg.Count > 0)
                    {
                        int _iReg = global::A.a.j(_listReg[0]);
                        if (_iReg >= 0 && _iReg < _listName.Count)
                            _iDefault = _iReg;
                    }
                    // A negative result from the dialog means no choice and ends the command at
                    // the check below. A valid index is saved back as the first stored entry for
                    // next time.
                    _iSel = global::A.a.A(auj.alP(), auj.F(), _listName, _iSel, _iDefault);
                    if (_iSel >= 0 && _iSel < _listName.Count)
                    {
                        //保存自定义
                        if (_listReg == null || _listReg.Count == 0)
                            _listReg = new List<string> { auj.F() };
                        _listReg[0] = _iSel.ToString();
                        global::A.a.b(auj.aFb(), _listReg);
                    }
                }
                else
                {
                    // With a single label the panel is taken without asking.
                    _iSel = 0;
                }
                if (_iSel < 0)
                    return;
                if (_listName.Count > _iSel)
                {
                    _eleYB = doc.GetElement(_dictNameId[_listName[_iSel]]);
                    // The chosen panel leaves the candidate list. Other candidates stay only if
                    // they are also in _list; the rest are dropped so they are not wired as
                    // devices.
                    _listID.Remove(_dictNameId[_listName[_iSel]]);
                    //循环设备，清理已经连接的配电箱
                    List<ElementId> _listFailID = new List<ElementId>();
                    foreach (ElementId _idRest in _listID)
                    {
                        if (_list.Contains(_idRest) == false)
                            _listFailID.Add(_idRest);
                    }
                    foreach (ElementId _idFail in _listFailID)
                        _listID.Remove(_idFail);
                }
                else
                {
                    _listID.Clear();
                }

            }
            // When exactly one candidate exists and no dialog picked one, it becomes the panel.
            // Otherwise any leftover candidate ids are moved over to the device list.
            if (_listID.Count == 1 && _eleYB == null)
            {//只有一个配电箱
                _eleYB = doc.GetElement(_listID[0]);
                _listID.RemoveAt(0);
            }
            else
            {//清除配电箱
                _listYb.AddRange(_listID);
                _listID.Clear();
            }
            //判断选择的配电箱是否有效
            if (null == _eleYB)
            {
                // No panel could be determined, so only a message is shown.
                TaskDialog.Show(auj.Bw(), auj.alp());
                return;
            }
            //去除配电箱
            if (_listYb.Contains(_eleYB.Id)) _listYb.Remove(_eleYB.Id);
            //让用户选择用电设备
            if (_listYb.Count == 0)
            {
                // With no devices yet, the user picks them interactively from these seven
                // categories.
                List<BuiltInCategory> listcat = new List<Autodesk.Revit.DB.BuiltInCategory>();
                listcat.Add(BuiltInCategory.OST_ElectricalEquipment);
                listcat.Add(BuiltInCategory.OST_DataDevices);
                listcat.Add(BuiltInCategory.OST_CommunicationDevices);
                listcat.Add(BuiltInCategory.OST_FireAlarmDevices);
                listcat.Add(BuiltInCategory.OST_NurseCallDevices);
                listcat.Add(BuiltInCategory.OST_SecurityDevices);
                listcat.Add(BuiltInCategory.OST_TelephoneDevices);
                // The Yes/No dialog is answered before the filter is built, and the answer being
                // No is passed as the third argument to a.A.
                listIdSelFilter obj = global::A.a.A(true, listcat, TaskDialog.Show(auj.Bw(), auj.nk(), TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.No
                    , true);
                string str_cs = auj.aGu() + global::A.a.b(auj.mw()) + auj.mX();
                IList<Reference> _listRef = global::A.a.A(obj, str_cs, listcat, true);
                if (_listRef != null)
                {
                    foreach (Reference refPick in _listRef)
                    {
                        Element ele = doc.GetElement(refPick);
                        if (ele == null || !ele.IsValidObject) continue;
                        // Electrical equipment that passes a.G is taken as a device as-is, without
                        // looking at its subcomponents.
                        if (ele.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment && global::A.a.G(ele))
                        {//是电气设备，且参数有用 
                            _listYb.Add(ele.Id);
                            continue;
                        }
                        FamilyInstance _famIns = ele as FamilyInstance;
                        if (_famIns != null)
                        {
                            bool _blFalg = false;
                            // For other family instances, each valid subcomponent that passes a.G
                            // is added. Nothing sets _blFalg to true, so the host itself is also
                            // checked and added when it passes a.G.
                            foreach (ElementId _idSub in _famIns.GetSubComponentIds())
                            {
                                Element _ele = doc.GetElement(_idSub);
                                if (_ele == null || !_ele.IsValidObject) continue;
                                if (global::A.a.G(_ele))
                                {
                                    if (!_listYb.Contains(_idSub))
                                        _listYb.Add(_idSub);
                                }
                            }

                            //判断如果没有，则可能是多个插座，
                            if (!_blFalg)
                            {//将父族所有电气设备增加到其中
                                if (_famIns.Category != null && !_listYb.Contains(ele.Id) && 
                                    global::A.a.G(ele)
                                    )
                                    _listYb.Add(ele.Id);
                            }
                        }

                    }
                }
            }
            //去除配电箱
            if (_listYb.Contains(_eleYB.Id))
            {
                // The panel may come back from the interactive pick. The user is told, and the
                // loop removes every copy, not just the first.
                TaskDialog.Show(auj.Bw(), auj.aML());
                while (_listYb.Contains(_eleYB.Id))
                    _listYb.Remove(_eleYB.Id);

            }
            //去除设备是自己的
            if (_listYb.Count == 0)
            {
                // No devices remain to wire to the panel.
                TaskDialog.Show(auj.Bw(), auj.aMl());
                return;
            }

            //创建电气系统
            int _ia = 0;
            // Each device gets its own system. _ia counts only the devices whose new system
            // accepted the panel.
            foreach (ElementId _idDevice in _listYb)
            {
                //创建配电系统
                Element _e1 = doc.GetElement(_idDevice);
                if (_e1 == null || !_e1.IsValidObject || global::A.a.G(_e1) == false) continue;
                // Devices without any connector in the electrical domain, as returned by a.A, are
                // skipped.
                List<Connector> _list1 = global::A.a.A(_e1, Domain.DomainElectrical);
                if (_list1 == null || _list1.Count == 0) continue;
                //删除原先设备到配电箱的连接
                ElectricalSystem _es = null;
                FamilyInstance _famInsDevice = _e1 as FamilyInstance;
                if (null != _famInsDevice)
                {
                    //http://thebuildingcoder.typepad.com/blog/2016/01/electrical-systems-assignment.html
                    ISet<ElectricalSystem> _setElecSys = _famInsDevice.MEPModel.GetElectricalSystems();
                    if (_setElecSys != null)
                    {
                        foreach (ElectricalSystem elecsys in _setElecSys)
                        {
                            if (elecsys.IsValidObject
                                && elecsys.Elements != null && elecsys.Elements.Size != 0)
                            {
                                if (elecsys.Elements.Contains(_e1))
                                {
                                    _es = elecsys;
                                    break;
                                }
                                foreach (Element elec in elecsys.Elements)
                                {
                                    if (elec.IsValidObject && elec.Id.Equals(_idDevice))
                                    {
                                        _es = elecsys;
                                        break;
                                    }
                                }
                                if (_es != null)
                                    break;
                            }
                        }
                    }
                }

                Transaction _trans = null;
                FailureHandlingOptions _fail = null;
                {
                    // An existing circuit loses this device in a separate transaction. The panel
                    // is disconnected before the removal and selected again afterwards, so the
                    // remaining circuit stays on its original panel. Exceptions are swallowed,
                    // a.asj preprocesses failures, and the transaction commits either way.
                    if (_es != null && _es.IsValidObject)
                    {
                        _trans = new Transaction(doc);
                        _trans.Start(auj.Xe());
                        _fail = _trans.GetFailureHandlingOptions();
                        _fail.SetFailuresPreprocessor(new global::A.a.asj());
                        _trans.SetFailureHandlingOptions(_fail);
                        try
                        {
                            FamilyInstance _fib = _es.BaseEquipment;
                            int _ise = _es.Elements.Size;
                            ElementSet _spSet = new ElementSet();
                            _spSet.Insert(_e1);
                            if (_fib != null)
                                _es.DisconnectPanel();
                            _es.RemoveFromCircuit(_spSet);

                            if (_fib != null)
                                _es.SelectPanel(_fib);
                        }
                        catch { }
                        _trans.Commit();
                    }

                    //创建电气系统
                    ElectricalSystemType _elecSystemType = ElectricalSystemType.UndefinedSystemType;
                    // Later connectors overwrite earlier matches. For example, a Data connector
                    // followed by a Security connector gives Security. Types outside these seven,
                    // such as PowerCircuit, leave the value Undefined, and the device gets no new
                    // system.
                    foreach (Connector con in _list1)
                    {
                        {
                            if (con.ElectricalSystemType == ElectricalSystemType.Data)
                                _elecSystemType = ElectricalSystemType.Data;
                            else if (con.ElectricalSystemType == ElectricalSystemType.Communication)
                                _elecSystemType = ElectricalSystemType.Communication;
                            else if (con.ElectricalSystemType == ElectricalSystemType.Telephone)
                                _elecSystemType = ElectricalSystemType.Telephone;
                            else if (con.ElectricalSystemType == ElectricalSystemType.Controls)
                                _elecSystemType = ElectricalSystemType.Controls;
                            else if (con.ElectricalSystemType == ElectricalSystemType.Security)
                                _elecSystemType = ElectricalSystemType.Security;
                            else if (con.ElectricalSystemType == ElectricalSystemType.FireAlarm)
                                _elecSystemType = ElectricalSystemType.FireAlarm;
                            else if (con.ElectricalSystemType == ElectricalSystemType.NurseCall)
                                _elecSystemType = ElectricalSystemType.NurseCall;
                        }
                    }

                    if (_elecSystemType != ElectricalSystemType.UndefinedSystemType)
                    {
                        _trans = new Transaction(doc);
                        _trans.Start(auj.apQ());
                        _fail = _trans.GetFailureHandlingOptions();
                        _fail.SetFailuresPreprocessor(new global::A.a.asj());
                        _trans.SetFailureHandlingOptions(_fail);
                        try
                        {
                            // The new system holds only this one device. Exceptions from Create
                            // are swallowed.
                            _es = Autodesk.Revit.DB.Electrical.ElectricalSystem.Create(doc, new List<ElementId> { _idDevice }, _elecSystemType);
                        }
                        catch
                        {
                        }
                        //设置配电柜
                        if (_es != null && _es.IsValidObject)
                        {
                            try
                            {
                                //获取配电箱
                                FamilyInstance _family = _eleYB as FamilyInstance;
                                // _ia is incremented only when SelectPanel doesn't throw, and the
                                // commit happens in every case.
                                _es.SelectPanel(_family);

                                _ia++;
                            }
                            catch { }
                        }
                        _trans.Commit();
                    }
                }
            }
            // The message joins the success count, a fixed text, and the panel description from
            // a.A.
            TaskDialog.Show(auj.Bw(), _ia.ToString() + auj.apq() + global::A.a.A(_eleYB, true, false, auj.F()));
        }
        #endregion
        #region 快速创建CAD
        public static void j()
        {
            //此处需要判断选择
            Document doc = V.Doc.Document;
            Selection sel = V.Doc.Selection;
            List<ElementId> _listIds = new List<ElementId>();
            // Preselected elements are kept only if a.h accepts them. Otherwise the user is asked
            // to pick.
            if (sel.GetElementIds().Count > 0)
            {
                foreach (ElementId _idSel in sel.GetElementIds())
                {
                    if (global::A.a.h(doc.GetElement(_idSel)))
                        _listIds.Add(_idSel);
                }
            }
            if (_listIds.Count == 0)
            {
                TaskDialog.Show(auj.Bw(), auj.apR());
                // Cancelling PickObjects throws, and the catch ends the command.
                tub_SelFilter _sel = new tub_SelFilter();
                IList<Reference> refs = null;
                try
                { refs = sel.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, _sel, auj.apr() + global::A.a.b(auj.mw()) + auj.mX()); }
                catch { return;  }
                if (refs != null)
                {
                    foreach (Reference refPick in refs)
                    {
                        Element ele = doc.GetElement(refPick);
                        if (ele != null)
                            _listIds.Add(ele.Id);
                    }
                }
            }
            if (_listIds.Count == 0) return;
            //【2025-11-05 01:19:26】生成微给选择是单线图还是双线图
            int icad = global::A.a.A(auj.fq(), auj.apS(), null, auj.aps(), auj.apT(), null, null);
            if (icad == 2)
                icad = 0;
            else if (icad != 1)
                return ;
            foreach (ElementId _id in _listIds)
            {
                //判断是否可以生成CAD图
                if (global::A.a.F(_id)==false ) 
                    continue;
                Element _eleMech = doc.GetElement(_id);
                if (_eleMech == null || !_eleMech.IsValidObject ) continue;
                Parameter _paraMeter = null;
                // Each element gets its own transaction, which is committed even if both ways of
                // writing fail.
                using (Transaction _trans = new Transaction(doc, auj.PK()))
                {
                    _trans.Start();
                    //先创建修改
                    bool _bl = false;
                    // The value is written directly only when the named parameter exists with
                    // Integer storage. Otherwise a.A receives a resBuf holding the integer, the
                    // conduit and cable tray categories, and this same open transaction.
                    _paraMeter = _eleMech.LookupParameter( auj.aGx() );
                    if (_paraMeter != null)
                    {
                        //这个时候判断这个参数的类型数据
                        if (_paraMeter.StorageType == StorageType.Integer)
                        {
                            try
                            {
                                _paraMeter.Set(icad);
                                _bl = true;
                            }
                            catch { }
                           
                        }
                    }
                    if (_bl == false)
                    {
                        //否则修改参数
                        resBuf buf3 = new resBuf();
                        buf3.v_type = (int)StorageType.Integer;
                        buf3.v1_i_yn = icad;
                        try
                        {
                            global::A.a.A(_eleMech.Id, auj.aGx(), buf3,
                            true,true
                            ,new List<BuiltInCategory>
                            {
                                BuiltInCategory.OST_Conduit, //线管
                                BuiltInCategory.OST_ConduitFitting, //线管配件
                                BuiltInCategory.OST_CableTray, //电缆桥架
                                BuiltInCategory.OST_CableTrayFitting //电缆桥架配件
                            }, auj.F(), new ForgeTypeId(string.Empty)
                            ,_trans
                            
                            );
                        }
                        catch { }

                    }
                    _trans.Commit();
                }
                {
                    // The parameter is read again after the commit, and a.A(element, 9) runs only
                    // when it reads 1. Choosing the option mapped to 0 therefore only writes the
                    // parameter.
                    _paraMeter = _eleMech.LookupParameter( auj.aGx() );
                    if (_paraMeter != null && _paraMeter.StorageType == StorageType.Integer
                        && _paraMeter.AsInteger()==1
                        )
                    {
                        //如果是1，则进行修改
                        global::A.a.A(_eleMech, 9);
                    }
                }
 
            }
        }

        #endregion
    }
}
