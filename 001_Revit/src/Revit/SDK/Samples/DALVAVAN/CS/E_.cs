/*
 * Connects pairs of picked Revit elements with runs returned by the A.a and A.B routing calls,
 * then adjusts the Conduit elements in those runs. Execute is gated by A.a.bdn(19) and draws its
 * document, selection and settings from static fields of PIC_V.V and the GetValorParam object held
 * there. It restores two six-slot lists from a stored string list, derives indexes, a mode (iPTm)
 * and a tag string from the settings, and writes a thirteen-entry list back to the same path
 * before the ends are picked. Pairs come from the preselection, from two single picks per pass,
 * or, for iPTm 2 and 3, from one multi-pick whose elements are grouped by a rounded Y or X
 * coordinate and chained nearest-first. Each pair then goes through end preparation, level lookup,
 * height adjustment and one of three routing calls, after which the result may be rebuilt through
 * an offset, stamped with string values from parameter filter rules, retyped and resized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Electrical;

    partial class E_
    {
        /// <summary>
        /// Runs the whole command in one call. Every exit is a plain return or the break out of the
        /// single-pass for loop. The transactions shown here each wrap one change and commit on
        /// their own, so a later return does not undo what an earlier one committed.
        /// </summary>
        public static void Execute()
        {
            // When A.a.bdn(19) is false, TXT_Msg.INF04 is shown and nothing else runs: no stored
            // state is read or written.
            if (!A.a.bdn(19))
            {
                TaskDialog.Show(TXT_Msg.INF04, TXT_Msg.INF04_msg);
                return;
            }
            // lTiSt and lTiSt_ini each need at least six slots because both are indexed by the raw
            // StRK_ value from the settings; TXT_Var.None fills every slot when nothing is stored.
            List<string> lTiSt = new List<string> { TXT_Var.None, TXT_Var.None, TXT_Var.None, TXT_Var.None, TXT_Var.None, TXT_Var.None };
            List<string> lTiSt_ini = new List<string>(lTiSt);
            // Entries 6 and 8 of the stored list are the same positions that lStr fills with lTiSt
            // and lTiSt_ini before it is written back under the same path, so the two lists carry
            // over between runs. A null result keeps the TXT_Var.None defaults.
            List<string> ltmPrhRvt = PIC.le_arq_dat(PIC.get_path_app(true) + TXT_Var.Var28);
            if (ltmPrhRvt != null)
            {
                if (ltmPrhRvt.Count > 6)
                {
                    lTiSt = PIC.str_to_list(ltmPrhRvt[6], TXT_Var.Span01);
                }
                if (ltmPrhRvt.Count > 8)
                {
                    lTiSt_ini = PIC.str_to_list(ltmPrhRvt[8], TXT_Var.Span01);
                }
                // Short stored lists are padded by repeating their first item, so [x, y] becomes
                // [x, y, x, x, x, x]; this needs PIC.str_to_list to return at least one item.
                while (lTiSt.Count < 6)
                {
                    lTiSt.Add(lTiSt[0]);
                }
                while (lTiSt_ini.Count < 6)
                {
                    lTiSt_ini.Add(lTiSt_ini[0]);
                }
            }
            int st;
            // The header sets st to -1, runs the body once, then sets st to 0 and stops, so st is
            // -1 throughout the body and the break in the multi-pick cancel handler ends the
            // command.
            for (st = -1; st != 0; st = 0)
            {
                List<ElementId> s_ID = new List<ElementId>();
                Document DocA = null;
                // The selection object and the document come from static fields of PIC_V.V; a null
                // document ends the command with no message.
                Autodesk.Revit.UI.Selection.Selection sel = PIC_V.V.selectionInsTubM;
                if (st == 1)
                {
                    sel.SetElementIds(new List<ElementId>());

                    DocA = PIC_V.V.docInsTubM;

                    if (DocA == null)
                        return;

                    InsTub_SelFilter EVTub_f01 = new InsTub_SelFilter();
                    PIC_V.V.ter_conector_livre = true;
                    Reference r01 = null;
                    try
                    {
                        r01 = sel.PickObject(ObjectType.Element, EVTub_f01, PRF01.U1);
                    }
                    catch (Exception) { }
                    if (r01 != null)
                    {
                        Element ce01 = DocA.GetElement(r01);
                        if (ce01 != null)
                        {
                            s_ID.Add(ce01.Id);
                        }
                    }
                }
                else
                {
                    DocA = PIC_V.V.docInsTubM;

                    if (DocA == null)
                        return;
                }

                // Without the GetValorParam settings object the command ends with no message,
                // before any list is copied or any state is written.
                GetValorParam eci = PIC_V.V.l_DatInsTubM;
                if (eci == null)
                    return;

                // Copies are taken of the PIC_V.V lists and dictionaries, so the RemoveAt on
                // ltypTiuSpr leaves the shared static list unchanged. The copies are shallow, so
                // the ParameterFilterElement values and the dicPolDia inner lists are the same
                // objects as in PIC_V.V.
                List<String> ltypTiuSpr = new List<String>(PIC_V.V.ltypInsTubM);
                List<String> ltubGTiu = new List<String>(PIC_V.V.ltubgInsTubM);

                // By position, lstdatInsTubM holds the name string SndSdmA, the integer threshold
                // trI compared with iPoNvl, and two TXT_Var.Span01-separated lists;
                // Convert.ToInt32 throws on a non-numeric threshold.
                String SndSdmA = PIC_V.V.lstdatInsTubM[0];
                int trI = Convert.ToInt32(PIC_V.V.lstdatInsTubM[1]);
                List<string> lSrTISR = PIC.str_to_list(PIC_V.V.lstdatInsTubM[2], TXT_Var.Span01);
                List<string> HDifS = PIC.str_to_list(PIC_V.V.lstdatInsTubM[3], TXT_Var.Span01);
                var dicPolDia = new Dictionary<string, List<string>>(PIC_V.V.ldiaInsTubM);
                var dicTypPrmTip_Fi = new Dictionary<string, ParameterFilterElement>(PIC_V.V.dtypInsTubM);
                // SndSdmD and SsndSdmD keep TXT_.F_V unless veriHN is set. SsndAlaTip starts as
                // TXT_Var.SH0 and later gains a StRK tag and possibly a vertical-check suffix; the
                // later branches test it only through Contains.
                string SndSdmD = TXT_.F_V;
                string SsndSdmD = TXT_.F_V;
                string SsndAlaTip = TXT_Var.SH0;
                // SsnAHjHUT is the same base path used for the read at the start; the write-back
                // is skipped when it is empty.
                string SsnAHjHUT = PIC.get_path_app(true);
                View viewActu = DocA.ActiveView;
                // The free-point height corrections further down run only when the active view is
                // not 3D.
                bool viewActuTg = viewActu.ViewType == ViewType.ThreeD;
                var ElementsOcupado = new List<ElementId>();
                // Each already selected element is tested. One with a non-null connector list from
                // PIC.get_lconectores joins s_ID at once, and a FamilyInstance joins only through
                // the nested-subcomponent test below. Cable tray, conduit and their fitting
                // categories are also collected in ElementsOcupado.
                foreach (ElementId elementId in sel.GetElementIds())
                {
                    Element element = DocA.GetElement(elementId);
                    if (PIC.fcn_getBuiltInCategory(element) == BuiltInCategory.OST_CableTray || PIC.fcn_getBuiltInCategory(element) == BuiltInCategory.OST_Conduit ||
                        PIC.fcn_getBuiltInCategory(element) == BuiltInCategory.OST_CableTrayFitting || PIC.fcn_getBuiltInCategory(element) == BuiltInCategory.OST_ConduitFitting)
                    {
                        ElementsOcupado.Add(element.Id);
                    }
                    if (PIC.get_lconectores(element, true) != null)
                    {
                        s_ID.Add(elementId);
                        continue;
                    }
                    if (element is FamilyInstance)
                    {
                        FamilyInstance familyInstance = (FamilyInstance)element;
                        bool filhos = false;
                        // A family instance qualifies when one of its nested subcomponents is in
                        // one of the listed electrical or fixture categories and the conduit
                        // connector check also passes.
                        foreach (ElementId subcomponentId in familyInstance.GetSubComponentIds())
                        {
                            Element sub_element = DocA.GetElement(subcomponentId);
                            if (sub_element.Category.Id.Value == -2008081L ||
                                sub_element.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting ||
                                sub_element.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting ||
                                sub_element.Category.Id.Value == -2008083L ||
                                sub_element.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment ||
                                sub_element.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures ||
                                sub_element.Category.Id.Value == -2008085L ||
                                sub_element.Category.Id.Value == -2008087L ||
                                sub_element.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures ||
                                sub_element.Category.Id.Value == -2008077L ||
                                sub_element.Category.Id.Value == -2008079L ||
                                sub_element.Category.Id.Value == -2008075L)
                            {
                                filhos = true;
                            }
                        }
                        if (filhos && PIC.tem_conector_para_eletroduto(element, true))
                        {
                            s_ID.Add(elementId);
                            continue;
                        }
                    }
                }
                // The selection is cleared before picking starts. More than two qualifying
                // elements count as none, so a preselection is used only when it yields one or two
                // elements, and otherwise the ends are picked.
                sel.SetElementIds(new List<ElementId>());
                if (s_ID.Count > 2)
                {
                    s_ID.Clear();
                }

                // ListParamAmbiente is used at positions 0 to 2. Position 1 goes through A.a.J to
                // give the scale dlFDZs, position 2 is parsed into the integer numDKFw passed to
                // A.a.A with the tolerance, and position 0 is appended to the tolerance prompt and
                // messages.
                List<String> ListParamAmbiente = A.a.k();

                double dlFDZs = A.a.J(ListParamAmbiente[1]);
                // lRTSr_Nvl is a fixed-position record of fourteen strings built from the
                // GetValorParam fields, and later code reads it only by index: 0 iPoNvl, 1 iOkG, 2
                // StRK_, 3 thi, 4 nCodM, 6 iPTm, 7 iAlaLin, 8 iPoLin, 9 a text flag, 11 wi, 12
                // iSAch, 13 iTod. Slots 5 and 10 hold TXT_Var.N0.
                List<string> lRTSr_Nvl = new List<string>();
                lRTSr_Nvl.Add(eci.m_val01);
                lRTSr_Nvl.Add(eci.m_val03);
                lRTSr_Nvl.Add(eci.m_val06);
                // Entries 3 and 11 pass through PIC.num_to_str with 1 / dlFDZs * 10 as an
                // argument. With dlFDZs at 10 that argument is 1, and with dlFDZs at 1 it is 10.
                // Both entries are read back into the doubles thi and wi.
                lRTSr_Nvl.Add(PIC.num_to_str(A.a.J(eci.m_val07), false, 1 / dlFDZs * 10, 1));
                lRTSr_Nvl.Add(eci.m_val05);
                lRTSr_Nvl.Add(TXT_Var.N0);
                lRTSr_Nvl.Add(eci.m_val14);
                lRTSr_Nvl.Add(eci.m_val09);
                lRTSr_Nvl.Add(eci.m_val10);
                lRTSr_Nvl.Add(eci.m_val11);
                lRTSr_Nvl.Add(TXT_Var.N0);
                lRTSr_Nvl.Add(PIC.num_to_str(A.a.J(eci.m_val08), false, 1 / dlFDZs * 10, 1));
                lRTSr_Nvl.Add(eci.m_val15);
                lRTSr_Nvl.Add(eci.m_val16);

                // iPoNvl picks the key SssnativTp01 from ltubGTiu. That key selects the dicPolDia
                // list from which iOkG and nCodM pick entries, and it is also passed to A.a.l and
                // to every routing call. An index past the list end throws.
                int iPoNvl = Convert.ToInt32(lRTSr_Nvl[0]);
                String SssnativTp01 = ltubGTiu[iPoNvl];
                int iOkG = Convert.ToInt32(lRTSr_Nvl[1]);
                // StRK_ keeps the raw value for indexing lTiSt and lTiSt_ini and for the stored
                // list, while StRK is a compacted copy: 5 becomes 1, 3 becomes 2, 4 becomes 3, and
                // 0, 1 and 2 stay as they are. For example, raw 4 gives StRK 3 before the offset
                // shift.
                int StRK_ = Int32.Parse(lRTSr_Nvl[2]);
                int StRK = StRK_;
                if (StRK == 5)
                {
                    StRK = 1;
                }
                else if (StRK >= 3)
                {
                    StRK--;
                }
                double thi = A.a.J(lRTSr_Nvl[3]);
                double wi = A.a.J(lRTSr_Nvl[11]);
                int nCodM = Int32.Parse(lRTSr_Nvl[4]);
                Int32.Parse(lRTSr_Nvl[10]);
                int iPTm = Int32.Parse(lRTSr_Nvl[6]);
                int iAlaLin = Int32.Parse(lRTSr_Nvl[7]);
                // The chosen ltypTiuSpr entry is written into slot StRK_ of lTiSt before
                // ltypTiuSpr loses its first entry, so iAlaLin indexes the full list. SsndMdam is
                // that entry and later selects the parameter filter in dicTypPrmTip_Fi.
                lTiSt[StRK_] = ltypTiuSpr[iAlaLin];
                String SsndMdam = lTiSt[StRK_];
                int iPoLin = Int32.Parse(lRTSr_Nvl[8]);
                int iSAch = Int32.Parse(lRTSr_Nvl[12]);
                int iTod = Int32.Parse(lRTSr_Nvl[13]);

                // sato keeps the unreset iPoLin for the stored list and for the vertical-piece
                // skip during parameter stamping. SndSdmAhs is copied before the iPoLin reset, so
                // the stored entry keeps the original SndSdmA unless the jukcvse branch replaces
                // it.
                int sato = iPoLin;
                String SndSdmAhs = SndSdmA;
                String SsndSdmAhs = lTiSt_ini[StRK_];
                // With iPoLin at 0, SndSdmA becomes TXT_.F_V and SsndSdmAhs becomes TXT_Var.None.
                // This changes the later retype test that compares SssnativTp01 with SndSdmA, and
                // the filter key SsndSdmAhs.
                if (iPoLin == 0)
                {
                    SndSdmA = TXT_.F_V;
                    SsndSdmAhs = TXT_Var.None;
                }
                // jukcvse needs iPoLin equal to 1 and either entry 9 equal to TXT_.P_False, or
                // SndSdmA equal to TXT_.F_V together with SsndSdmAhs equal to TXT_Var.None. It is
                // consulted only when veriHN is false.
                bool jukcvse = iPoLin == 1 && (lRTSr_Nvl[9].Equals(TXT_.P_False) || ((SndSdmA.Equals(TXT_.F_V)) && SsndSdmAhs.Equals(TXT_Var.None)));
                // SsndAlaTipAhs is read here with the unshifted iOkG and read again with the
                // clamped, shifted iOkG after the offset; veriHN copies this first value into
                // SndSdmD.
                String SsndAlaTipAhs = dicPolDia[SssnativTp01][iOkG];
                // veriHN holds when iPoNvl is at least trI. For example, trI 4 with iPoNvl 4 or
                // more sends routing to the two-value call, with SndSdmD and SsndSdmD taken from
                // dicPolDia at iOkG and nCodM.
                bool veriHN = iPoNvl >= trI;
                if (veriHN)
                {
                    SndSdmD = SsndAlaTipAhs;
                    SsndSdmD = dicPolDia[SssnativTp01][nCodM];
                }
                else if (jukcvse)
                {
                    // fio is the last index in lSrTISR whose string equals SndSdmA, because the
                    // loop does not stop at the first match. With no match it falls back to
                    // iPoNvl, and a fallback outside the list becomes 0; for example, a three-item
                    // list with iPoNvl 5 gives fio 0.
                    int fio = -1;
                    for (int i = 0; i < lSrTISR.Count; i++)
                    {
                        if (SndSdmA.Equals(lSrTISR[i]))
                        {
                            fio = i;
                        }
                    }
                    if (fio < 0)
                    {
                        fio = iPoNvl;
                    }
                    if (fio < 0 || fio >= lSrTISR.Count)
                    {
                        fio = 0;
                    }
                    // ig is likewise the last index of SsndSdmAhs in the still full ltypTiuSpr,
                    // and it is 0 when SsndSdmAhs is absent.
                    int ig = 0;
                    for (int i = 0; i < ltypTiuSpr.Count; i++)
                    {
                        if (ltypTiuSpr[i].Equals(SsndSdmAhs))
                        {
                            ig = i;
                        }
                    }
                    // ecpic_148.get_valor returns two index strings: the first indexes lSrTISR and
                    // the second the full ltypTiuSpr. A null result or fewer than two entries ends
                    // the command before anything is stored. The choice goes into SndSdmA,
                    // SndSdmAhs, SsndSdmAhs and slot StRK_ of lTiSt_ini, so it is written with the
                    // stored list.
                    List<string> skdop = new ecpic_148().get_valor(lSrTISR, fio, ig, ltypTiuSpr);
                    if (skdop == null || skdop.Count < 2)
                    {
                        return;
                    }
                    SndSdmA = lSrTISR[Convert.ToInt32(skdop[0])];
                    SndSdmAhs = SndSdmA;
                    SsndSdmAhs = ltypTiuSpr[Convert.ToInt32(skdop[1])];
                    lTiSt_ini[StRK_] = SsndSdmAhs;
                }
                ltypTiuSpr.RemoveAt(0);
                // The offset is 0 when sidpg[8] equals 68 and 1 otherwise. In mode 3 it becomes
                // -1. It shifts the compact mode, the diameter index and the raw mode together.
                // Math.Max and Math.Min keep the diameter index within the list for the table
                // lookup only.
                int tipStKp = Math.Min(1, Math.Abs(PIC_V.V.sidpg[8] - 68));
                if (StRK == 3)
                {
                    tipStKp = -tipStKp;
                }
                // With an offset of 1, StRK 2 becomes 3 and StRK_ 2 becomes 3, while StRK 3 uses
                // -1 and becomes 2, and raw StRK_ 4 drops to 3. With an offset of 0 nothing moves.
                // The test for StRK equal to 3 uses the value before the shift.
                StRK = StRK + tipStKp;
                iOkG = iOkG + tipStKp;
                SsndAlaTipAhs = dicPolDia[SssnativTp01][Math.Max(0, Math.Min(dicPolDia[SssnativTp01].Count - 1, iOkG))];
                StRK_ = StRK_ + tipStKp;
                // && binds before ||, so eithie is true when both StRK and StRK_ are 1, or
                // whenever StRK_ is 3, both after the shift. For example, raw StRK_ 2 with an
                // offset of 1 gives StRK_ 3 and eithie true. The height checks below may clear it
                // again.
                bool eithie = StRK == 1 && StRK_ == 1 || StRK_ == 3;

                // At most one tag is appended, chosen by the shifted StRK from 0 to 3; any other
                // value leaves only TXT_Var.SH0. The routing choice and the later Hf, Hff and HfI
                // tests depend on which tag was added.
                if (StRK == 0)
                {
                    SsndAlaTip += TXT_Var.SH5;
                }
                if (StRK == 1)
                {
                    SsndAlaTip += TXT_Var.SH10;
                }
                if (StRK == 2)
                {
                    SsndAlaTip += TXT_Var.SH4;
                }
                if (StRK == 3)
                {
                    SsndAlaTip += TXT_Var.SH9;
                }

                // lStr has thirteen entries in a fixed order, and positions 6 and 8 are the lists
                // read back at the next start. iOkG and StRK_ are stored after the offset shift.
                // The write comes before any end is picked, so cancelling a pick later still keeps
                // these values.
                if ((SsnAHjHUT).Length > 0)
                {
                    List<string> lStr = new List<string>();
                    lStr.Add(iPoNvl.ToString());
                    lStr.Add(iOkG.ToString());
                    lStr.Add(StRK_.ToString());
                    lStr.Add(PIC.num_to_str(thi, false, 1, 2));
                    lStr.Add(nCodM.ToString());
                    lStr.Add(iPTm.ToString());
                    lStr.Add(PIC.list_to_str(lTiSt, TXT_Var.Span01));
                    lStr.Add(SndSdmAhs);
                    lStr.Add(PIC.list_to_str(lTiSt_ini, TXT_Var.Span01));
                    lStr.Add(sato.ToString());
                    lStr.Add(PIC.num_to_str(wi, false, 1, 2));
                    lStr.Add(iSAch.ToString());
                    lStr.Add(iTod.ToString());
                    PIC.grava_arq_dat(SsnAHjHUT + TXT_Var.Var28, lStr);
                }

                ConduitType _ConduiteType01 = null;
                // With shifted StRK_ 2 and iSAch 5, the type from A.a.l(SssnativTp01) must not
                // report IsWithFitting; if it does, TXT_Msg.INF10 is shown and the command ends.
                // The same StRK_ and iSAch pair also turns on connector picking for both ends.
                if (StRK_ == 2 && iSAch == 5)
                {
                    _ConduiteType01 = A.a.l(SssnativTp01);
                    if (_ConduiteType01 != null && _ConduiteType01.IsWithFitting)
                    {
                        TaskDialog.Show(TXT_Msg.INF10, TXT_Msg.INF10_msg);
                        return;
                    }
                }
                // State kept across passes of the routing loop: Lev1, lstTtsA and xyz01 are reset
                // each pass in iPTm 1, sndMDOD is true only on the first pass, sdrftsDA decides
                // whether another pass runs, and lsGtGsByEquipaments holds the pairs still to
                // route in iPTm 2 and 3.
                Level Lev1 = null;
                List<string> lstTtsA = new List<string>();
                bool sndMDOD = true;
                bool sdrftsDA = true;
                XYZ xyz01 = null;
                List<List<Element>> lsGtGsByEquipaments = null;

                // iPTm 2 and 3 start with one multi-pick whose prompt adds PRF01.D4U2 or
                // PRF01.D4U3 by mode. Cancelling throws, and the break leaves the single-pass for
                // loop, so the command ends without routing.
                if (iPTm >= 2 && iPTm <= 3)
                {
                    InsTubC_SelFilter EVCTub_f01 = new InsTubC_SelFilter();
                    PIC_V.V.ter_conector_livre = true;
                    IList<Reference> r1Cs = null;
                    try
                    {
                        r1Cs = sel.PickObjects(ObjectType.Element, EVCTub_f01, PRF01.D4U1 + (iPTm == 2 ? PRF01.D4U2 : PRF01.D4U3));
                    }
                    catch
                    {
                        break;
                    }

                    // dcEused and dc_uuid_MediaEleme share keys built by PIC.point_to_str from the
                    // point A.a.J returns for each picked element, and they are filled together,
                    // so the code relies on ElementAt at one index giving matching entries in
                    // both. Elements without connectors or without a point are left out, and a
                    // later element with an existing key is ignored.
                    Dictionary<string, Element> dcEused = new Dictionary<string, Element>();
                    Dictionary<string, XYZ> dc_uuid_MediaEleme = new Dictionary<string, XYZ>();
                    if (r1Cs != null)
                    {
                        foreach (Reference r1e in r1Cs)
                        {
                            Element ceR1 = DocA.GetElement(r1e);
                            if (ceR1 != null)
                            {
                                List<Connector> ConExisteced = PIC.get_lconectores(ceR1, true);
                                if (ConExisteced != null && ConExisteced.Count > 0)
                                {
                                    XYZ ConP = A.a.J(ceR1);
                                    if (ConP != null)
                                    {
                                        var stul = PIC.point_to_str(ConP, true, 1, 0);
                                        if (!dcEused.ContainsKey(stul))
                                        {
                                            dcEused.Add(stul, ceR1);
                                            dc_uuid_MediaEleme.Add(stul, ConP);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Fewer than two distinct elements skip grouping. lsGtGsByEquipaments then
                    // stays null, and the loop below falls back to s_ID and single picks.
                    if (dcEused.Count > 1)
                    {
                        var ltMudoSgM = new Dictionary<int, List<string>>();
                        // The tolerance starts at 15 and is offered to the user through A.a.A as
                        // 15 * dlFDZs; a null answer ends the command. The answer's A.a.J value,
                        // divided by dlFDZs, times 10 and rounded, replaces the tolerance; for
                        // example, 30 with dlFDZs 20 gives 15.
                        int dtstDPL = 15;
                        int numDKFw = Convert.ToInt32(ListParamAmbiente[2]);
                        var layerToSelectoStr = A.a.A(PRF01.msg08, null, PRF01.msg09 + ListParamAmbiente[0] + PRF01.m01_0, A.a.A(dtstDPL * dlFDZs, numDKFw, true), 6);
                        if (layerToSelectoStr == null)
                            return;

                        dtstDPL = Convert.ToInt32(Math.Round(A.a.J(layerToSelectoStr) / dlFDZs * 10));

                        // Each element is placed by one rounded coordinate from
                        // PIC.unit_int_to_mm: Y for iPTm 2 and X for iPTm 3. It joins the existing
                        // group whose key is nearest and at most dtstDPL away, with ties going to
                        // the earlier group because the test is strict; otherwise it opens a group
                        // keyed by its own coordinate.
                        for (int cs = 0; cs < dcEused.Count; cs++)
                        {
                            int oscr = 0;
                            if (iPTm == 2)
                            {
                                KeyValuePair<string, XYZ> kvp_e1 = dc_uuid_MediaEleme.ElementAt(cs);
                                oscr = Convert.ToInt32(Math.Round(PIC.unit_int_to_mm(kvp_e1.Value.Y)));
                            }
                            else
                            {
                                KeyValuePair<string, XYZ> kvp_e1 = dc_uuid_MediaEleme.ElementAt(cs);
                                oscr = Convert.ToInt32(Math.Round(PIC.unit_int_to_mm(kvp_e1.Value.X)));
                            }

                            // indexKeyToChange starts one past the last group and valueRange_d at
                            // twice the tolerance, so any group within tolerance beats the start
                            // value. Keys stay at the first member's coordinate: with tolerance
                            // 15, coordinates 100, 110 and 130 give groups 100 {100, 110} and 130
                            // {130}, because 130 is 30 from the key 100.
                            int indexKeyToChange = ltMudoSgM.Count + 1;
                            var valueRange_d = dtstDPL * 2;
                            for (int ii = 0; ii < ltMudoSgM.Count; ii++)
                            {
                                KeyValuePair<int, List<String>> kvpEUS = ltMudoSgM.ElementAt(ii);

                                if (Math.Abs(kvpEUS.Key - oscr) <= dtstDPL)
                                {
                                    kvpEUS = ltMudoSgM.ElementAt(ii);
                                    if (Math.Abs(kvpEUS.Key - oscr) < valueRange_d)
                                    {
                                        kvpEUS = ltMudoSgM.ElementAt(ii);
                                        valueRange_d = Math.Abs(kvpEUS.Key - oscr);
                                        indexKeyToChange = ii;
                                    }
                                }
                            }
                            if (indexKeyToChange < ltMudoSgM.Count)
                            {
                                var rg_cse01 = ltMudoSgM;
                                KeyValuePair<int, List<String>> kvpEUS = ltMudoSgM.ElementAt(indexKeyToChange);
                                var vStr = rg_cse01[kvpEUS.Key];
                                KeyValuePair<string, Element> kvp_c1De = dcEused.ElementAt(cs);
                                vStr.Add(kvp_c1De.Key);
                            }
                            else
                            {
                                var rg_cse02 = ltMudoSgM;
                                var dTscsqW = oscr;
                                var StlTIU = new List<string>();
                                KeyValuePair<string, Element> kvp_c1De = dcEused.ElementAt(cs);
                                StlTIU.Add(kvp_c1De.Key);
                                rg_cse02.Add(dTscsqW, StlTIU);
                            }
                        }

                        // Each group becomes a chain of element pairs. A group with fewer than two
                        // points adds nothing, and uUIReferenceone maps each point back to the
                        // first element seen at that point.
                        lsGtGsByEquipaments = new List<List<Element>>();
                        for (int c = 0; c < ltMudoSgM.Count; c++)
                        {
                            var r_dklrdts_ld_B = new List<XYZ>();
                            var uUIReferenceone = new Dictionary<XYZ, Element>();
                            for (int l = 0; l < ltMudoSgM.ElementAt(c).Value.Count; l++)
                            {
                                KeyValuePair<int, List<String>> kvpEUS = ltMudoSgM.ElementAt(c);
                                r_dklrdts_ld_B.Add(dc_uuid_MediaEleme[kvpEUS.Value[l]]);
                                if (!uUIReferenceone.ContainsKey(dc_uuid_MediaEleme[kvpEUS.Value[l]]))
                                {
                                    uUIReferenceone.Add(dc_uuid_MediaEleme[kvpEUS.Value[l]], dcEused[kvpEUS.Value[l]]);
                                }
                            }
                            if (r_dklrdts_ld_B.Count >= 2)
                            {
                                // Only the first point A.a.A returns is kept as the chain start.
                                // The chain then grows greedily: each step takes the remaining
                                // point for which A.a.A with the last kept point is smallest, with
                                // ties going to the lower index. That point is appended unless
                                // PIC.equal_pt finds it within the tolerance of the last kept
                                // point, and either way it leaves the pool.
                                List<XYZ> dteriosdf = A.a.A(r_dklrdts_ld_B);
                                if (dteriosdf != null && dteriosdf.Count >= 2)
                                {
                                    XYZ logzk = dteriosdf[0];
                                    dteriosdf.Clear();
                                    dteriosdf.Add(logzk);
                                    while (r_dklrdts_ld_B.Count > 0)
                                    {
                                        int SdksEOGW = 0;
                                        for (int r = 0; r < r_dklrdts_ld_B.Count; r++)
                                        {
                                            if (A.a.A(dteriosdf[dteriosdf.Count - 1], r_dklrdts_ld_B[r]) < A.a.A(dteriosdf[dteriosdf.Count - 1], r_dklrdts_ld_B[SdksEOGW]))
                                            {
                                                SdksEOGW = r;
                                            }
                                        }
                                        if (!PIC.equal_pt(dteriosdf[dteriosdf.Count - 1], r_dklrdts_ld_B[SdksEOGW], PIC.mm_to_unit_int(dtstDPL)))
                                        {
                                            dteriosdf.Add(r_dklrdts_ld_B[SdksEOGW]);
                                        }
                                        r_dklrdts_ld_B.RemoveAt(SdksEOGW);
                                    }
                                    // Consecutive chain points give the pairs, so a chain P0, P1,
                                    // P2 yields (P0, P1) and (P1, P2), and the middle element is
                                    // routed twice, once to each neighbour. A pair is dropped when
                                    // either point has no element in uUIReferenceone.
                                    if (dteriosdf.Count >= 2)
                                    {
                                        while (dteriosdf.Count > 1)
                                        {
                                            var dkO_L1u0D = new List<Element>();
                                            if (uUIReferenceone.ContainsKey(dteriosdf[0]))
                                            {
                                                dkO_L1u0D.Add(uUIReferenceone[dteriosdf[0]]);
                                            }
                                            if (uUIReferenceone.ContainsKey(dteriosdf[1]))
                                            {
                                                dkO_L1u0D.Add(uUIReferenceone[dteriosdf[1]]);
                                            }
                                            if (dkO_L1u0D.Count == 2)
                                            {
                                                lsGtGsByEquipaments.Add(dkO_L1u0D);
                                            }
                                            dteriosdf.RemoveAt(0);
                                        }
                                    }
                                }
                            }
                        }

                        // When no group yields a pair, TXT_Msg.INF4_Msg is shown with the mode
                        // text and the tolerance, and the command ends.
                        if (lsGtGsByEquipaments.Count == 0)
                        {
                            TaskDialog.Show(TXT_Msg.INF, TXT_Msg.INF4_Msg + (iPTm == 2 ? TXT_Msg.INF4_m2 : TXT_Msg.INF4_m3) + TXT_Msg.INF4_m4 + A.a.A(dtstDPL / 10 * dlFDZs, numDKFw) + TXT_Msg.INF4_m5 + ListParamAmbiente[0]);
                            return;
                        }
                    }
                }
                // Each pass takes one pair of ends through picking, end preparation, level lookup,
                // height adjustment, routing and post-processing.
                while (sdrftsDA)
                {
                    if (iPTm == 1)
                    {
                        Lev1 = null;
                        lstTtsA = new List<string>();
                        xyz01 = null;
                        // With st at -1, each iPTm 1 pass starts with an empty s_ID, so both ends
                        // of every pair are picked.
                        if (st != 1)
                        {
                            s_ID.Clear();
                        }
                    }
                    // The next pair moves from the list into s_ID. An empty list ends the command,
                    // which is the normal end of routing for iPTm 2 and 3.
                    if (iPTm > 1 && lsGtGsByEquipaments != null)
                    {
                        if (lsGtGsByEquipaments.Count == 0)
                            return;
                        s_ID.Clear();
                        s_ID.Add(lsGtGsByEquipaments[0][0].Id);
                        s_ID.Add(lsGtGsByEquipaments[0][1].Id);
                        lsGtGsByEquipaments.RemoveAt(0);
                    }
                    XYZ P1l1 = null;
                    XYZ P2l2 = null;
                    Element PpT01 = null;
                    Element Pp2L2 = null;
                    Connector Ccde = null;
                    Connector CCMDntTubo = null;
                    // There are two pick slots: slot 0 prompts only when s_ID is empty, and slot 1
                    // only when s_ID holds fewer than two entries, so elements already in s_ID
                    // skip their prompts. A cancelled pick is swallowed and leaves s_ID as it was.
                    for (int IecpMA = 0; IecpMA < 2; IecpMA++)
                    {
                        if (s_ID.Count < IecpMA + 1)
                        {
                            InsTub_SelFilter EVTub_f01 = new InsTub_SelFilter();
                            PIC_V.V.ter_conector_livre = true;

                            Reference r01 = null;
                            if (s_ID.Count == 1)
                            {
                                XYZ o = PIC.get_pt_from_location(DocA.GetElement(s_ID[0]).Location);
                            }
                            String m1 = TXT_Msg.INFs3;
                            if (viewActuTg || (iPTm == 1 && !sndMDOD))
                            {
                                m1 = TXT_Msg.INFs3;
                            }
                            try
                            {
                                r01 = sel.PickObject(ObjectType.Element, EVTub_f01, TXT_Msg.INF1 + (IecpMA + 1) + m1);
                            }
                            catch (Exception) { }
                            if (r01 != null)
                            {
                                Element e01 = DocA.GetElement(r01);

                                // When iTod is 1, or in the shifted StRK_ 2 with iSAch 5 case, and
                                // A.a.f accepts the element, a connector is chosen through A.a.A
                                // with prompt texts naming the end number. A valid result becomes
                                // Ccde for the first end or CCMDntTubo for the second.
                                if (iTod == 1 || (StRK_ == 2 && iSAch == 5))
                                {
                                    if (e01 != null && A.a.f(e01))
                                    {
                                        Connector con = A.a.A(e01, TXT_Msg.FatG01 + (IecpMA + 1) + TXT_Msg.FatG02, (IecpMA + 1) + TXT_Msg.FatG03, true);
                                        if (con != null && con.IsValidObject)
                                        {
                                            if (IecpMA == 0)
                                            {
                                                Ccde = con;
                                            }
                                            else
                                            {
                                                CCMDntTubo = con;
                                            }
                                        }
                                    }
                                }
                                // A picked element joins s_ID whether or not a connector was
                                // chosen for it.
                                if (e01 != null)
                                {
                                    s_ID.Add(e01.Id);
                                }
                            }
                        }
                    }
                    sndMDOD = false;
                    // P1l1 and P2l2 are still null at this point, so the command ends whenever
                    // s_ID holds fewer than two elements, for instance after a cancelled pick.
                    if ((s_ID.Count == 0 && (P1l1 == null || P2l2 == null))
                        || (s_ID.Count == 1 && P1l1 == null && P2l2 == null))
                    {
                        return;
                    }
                    if (s_ID.Count > 0)
                    {
                        PpT01 = DocA.GetElement(s_ID[0]);
                    }

                    if (s_ID.Count > 1)
                    {
                        Pp2L2 = DocA.GetElement(s_ID[1]);
                    }

                    if (PpT01 != null && P1l1 != null)
                    {
                        P2l2 = P1l1;
                        P1l1 = null;
                    }
                    // The level comes from either endpoint. It is resolved before the end preparation, which
                    // may replace the elements.
                    if (Lev1 == null)
                    {
                        Lev1 = A.a.I(PpT01);
                        if (Lev1 == null)
                        {
                            Lev1 = A.a.I(Pp2L2);
                        }
                    }

                    // The original elements are kept. If the end preparation replaces one and invalidates it,
                    // the free point of the other side is moved to the new element's height.
                    Element akltn = PpT01;
                    Element jfstf = Pp2L2;

                    if (PpT01 != null)
                    {
                        // The first end is prepared with the second end's element, free point and
                        // CCMDntTubo. The second end is then prepared against the already prepared
                        // first element and Ccde, so the order of the two calls matters. A null
                        // from either call ends the command.
                        PpT01 = A.a.A(PpT01, veriHN, SndSdmD, SsndSdmD, SsndAlaTipAhs, Pp2L2, P2l2, CCMDntTubo, SssnativTp01);
                        if (PpT01 == null)
                            return;
                    }

                    if (Pp2L2 != null)
                    {
                        Pp2L2 = A.a.A(Pp2L2, veriHN, SndSdmD, SsndSdmD, SsndAlaTipAhs, PpT01, P1l1, Ccde, SssnativTp01);
                        if (Pp2L2 == null)
                        {
                            return;
                        }
                    }

                    if (akltn != null && PpT01 != null && !akltn.IsValidObject &&
                        Pp2L2 == null && P2l2 != null)
                    {
                        XYZ ptA_C1 = PIC.get_lconectores(PpT01, true).OrderBy(c => c.Origin.Z).Last().Origin;
                        P2l2 = new XYZ(P2l2.X, P2l2.Y, ptA_C1.Z);
                    }
                    if (jfstf != null && Pp2L2 != null && !jfstf.IsValidObject &&
                        PpT01 == null && P1l1 != null)
                    {
                        XYZ ptb_C1 = PIC.get_lconectores(Pp2L2, true).OrderBy(c => c.Origin.Z).Last().Origin;
                        P1l1 = new XYZ(P1l1.X, P1l1.Y, ptb_C1.Z);
                    }

                    if (viewActuTg == false && s_ID.Count == 1 && P2l2 != null)
                    {
                        P2l2 = new XYZ(P2l2.X, P2l2.Y, PIC.fcn_elevation(PpT01.Id, P2l2));
                    }
                    // If no level is found, the fallbacks are: the view's parameter matched to a
                    // level parameter, then either element's level parameter. With no level at all
                    // the user is told and the command ends. The result of the second level lookup
                    // call is not stored.
                    if (Lev1 == null)
                    {
                        Lev1 = A.a.I(PpT01);
                        if (Lev1 == null)
                        {
                            A.a.I(Pp2L2);
                        }
                        if (Lev1 == null)
                        {
                            Parameter P1 = ((Element)viewActu).get_Parameter(PRF01.m_1005166L);

                            if (P1 != null)
                            {
                                Lev1 = new FilteredElementCollector(DocA).OfClass(typeof(Level)).FirstOrDefault(f =>
                                {
                                    return f.get_Parameter(PRF01.m_2126759L) == P1;
                                }) as Level;
                            }
                            if (Lev1 == null)
                            {
                                Parameter P2 = PpT01.get_Parameter(PRF01.m_1001365L);
                                if (P2 != null && P2.HasValue)
                                {
                                    if (P2.StorageType == StorageType.ElementId)
                                    {
                                        Lev1 = DocA.GetElement(P2.AsElementId()) as Level;
                                    }
                                }
                                if (Lev1 == null)
                                {
                                    P2 = Pp2L2.get_Parameter(PRF01.m_1001365L);
                                    if (P2 != null && P2.HasValue && P2.StorageType == StorageType.ElementId)
                                    {
                                        Lev1 = DocA.GetElement(P2.AsElementId()) as Level;
                                    }
                                }
                            }
                            if (Lev1 == null)
                            {
                                TaskDialog.Show(TXT_Msg.INF, TXT_Msg.INF1_msg);
                                return;
                            }
                        }
                    }
                    // C4df and C5d are the point lists PIC.get_lpt_obj gives for each end, and a
                    // missing list falls back to that end's free point. Only the first point's Z
                    // is used in the height checks below.
                    var C4df = PIC.get_lpt_obj(PpT01);
                    var C5d = PIC.get_lpt_obj(Pp2L2);
                    if (C4df == null && P1l1 != null)
                    {
                        C4df = new List<XYZ>();
                        C4df.Add(P1l1);
                    }
                    if (C5d == null && P2l2 != null)
                    {
                        C5d = new List<XYZ> { P2l2 };
                    }
                    // dgsRPLBX_D_d keeps thi from before the Hf and Hff adjustments, so the forced
                    // free-point heights below start from the unadjusted value.
                    double dgsRPLBX_D_d = thi;
                    // && binds before ||, so the test holds in three cases: with the Hff tag, an
                    // end whose first Z is near both 0 and wi; with the Hf tag, an end whose first
                    // Z is near thi. Every closeness test allows 1.5 times the A.a.J value of
                    // SsndAlaTipAhs, through PIC.mm_to_unit_int. A match clears eithie; otherwise
                    // thi is changed below.
                    if (C4df != null && SsndAlaTip.Contains(TXT_Var.Hff) &&
                        PIC.equal_num(0, C4df[0].Z, PIC.mm_to_unit_int(A.a.J(SsndAlaTipAhs) * 1.5)) &&
                        PIC.equal_num(PIC.mm_to_unit_int(wi), C4df[0].Z, PIC.mm_to_unit_int(A.a.J(SsndAlaTipAhs) * 1.5)) || (C5d != null &&
                        SsndAlaTip.Contains(TXT_Var.Hff) && PIC.equal_num(0, C5d[0].Z, PIC.mm_to_unit_int(A.a.J(SsndAlaTipAhs) * 1.5))
                        && PIC.equal_num(PIC.mm_to_unit_int(wi), C5d[0].Z, PIC.mm_to_unit_int(A.a.J(SsndAlaTipAhs) * 1.5)) || (C4df != null &&
                        SsndAlaTip.Contains(TXT_Var.Hf) && PIC.equal_num(PIC.mm_to_unit_int(thi), C4df[0].Z, PIC.mm_to_unit_int(A.a.J(SsndAlaTipAhs) * 1.5))
                        || C5d != null && SsndAlaTip.Contains(TXT_Var.Hf) && PIC.equal_num(PIC.mm_to_unit_int(thi), C5d[0].Z, PIC.mm_to_unit_int(A.a.J(SsndAlaTipAhs) * 1.5)))))
                    {
                        eithie = false;
                        if (SsndAlaTip.Contains(TXT_Var.Hff) && PpT01 == null && viewActuTg == false)
                        {
                            P1l1 = new XYZ(P1l1.X, P1l1.Y, 0 - PIC.mm_to_unit_int(A.a.J(SsndAlaTipAhs)));
                        }
                        if (SsndAlaTip.Contains(TXT_Var.Hff) && Pp2L2 == null && viewActuTg == false)
                        {
                            P2l2 = new XYZ(P2l2.X, P2l2.Y, 0 - PIC.mm_to_unit_int(A.a.J(SsndAlaTipAhs)));
                        }
                    }
                    else if (SsndAlaTip.Contains(TXT_Var.Hff))
                    {
                        // Without a match, thi is derived from the A.a.J value of SsndAlaTipAhs.
                        // With wi 2800 and a value of 25, Hff gives thi 2775; with thi 300 and the
                        // Hf tag, thi becomes 325.
                        thi = wi - A.a.J(SsndAlaTipAhs);
                    }
                    else if (SsndAlaTip.Contains(TXT_Var.Hf))
                    {
                        thi = thi + A.a.J(SsndAlaTipAhs);
                    }
                    // In a non-3D view, an end without an element whose free point lies within 10
                    // of Z 0 is lifted to the unadjusted thi plus the SsndAlaTipAhs value, and
                    // eithie is cleared. The element test comes first, so the Z is read only for
                    // such an end.
                    if (SsndAlaTip.Contains(TXT_Var.Hf) && PpT01 == null && viewActuTg == false && PIC.equal_num(P1l1.Z, 0, PIC.mm_to_unit_int(10)))
                    {
                        eithie = false;
                        P1l1 = new XYZ(P1l1.X, P1l1.Y, PIC.mm_to_unit_int(dgsRPLBX_D_d + A.a.J(SsndAlaTipAhs)));
                    }
                    if (SsndAlaTip.Contains(TXT_Var.Hf) && Pp2L2 == null && viewActuTg == false && PIC.equal_num(P2l2.Z, 0, PIC.mm_to_unit_int(10)))
                    {
                        eithie = false;
                        P2l2 = new XYZ(P2l2.X, P2l2.Y, PIC.mm_to_unit_int(dgsRPLBX_D_d + A.a.J(SsndAlaTipAhs)));
                    }
                    if (P1l1 == null)
                    {
                        P1l1 = xyz01;
                    }
                    // A free point is made relative to the level elevation when Lev1 is valid and
                    // then passed through PIC.point_to_mm; without a valid level, only
                    // PIC.point_to_mm is applied.
                    if (P1l1 != null && Lev1 != null && Lev1.IsValidObject)
                    {
                        P1l1 = PIC.point_to_mm(P1l1 - new XYZ(0, 0, Lev1.Elevation));
                    }
                    else if (P1l1 != null)
                    {
                        P1l1 = PIC.point_to_mm(P1l1);
                    }
                    if (P2l2 != null && Lev1 != null && Lev1.IsValidObject)
                    {
                        P2l2 = PIC.point_to_mm(P2l2 - new XYZ(0, 0, Lev1.Elevation));
                    }
                    else if (P2l2 != null)
                    {
                        P2l2 = PIC.point_to_mm(P2l2);
                    }
                    List<Element> conduits = null;
                    // Three routing paths: the veriHN pair of diameters, the curve route A.B.A when
                    // iSAch is set for an Hf tag between two elements with no forced height, and
                    // the default router.
                    if (veriHN)
                    {
                        conduits = A.a.A(SssnativTp01, SndSdmD, SsndSdmD, PpT01, Pp2L2, P1l1, P2l2, thi, eithie, Lev1, null, null, SsndAlaTip, lstTtsA, null, null, Ccde, CCMDntTubo);
                    }
                    else if (iSAch > 0 && SsndAlaTip.Contains(TXT_Var.Hf) && PpT01 != null && Pp2L2 != null && !eithie)
                    {
                        conduits = A.B.A(
                                PpT01,
                                Pp2L2,
                                P1l1,
                                P2l2,
                                thi,
                                iSAch,
                                SsndAlaTip,
                                SssnativTp01,
                                SsndAlaTipAhs,
                                Lev1,
                                lstTtsA,
                                eithie,
                                Ccde,
                                CCMDntTubo
                            );
                    }
                    else
                    {
                        conduits = A.a.A(SssnativTp01, SsndAlaTipAhs, PpT01, Pp2L2, P1l1, P2l2, thi, eithie, Lev1, null, null, SsndAlaTip, lstTtsA, null, null, true, Ccde, CCMDntTubo);
                    }
                    // A single result between two elements, with the HfI tag and no veriHN, may be
                    // rebuilt through an offset. The run must have two valid connectors more than
                    // PIC.mm_to_unit_int(100) apart, and its rise must be under 0.2 times its
                    // horizontal span, so a span of 1000 allows a rise below 200. Any exception
                    // inside is swallowed.
                    if (!veriHN && conduits != null && conduits.Count == 1 && SsndAlaTip.Contains(TXT_Var.HfI) && PpT01 != null && Pp2L2 != null)
                    {
                        try
                        {
                            List<Connector> conConduit01 = PIC.get_lconectores(conduits[0], false);

                            if (conConduit01 != null && conConduit01.Count == 2 && conConduit01[0].IsValidObject && conConduit01[1].IsValidObject)
                            {
                                if (conConduit01[0].Origin.DistanceTo(conConduit01[1].Origin) > PIC.mm_to_unit_int(100) &&
                                    Math.Abs(conConduit01[0].Origin.Z - conConduit01[1].Origin.Z) < (conConduit01[0].Origin.DistanceTo(new XYZ(conConduit01[1].Origin.X, conConduit01[1].Origin.Y, conConduit01[0].Origin.Z))) * 0.2)
                                {
                                    // u_coduit01 and u_coduit02 are the connectors joined to the
                                    // run's two ends. If the first end is joined to Pp2L2, the two
                                    // elements are swapped so that PpT01 matches the run's first
                                    // end for the rebuilt pieces.
                                    Connector u_coduit01 = PIC.get_conector_connected(conConduit01[0], false, true, -1);
                                    Connector u_coduit02 = PIC.get_conector_connected(conConduit01[1], false, true, -1);
                                    if ((u_coduit01.Owner.Id).Equals(Pp2L2.Id))
                                    {
                                        Element S11 = PpT01;
                                        PpT01 = Pp2L2;
                                        Pp2L2 = S11;
                                    }
                                    // The rebuild needs the two joined connectors' BasisZ to be
                                    // negations of each other, neither of them to be the exact
                                    // negation of its run connector's BasisZ, and both Z
                                    // components under 0.001. The angles from PIC.ang_plano_XY
                                    // must then differ by π within one degree.
                                    if (!u_coduit01.CoordinateSystem.BasisZ.IsAlmostEqualTo(conConduit01[0].CoordinateSystem.BasisZ * -1) &&
                                        !u_coduit02.CoordinateSystem.BasisZ.IsAlmostEqualTo(conConduit01[1].CoordinateSystem.BasisZ * -1) && u_coduit01.CoordinateSystem.BasisZ.IsAlmostEqualTo(u_coduit02.CoordinateSystem.BasisZ * -1) &&
                                        u_coduit01.CoordinateSystem.BasisZ.Z < 0.001 && u_coduit02.CoordinateSystem.BasisZ.Z < 0.001)
                                    {
                                        double d1 = PIC.ang_plano_XY(XYZ.Zero, u_coduit01.CoordinateSystem.BasisZ);
                                        double d2 = PIC.ang_plano_XY(XYZ.Zero, u_coduit02.CoordinateSystem.BasisZ);
                                        if (PIC.equal_ang_rad(d1, d2 + Math.PI, 1 * (Math.PI / 180)))
                                        {
                                            // p3 comes from PIC.inters_pic of the line from p1
                                            // along d1 and the line from p2 along d1 plus π/2, set
                                            // to p1's Z. Each end point then moves by a third of
                                            // the p1 to p3 distance along its own angle; for a
                                            // distance of 3, both move by 1.
                                            XYZ p1 = A.a.b(u_coduit01);
                                            XYZ p2 = A.a.b(u_coduit02);
                                            XYZ p3 = PIC.inters_pic(p1, PIC.polar_plano_XY(p1, d1, 10), p2, PIC.polar_plano_XY(p2, d1 + (Math.PI) * 0.5, 10), false);
                                            p3 = new XYZ(p3.X, p3.Y, p1.Z);
                                            double dx = p1.DistanceTo(p3) / 3.0;
                                            p1 = PIC.polar_plano_XY(p1, d1, dx);
                                            p2 = PIC.polar_plano_XY(p2, d2, dx);
                                            // The original single run is deleted in its own
                                            // committed transaction before the middle piece is
                                            // built.
                                            using (Transaction t1 = new Transaction(DocA))
                                            {
                                                t1.Start(PRF01.Pt402);
                                                DocA.Delete(conduits[0].Id);
                                                t1.Commit();
                                            }
                                            conduits = null;
                                            // The middle piece is built between p1 and p2 with no
                                            // elements and the tag plus TXT_Var.HfF. If exactly
                                            // one piece results, each end element is routed to it,
                                            // and the list is assembled as first-end pieces, the
                                            // middle piece, then the second-end pieces reversed.
                                            // Otherwise the route between the two elements is
                                            // built again with the default call's arguments,
                                            // without the connectors.
                                            List<Element> conduitsA = A.a.A(SssnativTp01, SsndAlaTipAhs, null, null, PIC.point_to_mm(p1), PIC.point_to_mm(p2), thi, false, Lev1, null, null, SsndAlaTip + TXT_Var.HfF, lstTtsA, null, null, true);
                                            if (conduitsA != null && conduitsA.Count == 1)
                                            {
                                                conduits = A.a.A(SssnativTp01, SsndAlaTipAhs, PpT01, conduitsA[0], null, null, thi, false, Lev1, null, null, SsndAlaTip + TXT_Var.HfF, lstTtsA, null, null, true);
                                                List<Element> conduitsB = A.a.A(SssnativTp01, SsndAlaTipAhs, Pp2L2, conduitsA[0], null, null, thi, false, Lev1, null, null, SsndAlaTip + TXT_Var.HfF, lstTtsA, null, null, true);

                                                if (conduits == null)
                                                {
                                                    conduits = new List<Element>();
                                                }

                                                if (conduitsA != null && conduitsA.Count > 0)
                                                {
                                                    foreach (Element cde01 in conduitsA)
                                                    {
                                                        conduits.Add(cde01);
                                                    }
                                                }

                                                if (conduitsB != null && conduitsB.Count > 0)
                                                {
                                                    conduitsB.Reverse();
                                                    foreach (Element cde01 in conduitsB)
                                                    {
                                                        conduits.Add(cde01);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                conduits = A.a.A(SssnativTp01, SsndAlaTipAhs, PpT01, Pp2L2, P1l1, P2l2, thi, eithie, Lev1, null, null, SsndAlaTip, lstTtsA, null, null, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                    }

                    // Results are post-processed only outside veriHN. First the filter stored for
                    // SsndMdam is read: each string rule of each ElementParameterFilter in its
                    // LogicalAndFilter that has a non-empty rule string and a named
                    // ParameterElement is applied. Every routed element whose parameter of that
                    // name is a writable string gets the rule string, each set in its own
                    // transaction, with failures ignored.
                    if (conduits != null && conduits.Count > 0 && !veriHN)
                    {
                        if (dicTypPrmTip_Fi != null && dicTypPrmTip_Fi.Count > 0 && dicTypPrmTip_Fi.ContainsKey(SsndMdam))
                        {
                            ParameterFilterElement dsllds4ls5 = dicTypPrmTip_Fi[SsndMdam];
                            var dkltkw3_ss = new List<string>();

                            var dgdsls4w = dsllds4ls5.GetElementFilter();
                            if (dgdsls4w != null)
                            {
                                var dlkfx8 = dgdsls4w as LogicalAndFilter;
                                if (dlkfx8 != null)
                                {
                                    foreach (ElementFilter eplf in dlkfx8.GetFilters())
                                    {
                                        var eleftf = eplf as ElementParameterFilter;
                                        if (eleftf != null)
                                        {
                                            foreach (FilterRule fiteof in eleftf.GetRules())
                                            {
                                                var fitfx9 = fiteof as FilterStringRule;
                                                if (fitfx9 != null)
                                                {
                                                    var if5_xdk9 = DocA.GetElement(fiteof.GetRuleParameter()) as ParameterElement;
                                                    if (fitfx9.RuleString != null && fitfx9.RuleString.Length > 0 && if5_xdk9 != null && if5_xdk9.Name != null && if5_xdk9.Name.Length > 0)
                                                    {
                                                        foreach (Element egat2x3_ in conduits)
                                                        {
                                                            // When sato is 1, an Hf or Hff tag is present and
                                                            // SsndMdam differs from SsndSdmAhs, Conduit elements
                                                            // whose two connectors share X and Y within
                                                            // PIC.mm_to_unit_int(1) are skipped here; these
                                                            // pieces can take the SsndSdmAhs filter values
                                                            // further down instead.
                                                            if (sato == 1 && egat2x3_.GetType() == typeof(Conduit))
                                                            {
                                                                if (SsndAlaTip.Contains(TXT_Var.Hff) || SsndAlaTip.Contains(TXT_Var.Hf))
                                                                {
                                                                    if (!SsndMdam.Equals(SsndSdmAhs))
                                                                    {
                                                                        List<Connector> cons_sv = PIC.get_lconectores(egat2x3_, false);
                                                                        if (cons_sv != null && cons_sv.Count == 2 && PIC.equal_num(cons_sv[0].Origin.X, cons_sv[1].Origin.X, PIC.mm_to_unit_int(1)) && PIC.equal_num(cons_sv[0].Origin.Y, cons_sv[1].Origin.Y, PIC.mm_to_unit_int(1)))
                                                                        {
                                                                            continue;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            Parameter Paramet = egat2x3_.LookupParameter(if5_xdk9.Name);
                                                            if (Paramet != null && !Paramet.IsReadOnly && Paramet.StorageType == StorageType.String)
                                                            {
                                                                using (Transaction t2 = new Transaction(DocA))
                                                                {
                                                                    t2.Start(PRF01.Pt403);
                                                                    try
                                                                    {
                                                                        Paramet.Set(fitfx9.RuleString);
                                                                    }
                                                                    catch { }
                                                                    t2.Commit();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The vertical check runs with the HfI tag, or when eithie is false and
                        // PIC.tem_conector_direcao is true for PpT01 and either also for Pp2L2, or
                        // Pp2L2 is missing and the free points are more than 50 apart in Z.
                        if (SsndAlaTip.Contains(TXT_Var.HfI) ||
                            (!eithie && PIC.tem_conector_direcao(PpT01, true) == true &&
                            (PIC.tem_conector_direcao(Pp2L2, true) == true || (Pp2L2 == null && P1l1 != null && P2l2 != null && Math.Abs(P2l2.Z - P1l1.Z) > 50))))
                        {
                            // Over Conduit elements with two connectors, skd1 tracks the highest
                            // rounded connector Z, while tugs and ouIP track the highest and
                            // lowest Z of level pieces, meaning end Zs within 5 of each other and
                            // a length over PIC.mm_to_unit_int(50). If the level pieces span under
                            // 5 and their top is within 5 of skd1, TXT_.F_V is appended; otherwise
                            // TXT_Var.SHff is. For example, level pieces at 3000 and 3002 with a
                            // riser to 3500 give SHff.
                            double tugs = 0;
                            double ouIP = 0;
                            bool v_S1P = false;
                            bool fty_v_1 = false;
                            int skd1 = 0;
                            foreach (Element con01 in conduits)
                            {
                                if (con01.GetType() != typeof(Conduit))
                                    continue;

                                List<Connector> ConexC = PIC.get_lconectores(con01, false);
                                if (ConexC != null && ConexC.Count == 2)
                                {
                                    int pot01 = Convert.ToInt32(Math.Round(PIC.unit_int_to_mm(ConexC[0].Origin.Z)));
                                    int pot02 = Convert.ToInt32(Math.Round(PIC.unit_int_to_mm(ConexC[1].Origin.Z)));
                                    if (!fty_v_1)
                                    {
                                        skd1 = Math.Max(pot01, pot02);
                                        fty_v_1 = true;
                                    }
                                    else
                                    {
                                        skd1 = Math.Max(skd1, Math.Max(pot01, pot02));
                                    }
                                    if (Math.Abs(pot01 - pot02) < 5 && ConexC[0].Origin.DistanceTo(ConexC[1].Origin) > PIC.mm_to_unit_int(50))
                                    {
                                        if (!v_S1P)
                                        {
                                            tugs = Math.Max(pot01, pot02);
                                            ouIP = Math.Min(pot01, pot02);
                                            v_S1P = true;
                                        }
                                        else
                                        {
                                            tugs = Math.Max(tugs, Math.Max(pot01, pot02));
                                            ouIP = Math.Min(ouIP, Math.Min(pot01, pot02));
                                        }
                                    }
                                }
                            }
                            String emt1 = TXT_Var.SHff;
                            if (v_S1P && fty_v_1 && tugs - ouIP < 5 && Math.Abs(skd1 - tugs) < 5)
                            {
                                emt1 = TXT_.F_V;
                            }
                            SsndAlaTip += emt1;
                        }

                        // The retype and resize step needs an Hf or Hff tag and either a non-empty
                        // SssnativTp01 that differs from SndSdmA, or an SsndSdmAhs that differs
                        // from SsndMdam and has a stored filter.
                        if (SsndAlaTip.Contains(TXT_Var.Hff) || SsndAlaTip.Contains(TXT_Var.Hf))
                        {
                            if ((SssnativTp01.Length > 0 && !SssnativTp01.Equals(SndSdmA)) || (!SsndMdam.Equals(SsndSdmAhs) && dicTypPrmTip_Fi != null && dicTypPrmTip_Fi.Count > 0 && dicTypPrmTip_Fi.ContainsKey(SsndSdmAhs)))
                            {
                                var cs1 = new List<ElementId>();
                                var cdrmc = new List<ElementId>();
                                double dsolmds2 = 0;

                                // dsolmds2 is the length a vertical piece must exceed to count. It
                                // is |thi| for shifted StRK_ 1, the distance from the higher
                                // first-point Z of the two ends to thi for StRK_ 3, and 0
                                // otherwise.
                                if (StRK_ == 1 && thi != 0)
                                {
                                    dsolmds2 = PIC.mm_to_unit_int(Math.Abs(thi));
                                }
                                else if (StRK_ == 3 && thi != 0)
                                {
                                    dsolmds2 = Math.Abs(Math.Max(C4df[0].Z, C5d[0].Z) - PIC.mm_to_unit_int(thi));
                                }
                                // A Conduit element goes into cs1 when the SHff suffix was
                                // appended, or when it is vertical (same X and Y within
                                // PIC.mm_to_unit_int(1)) and longer than dsolmds2; the rest go
                                // into cdrmc. Only cs1 is retyped, restamped and resized, while
                                // cdrmc supplies the reference size.
                                foreach (Element con01 in conduits)
                                {
                                    if (con01.GetType() == typeof(Conduit))
                                    {
                                        List<Connector> con_RB = PIC.get_lconectores(con01, false);
                                        if (SsndAlaTip.Contains(TXT_Var.SHff) || (con_RB != null && con_RB.Count == 2 && PIC.equal_num(con_RB[0].Origin.X, con_RB[1].Origin.X, PIC.mm_to_unit_int(1)) && PIC.equal_num(con_RB[0].Origin.Y, con_RB[1].Origin.Y, PIC.mm_to_unit_int(1)) && con_RB[0].Origin.DistanceTo(con_RB[1].Origin) > dsolmds2))
                                        {
                                            cs1.Add(con01.Id);
                                        }
                                        else
                                        {
                                            cdrmc.Add(con01.Id);
                                        }
                                    }
                                }
                                if (cs1.Count > 0)
                                {
                                    // The ConduitType named exactly SndSdmA is found by scanning
                                    // the conduit types, and cs1 is changed to it in one
                                    // transaction; a thrown error is ignored and the transaction
                                    // still commits. Without such a type nothing is retyped or
                                    // resized.
                                    if (SssnativTp01.Length > 0 && !SssnativTp01.Equals(SndSdmA))
                                    {
                                        ConduitType ConduiteTypes = null;
                                        var cfisdl = new FilteredElementCollector(DocA);
                                        cfisdl.OfClass(typeof(ConduitType));
                                        for (int cp = 0; cp < cfisdl.Count(); cp++)
                                        {
                                            var ConduiteType = cfisdl.ElementAtOrDefault(cp) as ConduitType;
                                            if (ConduiteType.Name.Equals(SndSdmA))
                                            {
                                                ConduiteTypes = ConduiteType;
                                                break;
                                            }
                                        }
                                        if (ConduiteTypes != null)
                                        {
                                            using (Transaction t3 = new Transaction(DocA))
                                            {
                                                t3.Start(PRF01.Pt403);
                                                try
                                                {
                                                    Element.ChangeTypeId(DocA, cs1, ConduiteTypes.Id);
                                                }
                                                catch { }
                                                t3.Commit();
                                            }

                                            if (cdrmc.Count > 0)
                                            {
                                                // Cdt is the last still valid element of cdrmc,
                                                // because the loop overwrites it each time; the
                                                // retyped pieces follow its size.
                                                Element Cdt = null;

                                                foreach (ElementId cs3gf in cdrmc)
                                                {
                                                    Element Sp3gs = DocA.GetElement(cs3gf);
                                                    if (Sp3gs != null && Sp3gs.IsValidObject)
                                                    {
                                                        Cdt = Sp3gs;
                                                    }
                                                }

                                                // ooIll collects the InnerDiameter and
                                                // NominalDiameter, through PIC.unit_int_to_mm, of
                                                // each ConduitSize used in size lists for the retype
                                                // target. The size table is the ConduitSizeSettings
                                                // entry whose trimmed key equals the name of the
                                                // element held in the type's PRF01.m_1140118L
                                                // parameter; with no such element, the keys are
                                                // compared with TXT_.F_V.
                                                List<List<double>> ooIll = new List<List<double>>();
                                                FilteredElementCollector coll = new FilteredElementCollector(DocA);
                                                IList<Element> coct = coll.OfClass(typeof(ConduitType)).ToElements();
                                                ConduitSizeSettings csz = ConduitSizeSettings.GetConduitSizeSettings(DocA);

                                                foreach (Element coct1f in coct)
                                                {
                                                    ConduitType ct = null;
                                                    if (coct1f != null)
                                                    {
                                                        ct = coct1f as ConduitType;
                                                    }

                                                    if (coct1f != null && ct != null && ct.Name == ConduiteTypes.Name)
                                                    {
                                                        Element ebsss = null;
                                                        ParameterSetIterator pit = ct.Parameters.ForwardIterator();
                                                        while (pit.MoveNext())
                                                        {
                                                            Parameter pcur = pit.Current as Autodesk.Revit.DB.Parameter;
                                                            if (pcur != null && pcur.HasValue)
                                                            {
                                                                if ((pcur.Definition as InternalDefinition).BuiltInParameter.Equals(PRF01.m_1140118L))
                                                                {
                                                                    ebsss = ct.Document.GetElement(pcur.AsElementId());
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        String ss5ws = TXT_.F_V;
                                                        if (ebsss != null)
                                                        {
                                                            ss5ws = ebsss.Name;
                                                        }

                                                        ConduitSizes ebsls7 = null;
                                                        foreach (var cs3gs in csz)
                                                        {
                                                            if (cs3gs.Key.Trim() == ss5ws)
                                                            {
                                                                ebsls7 = cs3gs.Value;
                                                                break;
                                                            }
                                                        }

                                                        if (ebsls7 != null)
                                                        {
                                                            foreach (ConduitSize csczx in ebsls7)
                                                            {
                                                                if (csczx.UsedInSizeLists)
                                                                {
                                                                    ooIll.Add(new List<double> { PIC.unit_int_to_mm(csczx.InnerDiameter), PIC.unit_int_to_mm(csczx.NominalDiameter) });
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Resizing needs a reference element and at least
                                                // two sizes. The reference value dxio3 is Cdt's
                                                // PRF01.m_1140126L parameter, and each valid cs1
                                                // element with a positive value of the same
                                                // parameter is checked against it.
                                                if (Cdt != null && ooIll.Count > 1)
                                                {
                                                    Parameter Diameter4 = Cdt.get_Parameter(PRF01.m_1140126L);

                                                    if (Diameter4 != null && Diameter4.HasValue && Diameter4.StorageType == StorageType.Double && Diameter4.AsDouble() > 0)
                                                    {
                                                        double dxio3 = PIC.unit_int_to_mm(Diameter4.AsDouble());
                                                        foreach (ElementId plm4_W_ in cs1)
                                                        {
                                                            Element cxdl = DocA.GetElement(plm4_W_);
                                                            if (cxdl != null && cxdl.IsValidObject)
                                                            {
                                                                Diameter4 = cxdl.get_Parameter(PRF01.m_1140126L);
                                                                if (Diameter4 != null && Diameter4.HasValue && Diameter4.StorageType == StorageType.Double && Diameter4.AsDouble() > 0)
                                                                {
                                                                    double dckis8 = PIC.unit_int_to_mm(Diameter4.AsDouble());
                                                                    try
                                                                    {
                                                                        double IpjErrrea = 99999;
                                                                        double EreaDdcpp = 0;
                                                                        double DcpIpmPl = 0;
                                                                        // The search keeps the size whose InnerDiameter is
                                                                        // nearest dxio3, but a candidate above dxio3 + 0.5
                                                                        // replaces the best only when its gap is under 0.4
                                                                        // times the best gap. With dxio3 20 and inner sizes
                                                                        // 16, 21 and 26: 16 gives gap 4; 21 gives gap 1,
                                                                        // under 1.6, so it wins; 26 gives gap 6 and is
                                                                        // skipped.
                                                                        foreach (var ooIll1 in ooIll)
                                                                        {
                                                                            if (Math.Abs(ooIll1[0] - dxio3) < IpjErrrea)
                                                                            {
                                                                                if (ooIll1[0] <= dxio3 + 0.5 || Math.Abs(ooIll1[0] - dxio3) < IpjErrrea * 0.4)
                                                                                {
                                                                                    IpjErrrea = Math.Abs(ooIll1[0] - dxio3);
                                                                                    EreaDdcpp = ooIll1[0];
                                                                                    DcpIpmPl = ooIll1[1];
                                                                                }
                                                                            }
                                                                        }

                                                                        // The element changes only when the chosen
                                                                        // InnerDiameter differs from its own value by more
                                                                        // than 1. The NominalDiameter of that size is then
                                                                        // written to its PRF01.m_1140123L parameter in a
                                                                        // transaction of its own.
                                                                        if (EreaDdcpp > 0 && Math.Abs(EreaDdcpp - dckis8) > 1)
                                                                        {
                                                                            using (Transaction t4 = new Transaction(DocA))
                                                                            {
                                                                                t4.Start(PRF01.Pt400);
                                                                                try
                                                                                {
                                                                                    Diameter4 = cxdl.get_Parameter(PRF01.m_1140123L);
                                                                                    if (Diameter4 != null)
                                                                                    {
                                                                                        Diameter4.Set(PIC.mm_to_unit_int(DcpIpmPl));
                                                                                    }
                                                                                }
                                                                                catch { }
                                                                                t4.Commit();
                                                                            }
                                                                        }
                                                                    }
                                                                    catch { }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The cs1 pieces then get the string rule values of the filter
                                    // stored for SsndSdmAhs, walked the same way as for SsndMdam
                                    // above. A piece can therefore receive values from both
                                    // filters, with the later one winning where a parameter is
                                    // shared.
                                    if (!SsndMdam.Equals(SsndSdmAhs) && dicTypPrmTip_Fi != null && dicTypPrmTip_Fi.Count > 0 && dicTypPrmTip_Fi.ContainsKey(SsndSdmAhs))
                                    {
                                        ParameterFilterElement dsllds4ls5 = dicTypPrmTip_Fi[SsndSdmAhs];
                                        var dkltkw3_ss = new List<string>();

                                        var dgdsls4w = dsllds4ls5.GetElementFilter();
                                        if (dgdsls4w != null)
                                        {
                                            var SSdoFiltff = dgdsls4w as LogicalAndFilter;
                                            if (SSdoFiltff != null)
                                            {
                                                foreach (ElementFilter c1411b in SSdoFiltff.GetFilters())
                                                {
                                                    var ParamFit = c1411b as ElementParameterFilter;
                                                    if (ParamFit != null)
                                                    {
                                                        foreach (FilterRule c2f141c in ParamFit.GetRules())
                                                        {
                                                            var fsIstde = c2f141c as FilterStringRule;
                                                            if (fsIstde != null)
                                                            {
                                                                var PPFit = DocA.GetElement(c2f141c.GetRuleParameter()) as ParameterElement;
                                                                if (fsIstde.RuleString != null && fsIstde.RuleString.Length > 0 && PPFit != null && PPFit.Name != null && PPFit.Name.Length > 0)
                                                                {
                                                                    foreach (ElementId dpthnm_6m4l_wwss in cs1)
                                                                    {
                                                                        Element Msupxsd5 = DocA.GetElement(dpthnm_6m4l_wwss);
                                                                        if (Msupxsd5 != null)
                                                                        {
                                                                            Parameter param = Msupxsd5.LookupParameter(PPFit.Name);
                                                                            if (param != null && !param.IsReadOnly && param.StorageType == StorageType.String)
                                                                            {
                                                                                using (Transaction t2 = new Transaction(DocA))
                                                                                {
                                                                                    t2.Start(PRF01.Pt403);
                                                                                    try
                                                                                    {
                                                                                        param.Set(fsIstde.RuleString);
                                                                                    }
                                                                                    catch { }
                                                                                    t2.Commit();
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The pass ends by deciding whether another runs. iPTm 1 repeats when a second
                    // element was routed. Any iPTm above 1 with a pair list repeats until the list
                    // runs out and the empty-list check returns.
                    sdrftsDA = false;
                    xyz01 = null;
                    if (!sdrftsDA)
                    {
                        sdrftsDA = (iPTm == 1 && Pp2L2 != null);
                    }
                    if (iPTm > 1 && lsGtGsByEquipaments != null)
                    {
                        sdrftsDA = true;
                    }
                }
            }
        }
    }
}
