/*
 * Builds, for each panel reached from a starting panel, a list of cable-sizing values as text and
 * stores it in dict_pd_cs under the fed panel's id, or under the circuit's id when no panel is
 * fed. It then descends into each fed panel. The caller must seed dict_pd_cs with the starting
 * panel's entry, whose first value is read as the safety figure for that level. Each level makes
 * two passes over the circuits a.D returns: the first names and groups them, and the second
 * computes, records and recurses. dict_pd_cs is the only state shared across the recursion, and it
 * grows as the recursion goes.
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
        #region 生成配电箱计算书方法
        /// <summary>
        /// 生成配电箱计算书方法
        /// </summary>
        /// <param name="node_Elec">创建节点，同时如果有用电设备，则继续创建其子节点，直接递归到最底层的用电设备</param>
        /// <param name="dict_pd_cs">所有的配电箱和配电箱第一个开关提取的参数</param>
        /// <param name="select_or_Create">是选择还是创建xml文件，1选择，0创建计算书</param>
        /// <returns></returns>
        public static void A(Element node_Elec,
        Dictionary<Autodesk.Revit.DB.ElementId, List<string>> dict_pd_cs,
        int select_or_Create
        )
        {//有电气系统，是配电箱
            // Only electrical-equipment elements are sized; a null, deleted or other element ends
            // the branch without any entry.
            if (node_Elec == null || !node_Elec.IsValidObject || node_Elec.Category == null || node_Elec.Category.Id.Value != (long)BuiltInCategory.OST_ElectricalEquipment)
                return;
            // These are the circuits a.D gives for this panel; with none, there is nothing below
            // the panel to size.
            List<ElectricalSystem> _listPS = global::A.a.D(node_Elec, false, true);
            if (_listPS == null || _listPS.Count == 0)
                return;
            // The caller, or the level above, must already hold this panel's entry: its first
            // value is the safety figure read below, and it is copied into every child entry.
            if (dict_pd_cs == null || !dict_pd_cs.ContainsKey(node_Elec.Id)) return;
            //读取配电箱的 供电线路、功率因数余、配线的线路保护、额定控制短路分断能力、断路器短延时
            double d_unit = 127;
            List<string> _listYBInfo = global::A.a.b(node_Elec);//指  (配电箱供电线路,功率因数余额,线路保护,额定控制短路分断能力,断路器短延时)
            // The base phase voltage of 127 stays unless a.b yields at least five values, in which
            // case a.J of the fourth value replaces it.
            if (_listYBInfo != null && _listYBInfo.Count >= 5)
            {
                int isub = System.Convert.ToInt32(_listYBInfo[0]);
                int d_power_sum = System.Convert.ToInt32(_listYBInfo[1]);
                d_unit = global::A.a.J(_listYBInfo[3]);
                double d_cos= global::A.a.J(_listYBInfo[4]);
            }
            // For a panel entered by recursion, this first value is the conductor section that the
            // level above stored for it, so each level's section feeds the next level's
            // calculation.
            double P_safety = global::A.a.J(dict_pd_cs[node_Elec.Id][0]);
            string str_YbName = global::A.a.A(node_Elec, false, false, auj.F());
            //读取总线回路参数 提取所有的配电箱 【10/12/2018 10:22:29】改成用回路系统名称选择器
            Dictionary<string, ElectricalSystem> dict_adElec = new Dictionary<string, ElectricalSystem>();
            List<string> _listBdName = new List<string>();
            List<string> _listNoBdName = new List<string>();
            foreach (ElectricalSystem elecSys in _listPS)
            {
                Element ele1 = null;
                // The circuit's elements are searched for the first electrical-equipment element;
                // when there is one, that panel names the circuit and becomes the next level.
                if (elecSys.Elements.Size > 0)
                {
                    foreach (Element ele in elecSys.Elements)
                    {
                        //基础设备一定是配电箱
                        if (ele != null && ele.IsValidObject && ele.Category != null && ele.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                        {
                            ele1 = ele;
                            break;
                        }
                    }
                }
                // Mode 2 takes every circuit, while other modes take only circuits that feed a
                // panel not yet in dict_pd_cs, so a panel reached twice is sized once and panels
                // that feed each other do not recurse without end.
                if (select_or_Create == 2 || (ele1 != null && ele1.IsValidObject && !dict_pd_cs.ContainsKey(ele1.Id)))
                {
                    string str_elecSys = elecSys.Name;
                    if (ele1 != null && ele1.IsValidObject)
                        str_elecSys = global::A.a.A(ele1, false, false, auj.F());
                    // Names are dictionary keys and must be unique: each clash appends auj.E()
                    // once more, so a third circuit with the same name gets it twice.
                    while (dict_adElec.ContainsKey(str_elecSys))
                    {
                        str_elecSys = str_elecSys + auj.E();
                    }
                    dict_adElec.Add(str_elecSys, elecSys);
                    if (ele1 != null && ele1.IsValidObject)
                        _listBdName.Add(str_elecSys);
                    else
                        _listNoBdName.Add(str_elecSys);
                }
            }
            // When no circuit qualified, this level adds nothing.
            if (_listBdName.Count + _listNoBdName.Count == 0) return;
            // When a group holds more than one name, a.A reorders that group on its own.
            if (_listBdName.Count > 1)
            {
                _listBdName = global::A.a.A(_listBdName);

            }
            if (_listNoBdName.Count > 1)
                _listNoBdName = global::A.a.A(_listNoBdName);

            // Circuits without a panel come first, then those feeding panels; _listBdName is then
            // pointed at the merged list, which drives the second pass.
            if (_listBdName.Count > 0)
                _listNoBdName.AddRange(_listBdName);
            _listBdName = _listNoBdName;
            foreach (string _str_name in _listBdName)
            {
                if (dict_adElec.ContainsKey(_str_name))
                {
                    ElectricalSystem _es = dict_adElec[_str_name];
                    Element EleYB1 = null;
                    if (_es.Elements.Size > 0)
                    {
                        foreach (Element ele in _es.Elements)
                        {
                            //基础设备一定是配电箱
                            if (ele != null && ele.IsValidObject && ele.Category != null && ele.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                            {
                                EleYB1 = ele;
                                break;
                            }
                        }
                    }
                    // The panel test is repeated because dict_pd_cs grows during this pass:
                    // recursion under an earlier circuit may already have recorded this panel, and
                    // then it is skipped here.
                    if (select_or_Create == 2 || (EleYB1 != null && EleYB1.IsValidObject && !dict_pd_cs.ContainsKey(EleYB1.Id)))
                    {
                        string _strYB_name = _es.Name;
                        ElementId _elemenYB_Id = _es.Id;
                        // The entry is keyed and named by the fed panel when there is one,
                        // otherwise by the circuit itself.
                        if (EleYB1 != null && EleYB1.IsValidObject)
                        {
                            _strYB_name = global::A.a.A(EleYB1, false, false, auj.F());
                            _elemenYB_Id = EleYB1.Id;
                        }
                        //1、配电箱的负荷情况
                        List<string> _listLoad = global::A.a.C(_es);
                        List<string> _listPara = global::A.a.c(_es);
                        // The load current comes from the fifth circuit value, or from the sixth
                        // when a.j reads the seventh as 1.
                        double d_e = global::A.a.J(_listPara[4]);
                        if (global::A.a.j(_listPara[6]) == 1)
                            d_e = global::A.a.J(_listPara[5]);
                        //计算
                        //获取额定功率因数
                        int ie = global::A.a.j(_listLoad[0]);
                        // The fourth load value is scaled by the ninth circuit value, taken as at
                        // least 1: "2" with 0.85 gives 1.7, while "0" or text without digits
                        // leaves 0.85.
                        double d_s = global::A.a.J(_listLoad[3]) * Math.Max(1, global::A.a.j(_listPara[8]));
                        //计算设备额线路额定电流
                        double d_unitDevice = d_unit;
                        // For more than one phase, the line voltage is the phase voltage times √3,
                        // so 127 V becomes about 220 V.
                        if (ie > 1) d_unitDevice = d_unitDevice * Math.Sqrt(3);
                        // A circuit voltage above zero overrides both values: 380 V on three
                        // phases gives 380 for the entry and about 219.4 V as the phase value used
                        // below. d_unit lives outside the loop, so this value carries over to
                        // later circuits whose voltage is zero.
                        if (_es.Voltage > 0)
                        {
                            d_unitDevice = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(_es.Voltage, UnitTypeId.Volts);

                            if (ie > 1)
                                d_unit = d_unitDevice / Math.Sqrt(3);
                            else
                                d_unit = d_unitDevice;
                        }
                        //判断过载长延时脱扣器额定电流系数
                        double d_k1 = 1;
                        // The safety figure falls into bands, each upper bound inclusive after the
                        // first: 1.5 gives 0.9, 5 gives 0.7, and anything above 20 gives 0.25.
                        if (P_safety < 1.5)
                            d_k1 = 1;
                        else if (P_safety <= 3)
                            d_k1 = 0.9;
                        else if (P_safety <= 4.5)
                            d_k1 = 0.8;
                        else if (P_safety <= 6)
                            d_k1 = 0.7;
                        else if (P_safety <= 10)
                            d_k1 = 0.5;
                        else if (P_safety <= 20)
                            d_k1 = 0.3;
                        else
                            d_k1 = 0.25;
                        //GB50054 附录A线路电压损失计算公式
                        double d_pow100 = d_unit / 10;
                        double d_pow100_N = Math.Pow(d_pow100, 2);
                        double d1_quote = 2 * d_pow100 * 2.24;
                        double d_yCurrent = d_e;
                        // The current is doubled for one or two phases, that is, when ie is below
                        // 3.
                        if (ie < 3)//单相 2相
                            d_yCurrent *= 2;
                        // Worked example: a 220 V phase, figure 5 (k1 0.7), 10 A on one phase (20
                        // A used) and a factor of 0.9 give 22/√(19.36+306.63+2469.14), about
                        // 0.416.
                        double d_safeArea = d_pow100 /
                            Math.Sqrt(
                            d_pow100_N / (Math.Pow(P_safety, 2)) +
                            d1_quote * d_k1 * d_yCurrent / (P_safety * d_s)
                            + 5 * Math.Pow(d_yCurrent, 2) / Math.Pow(d_s, 2));
                        string _strQFH = auj.d();
                        // The entry's name defaults to auj.d() and becomes the third circuit value
                        // when the list has one.
                        if (_listPara != null && _listPara.Count > 2)
                            _strQFH = _listPara[2];
                        // Mode 0 stores 11 values; any other mode adds _strQFH and auj.abI() for
                        // 13. Value 0 is the section, value 2 the parent's first value and value
                        // 10 the parent's id text. The entry must exist before the recursive call
                        // below, since that call returns at once when its panel has no entry.
                        if (select_or_Create != 0)
                            dict_pd_cs.Add(_elemenYB_Id, new List<string> {
                        //0:导体截面
                        global::A.a.A(d_safeArea,6,false),
                         //1:供电回路是配电箱
                        _strYB_name,
                        //2:计算功率
                        dict_pd_cs[node_Elec.Id][0]
                        //3:供电电压
                        , str_YbName
                        //4DY:额定电压
                        , global::A.a.A(d_unitDevice,0,false)
                        //5SL:相数
                        , ie.ToString()
                        //6DL:负载额定电流
                        , global::A.a.A(d_e,2,false)
                        //7GLYS:功率因数
                        ,(global::A.a.j(_listPara[8]) > 1?_listPara[8] +auj.ae():auj.F()) + _listLoad[3]
                        //facea:集电线路
                        , auj.F()
                        //8KDS:需用系数
                        , global::A.a.A(d_k1,2,true)
                        //facea:集电线路
                        , global::A.a.A(node_Elec.Id,null,false, auj.F())
                        //9PD_MZ 计算书名字
                        , _strQFH
                        ,auj.abI()
                        }
                        );
                        else
                            dict_pd_cs.Add(_elemenYB_Id, new List<string> {
                        //0:导体截面
                        global::A.a.A(d_safeArea,6,false),
                         //1:供电回路是配电箱
                        _strYB_name,
                        //2:计算功率
                        dict_pd_cs[node_Elec.Id][0]
                        //3:供电电压
                        , str_YbName
                        //4DY:额定电压
                        , global::A.a.A(d_unitDevice,0,false)
                        //5SL:相数
                        , ie.ToString()
                        //6DL:负载额定电流
                        , global::A.a.A(d_e,2,false)
                        //7GLYS:功率因数
                        ,(global::A.a.j(_listPara[8]) > 1?_listPara[8] +auj.ae():auj.F()) + _listLoad[3]
                        //facea:集电线路
                        , auj.F()
                        //8KDS:需用系数
                        , global::A.a.A(d_k1,2,true)
                        //facea:集电线路
                        , global::A.a.A(node_Elec.Id,null,false, auj.F())
                        }
                        );

                        //4、递归 创建下一级
                        if (EleYB1 != null && EleYB1.IsValidObject)
                            A(EleYB1, dict_pd_cs, select_or_Create);
                    }
                }
            }

        }
        #endregion
    }
}
