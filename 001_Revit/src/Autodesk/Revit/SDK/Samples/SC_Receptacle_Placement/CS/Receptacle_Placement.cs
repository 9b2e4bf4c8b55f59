/*
 * Runs an interactive placement loop. Each pass reads saved settings, asks the user for one or
 * more regions (selected MEP spaces, a drawn quadrilateral or a picked point line), turns each
 * region into a grid of points and creates a family instance at each point on the active view's
 * level. On the first pass only, it works out a fixture count from the region's size, a height, a
 * maintenance factor and a lumen value. It then shows and optionally writes a calculation report
 * and chooses the row, column and centre layout from that count. Each pass saves the result list
 * under the same key it read at the start, selects the created elements and clears isFirstLoop, so
 * later passes reuse the saved layout. The outer loop has no break and ends only through a return,
 * when the user cancels or an input or lookup fails.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Mechanical;
using Revit.SDK.Samples.DALVAVAN.CS;
using System.IO;
using Autodesk.Revit.Exceptions;
using System.Diagnostics;
using System.Linq;

namespace Autodesk.Revit.SDK.Samples.SC_Receptacle_Placement.CS
{
    internal partial class Receptacle_Placement
    {

        /// <summary>
        /// 插座照明布置 - NBR
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="sel">选择集</param>
        /// <param name="sCur">布置方式</param>
        /// <param name="isFirstRun">是否首次运行</param>
        public static void Command(Document doc, Selection sel, string sCur, bool isFirstRun)
        {
            #region 检查当前是否已设置比例，否则提醒
            // The check runs only on the first call. If PIC_V.VERIFY.iCK(22) returns false, the
            // method shows one dialog and exits before any picking or document change.
            if (isFirstRun && !PIC_V.VERIFY.iCK(22))
            {
                TaskDialog.Show(GCD.v2vML(), GCD.FUue());
                return;
            }
            #endregion

            //预计算一些常用变量
            bool isCalculateBack = (sCur == GCD.nrqDGo() && PIC_V.CM.iA(GCD.uILBBs(), GCD.uoysbu(), null, GCD.uydscw(), GCD.tNeQwA(), null, null) == 2);

            // isFirstLoop picks which branch runs on each pass. When true, it picks a single
            // space, shows the first-pass prompts and runs the whole fixture-count calculation. It
            // is set false at the end of every pass, so all later iterations skip the calculation
            // and place with the values saved from the previous pass.
            bool isFirstLoop = true;//因外扩需求，第一次计算不做外扩，用户点击返回后外扩
            // Each iteration is one complete pick–calculate–place cycle. Every local below is
            // rebuilt here, so nothing but the saved file, isFirstLoop and lret_rain_ratio inputs
            // carries over between passes.
            while (true)
            {
                // ptsSpaces and szForSetting get one entry per region, added together. elesSpaces
                // is filled only in space-selection mode, so its count can be smaller than
                // ptsSpaces and is always checked before indexing.
                List<List<XYZ>> ptsSpaces = new List<List<XYZ>>();
                List<double> szForSetting = new List<double>();
                List<Element> elesSpaces = new List<Element>();
                // The default height is later multiplied by 10 before conversion. For example, 280
                // becomes 2800, which is passed to PIC_V.CALC.C to give the height value for each
                // region.
                double heightCalc = 280;
                string lightType = GCD.F();
                #region 预设的计算参数

                // These are the defaults when nothing is saved: a 1 by 1 grid, no centre point,
                // zero angle and offset, and zOut 0.
                int outWid = 1;
                int outHor = 1;
                int cntMid = 0;
                double zAngOffset = 0.0;
                double zOff = 0.0;
                string spaceName = GCD.Msg();
                double AFactors = 0.0;
                int zOut = 0;

                #region 取预存值

                // The positions read here match the list written at the end of the previous pass:
                // 0 height, 1 type, 2 and 3 grid counts, 4 centre flag, 5 angle, 6 offset, 9 space
                // name and 10 zOut. Items 7 and 8 are skipped. Each read is guarded by the list
                // length, so a shorter or missing list keeps the defaults above.
                List<string> __prms = PIC_V.FILE.iw(GCD.uOxtCv());
                if (__prms != null)
                {
                    if (__prms.Count > 0)
                        heightCalc = PIC_V.CALC.r(__prms[0]);//设备安装高度
                    if (__prms.Count > 1)
                        lightType = __prms[1];//灯具类型
                    if (__prms.Count > 2)
                        outWid = PIC_V.CALC.o(__prms[2]);//水平列数
                    if (__prms.Count > 3)
                        outHor = PIC_V.CALC.o(__prms[3]);//垂直列数
                    if (__prms.Count > 4)
                        cntMid = PIC_V.CALC.o(__prms[4]);//中部数量
                    if (__prms.Count > 5)
                        zAngOffset = PIC_V.CALC.r(__prms[5]);
                    if (__prms.Count > 6)
                        zOff = PIC_V.CALC.r(__prms[6]);
                    if (__prms.Count > 9)
                        spaceName = __prms[9];//配置
                    if (__prms.Count > 10)
                        zOut = PIC_V.CALC.o(__prms[10]);//外圈预留数
                }
                #endregion

                #region 从当前视图查询比例

                // This view-derived value serves as the base direction for the two-click rectangle
                // and is added to the angle and offset just before placement.
                double lret_rain_ratio = PIC_V.BC.i(doc.ActiveView, false, false);

                #endregion

                List<string> lret = new List<string>();
                string familyCName, typeCName;
                List<Element> elesLight = new List<Element>();
                List<XYZ> ptsCalc = new List<XYZ>();

                #endregion

                #region 获取用户选择(精细锁区域等方式)

                // Space mode: the region outline comes from MEP space elements, taken from the
                // current selection or picked by the user.
                if (sCur == GCD.iOqs())
                {
                    //获取选中的对象组，过滤出空间
                    List<Element> elesFaRoom = new List<Element>();
                    // Only elements whose category id equals OST_MEPSpaces are kept. Anything else
                    // in the selection is ignored.
                    if (sel != null && sel.GetElementIds().Count > 0)
                    {
                        foreach (ElementId ele in sel.GetElementIds())
                        {
                            Element eleTmp = doc.GetElement(ele);
                            if (eleTmp != null && eleTmp.Category != null && eleTmp.Category.Id.Value == (long)BuiltInCategory.OST_MEPSpaces)
                            {
                                elesFaRoom.Add(eleTmp);
                            }
                        }
                        // Clearing the selection after reading it means the next pass does not
                        // read the same ids again from sel.
                        sel.SetElementIds(new List<ElementId>());//清除选中对象，避免第二次执行时CM报错
                    }
                    // On the first pass, a selection of several spaces is dropped so that the
                    // single-pick branch below runs. From the second pass on, several selected
                    // spaces are all kept.
                    if (elesFaRoom.Count > 1 & isFirstLoop)
                    {
                        elesFaRoom.Clear();
                    }//可能选中了多个对象，此状况下，先清空，然后分层检查
                    // With nothing usable selected, later passes let the user pick several spaces
                    // while the first pass picks exactly one. Any exception from the pick, such as
                    // a cancel, is caught and ends the command.
                    if (elesFaRoom.Count == 0 && !isFirstLoop)
                    {
                        //如果没有房间，锁区域
                        space_SelFilter SelFilter = new space_SelFilter();
                        IList<Reference> eleRefs = null;
                        bool isOpr_ERR = false;
                        try
                        {
                            // The pick uses the selection object of PIC_V.V.Doc rather than the
                            // sel parameter. The filter is space_SelFilter.
                            eleRefs = PIC_V.V.Doc.Selection.PickObjects(ObjectType.Element, SelFilter, GCD.jDvy());
                        }
                        catch { isOpr_ERR = true; }
                        // An error, a null result or an empty pick all end the whole command, not
                        // just this pass.
                        if (isOpr_ERR || eleRefs == null || eleRefs.Count == 0) { return; }
                        else
                        {
                            foreach (Reference eleRef in eleRefs)
                            {
                                Element eleTmpp = doc.GetElement(eleRef);
                                if (eleTmpp != null) { elesFaRoom.Add(eleTmpp); }
                            }
                        }
                    }
                    else if (elesFaRoom.Count == 0)
                    {
                        //如果没有房间，锁区域
                        space_SelFilter SelFilter = new space_SelFilter();
                        Reference eleRef = null;
                        bool isOpr_ERR = false;
                        try
                        {
                            eleRef = PIC_V.V.Doc.Selection.PickObject(ObjectType.Element, SelFilter, GCD.XBBKuw());
                        }
                        catch { isOpr_ERR = true; }
                        if (isOpr_ERR || eleRef == null) { return; }
                        else
                        {
                            Element eleTmpp = doc.GetElement(eleRef);
                            if (eleTmpp != null) { elesFaRoom.Add(eleTmpp); }
                        }
                    }
                    //如果无效，退出
                    if (elesFaRoom.Count == 0) { return; }

                    //然后获取房间Pts和房间名
                    foreach (Element eleRoom in elesFaRoom)
                    {
                        // When several spaces are processed, spaceName and AFactors end up holding
                        // the last element's trimmed name and area. A name equal to GCD.F() leaves
                        // the previous spaceName in place.
                        if (eleRoom.Name != null && eleRoom.Name.Trim() != GCD.F()) { spaceName = eleRoom.Name.Trim(); }
                        SpatialElement __a = eleRoom as SpatialElement;
                        // AFactors is compared with the area of the refined bounding rectangle
                        // later, to warn when the two disagree by more than 15 percent.
                        if (__a != null) { AFactors = __a.Area; }//获取选区面积，后续避免欺骗
                        // If no outline comes back for an element, it is skipped entirely. This
                        // keeps ptsSpaces, szForSetting and elesSpaces aligned index by index.
                        List<XYZ> __b = PIC_V.BC.i(eleRoom, null);
                        if (__b != null)
                        {
                            // Every region gets the same height value, derived from heightCalc
                            // times 10.
                            double __c = PIC_V.CALC.C(heightCalc * 10);
                            ptsSpaces.Add(__b);
                            szForSetting.Add(__c);
                            elesSpaces.Add(eleRoom);
                        }
                    }
                }
                else if (sCur == GCD.nrqDGo() && isCalculateBack)
                //否则为手动绘制多边形，且是外扩操作
                {
                    // Drawn-quadrilateral mode, used when isCalculateBack is set: the user clicks
                    // four corners.
                    double __a = PIC_V.CALC.C(heightCalc * 10);
                    List<XYZ> ptsPolygon = new List<XYZ>();
                    string sTmpRes = GCD.Xoi();
                    if (!isFirstLoop) { sTmpRes = GCD.tfzWYk(); }
                    // The prompt for the first corner depends on isFirstLoop. Each later prompt is
                    // the next corner number followed by GCD.VClW(): at __c = 0, __e = 2 prefixes
                    // "2" for the second click, then "3" and "4". A null pick at any corner ends
                    // the command.
                    for (int __c = 0; __c < 4; __c++)
                    {
                        XYZ __d = PIC_V.BC.i(null, sTmpRes, null, sTmpRes);
                        if (__d == null) { return; }
                        ptsPolygon.Add(__d);

                        int __e = __c + 2;
                        sTmpRes = __e.ToString() + GCD.VClW();
                    }

                    //闭合操作
                    ptsPolygon.Add(ptsPolygon[0]);
                    // The first point is appended again to close the outline, giving five points.
                    // The angle is then taken from the first edge, from point 0 to point 1.
                    zAngOffset = PIC_V.H.bdn(ptsPolygon[0], ptsPolygon[1]);

                    // If the edge angle is within tolerance of 0, π/2, π, 3π/2 or 2π, it becomes
                    // 0. An axis-aligned shape then skips the rotate, lay out and rotate-back
                    // steps below.
                    if (PIC_V.H.bdn(zAngOffset, 0.0, PIC_V.VERIFY.c(1.0))
                        || PIC_V.H.bdn(zAngOffset, Math.PI / 2, PIC_V.VERIFY.c(1.0))
                        || PIC_V.H.bdn(zAngOffset, Math.PI, PIC_V.VERIFY.c(1.0))
                        || PIC_V.H.bdn(zAngOffset, Math.PI / 2 * 3, PIC_V.VERIFY.c(1.0))
                        || PIC_V.H.bdn(zAngOffset, Math.PI * 2, PIC_V.VERIFY.c(1.0))
                        ) { zAngOffset = 0; }
                    zAngOffset = PIC_V.CALC.D(zAngOffset);

                    ptsSpaces.Add(ptsPolygon);
                    szForSetting.Add(__a);
                }
                else if (sCur == GCD.nrqDGo())
                //否则为手动绘制多边形，且不是外扩操作
                //手动绘制第一个坐标
                {
                    // Two-click mode: the user gives one corner and then a second point. The two
                    // remaining corners are computed from those two points and the view value.
                    double __a = PIC_V.CALC.C(heightCalc * 10);
                    List<XYZ> ptsPolygon = new List<XYZ>();
                    string sTmpRes = GCD.Jyi();
                    if (!isFirstLoop) { sTmpRes = GCD.ERc(); }
                    // The prompt for the first point changes after the first pass. A null pick
                    // ends the command.
                    XYZ __b = PIC_V.BC.i(null, sTmpRes, null, sTmpRes);
                    if (__b == null) { return; }
                    ptsPolygon.Add(__b);

                    //基于此，鼠标手动确定水平向（优先）方向已知线的第二个坐标
                    __b = PIC_V.BC.i(null, GCD.qWwcG(), null, GCD.qWwcG());
                    // The second point is not added yet. It goes in as the third list entry, so
                    // the order is first point, computed point, second point, computed point,
                    // first point.
                    if (__b == null) { return; }

                    //应用旋转矩阵算法定位另外两个点
                    XYZ __c = PIC_V.H.A(ptsPolygon[0], PIC_V.H.A(ptsPolygon[0], lret_rain_ratio, 1), __b, PIC_V.H.A(__b, lret_rain_ratio + Math.PI / 2, 1));
                    ptsPolygon.Add(__c);

                    ptsPolygon.Add(__b);
                    __c = PIC_V.H.A(ptsPolygon[0], PIC_V.H.A(ptsPolygon[0], lret_rain_ratio + Math.PI / 2, 1), __b, PIC_V.H.A(__b, lret_rain_ratio, 1));
                    ptsPolygon.Add(__c);

                    ptsPolygon.Add(ptsPolygon[0]);
                    // As in the four-click branch, the angle comes from the first edge, is snapped
                    // to 0 near any multiple of π/2, and then goes through PIC_V.CALC.D.
                    zAngOffset = PIC_V.H.bdn(ptsPolygon[0], ptsPolygon[1]);

                    if (PIC_V.H.bdn(zAngOffset, 0.0, PIC_V.VERIFY.c(1.0))
                        || PIC_V.H.bdn(zAngOffset, Math.PI / 2, PIC_V.VERIFY.c(1.0))
                        || PIC_V.H.bdn(zAngOffset, Math.PI, PIC_V.VERIFY.c(1.0))
                        || PIC_V.H.bdn(zAngOffset, Math.PI / 2 * 3, PIC_V.VERIFY.c(1.0))
                        || PIC_V.H.bdn(zAngOffset, Math.PI * 2, PIC_V.VERIFY.c(1.0))
                        ) { zAngOffset = 0; }
                    zAngOffset = PIC_V.CALC.D(zAngOffset);

                    ptsSpaces.Add(ptsPolygon);
                    szForSetting.Add(__a);
                }
                else if (sCur == GCD.nLI())
                //逐点绘制一条线
                {
                    // Line mode: the user clicks any number of points, and the list is left open,
                    // not closed back to its start.
                    double __a = PIC_V.CALC.C(heightCalc * 10);//强转为单位英尺
                    List<XYZ> ptsLine = new List<XYZ>();
                    XYZ __b = XYZ.Zero;
                    // Starting from XYZ.Zero only gets the loop going. The loop ends on the first
                    // null pick, and every pick after the first uses the GCD.uBQ() prompt.
                    while (__b != null)
                    {
                        __b = null;
                        string sTmpRes = GCD.oXN();
                        if (!isFirstLoop) { sTmpRes = GCD.boABN(); }
                        if (ptsLine.Count > 0) { sTmpRes = GCD.uBQ(); }
                        __b = PIC_V.BC.i(null, sTmpRes, null, sTmpRes);
                        if (__b != null) { ptsLine.Add(__b); }
                    }
                    // Cancelling before any point is picked ends the command. One point or more
                    // forms a region.
                    if (ptsLine.Count == 0) { return; }

                    ptsSpaces.Add(ptsLine);
                    szForSetting.Add(__a);
                }
                #endregion

                int showResult = 0;
                if (isFirstLoop) { showResult = 1; }
                // The line-mode branch always returns or adds a region, so this message can only
                // be reached when no drawing mode matched.
                if (ptsSpaces.Count == 0)
                {
                    TaskDialog.Show(GCD.ECkl(), GCD.mRN());
                    return;
                }
                // The first layout call takes only the first region's height value. On the first
                // pass its result must have at least four items: item 0 is the fixture type kept
                // for later, and items 1 and 2 are the family and type names.
                lret = PIC_V.BC.i(doc, sCur, lightType, szForSetting[0], outWid, outHor, cntMid, zAngOffset, zOff, showResult, 1, zOut);
                if (isFirstLoop)
                {
                    // Fewer than four items, or null, is treated as a cancel and ends the command.
                    if (lret == null || lret.Count < 4) { return; }
                    lightType = lret[0];//保存后续计算用
                    string sFamilyName = lret[1];
                    string sTypeName = lret[2];
                    zAngOffset = PIC_V.CALC.c(zAngOffset);

                    // Both the family and its type must be found by name. The error message shows
                    // only the family name when the two names are equal, and both names otherwise.
                    Family __fa = GetFmlt_ByName(doc, lret[1]);
                    FamilySymbol _fa = GetFmlt_ByName(doc, lret[1], lret[2]);
                    if (__fa == null || _fa == null)
                    {
                        if (lret[1] == lret[2])
                        {
                            TaskDialog.Show(GCD.ECkl(), GCD.CnkY() + lret[1]);
                            return;
                        }
                        else
                        {
                            TaskDialog.Show(GCD.ECkl(), string.Concat(GCD.RTMa(), lret[2], GCD.ThrZmh(), lret[1]));
                            return;
                        }
                    }

                    // The type parameter fetched by this raw built-in id supplies __lightLmh if it
                    // holds a positive double.
                    Parameter __sP = _fa.get_Parameter((BuiltInParameter)(-1010503));
                    //list的copy构造
                    List<XYZ> __ptsCalultingTmp = new List<XYZ>(ptsSpaces[0]);
                    #region 智能外扩
                    //先判断是否需要flg_out外扩预处理，如果90度整形，则不需要
                    XYZ __CXY = PIC_V.BC.H(__ptsCalultingTmp);
                    if (!PIC_V.H.bdn(zAngOffset, 0, PIC_V.VERIFY.c(0.1)))
                    {
                        List<XYZ> __lTmp = new List<XYZ>(__ptsCalultingTmp);
                        __ptsCalultingTmp = new List<XYZ>();
                        foreach (XYZ _xyz in __lTmp)
                        {
                            __ptsCalultingTmp.Add(PIC_V.H.A(__CXY, PIC_V.H.bdn(__CXY, _xyz) - zAngOffset, PIC_V.H.A(__CXY, _xyz)));
                        }
                    }
                    #endregion

                    // The first pass takes the plain extremes of all points. These serve both as
                    // the scale for the 40 percent thresholds and as the fallback for any side
                    // where the refinement finds nothing.
                    double __xmin = Double.MaxValue, __xmax = Double.MinValue, __ymin = Double.MaxValue, __ymax = Double.MinValue;
                    foreach (XYZ _xyz in __ptsCalultingTmp)//粗略计算最大xy和最小xy
                    {
                        __xmin = Math.Min(__xmin, _xyz.X);
                        __xmax = Math.Max(__xmax, _xyz.X);
                        __ymin = Math.Min(__ymin, _xyz.Y);
                        __ymax = Math.Max(__ymax, _xyz.Y);
                    }
                    double __rectW = __xmax - __xmin;
                    double __rectH = __ymax - __ymin;
                    List<double> __preXY = new List<double> { __xmin, __xmax, __ymin, __ymax };

                    #region 精细计算最大xy和最小xy的偏移
                    // Only points farther than 40 percent of the width or height from the centre
                    // count toward a side, and on each side the innermost of them is kept.
                    // Example: with __CXY.X = 5 and raw x from -2 to 10, the left threshold is 5 −
                    // 4.8 = 0.2, so points at x −2 and 0 qualify and xmin becomes 0.
                    __xmin = Double.MinValue; __xmax = Double.MaxValue; __ymin = Double.MinValue; __ymax = Double.MaxValue;
                    List<bool> __xyMMfound = new List<bool> { false, false, false, false };
                    foreach (XYZ _xyz in __ptsCalultingTmp)
                    {
                        if (_xyz.X < __CXY.X - __rectW * 0.4) { __xyMMfound[0] = true; __xmin = Math.Max(__xmin, _xyz.X); }
                        if (_xyz.X > __CXY.X + __rectW * 0.4) { __xyMMfound[1] = true; __xmax = Math.Min(__xmax, _xyz.X); }
                        if (_xyz.Y < __CXY.Y - __rectH * 0.4) { __xyMMfound[2] = true; __ymin = Math.Max(__ymin, _xyz.Y); }
                        if (_xyz.Y > __CXY.Y + __rectH * 0.4) { __xyMMfound[3] = true; __ymax = Math.Min(__ymax, _xyz.Y); }
                    }
                    // A side with no qualifying point keeps its raw extreme from __preXY.
                    if (!__xyMMfound[0]) { __xmin = __preXY[0]; }
                    if (!__xyMMfound[1]) { __xmax = __preXY[1]; }
                    if (!__xyMMfound[2]) { __ymin = __preXY[2]; }
                    if (!__xyMMfound[3]) { __ymax = __preXY[3]; }

                    __rectW = __xmax - __xmin;
                    __rectH = __ymax - __ymin;
                    #endregion
                    // The names cross over. The value called _H comes from the box width and the
                    // one called _W from its height. Both are converted with PIC_V.H.b and divided
                    // by 1000, and the dialog reads them back in the same crossed order.
                    double __apercent_Margin_H = PIC_V.H.b(__rectW) / 1000;
                    double __apercent_Margin_W = PIC_V.H.b(__rectH) / 1000;
                    // This only warns; the calculation continues. It applies only when a spatial
                    // element area was read. Example: with AFactors 20 and a box area of 16, |20 −
                    // 16| / 20 = 0.2 > 0.15, so the dialog appears.
                    if (AFactors > 0 && Math.Abs((AFactors - __rectW * __rectH) / AFactors) > 0.15)
                    {
                        TaskDialog.Show(GCD.RPd(), GCD.qU() + PIC_V.CALC.A(__apercent_Margin_W, 2) + GCD.CLwL() + PIC_V.CALC.A(__apercent_Margin_H, 2) + GCD.VChU());
                    }

                    #region 处理合计运算结果
                    // 2.2 is used only if the conversion throws. Otherwise the value is the first
                    // region's height converted and divided by 1000, minus 0.75.
                    double __outZ_ = 2.2;
                    try
                    {
                        __outZ_ = PIC_V.H.b(szForSetting[0]) / 1000;//获取当前的结构一般层高
                        __outZ_ = __outZ_ - 0.75;
                    }
                    catch { }
                    double __lightLmh = 0.0;

                    if (__sP != null && __sP.HasValue && __sP.StorageType == StorageType.Double && __sP.AsDouble() > 0)
                    {
                        __lightLmh = __sP.AsDouble();
                    }
                    else { TaskDialog.Show(GCD.RPd(), GCD.OipA() + lightType); }

                    #endregion
                    // These are ten stored settings with defaults. Index 0 is the fallback lumen
                    // value, 1 the target average, 2 the minimum height, 3–5 indices into the
                    // three label lists below, 7 the utilisation factor, 8 the report switch and 9
                    // the open-file switch.
                    List<string> czone_Paras = PIC_V.VIEW.ib(GCD.ArVjVb(),
                        new List<string> { GCD.oLn(), GCD.m(), GCD.pIlLI(), GCD.r(), GCD.r(), GCD.r(), GCD.r(), GCD.ntng(), GCD.xIxFk(), GCD.r() });
                    //lret_lux_height_paras:[#avg_prola, #avg_lux, #height, #under_f, #中面积，#中高度，#中光线，#房间line类型，#房间面积,房间名]
                    __outZ_ = System.Math.Max(__outZ_, PIC_V.CALC.J(czone_Paras[2]));//所绘区平均高度不得低于图面区的高度
                    // The stored value is used only when the type parameter gave nothing positive.
                    if (__lightLmh <= 0.0) { __lightLmh = PIC_V.CALC.J(czone_Paras[0]); }//如果媒介有二次计算值，参数应该是它

                    //弹出解释性信息并允许用户修改参数
                    List<string> lretLux_Cal = null;
                    // The parameter dialog repeats until neither item 10 nor item 11 of its result
                    // equals GCD.xIxFk(). A null result, or one with fewer than 13 items, ends the
                    // command.
                    while (true)
                    {
                        lretLux_Cal = PIC_V.DIALOGS.yIBw(doc, __apercent_Margin_H, __apercent_Margin_W, __outZ_, __lightLmh, czone_Paras, spaceName);
                        if (lretLux_Cal == null || lretLux_Cal.Count < 13) { return; }
                        // The dialog returns the two sides in crossed order, item 3 to _H and item
                        // 2 to _W, matching how they were passed in.
                        __apercent_Margin_H = PIC_V.CALC.J(lretLux_Cal[3]);
                        __apercent_Margin_W = PIC_V.CALC.J(lretLux_Cal[2]);
                        __outZ_ = PIC_V.CALC.J(lretLux_Cal[4]);
                        __lightLmh = PIC_V.CALC.J(lretLux_Cal[0]);
                        spaceName = lretLux_Cal[12];
                        //将写入数据进行保存
                        czone_Paras[0] = lretLux_Cal[0];
                        czone_Paras[1] = lretLux_Cal[1];
                        czone_Paras[2] = lretLux_Cal[4];
                        czone_Paras[3] = lretLux_Cal[5];
                        czone_Paras[4] = lretLux_Cal[6];
                        czone_Paras[5] = lretLux_Cal[7];
                        czone_Paras[6] = lretLux_Cal[8];
                        czone_Paras[7] = lretLux_Cal[9];
                        if (lretLux_Cal.Count > 13) { czone_Paras[8] = lretLux_Cal[13]; }
                        if (lretLux_Cal.Count > 14) { czone_Paras[9] = lretLux_Cal[14]; }
                        if (lretLux_Cal[10] != GCD.xIxFk() && lretLux_Cal[11] != GCD.xIxFk()) { break; }

                        // The flag passed tells PIC_V.BC.X which of the two items requested it.
                        // Its whole result is kept in PIC_V.V.lretLuxNBR for the report. Its last
                        // element, if it parses to a positive number, replaces the target average
                        // before the dialog shows again.
                        List<string> res = PIC_V.BC.X(lretLux_Cal[10] == GCD.xIxFk());
                        if (res != null) {
                            if (res.Count > 0) {
                                PIC_V.V.lretLuxNBR = new List<string>(res);//用来保存NBRlux返回的数据
                                double tmp = PIC_V.CALC.J(res[res.Count-1]);
                                if (tmp > 0) {
                                    czone_Paras[1] = PIC_V.CALC.A(tmp, 2, true);
                                }
                            }
                        }
                    }
                    // The settings, including any dialog changes, are saved before the
                    // calculation, so they persist even if a later step returns.
                    PIC_V.VIEW.sLYt(GCD.ArVjVb(), czone_Paras);
                    #region 写入特殊信息
                    // Three label lists are indexed by settings 3, 4 and 5. PIC_V.CALC.j must
                    // return 0–8, 0–7 and 0–5 for them, or the indexer throws. The three chosen
                    // labels are joined as a dictionary key below.
                    string sTensity_type = new List<string> {
                        GCD.dp(),
                        GCD.dp(),
                        GCD.tEoz(),
                        GCD.tDEc(),
                        GCD.xIxFk(),
                        GCD.xIxFk(),
                        GCD.xIxFk(),
                        GCD.xIxFk(),
                        GCD.xIxFk()
                    }[PIC_V.CALC.j(czone_Paras[3])];
                    string sTensity_height = new List<string> {
                        GCD.dp(),
                        GCD.tEoz(),
                        GCD.tDEc(),
                        GCD.xIxFk(),
                        GCD.xIxFk(),
                        GCD.xIxFk(),
                        GCD.xIxFk(),
                        GCD.xIxFk()
                    }[PIC_V.CALC.j(czone_Paras[4])];
                    string sTensity_avg = new List<string> {
                        GCD.tDEc(),
                        GCD.xIxFk(),
                        GCD.xIxFk(),
                        GCD.xIxFk(),
                        GCD.xIxFk(),
                        GCD.xIxFk(),
                    }[PIC_V.CALC.j(czone_Paras[5])];

                    // The utilisation factor is kept in (0, 1]. A value of zero or below becomes
                    // 0.6, and anything above 1 becomes 1.
                    double zge_avg = PIC_V.CALC.J(czone_Paras[1]);
                    double _zu = PIC_V.CALC.J(czone_Paras[7]);
                    if (_zu <= 0) { _zu = 0.6; }
                    if (_zu > 1.0) { _zu = 1.0; }
                    // The table has 10 rows, one per entry of the ratio list avg_list, and 9
                    // columns, chosen by the dictionary value below.
                    double[,] light_Tensilization_ratio = new double[,] {
                    {0.4,   0.38,   0.37,   0.36,   0.35,   0.34,   0.33,   0.32,   0.31},
                    {0.5,   0.48,   0.47,   0.46,   0.45,   0.44,   0.43,   0.42,   0.41},
                    {0.6,   0.58,   0.57,   0.56,   0.55,   0.44,   0.53,   0.42,   0.41},
                    {0.65,  0.63,   0.62,   0.61,   0.6,    0.59,   0.58,   0.57,   0.56},
                    {0.7,   0.68,   0.67,   0.56,   0.55,   0.54,   0.53,   0.52,   0.51},
                    {0.75,  0.73,   0.72,   0.71,   0.7,    0.69,   0.68,   0.67,   0.66},
                    {0.77,  0.75,   0.74,   0.73,   0.72,   0.71,   0.7,    0.69,   0.68},
                    {0.8,   0.78,   0.77,   0.76,   0.75,   0.74,   0.73,   0.72,   0.71},
                    {0.82,  0.8,    0.79,   0.78,   0.77,   0.76,   0.75,   0.74,   0.73},
                    {0.84,  0.82,   0.81,   0.8,    0.79,   0.78,   0.77,   0.76,   0.75}};
                    var avg_bit = __apercent_Margin_W;
                    var avg_Zeta = __apercent_Margin_H;
                    var avg_height = __outZ_;
                    // The room index is W·H / ((W + H)·height), and the nearest entry in avg_list
                    // picks the table row. Example: W 6, H 4, height 2 gives 24 / 20 = 1.2. That
                    // is 0.05 from 1.25 but 0.2 from 1, so the index is 3. On ties the strict <
                    // keeps the earlier entry.
                    var avg_s = avg_bit * avg_Zeta / ((avg_bit + avg_Zeta) * avg_height);
                    double[] avg_list = new double[] { 0.6, 0.8, 1, 1.25, 1.5, 2, 2.5, 3, 4, 5 };
                    var avg_div = 100.0;
                    var cntIn_indx = 0;
                    for (int i = 0; i < avg_list.Length; ++i)
                    {
                        if (Math.Abs(avg_s - avg_list[i]) < avg_div)//填补abs
                        {
                            avg_div = Math.Abs(avg_s - avg_list[i]);
                            cntIn_indx = i;
                        }
                    }
                    avg_s = avg_bit * avg_Zeta / ((avg_bit + avg_Zeta) * avg_height);
                    avg_list = new double[] { 0.6, 0.8, 1, 1.25, 1.5, 2, 2.5, 3, 4, 5 };
                    //挑选对应比值的数组
                    double[] arr_ = new double[light_Tensilization_ratio.GetLength(1)];
                    for (int j = 0; j < light_Tensilization_ratio.GetLength(1); ++j)
                    { arr_[j] = light_Tensilization_ratio[cntIn_indx, j]; }
                    //初始化字典
                    Dictionary<string, int> dict = new Dictionary<string, int>();
                    dict.Add(GCD.DlOR(), 0); dict.Add(GCD.ezRtjeZ(), 0); dict.Add(GCD.NYVqQ(), 0); dict.Add(GCD.myayEq(), 1);
                    dict.Add(GCD.aCZkc(), 2); dict.Add(GCD.PNgihoy(), 2); dict.Add(GCD.VvO(), 4); dict.Add(GCD.xNhI(), 4);
                    dict.Add(GCD.KLhUl(), 3); dict.Add(GCD.UYwM(), 3); dict.Add(GCD.WsBjoo(), 3); dict.Add(GCD.bsetI(), 3);
                    dict.Add(GCD.aIOnt(), 4); dict.Add(GCD.eKKO(), 4); dict.Add(GCD.iRI(), 5); dict.Add(GCD.BMYOv(), 5);
                    dict.Add(GCD.HqQH(), 3); dict.Add(GCD.giJwN(), 3); dict.Add(GCD.oxyb(), 6); dict.Add(GCD.veLUxo(), 6);
                    dict.Add(GCD.TbG(), 6); dict.Add(GCD.clrjQ(), 6); dict.Add(GCD.kJSA(), 7); dict.Add(GCD.lFdwMn(), 7);
                    dict.Add(GCD.NaE(), 6); dict.Add(GCD.sIpk(), 6); dict.Add(GCD.rTNF(), 6); dict.Add(GCD.ciVI(), 6);
                    dict.Add(GCD.sMZdop(), 7); dict.Add(GCD.ryaJqYx(), 8); dict.Add(GCD.IPxCD(), 8); dict.Add(GCD.vnyw(), 8);
                    int indx = 0;
                    // A label combination not in the dictionary falls back to column 0.
                    if (dict.ContainsKey(sTensity_type + sTensity_height + sTensity_avg))
                    {
                        indx = dict[(sTensity_type + sTensity_height + sTensity_avg)];
                    }
                    //确定维修多少倍
                    double maint_Tensilization = 0.0;
                    // The bounds test keeps the lookup inside the row. Without a match the factor
                    // would stay 0, and the Math.Max below raises it to 0.1 to avoid dividing by
                    // zero.
                    if (indx >= 0 && indx < arr_.Length)
                    {//左闭右开不会引发异常
                        maint_Tensilization = arr_[indx];
                    }
                    //最小n倍
                    maint_Tensilization = Math.Max(0.1, maint_Tensilization);
                    //一共需要光线
                    double ext_luxSet = avg_bit * avg_Zeta * zge_avg / (maint_Tensilization * _zu);

                    // The required total is divided by the lumen value per fixture. With no
                    // positive lumen value the count stays 0, and the layout below keeps a 1 by 1
                    // grid.
                    double calculated_number_lux = 0.0;
                    if (__lightLmh > 0)
                    {
                        calculated_number_lux = ext_luxSet / __lightLmh;
                    }
                    // The count rounds up only when the fraction exceeds 0.09. Example: 6 × 4 ×
                    // 300 / (0.7 × 0.6) ≈ 17142.9, divided by 3000 gives 5.71, which becomes 6. A
                    // result of 4.05 would stay at 4.
                    int CulNum_LumiThi = Convert.ToInt32(Math.Truncate(calculated_number_lux));
                    if ((calculated_number_lux - CulNum_LumiThi) > 0.09) { CulNum_LumiThi += 1; }

                    #endregion
                    #region 输出工程需要的面积说明片
                    // The report is built line by line. Its first line, sPre plus spaceName and a
                    // suffix, is the block header the file merge below searches for.
                    List<string> sCzoneStateList = new List<string>();
                    string sPre = GCD.xZr();
                    sCzoneStateList.Add(sPre + spaceName + GCD.ahlTuK());
                    sCzoneStateList.Add(GCD.FSPVZW() + PIC_V.CALC.A(avg_Zeta, 2) + GCD.eaN());
                    sCzoneStateList.Add(GCD.XfsL() + PIC_V.CALC.A(avg_bit, 2) + GCD.eaN());
                    sCzoneStateList.Add(GCD.HjB() + PIC_V.CALC.A(avg_height, 2) + GCD.eaN());
                    sCzoneStateList.Add(GCD.F());
                    sCzoneStateList.Add(GCD.kahx() + PIC_V.CALC.A(__lightLmh, 1, true) + GCD.LWVNr());
                    sCzoneStateList.Add(GCD.ChzUOmv() + PIC_V.CALC.A(zge_avg, 0) + GCD.ExaDc());
                    // The saved NBR lines are listed only when that list has more than one item
                    // and its last item still equals the current target average. This is true when
                    // the dialog kept the value BC.X supplied.
                    if (PIC_V.V.lretLuxNBR != null && PIC_V.V.lretLuxNBR.Count > 1)
                    {
                        if (PIC_V.CALC.J(PIC_V.V.lretLuxNBR[PIC_V.V.lretLuxNBR.Count - 1]) == zge_avg)
                        {
                            for (int i= 0; i < PIC_V.V.lretLuxNBR.Count - 1; i++)
                            {
                                sCzoneStateList.Add(GCD.OKVyjj()+PIC_V.V.lretLuxNBR[i]);
                            }
                        }
                    }
                    sCzoneStateList.Add(GCD.iAxn() + PIC_V.CALC.A(avg_s, 2));
                    sCzoneStateList.Add(GCD.cnXsBMj() + PIC_V.CALC.A(maint_Tensilization, 2));
                    sCzoneStateList.Add(GCD.QuaFJLS() + PIC_V.CALC.A(_zu, 2));
                    sCzoneStateList.Add(GCD.F());
                    sCzoneStateList.Add(GCD.MFIhtO());
                    sCzoneStateList.Add(GCD.AyeDN());
                    sCzoneStateList.Add(GCD.KuviTYJ());
                    sCzoneStateList.Add(GCD.F());
                    sCzoneStateList.Add(GCD.ao() + PIC_V.CALC.A(avg_bit, 2) + GCD.jQ() + PIC_V.CALC.A(avg_Zeta, 2) + GCD.jQ() + PIC_V.CALC.A(zge_avg, 0));
                    sCzoneStateList.Add(GCD.SgANot());
                    sCzoneStateList.Add(GCD.Asafk() + PIC_V.CALC.A(maint_Tensilization, 2) + GCD.jQ() + PIC_V.CALC.A(_zu, 2));
                    sCzoneStateList.Add(GCD.F());
                    sCzoneStateList.Add(GCD.GfmJLdy() + PIC_V.CALC.A(ext_luxSet, 1, true) + GCD.LWVNr());
                    sCzoneStateList.Add(GCD.F());
                    sCzoneStateList.Add(GCD.ENHiaTK());
                    sCzoneStateList.Add(GCD.WxrHhQSr());
                    sCzoneStateList.Add(GCD.yApJ());
                    sCzoneStateList.Add(GCD.F());
                    sCzoneStateList.Add(GCD.KRXGn() + PIC_V.CALC.A(ext_luxSet, 1));
                    sCzoneStateList.Add(GCD.asDluG());
                    sCzoneStateList.Add(GCD.KRXGn() + PIC_V.CALC.A(__lightLmh, 1));
                    sCzoneStateList.Add(GCD.F());
                    sCzoneStateList.Add(GCD.MVmU() + PIC_V.CALC.A(calculated_number_lux, 2));
                    sCzoneStateList.Add(GCD.MVmU() + CulNum_LumiThi.ToString());
                    sCzoneStateList.Add(GCD.bKKZpg());
                    // Setting 8 turns on writing the report to a text file.
                    if (czone_Paras[8] == GCD.xIxFk())
                    {
                        // For a saved model, the file sits next to the model with its extension
                        // replaced by GCD.cbmry(). For an unsaved or missing model, a folder from
                        // PIC_V.FILE.tpODm and a fixed name are used.
                        String path = doc.PathName;
                        if (System.IO.File.Exists(path))
                        {

                            path = path.Substring(0, path.Length - System.IO.Path.GetExtension(path).Length) + GCD.cbmry();
                        }
                        else path = PIC_V.FILE.tpODm(true) + GCD.mFjY();

                        List<string> res = PIC_V.FILE.iw(path);
                        if (res == null) { res = new List<string>(); }

                        int i = 0;
                        // Any earlier block whose first three lines match the new header is
                        // removed. That means the header plus up to 32 following lines, and any
                        // further lines starting with either GCD prefix, stopping at the next line
                        // that starts with sPre. The bound i < Count − 2 keeps i + 2 valid.
                        while (i < res.Count - 2)
                        {
                            if (res[i].Equals(sCzoneStateList[0])
                                && res[i + 1].Equals(sCzoneStateList[1])
                                && res[i + 2].Equals(sCzoneStateList[2]))
                            {
                                res.RemoveAt(i);
                                for (int j = 1; i < res.Count; ++j)
                                {

                                    if ((j <= 32 ||
                                        res[i].StartsWith(GCD.Dvcl()) || res[i].StartsWith(GCD.ClWnlp())
                                        ) && !res[i].StartsWith(sPre))
                                    {
                                        res.RemoveAt(i);
                                    }
                                    else break;
                                }
                            }
                            else i++;
                        }
                        // The new block goes to the top when the file already begins with a block
                        // header. Otherwise, including for an empty file, it is appended.
                        if (res != null && res.Count > 0 && res[0].StartsWith(sPre))
                        {
                            res.InsertRange(0, sCzoneStateList);
                        }
                        else { res.AddRange(sCzoneStateList); }

                        // The write is retried until it succeeds, or until the user answers the
                        // dialog with choice 2, which gives up without writing.
                        bool isFileSuccess = false;
                        while (!isFileSuccess)
                        {
                            isFileSuccess = PIC_V.FILE.dor(path, res);
                            if (!isFileSuccess)
                            {
                                var retIsRepeate = PIC_V.CM.iA(GCD.RPd(), GCD.ixdUM(), GCD.anDBwAo(), GCD.byEqbiC(), GCD.MXVKFdC(), null, null);
                                if (retIsRepeate == 2) { isFileSuccess = true; }
                            }

                        }
                        // Setting 9 opens the written file through the shell, with the path
                        // wrapped on both sides in GCD.ILlnQSZ().
                        if (czone_Paras[9] == GCD.xIxFk())
                        {
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(GCD.ILlnQSZ() + path + GCD.ILlnQSZ()) { UseShellExecute = true });
                        }
                    }
                    #endregion

                    #region 计算需要的灯具数量，并开始布置多边形
                    {
                        // The two ratios choose the layout family. One of them is always at least
                        // 1, so exactly one branch below runs once the count is above 1.
                        double earth_iamgeSet = avg_bit / avg_Zeta;
                        double earth_iamgeSet_Rev = avg_Zeta / avg_bit;
                        cntMid = 0;
                        outWid = 1;
                        outHor = 1;
                        // A count of 0 or 1 keeps the 1 by 1 grid with no centre point.
                        if (CulNum_LumiThi > 1)
                        {
                            // For a near-square shape (ratio under 1.25), the smallest square that
                            // fits comes first. Example: N 5 gives 3, and since 2×2 + 1 = 5 is
                            // enough, the grid becomes 2×2 plus a centre point. N 6 keeps 3
                            // columns but drops to 2 rows, because 3 × 2 = 6.
                            if (earth_iamgeSet >= 1 && earth_iamgeSet < 1.25 ||
                                earth_iamgeSet_Rev >= 1 && earth_iamgeSet_Rev < 1.25)
                            {
                                outWid = 1;
                                while (outWid * outWid < CulNum_LumiThi) { outWid++; }
                                if (outWid > 2 && (outWid - 1) * (outWid - 1) + 1 >= CulNum_LumiThi)
                                {
                                    outWid--;
                                    cntMid = 1;
                                }

                                outHor = outWid;
                                if (outHor > 1 && outWid * (outHor - 1) >= CulNum_LumiThi) { outHor--; }
                            }
                            else if (earth_iamgeSet >= 1 && earth_iamgeSet < 1.5)
                            {
                                // For a ratio of 1.25–1.5, the grid starts at 2 by 1 and grows
                                // both counts together. Example: N 5 goes from 2×1 to 3×2.
                                outWid = 2;
                                outHor = 1;
                                while (outWid * outHor < CulNum_LumiThi)
                                {
                                    outWid++;
                                    outHor++;
                                }
                            }
                            else if (earth_iamgeSet_Rev >= 1 && earth_iamgeSet_Rev < 1.5)
                            {
                                // This mirrors the branch above for a shape that is taller than
                                // wide.
                                outWid = 1;
                                outHor = 2;
                                while (outWid * outHor < CulNum_LumiThi)
                                {
                                    outWid++;
                                    outHor++;
                                }
                            }
                            else if (earth_iamgeSet >= 1)
                            {
                                // For a long shape, rows and columns grow together, outWid is
                                // stretched by the rounded ratio, and extra columns are then
                                // trimmed. Example: ratio 3.2 and N 8 give 2 by 2 stretched to 6
                                // by 2, trimmed to 4 by 2 = 8.
                                double tmpd = Math.Max(1, Math.Round(earth_iamgeSet));
                                outWid = 1;
                                outHor = 1;
                                while (outWid * tmpd * outHor < CulNum_LumiThi)
                                {
                                    outWid++;
                                    outHor++;
                                }
                                outWid = Convert.ToInt32((outWid * tmpd));
                                while (outWid > 1 && (outWid - 1) * outHor >= CulNum_LumiThi) { outWid--; }
                                // A 2 by 2 result turns into one point plus a centre only when 1×1
                                // + 1 covers the count.
                                if (outHor == 2 && outWid == 2)
                                {
                                    if (outHor > 1 && (outWid - 1) * (outHor - 1) + 1 >= CulNum_LumiThi)
                                    {
                                        outWid--;
                                        outHor--;
                                        cntMid = 1;
                                    }
                                }
                            }
                            else if (earth_iamgeSet_Rev >= 1)
                            {
                                // This mirrors the long-shape branch with the stretch applied to
                                // outHor.
                                double tmpd = Math.Max(1, Math.Round(earth_iamgeSet_Rev));
                                outWid = 1;
                                outHor = 1;
                                while (outWid * tmpd * outHor < CulNum_LumiThi)
                                {
                                    outWid++;
                                    outHor++;
                                }
                                outHor = Convert.ToInt32((outHor * tmpd));
                                while (outHor > 1 && (outHor - 1) * outWid >= CulNum_LumiThi) { outHor--; }
                                if (outHor == 2 && outWid == 2)
                                {
                                    if (outHor > 1 && (outWid - 1) * (outHor - 1) + 1 >= CulNum_LumiThi)
                                    {
                                        outWid--;
                                        outHor--;
                                        cntMid = 1;
                                    }
                                }
                            }
                        }

                        // PIC_V.CALC.D is applied again before the second layout call. That call
                        // takes display mode 2 and the computed count.
                        zAngOffset = PIC_V.CALC.D(zAngOffset);
                        lret = PIC_V.BC.i(doc, sCur, lightType, szForSetting[0], outWid, outHor, cntMid, zAngOffset, zOff, 2, CulNum_LumiThi, zOut);//调用算法，返回结果
                        // The second result must have at least ten items. Items 7 and 8 are set to
                        // the family and type names from the first call.
                        if (lret == null || lret.Count < 10) { return; }
                        lret[7] = sFamilyName;
                        lret[8] = sTypeName;
                    }
                    #endregion

                }

                #region 计算完成后保存预设值
                if (lret == null || lret.Count < 10) return;

                List<string> saveToFile = new List<string>(lret);
                // zOut is read from item 9 before the saved copy replaces item 9 with the space
                // name and appends zOut. With a ten-item lret, zOut lands at index 10, where it is
                // read next pass.
                zOut = PIC_V.CALC.o(lret[9]);
                saveToFile[9] = spaceName;//保存房间名
                saveToFile.Add(zOut.ToString());
                PIC_V.FILE.im(GCD.uOxtCv(), saveToFile);
                #endregion

                //重置数据
                heightCalc = PIC_V.CALC.J(lret[0]);//设备安装高度
                lightType = lret[1];//灯具类型
                outWid = PIC_V.CALC.o(lret[2]);//水平列数
                outHor = PIC_V.CALC.o(lret[3]);//垂直列数
                cntMid = PIC_V.CALC.o(lret[4]);//中部数量
                zAngOffset = PIC_V.CALC.c(PIC_V.CALC.J(lret[5]));
                zOff = PIC_V.CALC.c(PIC_V.CALC.J(lret[6]));
                // The view value is added to the angle in every mode except the drawn
                // quadrilateral, whose corners already used it. It is always added to the offset.
                if (sCur != GCD.nrqDGo())
                {
                    zAngOffset += lret_rain_ratio;
                }
                zOff += lret_rain_ratio;//加上当前的基础偏移
                // A centre point is only meaningful with at least two rows and two columns.
                if (outWid <= 1 || outHor <= 1) { cntMid = 0; }


                familyCName = lret[7];
                typeCName = lret[8];
                elesLight = new List<Element>();
                //生成设备，每次读取一个点集，均生成相应一组设备
                ptsCalc = new List<XYZ>();
                // A 1 by 1 layout puts a single point per region from PIC_V.BC.H. Otherwise each
                // region gets a grid plus an optional centre point.
                for (int idx = 0; idx < ptsSpaces.Count; idx++)
                {
                    if (outWid * outHor == 1)
                    {
                        ptsCalc.Add(PIC_V.BC.H(ptsSpaces[idx]));
                        // elesLight gets an entry only when the region has a source element, so it
                        // lines up with ptsCalc in space mode and stays empty in drawing modes.
                        if (idx < elesSpaces.Count)
                            elesLight.Add(elesSpaces[idx]);
                    }
                    else
                    {
                        ////深拷贝坐标数组，并获取其中心点坐标
                        List<XYZ> ptsCopy = new List<XYZ>(ptsSpaces[idx]);
                        //预处理，判断是否需要旋转
                        XYZ CXY = PIC_V.BC.H(ptsCopy);
                        // This is the same unrotation as the first-pass measurement, using this
                        // pass's angle.
                        if (!PIC_V.H.bdn(zAngOffset, 0, PIC_V.VERIFY.c(0.1)))
                        {
                            List<XYZ> __lTmp = new List<XYZ>(ptsCopy);
                            ptsCopy = new List<XYZ>();
                            foreach (XYZ xyz in __lTmp)
                            {
                                ptsCopy.Add(PIC_V.H.A(CXY, PIC_V.H.bdn(CXY, xyz) - zAngOffset, PIC_V.H.A(CXY, xyz)));
                            }
                        }


                        //通过比较获取多边形中心的坐标
                        double xmin = Double.MaxValue, xmax = Double.MinValue, ymin = Double.MaxValue, ymax = Double.MinValue;
                        foreach (XYZ xyz in ptsCopy)
                        {//这个地方不能按中心店乘0.4比例，因为辅助线之类的工具线有喇叭状内侧
                            xmin = Math.Min(xmin, xyz.X);
                            xmax = Math.Max(xmax, xyz.X);
                            ymin = Math.Min(ymin, xyz.Y);
                            ymax = Math.Max(ymax, xyz.Y);
                        }
                        double __rectW = xmax - xmin;
                        double __rectH = ymax - ymin;
                        List<double> __preXY = new List<double> { xmin, xmax, ymin, ymax };

                        #region 精细计算最大xy和最小xy的偏移
                        // As before, only points beyond 40 percent of the raw width or height
                        // count toward a side, and missing sides fall back to the raw extremes.
                        xmin = Double.MinValue; xmax = Double.MaxValue; ymin = Double.MinValue; ymax = Double.MaxValue;
                        List<bool> xyMMfound = new List<bool> { false, false, false, false };
                        foreach (XYZ xyz in ptsCopy)
                        {
                            if (xyz.X < CXY.X - __rectW * 0.4) { xyMMfound[0] = true; xmin = Math.Max(xmin, xyz.X); }
                            if (xyz.X > CXY.X + __rectW * 0.4) { xyMMfound[1] = true; xmax = Math.Min(xmax, xyz.X); }
                            if (xyz.Y < CXY.Y - __rectH * 0.4) { xyMMfound[2] = true; ymin = Math.Max(ymin, xyz.Y); }
                            if (xyz.Y > CXY.Y + __rectH * 0.4) { xyMMfound[3] = true; ymax = Math.Min(ymax, xyz.Y); }
                        }
                        if (!xyMMfound[0]) { xmin = __preXY[0]; }
                        if (!xyMMfound[1]) { xmax = __preXY[1]; }
                        if (!xyMMfound[2]) { ymin = __preXY[2]; }
                        if (!xyMMfound[3]) { ymax = __preXY[3]; }
                        #endregion

                        double xragne = xmax - xmin, yragne = ymax - ymin;

                        //位置与中心偏移
                        double __stepW = xragne / outHor;
                        // X is split by outHor and Y by outWid, and each point sits at a cell
                        // centre. Example: an X range of 12 with outHor 3 gives a step of 4 and x
                        // at xmin + 2, 6 and 10.
                        double __stepH = yragne / outWid;

                        //根据上述条件算出初始坐标偏移值
                        double __offsetW = xmin + __stepW / 2d;
                        double __offsetH = ymin + __stepH / 2d;
                        // The start index marks where this region's points begin, so only they are
                        // rotated back below.
                        int __startIdx = ptsCalc.Count;

                        // Points are added row by row along Y, each row running along X, all at Z
                        // 0.
                        for (int wi = 0; wi < outWid; wi++)
                        {
                            for (int hi = 0; hi < outHor; hi++)
                            {
                                ptsCalc.Add(new XYZ(__offsetW + __stepW * hi, __offsetH + __stepH * wi, 0d));
                                if (idx < elesSpaces.Count)
                                    elesLight.Add(elesSpaces[idx]);
                            }
                        }
                        //中心布置
                        if (cntMid == 1)
                        {
                            // The centre point is the middle of the refined box, not the value
                            // from PIC_V.BC.H.
                            ptsCalc.Add(new XYZ(xmin + xragne / 2d, ymin + yragne / 2d, 0d));
                            if (idx < elesSpaces.Count)
                                elesLight.Add(elesSpaces[idx]);
                        }
                        //对点进行矩阵的坐标旋转，如果旋转角不为0，则进行如下操作
                        if (!PIC_V.H.bdn(zAngOffset, 0, PIC_V.VERIFY.c(0.1)))
                        {
                            // This region's points are cut out and re-added around CXY with
                            // zAngOffset added, undoing the earlier rotation.
                            List<XYZ> __lTmp = ptsCalc.GetRange(__startIdx, ptsCalc.Count - __startIdx);
                            ptsCalc.RemoveRange(__startIdx, ptsCalc.Count - __startIdx);
                            foreach (XYZ _xyz in __lTmp)
                            {
                                ptsCalc.Add(PIC_V.H.A(CXY, PIC_V.H.bdn(CXY, _xyz) + zAngOffset, PIC_V.H.A(CXY, _xyz)));
                            }
                        }
                    }
                }


                // All instances go on the level from the active view. Without one, the command
                // shows a message and ends before creating anything.
                Level __1stLevel = PIC_V.VIEW.VBt(doc.ActiveView);
                if (__1stLevel == null) { TaskDialog.Show(GCD.v2vML(), GCD.VcnXy()); return; }
                List<ElementId> eleFamilies = new List<ElementId>();
                for (int i = 0; i < ptsCalc.Count; i++)
                {
                    XYZ __p = ptsCalc[i];
                    Element eleFamily = null;
                    List<Autodesk.Revit.DB.Face> fsCal = null;
                    // A ceiling face is looked for only for the first point, and only when zOut is
                    // 1. All other points skip straight to the plain placement below.
                    if (zOut == 1 && i == 0)
                    {
                        Ceiling cData = null;
                        if (sCur == GCD.iOqs() && i < elesLight.Count)
                        {
                            // In space mode, the ceiling is looked up from the first point's
                            // space. The as cast gives null for a non-space element.
                            cData = ZO_TFN(elesLight[i] as Space);
                        }

                        if (cData == null)//未获取到参照物时，手动选择
                        {
                            ceiling_SelFilter CelSelFilter = new ceiling_SelFilter();
                            // Without a ceiling, the user is asked to pick one. A cancel or error
                            // is swallowed and placement goes on without a face.
                            TaskDialog.Show(GCD.AsFw(), GCD.Tms());
                            Reference pickCli = null;
                            try { pickCli = PIC_V.V.Doc.Selection.PickObject(ObjectType.Element, CelSelFilter, GCD.ER()); }
                            catch { }
                            if (pickCli != null) { cData = doc.GetElement(pickCli) as Ceiling; }
                        }

                        if (cData != null)
                        {
                            // Only planar faces whose normal is almost exactly +Z are collected,
                            // each once.
                            Options __opts_g = new Options();
                            __opts_g.ComputeReferences = true;
                            __opts_g.IncludeNonVisibleObjects = false;
                            foreach (GeometryObject gsobj in cData.get_Geometry(__opts_g))
                            {
                                Solid gs = gsobj as Solid;
                                if (gs != null)
                                {
                                    foreach (Face f in gs.Faces)
                                    {
                                        PlanarFace pf = f as PlanarFace;
                                        if (pf != null && pf.FaceNormal.IsAlmostEqualTo(XYZ.BasisZ))
                                        {
                                            if (fsCal == null) { fsCal = new List<Autodesk.Revit.DB.Face>(); }
                                            if (!fsCal.Contains(f)) { fsCal.Add(f); }
                                        }
                                    }
                                }
                            }
                        }


                    }
                    // Each collected face is tried in turn until one gives a valid element.
                    if (fsCal != null && fsCal.Count > 0)
                    {
                        foreach (Autodesk.Revit.DB.Face f in fsCal)
                        {
                            eleFamily = PIC_V.BC.i(familyCName, typeCName, __p, zOff, __1stLevel, doc.ActiveView, null, false, false, false, null, false, f);
                            if (eleFamily != null && eleFamily.IsValidObject)
                            {
                                break;
                            }
                        }
                    }
                    // Without a face-based result, the plain placement is used, then PIC_V.VIEW.i
                    // adjusts the element using the same height value derived from heightCalc
                    // times 10.
                    if (eleFamily == null)
                    {
                        eleFamily = PIC_V.BC.i(familyCName, typeCName, __p, zOff, __1stLevel, doc.ActiveView, null,
                                 false, false, false, null, false);
                        if (eleFamily != null)
                            PIC_V.VIEW.i(eleFamily.Id, true, PIC_V.CALC.C(heightCalc * 10), false, false, true);//纠正Z偏移，抬高所有对象的高度并置顶
                    }
                    if (eleFamily != null && eleFamily.IsValidObject) { eleFamilies.Add(eleFamily.Id); }
                }
                // A message appears when nothing was created or more than one element was. Exactly
                // one element gives no message.
                if (eleFamilies.Count == 0)
                {
                    TaskDialog.Show(GCD.v2vML(), GCD.IUmHlf());
                }
                else if (eleFamilies.Count > 1)
                { TaskDialog.Show(GCD.v2vML(), eleFamilies.Count.ToString() + GCD.gzAQ()); }
                // The created elements become the selection, and the loop then starts the next
                // pass without the first-pass calculation.
                sel.SetElementIds(eleFamilies);
                isFirstLoop = false;
            }

        }
    }
}
