/*
 * Resizes connected runs of conduit or cable tray, and the elements attached to them, using sizes
 * chosen in the dtForm dialog. Elements come from the caller, the Revit selection or a filtered
 * pick, and PIC.get_trecho_tub groups them into runs in dtParam.ltrc. The dialog opens with
 * defaults read from a data file. After confirmation, each run is handled alone: dialog values
 * from the row with the same index are written to its segments, a size row is looked up in m_ldia,
 * and, unless sizes already match, the run's fittings are removed, segments and neighbours
 * resized, elbows rebuilt and end connections restored. Work is split over several Revit
 * transactions per run, each committed in turn.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI.Selection;

using Revit.SDK.Samples.DALVAVAN.CS;
using ASD;
using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    partial class B
    {
        /// <summary>
        /// Execucao da acao associada ao botao da ferramenta
        /// </summary>
        /// <param name="usComandoEscolhido">codigo do comando escolhido pelo utilizador</param>
        public static void A(List<ElementId> lElementosSel, int usComandoEscolhido)
        {
            // m_dtForm is filled here with the runs and the dialog defaults. Its m_lst and m_ldia
            // members, read after the dialog, are never set in this method.
            dtParam m_dtForm = new dtParam();
            // A zero or negative command code ends the command before anything is selected. A
            // positive code is later stored in tip_dim.
            if( usComandoEscolhido <= 0 )
            {
                return;
            }

            List<ElementId> lElemSel = null;
            // The caller's list is copied so that nothing added later changes it. A null or empty
            // list makes the method fall back to the current Revit selection.
            if( lElementosSel != null &&
                lElementosSel.Count > 0 )
            {
                lElemSel = new List<ElementId>(lElementosSel);
            }

            //ver objectos selecionados
            if( lElemSel == null )
            {
                // This branch runs only when the caller passed no usable ids.
                Autodesk.Revit.UI.Selection.Selection cli_sel = PIC_V.V.Doc.Selection;

                lElemSel = new List<ElementId>();

                //primeiro objectos selecionados por RVT
                foreach( var rid in cli_sel.GetElementIds() )
                {
                    Element el = PIC_V.V.Doc.Document.GetElement(rid);
                    if( el != null )
                    {
                        // Only cable trays, conduits and their fittings are kept. Elements of any
                        // other category in the selection are dropped without a message.
                        if(PIC.fcn_getBuiltInCategory(el) == BuiltInCategory.OST_CableTray ||
                           PIC.fcn_getBuiltInCategory(el) == BuiltInCategory.OST_Conduit || 
                           PIC.fcn_getBuiltInCategory(el) == BuiltInCategory.OST_CableTrayFitting ||
                           PIC.fcn_getBuiltInCategory(el) == BuiltInCategory.OST_ConduitFitting)
                        {
                            lElemSel.Add(el.Id);
                        }
                    }
                }

                // If the selection holds nothing usable, the user gets a message and is asked to
                // pick elements, limited by tub_SelFilter.
                if( lElemSel.Count == 0 )
                {
                    tub_SelFilter cli_selFil = new tub_SelFilter();

                    IList<Autodesk.Revit.DB.Reference> iLRef = null;
                    bool selCancel = false;
                    Autodesk.Revit.UI.TaskDialog.Show(EX.Resource1.sTituloMens, EX.Resource1.sSelEleEle_1);
                    // PickObjects throws when the user cancels the pick. The catch takes any
                    // exception as a cancel.
                    try
                    {
                        iLRef = PIC_V.V.Doc.Selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, cli_selFil,
                                                             "Titulo " + PIC.fcn_string_in_lang(EX.Resource1.sSelEleEle_2));
                    }
                    catch
                    {
                        selCancel = true;
                    }
                    // A cancel, a null result or an empty pick ends the command with no changes.
                    if( selCancel || iLRef == null || iLRef.Count == 0 )
                    {
                        return;
                    }

                    foreach( var rf in iLRef )
                    {
                        Element el = PIC_V.V.Doc.Document.GetElement(rf);
                        lElemSel.Add(el.Id);
                    }
                }
            }
            if( lElemSel == null || lElemSel.Count == 0 )
            {
                return;
            }

            //23072025 lisb - alert de esta apenas 1a vez
            List<Autodesk.Revit.DB.View> lViewChk = PIC.get_open_view(ViewType.Schedule, 2, 0, false, 0, PIC_V.V.sBlank);
            List<string> lTitMens = new List<string>();
            // lTitMens[0] starts as the required schedule view title. If an open schedule view
            // already has that exact name, the title is replaced by PIC_V.V.sBlank. The loop below
            // then skips its work through the Length check.
            lTitMens.Add(EX.Resource1.sTitVisaoBlank);
            if( lViewChk != null )
            {
                foreach( Autodesk.Revit.DB.View vi in lViewChk )
                {
                    if( vi.Name.Equals(lTitMens[0]) )
                    {
                        lTitMens[0] = PIC_V.V.sBlank;
                    }
                }    
            }

            // Runs at most two passes. Each pass shows the missing view's title (a.A), then looks
            // again. If the view is still missing after the first pass, the user is told and a.c
            // creates it before the second try.
            for(int iEnv = 0; iEnv < 2; iEnv++)
            {
                // Once the title has been replaced, the rest of both passes does nothing. An open
                // view therefore costs no extra dialogs.
                if( lTitMens[0].Length > 0 )
                {
                    Autodesk.Revit.DB.View activeView = PIC_V.V.Doc.ActiveView;

                    List<string> m_labels = new List<string>();
                    if( lTitMens[0].Length > 0 )
                    {
                        m_labels.Add(EX.Resource1.sTitVisaoAuxDi + lTitMens[0]);
                    }

                    global::A.a.A(m_labels, false, false);

                    // Open views are queried again after a.A, so a view opened by that call is
                    // recognised in the same pass.
                    lViewChk = PIC.get_open_view(ViewType.Schedule, 2, 0, false, 0, PIC_V.V.sBlank);
                    if( lViewChk != null )
                    {
                        foreach(Autodesk.Revit.DB.View vi in lViewChk)
                        {
                            if(vi.Name.Equals(lTitMens[0]))
                            {
                                lTitMens[0] = PIC_V.V.sBlank;
                            }
                        }
                    }
                    if( iEnv == 0 && lTitMens[0].Length > 0)
                    {
                        Autodesk.Revit.UI.TaskDialog.Show("INFO", EX.Resource1.sTitanalisar);
                        // No third attempt is made after a.c. The command goes on whether or not
                        // the view was found.
                        global::A.a.c();
                    }
                }
            }

            // ltrc holds one list of element ids per connected run. Its index ict is also the row
            // index into m_lst in the processing loop.
            m_dtForm.ltrc = new List<List<ElementId>>();

            // lElemAux holds every id already placed in some run. Picking two pieces of one run
            // therefore gives one run: if conduit A and fitting B are selected and A's run
            // contains B, B is skipped at the Contains check.
            List<ElementId> lElemAux = new List<ElementId>();
            foreach( ElementId rci in lElemSel )
            {
                if( lElemAux.Contains(rci) )
                {
                    continue;
                }
                // Ids that no longer resolve to an element are skipped and not recorded in
                // lElemAux.
                Element elOrig = PIC_V.V.Doc.Document.GetElement(rci);
                if( elOrig == null )
                {
                    continue;
                }

                //trata de objectos fisicamente ligados
                List<Element> lElemInter = PIC.get_trecho_tub(elOrig, false, false, false);

                // Elements for which get_trecho_tub returns nothing form no run at all.
                if( lElemInter == null || lElemInter.Count == 0 )
                {
                    //ignora se não tiver nada connectado
                    continue;
                }
                // The order returned by get_trecho_tub is kept. The reconnection step later treats
                // index 0 and Count - 1 as the two ends of the run.
                List<ElementId> lElemList = new List<ElementId>();
                foreach(Element ei in lElemInter)
                {
                    lElemList.Add(ei.Id);
                    if( !lElemAux.Contains(ei.Id))
                    {
                        lElemAux.Add(ei.Id);
                    }
                }

                m_dtForm.ltrc.Add(lElemList);
            }

            // With no runs left, the dialog is not shown.
            if( m_dtForm.ltrc.Count == 0 )
            {
                return;
            }

            m_dtForm.tip_dim = usComandoEscolhido;
            m_dtForm.m_Titulo = EX.Resource1.sTituloMens;

            //items de entrada, armazenados
            m_dtForm.perc_e_1 = 53;
            // These are the values used when the data file is missing or has too few lines. They
            // are replaced line by line below.
            m_dtForm.perc_e_2 = 31;
            m_dtForm.perc_e_x = 40;
            m_dtForm.perc_l_c = 40;
            m_dtForm.perc_l_r = 50;
            m_dtForm.dia_min = 20;
            m_dtForm.sTipFio = PIC_V.V.sBlank;
            m_dtForm.externo = false;

            m_dtForm.alt_fixa = 50;

            //ficheiro com info previa
            List<string> lSF = PIC.le_arq_dat(PIC.get_path_app(true) + EX.Resource1.bd_f_dtFiap);
            if (lSF != null)
            {
                if (lSF.Count > 0)
                {
                    m_dtForm.perc_e_1 = global::A.a.J(lSF[0]);
                }
                if (lSF.Count > 1)
                {
                    m_dtForm.perc_e_2 = global::A.a.J(lSF[1]);
                }
                if (lSF.Count > 2)
                {
                    m_dtForm.perc_e_x = global::A.a.J(lSF[2]);
                }
                if (lSF.Count > 3)
                {
                    m_dtForm.perc_l_c = global::A.a.J(lSF[3]);
                }
                if (lSF.Count > 4)
                {
                    m_dtForm.perc_l_r = global::A.a.J(lSF[4]);
                }
                if( lSF.Count > 5 )
                {
                    m_dtForm.dia_min = global::A.a.j(lSF[5]);
                }
                if (lSF.Count > 6)
                {
                    m_dtForm.sTipFio = lSF[6].Trim(); 
                }
                if (lSF.Count > 7)
                {
                    m_dtForm.externo = lSF[7].Trim().Equals(EX.Resource1.sExtn);
                }
                if (lSF.Count > 8)
                {
                    m_dtForm.alt_fixa = global::A.a.J(lSF[8]);
                }
            }
            // The using block disposes the form once the dialog closes. Any exception from
            // ShowDialog ends the command, the same as a cancel.
            using (dtForm cli_setform = new dtForm(m_dtForm))
            {
                DialogResult dgRes = DialogResult.Cancel;
                try
                {
                    dgRes = cli_setform.ShowDialog();
                }
                catch (System.Exception ex1)
                {
                    //09022024 - apesar de ter bt de apaixoar, forçou chamada ao enable apos ter feito close e  nao existe o obj
                    return;
                }
                // Only Cancel stops here. Any other dialog result goes on to the confirmation
                // question.
                if (dgRes == DialogResult.Cancel)
                {
                    return;
                }
            }
            // Second confirmation before the model is changed. Only a No answer ends the command
            // here.
            TaskDialogResult dialogResult = Autodesk.Revit.UI.TaskDialog.Show(EX.Resource1.sTituloMens, EX.Resource1.sConfForm, Autodesk.Revit.UI.TaskDialogCommonButtons.No | Autodesk.Revit.UI.TaskDialogCommonButtons.Yes);
            if( dialogResult == TaskDialogResult.No )
            {
                return;
            }

            // bfn(0) runs once before the loop when PIC_V.V.dTipFiaLog is null. That dictionary is
            // read later to choose which fitting parameters are carried over to rebuilt elbows.
            if (PIC_V.V.dTipFiaLog == null)
            {
                bfn(0);
            }
            // Each run is processed alone with its own transactions, so a run that is skipped or
            // fails leaves earlier runs committed.
            for (int ict = 0; ict < m_dtForm.ltrc.Count; ict++)
            {
                // cli_t is created only when a change is needed. Every early exit below commits it
                // if it exists, so no transaction is left open when moving to the next run.
                Transaction cli_t = null;

                //procura objecto com especificação - criado por algoritmo
                int il_i = 0;
                // The main element is the last Conduit or CableTray in the run. If there is none,
                // index 0 is used, even if that is a fitting. For a run [fitting, conduit,
                // fitting, conduit], il_i ends at 3.
                for (int ild = 0; ild < m_dtForm.ltrc[ict].Count; ild++)
                {
                    Element elF = PIC_V.V.Doc.Document.GetElement(m_dtForm.ltrc[ict][ild]);
                    if (elF == null || !elF.IsValidObject)
                    {
                        continue;
                    }
                    if (elF.GetType() == typeof(Conduit) || elF.GetType() == typeof(CableTray))
                    {
                        il_i = ild;
                    }
                }

                Element el_Main = PIC_V.V.Doc.Document.GetElement(m_dtForm.ltrc[ict][il_i]);
                // The main element's text value needs a dialog row for this run with more than 12
                // entries. Entry 12 is the value written to p_FPR_TipSFio.
                if ( el_Main != null && 
                     el_Main.IsValidObject &&
                     m_dtForm.m_lst != null &&
                     ict < m_dtForm.m_lst.Count &&
                     m_dtForm.m_lst[ict].Count > 12)
                {
                    //primeiro atualiza a especificação do cabo principal - 12 - esta referido
                    //como elemento de entrada - main, por isso o processar antes do calculo
                    if (el_Main.GetType() == typeof(Conduit) ||
                       el_Main.GetType() == typeof(CableTray))
                    {
                        // All transactions in this method start the same way: the same name and a
                        // deleteEFailPrepro failure preprocessor.
                        if (cli_t == null)
                        {
                            cli_t = new Transaction(PIC_V.V.Doc.Document);
                            cli_t.Start(EX.Resource1.sTransDEL);

                            FailureHandlingOptions failureOpt = cli_t.GetFailureHandlingOptions();
                            failureOpt.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                            cli_t.SetFailureHandlingOptions(failureOpt);
                        }

                        //atualiza parametros de filtragem
                        Parameter pSF = el_Main.LookupParameter(EX.Resource1.p_FPR_TipSFio);
                        // A direct write is tried first. Errors are ignored, because the check
                        // below catches a missing or failed write.
                        if (pSF != null && !pSF.IsReadOnly && pSF.StorageType == StorageType.String)
                        {
                            try
                            {
                                pSF.Set(m_dtForm.m_lst[ict][12]);
                            }
                            catch ( Exception ex1)
                            {
                                //feito anteriormente
                            }
                        }

                        //validar se falta aqui algum parametro, caso comece vazio
                        pSF = el_Main.LookupParameter(EX.Resource1.p_FPR_TipSFio);
                        // The parameter is read again. If it is missing, not text, empty or still
                        // different from entry 12, a.A is called with the value wrapped as a text
                        // resBuf, limited to conduit and cable tray categories and run in the open
                        // transaction.
                        if (pSF == null || pSF.StorageType != StorageType.String || !pSF.HasValue ||
                            !pSF.AsString().Equals(m_dtForm.m_lst[ict][12]))
                        {
                            resBuf pAux = new resBuf();
                            pAux.v_type = (int)TYP._str;
                            pAux.v3_s = m_dtForm.m_lst[ict][12];
                            global::A.a.A(el_Main.Id, 
                                EX.Resource1.p_FPR_TipSFio, pAux, 
                                true, true, new List<BuiltInCategory> { BuiltInCategory.OST_Conduit, BuiltInCategory.OST_CableTray },
                                PIC_V.V.sBlank, new ForgeTypeId(String.Empty), cli_t);
                        }
                    }
                }

                // iDia_ConVsTray is 1 only when the main element is a cable tray. It turns on the
                // second size key lookup and the width handling.
                int iDia_ConVsTray = 0;
                if( el_Main != null && el_Main.GetType() == typeof(CableTray))
                {
                    iDia_ConVsTray = 1;
                }

                // With no main element nothing more can be looked up. Any open transaction is
                // committed and the run is skipped.
                if (el_Main == null)
                {
                    if (cli_t != null)
                    {
                        cli_t.Commit();
                    }
                    continue;
                }

                // lElemFilsV maps each run segment to the elements found across its connected
                // connectors that carry a writable height-type double parameter. The same owner
                // can appear more than once if it is reached through several connectors.
                Dictionary<ElementId, List<Element>> lElemFilsV = new Dictionary<ElementId, List<Element>>();
                //18122025 resolver duplo acesso ao 1o elemento que o elemento de ligação
                //criação de dict com chave string que pode ser traduzida em Element que é o filo e outro element que é o ele/TE onde le a info de altura e ao mesmo tempo a connection de cada ou seja e possivel validar essa relação
                Dictionary<string, Connector> lElemCnRootV = new Dictionary<string, Connector>();
                //25122025 lisb (era criadas varias connections virtuais (porque a mesma chave)
                List<ElementId> lJaProc = new List<ElementId>();
                // elidRefAux is the one segment that gets the run's real values. dRef_D1 is the
                // summed length of all measured segments. dRef_DA is the length of the current
                // reference segment when a.A is true for its end Z values, otherwise it stays 0.
                ElementId elidRefAux = ElementId.InvalidElementId;
                double dRef_D1 = 0;
                double dRef_DA = 0;
                foreach(ElementId eli in m_dtForm.ltrc[ict])
                {
                    Element elPri = PIC_V.V.Doc.Document.GetElement(eli);
                    if( elPri == null || !elPri.IsValidObject)
                    {
                        continue;
                    }
                    // The double negations reduce to "type is Conduit or CableTray", so fittings
                    // add neither neighbours nor length.
                    if ( !( elPri.GetType() != typeof(Conduit)) ||
                         !( elPri.GetType() != typeof(CableTray)) )
                    {
                        List<Connector> lcnO = global::A.a.d(elPri, false);
                        if (lcnO != null)
                        {
                            foreach (Connector cnO in lcnO)
                            {
                                if (!cnO.IsConnected)
                                {
                                    continue;
                                }
                                // Connectors with no connection, or for which a.A returns null,
                                // add nothing.
                                List<Connector> lelDesC = global::A.a.A(cnO);
                                if (lelDesC == null)
                                {
                                    continue;
                                }
                                foreach (Connector cn in lelDesC)
                                {
                                    try
                                    {
                                        if (!cn.Owner.IsValidObject)
                                        {
                                            continue;
                                        }
                                        // Parameters are tried in a fixed order: p_FD_AltByTb,
                                        // p_ABr, p_FE_AltIni, p_FE_AltIni_2. The first that
                                        // exists, has a value, is writable and holds a double
                                        // qualifies the owner. Owners with none of them are
                                        // ignored.
                                        Parameter p1 = cn.Owner.LookupParameter(EX.Resource1.p_FD_AltByTb);
                                        if (p1 == null || !p1.HasValue || p1.IsReadOnly || p1.StorageType != StorageType.Double)
                                        {
                                            p1 = cn.Owner.LookupParameter(EX.Resource1.p_ABr);
                                        }
                                        if (p1 == null || !p1.HasValue || p1.IsReadOnly || p1.StorageType != StorageType.Double)
                                        {
                                            p1 = cn.Owner.LookupParameter(EX.Resource1.p_FE_AltIni);
                                        }
                                        if (p1 == null || !p1.HasValue || p1.IsReadOnly || p1.StorageType != StorageType.Double)
                                        {
                                            p1 = cn.Owner.LookupParameter(EX.Resource1.p_FE_AltIni_2);
                                        }
                                        if (p1 == null || !p1.HasValue || p1.IsReadOnly || p1.StorageType != StorageType.Double)
                                        {
                                            continue;
                                        }
                                        if (lElemFilsV.ContainsKey(eli))
                                        {
                                            lElemFilsV[eli].Add(cn.Owner);
                                        }
                                        else
                                        {
                                            lElemFilsV.Add(eli, new List<Element> { cn.Owner });
                                        }
                                        string sK_T = global::A.a.A(eli, cn.Owner.Id, false);
                                        if (lElemCnRootV.ContainsKey(sK_T))
                                        {
                                            lElemCnRootV[sK_T] = cn;
                                        }
                                        else
                                        {
                                            lElemCnRootV.Add(sK_T, cn);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                        }

                        //comprimento simples assumindo 2 nós
                        if(m_dtForm.m_lst != null &&
                            ict < m_dtForm.m_lst.Count &&
                            m_dtForm.m_lst[ict].Count > 6)
                        {
                            // Length is measured only for segments with exactly two connectors.
                            // The distance between their origins goes through unit_int_to_mm and
                            // is divided by 1000. Origins 3000 mm apart add 3.0 to dRef_D1.
                            if( lcnO != null &&
                                lcnO.Count == 2 &&
                                lcnO[0].IsValidObject &&
                                lcnO[1].IsValidObject)
                            {
                                double dTmpCom = PIC.unit_int_to_mm(lcnO[0].Origin.DistanceTo(lcnO[1].Origin)) / 1000.0;
                                dRef_D1 += dTmpCom;
                                // The first measured segment becomes the reference. A later
                                // segment replaces it only when a.A is true for its end Z values
                                // with a.C(10.0) and it is longer than dRef_DA. For 2.0 (a.A
                                // false), 4.0 and 3.0 (both a.A true), the 2.0 segment is taken
                                // with dRef_DA 0, then 4.0 replaces it, and 3.0 is not longer.
                                if (elidRefAux.Equals(ElementId.InvalidElementId) ||
                                    (global::A.a.A(lcnO[0].Origin.Z, lcnO[1].Origin.Z, global::A.a.C(10.0)) && dTmpCom > dRef_DA))
                                {
                                    //18122025 é a apenas organização dos DX de origem para deixar a info dos troços
                                    if(global::A.a.A(lcnO[0].Origin.Z, lcnO[1].Origin.Z, global::A.a.C(10.0)))
                                    {
                                        dRef_DA = dTmpCom;
                                    }
                                    elidRefAux = elPri.Id;
                                }
                            }
                        }
                    }
                }

                // Second pass over the segments. Each conduit or tray gets the seven values below,
                // but only the reference segment gets real values; the others get 0 or sBlank.
                foreach (ElementId eli in m_dtForm.ltrc[ict])
                {
                    Element elPri = PIC_V.V.Doc.Document.GetElement(eli);
                    if (elPri == null || !elPri.IsValidObject)
                    {
                        continue;
                    }
                    if (!(elPri.GetType() != typeof(Conduit)) ||
                        !(elPri.GetType() != typeof(CableTray)))
                    {
                        if (m_dtForm.m_lst != null &&
                         ict < m_dtForm.m_lst.Count &&
                         m_dtForm.m_lst[ict].Count > 7)
                        {
                            //string[][]   0 referencia, 1 valor, 2 tipo valor e destino (ficheiro + parametro)
                            string[][] lSt = new string[][] {
                            new string[] { EX.Resource1.p_Id_Calc, elPri.Id.Value.ToString(), EX.Resource1.tSIN },
                            new string[] { EX.Resource1.p_FPR_TipSFio, m_dtForm.m_lst[ict][6], EX.Resource1.tSTR },
                            new string[] { EX.Resource1.p_EleIni, m_dtForm.m_lst[ict][0], EX.Resource1.tSIN },
                            new string[] { EX.Resource1.p_EleFim, m_dtForm.m_lst[ict][1], EX.Resource1.tSIN },
                            new string[] { EX.Resource1.p_Como, PIC.num_to_str(dRef_D1, false, 1.0, 2), EX.Resource1.tSTR },
                            new string[] { EX.Resource1.p_CoS, m_dtForm.m_lst[ict][7], EX.Resource1.tSDB },
                            new string[] { EX.Resource1.p_NPH, m_dtForm.m_lst[ict][4], EX.Resource1.tSDB },
                        };

                            foreach (string[] sar in lSt)
                            {
                                // The text value is turned into a double by a.J and forced to 0 on
                                // non-reference segments. Those segments are written only if the
                                // parameter already has a value, so empty parameters stay empty.
                                if (sar[2] == EX.Resource1.tSTR)
                                {
                                    double dCnValToSav = global::A.a.J(sar[1]);
                                    if (!elidRefAux.Equals(elPri.Id))
                                    {
                                        dCnValToSav = 0;
                                    }
                                    Parameter p1 = elPri.LookupParameter(sar[0]);
                                    bool bPerSav = false;
                                    if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.Double)
                                    {
                                        if (elidRefAux.Equals(elPri.Id) || p1.HasValue)
                                        {
                                            //16122025 - raizes em falha devido a vazio
                                            try
                                            {
                                                p1.Set(dCnValToSav);
                                                bPerSav = true;
                                            }
                                            catch (Exception ex1)
                                            {

                                            }
                                        }
                                    }
                                    //sem EX - também para usar na bd
                                    if (!bPerSav && elidRefAux.Equals(elPri.Id))
                                    {
                                        resBuf pAux = new resBuf();
                                        pAux.v_type = (int)TYP._dbl;
                                        pAux.v2_d = dCnValToSav;
                                        if (cli_t == null)
                                        {
                                            cli_t = new Transaction(PIC_V.V.Doc.Document);
                                            cli_t.Start(EX.Resource1.sTransDEL);

                                            FailureHandlingOptions failureOpt = cli_t.GetFailureHandlingOptions();
                                            failureOpt.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                                            cli_t.SetFailureHandlingOptions(failureOpt);
                                        }

                                        global::A.a.A(elPri.Id,
                                            sar[0], pAux,
                                            true, true, new List<BuiltInCategory> { BuiltInCategory.OST_Conduit, BuiltInCategory.OST_CableTray },
                                            PIC_V.V.sBlank, GroupTypeId.ElectricalCircuiting, cli_t);
                                    }
                                }
                                else if (sar[2] == EX.Resource1.tSIN)
                                {
                                    // Same pattern for integer values, through a.j. Non-reference
                                    // segments get 0 only where a value already exists.
                                    int iCnValToSav = global::A.a.j(sar[1]);
                                    if (!elidRefAux.Equals(elPri.Id))
                                    {
                                        iCnValToSav = 0;
                                    }
                                    Parameter p1 = elPri.LookupParameter(sar[0]);
                                    bool bPerSav = false;
                                    if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.Integer)
                                    {
                                        if (elidRefAux.Equals(elPri.Id) || p1.HasValue)
                                        {
                                            //16122025 - raizes em falha devido a vazio
                                            try
                                            {
                                                p1.Set(iCnValToSav);
                                                bPerSav = true;
                                            }
                                            catch (Exception ex1)
                                            {
                                                //feito anteriormente
                                            }
                                        }
                                    }
                                    //sem EX - também para usar na bd
                                    if (!bPerSav && elidRefAux.Equals(elPri.Id))
                                    {
                                        resBuf pAux = new resBuf();
                                        pAux.v_type = (int)TYP._int;
                                        pAux.v1_i_yn = iCnValToSav;
                                        if (cli_t == null)
                                        {
                                            cli_t = new Transaction(PIC_V.V.Doc.Document);
                                            cli_t.Start(EX.Resource1.sTransDEL);

                                            FailureHandlingOptions failureOpt = cli_t.GetFailureHandlingOptions();
                                            failureOpt.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                                            cli_t.SetFailureHandlingOptions(failureOpt);
                                        }

                                        global::A.a.A(elPri.Id,
                                            sar[0], pAux,
                                            true, true, new List<BuiltInCategory> { BuiltInCategory.OST_Conduit, BuiltInCategory.OST_CableTray },
                                            PIC_V.V.sBlank, GroupTypeId.ElectricalCircuiting, cli_t);
                                    }
                                }
                                else if (sar[2] == EX.Resource1.tSDB)
                                {
                                    // Same pattern for text values. Non-reference segments get
                                    // PIC_V.V.sBlank, again only where a value already exists.
                                    string sStrValToSav = sar[1];
                                    if (!elidRefAux.Equals(elPri.Id))
                                    {
                                        sStrValToSav = PIC_V.V.sBlank;
                                    }
                                    Parameter p1 = elPri.LookupParameter(sar[0]);
                                    bool bPerSav = false;
                                    if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.String)
                                    {
                                        if (elidRefAux.Equals(elPri.Id) || p1.HasValue)
                                        {
                                            //16122025 - raizes em falha devido a vazio
                                            try
                                            {
                                                p1.Set(sStrValToSav);
                                                bPerSav = true;
                                            }
                                            catch (Exception ex1)
                                            {
                                                //feito anteriormente
                                            }
                                        }
                                    }
                                    //sem EX - também para usar na bd
                                    if (!bPerSav && elidRefAux.Equals(elPri.Id))
                                    {
                                        resBuf pAux = new resBuf();
                                        pAux.v_type = (int)TYP._str;
                                        pAux.v3_s = sStrValToSav;
                                        if (cli_t == null)
                                        {
                                            cli_t = new Transaction(PIC_V.V.Doc.Document);
                                            cli_t.Start(EX.Resource1.sTransDEL);

                                            FailureHandlingOptions failureOpt = cli_t.GetFailureHandlingOptions();
                                            failureOpt.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                                            cli_t.SetFailureHandlingOptions(failureOpt);
                                        }

                                        global::A.a.A(elPri.Id,
                                            sar[0], pAux,
                                            true, true, new List<BuiltInCategory> { BuiltInCategory.OST_Conduit, BuiltInCategory.OST_CableTray },
                                            PIC_V.V.sBlank, GroupTypeId.ElectricalCircuiting, cli_t);
                                    }
                                }
                            }


                        }
                    }
                }

                //lê dia e altura maxima de instalação, caso localiza o elemento principal
                string sKnValR_1 = global::A.a.L(el_Main);
                // The size table is keyed by a.L of the main element. With no entry, the run's
                // parameter writes are committed and no resizing is done.
                if (!m_dtForm.m_ldia.ContainsKey(sKnValR_1))
                {
                    if (cli_t != null)
                    {
                        cli_t.Commit();
                    }
                    continue;
                }
                // lDatt is a list of rows. Row[0], converted with Convert.ToInt32, is compared
                // with a key and is also the size taken.
                List<List<double>> lDatt = m_dtForm.m_ldia[sKnValR_1];

                double dDfull = 0;
                double dDcabo = 0;
                List<double> lDcurr = null;
                List<double> lDcurr_2 = null;

                //chave composta de 2 elementos sendo que o 1o é o identificador do fio unico e 2o do tubo unico ou tipo de raiz (temperatura)
                List<string> lKnId = global::A.a.bdn(m_dtForm.m_lst[ict][4], TP_MAIN.sSEPARADOR());
                // The first key comes from entry 4 of the dialog row. If a.j(lKnId[0]) yields 32,
                // the row whose first value converts to 32 is chosen and dDfull becomes that first
                // value.
                int iKnId0 = global::A.a.j(lKnId[0]);
                for(int i = 0; i < lDatt.Count; i++)
                {
                    if(iKnId0 == Convert.ToInt32(lDatt[i][0]))
                    {
                        lDcurr = new List<double>(lDatt[i]);
                        dDfull = lDcurr[0];
                        break;
                    }
                }
                // No matching row means no size for this run. Open changes are committed and the
                // run is skipped.
                if (lDcurr == null)
                {
                    if (cli_t != null)
                    {
                        cli_t.Commit();
                    }
                    continue;
                }
                // For trays with one key the same row also gives the width, so dDcabo equals
                // dDfull. With a second key, a second row gives the width, and a missing row skips
                // the run. For conduits dDcabo stays 0.
                if (iDia_ConVsTray != 0 && lKnId.Count <= 1)
                {
                    //so tem chave do tubo de entrada, a chave interna é iqual
                    lDcurr_2 = new List<double>(lDcurr);
                    dDcabo = lDcurr_2[0];
                }
                else if (iDia_ConVsTray != 0)
                {
                    //_integer - tem chave interna
                    iKnId0 = global::A.a.j(lKnId[1]);
                    for (int i = 0; i < lDatt.Count; i++)
                    {
                        if (iKnId0 == Convert.ToInt32(lDatt[i][0]))
                        {
                            lDcurr_2 = new List<double>(lDatt[i]);
                            dDcabo = lDcurr_2[0];
                            break;
                        }
                    }
                    if (lDcurr_2 == null)
                    {
                        if (cli_t != null)
                        {
                            cli_t.Commit();
                        }
                        continue;
                    }
                }

                //caso ja tem valores iguais a estes, por aqui
                bool bEQ_DiaO = false;
                // Resizing is skipped when the current sizes already agree by a.A with a tolerance
                // argument of 0.5: for a conduit, the diameter against dDfull; for a tray, the
                // height against dDfull and the width against dDcabo. An exception leaves bEQ_DiaO
                // false, so resizing goes ahead.
                try
                {
                    if (el_Main.GetType() == typeof(Conduit))
                    {
                        Parameter pAux = el_Main.get_Parameter(BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
                        if (pAux != null && pAux.HasValue && pAux.StorageType == StorageType.Double)
                        {
                            bEQ_DiaO = global::A.a.A(PIC.unit_int_to_mm(pAux.AsDouble()), dDfull, 0.5);
                        }
                    }
                    else
                    {
                        bool bEQ_DC_1 = false;
                        bool bEQ_DC_2 = false;
                        Parameter pAux = el_Main.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
                        if (pAux != null && pAux.HasValue && pAux.StorageType == StorageType.Double)
                        {
                            bEQ_DC_1 = global::A.a.A(PIC.unit_int_to_mm(pAux.AsDouble()), dDfull, 0.5);
                        }
                        pAux = el_Main.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
                        if (pAux != null && pAux.HasValue && pAux.StorageType == StorageType.Double)
                        {
                            bEQ_DC_2 = global::A.a.A(PIC.unit_int_to_mm(pAux.AsDouble()), dDcabo, 0.5);
                        }
                        bEQ_DiaO = bEQ_DC_1 && bEQ_DC_2;
                    }
                }
                catch
                {
                    
                }
                if( bEQ_DiaO )
                {
                    if (cli_t != null)
                    {
                        cli_t.Commit();
                    }
                    continue;
                }

                //23092025 - restabelece ligações a elementos fios ou cabos que ficaram sem ligações da altura do eletroduto (outros)
                if (cli_t == null)
                {
                    // From here a transaction is always open, which the unconditional Commit after
                    // the resize pass depends on.
                    cli_t = new Transaction(PIC_V.V.Doc.Document);
                    cli_t.Start(EX.Resource1.sTransDEL);

                    FailureHandlingOptions failureOpt = cli_t.GetFailureHandlingOptions();
                    failureOpt.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                    cli_t.SetFailureHandlingOptions(failureOpt);
                }

                //substitui para proteger o deleteE - guarda e restabelece o principal
                Connector conAuxPA, conAuxPB, conAuxSA, conAuxSB;
                conAuxPA = conAuxPB = conAuxSA = conAuxSB = null;

                // Pass 0 looks at the run's first element and pass 1 at its last. In a one-element
                // run both passes use the same element. For each end, the first connector whose
                // a.A partner is non-null and whose owner fails the a.B test is remembered and
                // disconnected.
                for (int bv = 0; bv < 2; bv++)
                {
                    int bv_idx = bv;
                    if (bv == 1)
                    {
                        bv_idx = m_dtForm.ltrc[ict].Count - 1; //ordenado primeiro topo, depois interno ou vai pelo count - 1
                    }
                    ElementId eliRef = m_dtForm.ltrc[ict][bv_idx];
                    List<Connector> lCon2Main = PIC.get_lconectores(PIC_V.V.Doc.Document.GetElement(eliRef), false, true);
                    if (lCon2Main == null || lCon2Main.Count == 0)
                    {
                        continue;
                    }
                    Connector conAux_1 = null;
                    Connector conAux_2 = null;
                    foreach (Connector conR in lCon2Main)
                    {
                        Connector conSec = global::A.a.A(conR, false, false, -1.0);
                        if (conSec == null ||
                            global::A.a.B(conSec.Owner, true, true))
                        {
                            continue;
                        }
                        conAux_1 = conR;
                        conAux_2 = conSec;
                        break;
                    }
                    if (conAux_1 == null)
                    {
                        continue;
                    }
                    // The connector pair is kept even if DisconnectFrom throws, so the final
                    // reconnect is still tried for it.
                    if( bv == 0)
                    {
                        conAuxPA = conAux_1; conAuxPB = conAux_2;
                    }
                    else
                    {
                        conAuxSA = conAux_1; conAuxSB = conAux_2;
                    }
                    try
                    {
                        conAux_1.DisconnectFrom(conAux_2);
                    }
                    catch { }
                }

                //step-1 - emparelhar curvas para trabalho final de novo elemento
                List<List<Connector>> lFufFi = new List<List<Connector>>();
                // lFufFi and lFufPa grow together. Entry i holds the two outside connectors of a
                // deleted element and its copied parameters as flat name and value pairs, for
                // example ["name", "2", "name2", "1"].
                List<List<string>> lFufPa = new List<List<string>>();
                foreach (ElementId eliRef in m_dtForm.ltrc[ict])
                {
                    Element elTmp = PIC_V.V.Doc.Document.GetElement( eliRef);
                    if (elTmp == null || !elTmp.IsValidObject)
                    {
                        continue;
                    }
                    // Only elements accepted by a.F with exactly two connectors from a.bdn, and a
                    // non-null a.A result on each, are taken apart and rebuilt later.
                    if (!global::A.a.F(elTmp, true))
                    {
                        continue;
                    }
                    List<Connector> lcn = global::A.a.bdn(elTmp, false, true);
                    if( lcn == null || lcn.Count != 2)
                    {
                        continue;
                    }
                    Connector conDC_1 = global::A.a.A(lcn[0], false, false, -1.0);
                    Connector conDC_2 = global::A.a.A(lcn[1], false, false, -1.0);
                    if ( conDC_1 == null || conDC_2 == null)
                    {
                        continue;
                    }
                    List<Connector> lConFU = new List<Connector> { conDC_1, conDC_2 };

                    try
                    {
                        List<string> lParFU = new List<string>();
                        IList<Parameter> lPar = elTmp.GetOrderedParameters();
                        // An element with no parameters is left in place and not rebuilt, because
                        // continue skips the delete.
                        if( lPar == null || lPar.Count == 0)
                        {
                            continue;
                        }
                        foreach(Parameter pAux in lPar)
                        {
                            // Only writable integer parameters with a value above 0 are kept. The
                            // name must start with a digit or be in dTipFiaLog. The inner test
                            // also requires one of the six resource substrings or a dTipFiaLog
                            // key, so a digit-led name with none of the substrings is dropped.
                            if( pAux.HasValue && pAux.StorageType == StorageType.Integer && !pAux.IsReadOnly &&
                                pAux.AsInteger() > 0 && pAux.Definition != null &&
                                pAux.Definition.Name != null && pAux.Definition.Name.Length > 0)
                            {
                                string sCN = pAux.Definition.Name;
                                if( ( sCN[0] >= '0' && sCN[0] <= '9' ) ||
                                    #region PIC
                                    (PIC_V.V.dTipFiaLog != null &&
                                    PIC_V.V.dTipFiaLog.ContainsKey(sCN) )
                                    #endregion
                                    )
                                {
                                    //step-1 incluir apenas os que sejam de area de condutores
                                    if (sCN.Contains(EX.Resource1.p_ETI_ACO) || sCN.Contains(EX.Resource1.a_ACO) ||
                                        sCN.Contains(EX.Resource1.p_ETI_ACT) || sCN.Contains(EX.Resource1.a_ACT) ||
                                        sCN.Contains(EX.Resource1.p_ETI_ACC) || sCN.Contains(EX.Resource1.a_ACC) ||
                                        #region PIC
                                        (PIC_V.V.dTipFiaLog != null &&
                                    	 PIC_V.V.dTipFiaLog.ContainsKey(sCN) )
                                        #endregion
                                        )
                                  {
                                        lParFU.Add(sCN);
                                        lParFU.Add(pAux.AsInteger().ToString());
                                  }
                                }
                            }
                        }

                        // Both connections are broken before Delete. If any step throws, neither
                        // list gets an entry, so no elbow is rebuilt, but steps already done stay
                        // in the transaction.
                        lConFU[0].DisconnectFrom(lcn[0]);
                        lConFU[1].DisconnectFrom(lcn[1]);

                        PIC_V.V.Doc.Document.Delete(elTmp.Id);
                        lFufPa.Add(lParFU);
                        lFufFi.Add(lConFU);
                    }
                    catch
                    {

                    }
                }

                // Resize pass over all run segments, with fittings already removed.
                foreach(ElementId eliRef in m_dtForm.ltrc[ict])
                {
                    Element elTmp = PIC_V.V.Doc.Document.GetElement(eliRef);
                    if (elTmp != null &&
                        elTmp.IsValidObject)
                    {
                        if (elTmp.GetType() == typeof(Conduit) || elTmp.GetType() == typeof(CableTray))
                        {
                            try
                            {
                                if (elTmp.GetType() == typeof(Conduit))
                                {
                                    Parameter p1 = elTmp.get_Parameter(BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
                                    if (p1 != null)
                                    {
                                        // The diameter is set from a.C(dDfull). Neighbours
                                        // collected for this segment then get their height
                                        // parameters set to a.C(dDfull*0.5): a dDfull of 32 passes
                                        // 16 to a.C.
                                        p1.Set(global::A.a.C(dDfull));
                                    }
                                    if (lElemFilsV.ContainsKey(eliRef))
                                    {
                                        foreach (Element elFilh in lElemFilsV[eliRef])
                                        {
                                            if (!elFilh.IsValidObject)
                                            {
                                                continue;
                                            }
                                            // The suffix picks which of two parameter names is
                                            // written on the neighbour. It starts as sExtn and
                                            // becomes sBasR when the stored connector origin is
                                            // closer to the point a.A builds at rotation − π/2
                                            // than to the one at rotation + π/2. This needs a
                                            // stored connector and a LocationPoint.
                                            string sSufix = EX.Resource1.sExtn;
                                            string sKnId = global::A.a.A(eliRef, elFilh.Id, false);
                                            if (lElemCnRootV.ContainsKey(sKnId))
                                            {
                                                Connector conW = lElemCnRootV[sKnId];
                                                XYZ xyzOri = PIC.get_pt_from_location(elFilh.Location);
                                                LocationPoint lPoAu = (elFilh.Location as LocationPoint);
                                                if (xyzOri != null && lPoAu != null)
                                                {
                                                    XYZ xyz_P = global::A.a.A(xyzOri, lPoAu.Rotation + (Math.PI / 2.0), 1);
                                                    XYZ xyz_N = global::A.a.A(xyzOri, lPoAu.Rotation - (Math.PI / 2.0), 1);

                                                    if (conW.Origin.DistanceTo(xyz_N) < conW.Origin.DistanceTo(xyz_P))
                                                    {
                                                        sSufix = EX.Resource1.sBasR;
                                                    }
                                                }
                                            }
                                            p1 = elFilh.LookupParameter(EX.Resource1.p_FE_AltIni + sSufix);
                                            if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.Double)
                                            {
                                                //9072024 - em parametro com grupo faltava o validation
                                                try
                                                {
                                                    //09022024 - filhos podem ter valores numericos na etiqueta do escrito
                                                    p1.Set(global::A.a.C(dDfull*0.5));
                                                }
                                                catch
                                                {
                                                    //feito anteriormente
                                                }
                                            }
                                            p1 = elFilh.LookupParameter(EX.Resource1.p_FE_HDA + sSufix);
                                            if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.Double)
                                            {
                                                //9072024 - em parametro com grupo faltava o validation
                                                try
                                                {
                                                    p1.Set(global::A.a.C(dDfull*0.5));
                                                }
                                                catch
                                                {
                                                    //feito anteriormente
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Tray segments get height dDfull and width dDcabo.
                                    Parameter p1 = elTmp.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
                                    if (p1 != null)
                                    {
                                        p1.Set(global::A.a.C(dDfull));
                                    }
                                    p1 = elTmp.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
                                    if (p1 != null)
                                    {
                                        p1.Set(global::A.a.C(dDcabo));
                                    }

                                    // Tray neighbours get p_FD_AltByTb from dDfull and p_ABr from
                                    // dDcabo. lJaProc makes sure each neighbour is written only
                                    // once per run, even if it touches several segments.
                                    if (lElemFilsV.ContainsKey(eliRef))
                                    {
                                        foreach (Element elFilh in lElemFilsV[eliRef])
                                        {
                                            if (!elFilh.IsValidObject ||
                                                lJaProc.Contains(elFilh.Id))
                                            {
                                                continue;
                                            }
                                            p1 = elFilh.LookupParameter(EX.Resource1.p_FD_AltByTb);
                                            if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.Double)
                                            {
                                                try
                                                {
                                                    p1.Set(global::A.a.C(dDfull));
                                                }
                                                catch
                                                {
                                                    //feito anteriormente
                                                }
                                            }

                                            //26122024 - colocar a largura no cabo VS ao dia nos eletrodutos
                                            p1 = elFilh.LookupParameter(EX.Resource1.p_ABr);
                                            if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.Double)
                                            {
                                                try
                                                {
                                                    p1.Set(global::A.a.C(dDcabo));
                                                }
                                                catch
                                                {
                                                    //feito anteriormente
                                                }
                                            }

                                            lJaProc.Add(elFilh.Id);
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                }
                // Deletions, resizes and neighbour writes are committed before any elbow is
                // rebuilt, so a failed elbow cannot undo them.
                cli_t.Commit();

                // Each removed element gets its own transaction: the two outside connectors are
                // joined, NewElbowFitting places an elbow, and the saved integer pairs are copied
                // onto it.
                for (int i = 0; i < lFufFi.Count; i++)
                {
                    cli_t = new Transaction(PIC_V.V.Doc.Document);
                    cli_t.Start(EX.Resource1.sTransDEL);

                    FailureHandlingOptions failureOpt = cli_t.GetFailureHandlingOptions();
                    failureOpt.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                    cli_t.SetFailureHandlingOptions(failureOpt);

                    //note apanhar erro como aceita aqui os fios externos ou cabos ele a entrada de quadros...
                    try
                    {
                        lFufFi[i][0].ConnectTo(lFufFi[i][1]);
                        FamilyInstance fpTmp = PIC_V.V.Doc.Document.Create.NewElbowFitting(lFufFi[i][0], lFufFi[i][1]);
                        if (fpTmp == null)
                        {
                            if (cli_t != null)
                            {
                                cli_t.Commit();
                            }
                            continue;
                        }
                        if (i >= lFufPa.Count)
                        {
                            if (cli_t != null)
                            {
                                cli_t.Commit();
                            }
                            continue;
                        }
                        // Stepping by two reads name and value pairs. The j + 1 bound drops a
                        // trailing name with no value.
                        for (int j = 0; j + 1 < lFufPa[i].Count; j += 2)
                        {
                            Parameter p1 = fpTmp.LookupParameter(lFufPa[i][j]);
                            if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.Integer)
                            {
                                // Values were saved as text from AsInteger and are turned back
                                // through a.j before Set.
                                p1.Set(global::A.a.j(lFufPa[i][j + 1]));
                            }
                        }
                    }
                    catch { }
                    // Runs even after an exception, so each elbow attempt is committed whether or
                    // not it worked.
                    cli_t.Commit();
                }

                //passou a verificar no fim, hipotese de atualização não prejudicar em caso de erro no ajuste
                if( cli_t.GetStatus() != TransactionStatus.Committed &&
                    cli_t.GetStatus() != TransactionStatus.RolledBack )
                {
                    try
                    {
                        cli_t.Commit();
                    }
                    catch { }
                }

                //reponha tudo o que tinha sido removido temporariamente
                cli_t = new Transaction(PIC_V.V.Doc.Document);
                // Last transaction of the run: reconnects the run ends to the outside connectors
                // saved before the fittings were removed. Unlike the others, it sets no failure
                // preprocessor. Reconnect errors are ignored.
                cli_t.Start(EX.Resource1.sTransDEL);
                if (conAuxPA != null && conAuxPB != null)
                {
                    try
                    {
                        conAuxPA.ConnectTo(conAuxPB);
                    }
                    catch { }
                }
                if (conAuxSA != null && conAuxSB != null)
                {
                    try
                    {
                        conAuxSA.ConnectTo(conAuxSB);
                    }
                    catch { }
                }
                cli_t.Commit();
            }

            return;
        }
    }
}
