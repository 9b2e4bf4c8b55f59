/*
 * Copies the elements of one floor-plan view in the active Revit document to another level's plan
 * view, or onto the same plan with an X/Y offset, or only selects them. Execute collects the floor
 * plans whose level can be found, orders the level names by elevation, seeds a dialog from
 * RVT_CPY_PAV.DEF in the application path, and shows that dialog through get_valor, which returns
 * the user's choices as a list of strings in fixed positions. Execute then writes those choices
 * back to the same file and matches the destination view's settings to the origin. It then filters
 * the candidate element ids by category, selection and circuit rules, and finally copies or
 * selects them. The position of each value, in both get_valor's returned list and the DEF file, is
 * what ties the two methods together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command, so each model
    /// change below runs inside its own Transaction; the select-only path changes no model data.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]

    public class Dup_pav_PE : IExternalCommand
    {
        /// <summary>
        /// Builds and shows the "Copiar Pavimento" dialog. On cancel it returns null; otherwise it
        /// returns 13 strings: origin index, destination index, the five copy checkboxes, the
        /// remove-selection and configure-destination checkboxes, the X and Y offsets, the
        /// selection mode ("0" when sel is false), and "1" when the level-editing button closed the
        /// form. lst holds the level names, and i_o and i_d are indices into it. sel says whether
        /// the Revit selection is non-empty; when it is, the selection-mode popup is added.
        /// </summary>
        public List<string> get_valor(List<string> lst, int i_o, int i_d, int iarq, int icnx, int itub,
            int icir, int iint, int icfg, int idel, double dx, double dy, bool sel)
        {
            // gvp describes every control of the dialog. Fields that share a two-digit suffix
            // belong to one control (type, title, value, row, width, actions), and after
            // ShowDialog the user's values are read back from the same value fields.
            GetValorParam gvp = PIC.Get_l_Dat_Zerar_Variaveis();

            gvp.m_tip01 = "LST";
            gvp.m_tit01 = "Origem:";
            int filt = 20;
            // The list width starts at 20 and grows to the longest name as measured by
            // PIC.strlen_real, with 4 added as margin.
            for (int i = 0; i < lst.Count; i++) filt = Math.Max(filt, PIC.strlen_real(lst[i]));
            gvp.m_edt_w01 = filt + 4;
            // The visible height is capped at 10 entries.
            gvp.m_h01 = Math.Min(lst.Count, 10);
            gvp.m_lst01 = lst;
            // A stored index that no longer fits the current list falls back to the last entry,
            // which is the highest level because Execute passes the names sorted by elevation.
            if (i_o < 0 || i_o >= lst.Count) i_o = lst.Count - 1;
            gvp.m_val01 = i_o.ToString();
            gvp.m_act01 = "=LST02:enable 3 4,!=:disable 3 4";

            //=========================================================
            List<string> lstd = new List<string>(lst);
            // This extra last entry, at index lst.Count, means select without copying; Execute
            // recognises it as i_dst == list1.Count and saves it as the pick flag.
            lstd.Add("**Apenas Selecionar**");

            gvp.m_tip02 = "LST";
            gvp.m_tit02 = "Destino:";
            filt = 20;
            string str_dest = "";
            for (int i = 0; i < lstd.Count; i++)
            {
                filt = Math.Max(filt, PIC.strlen_real(lstd[i]));
                if (i < lstd.Count - 1) str_dest = str_dest + " " + i.ToString();
            }
            gvp.m_edt_w02 = filt + 4;
            gvp.m_h02 = Math.Min(lstd.Count, 10);
            gvp.m_lst02 = lstd;
            // An out-of-range destination falls back to lstd.Count - 2, the last real level rather
            // than the select-only entry; with three levels, lstd has four items and the default
            // becomes 2.
            if (i_d < 0 || i_d >= lstd.Count) i_d = lstd.Count - 2;
            gvp.m_val02 = i_d.ToString();
            str_dest = str_dest.Substring(1);
            // The two lists' action strings refer to each other and to controls 3 and 4, the
            // offset fields, whose initial disabled state below comes from the same
            // origin/destination comparison.
            gvp.m_act02 = "=LST01:enable 3 4,!=:disable 3 4";
            gvp.m_lin02 = 1;

            //=========================================================
            gvp.m_tip03 = "EDT";
            gvp.m_tit03 = "Deslocar a Cópia em X (cm):";
            gvp.m_edt_w03 = 6;
            // The offsets start editable only when origin and destination are the same level,
            // which is the only case in which Execute applies them.
            gvp.m_dis03 = (i_d != i_o);
            // Offsets go through PIC.num_to_str with 0.1 here and with 10 when they are returned.
            // The dialog therefore shows one scale, labelled cm, while the returned list and the
            // DEF file hold the other, which Execute later passes to PIC.mm_to_unit_int.
            gvp.m_val03 = PIC.num_to_str(dx, false, 0.1, 1, true);
            gvp.m_act03 = "[double]";
            gvp.m_lin03 = 2;

            //=========================================================
            gvp.m_tip04 = "EDT";
            gvp.m_tit04 = "Deslocar a Cópia em Y (cm):";
            gvp.m_edt_w04 = 6;
            gvp.m_dis04 = (i_d != i_o);
            gvp.m_val04 = PIC.num_to_str(dy, false, 0.1, 1, true);
            gvp.m_act04 = "[double]";
            gvp.m_lin04 = 3;

            //=========================================================
            gvp.m_tip05 = "CHK";
            gvp.m_tit05 = "Copiar Arquitetura";
            gvp.m_val05 = iarq.ToString();
            gvp.m_lin05 = 4;

            //=========================================================
            gvp.m_tip06 = "CHK";
            gvp.m_tit06 = "Copiar Tomadas/Luminárias/Interruptores/etc.";
            gvp.m_val06 = icnx.ToString();
            gvp.m_lin06 = 5;

            //=========================================================
            gvp.m_tip07 = "CHK";
            gvp.m_tit07 = "Copiar Eletrodutos";
            gvp.m_val07 = itub.ToString();
            gvp.m_lin07 = 6;

            //=========================================================
            gvp.m_tip08 = "CHK";
            gvp.m_tit08 = "Copiar Definição de Circuitos";
            gvp.m_val08 = icir.ToString();
            gvp.m_lin08 = 7;

            //=========================================================
            gvp.m_tip09 = "CHK";
            gvp.m_tit09 = "Copiar Definição de Interruptores";
            gvp.m_val09 = iint.ToString();
            gvp.m_lin09 = 8;

            // Row 9 is a text-only control; it has no value and adds nothing to the returned list.
            gvp.m_tip10 = "TXT";
            gvp.m_tit10 = "___";
            gvp.m_w10 = -2;
            gvp.m_lin10 = 9;

            //=========================================================
            gvp.m_tip11 = "CHK";
            gvp.m_tit11 = "Remover Objetos da Seleção";
            gvp.m_val11 = idel.ToString();
            gvp.m_lin11 = 10;

            //=========================================================
            gvp.m_tip12 = "CHK";
            gvp.m_tit12 = "Configurar Pavimento Destino";
            gvp.m_val12 = icfg.ToString();
            gvp.m_lin12 = 11;

            //=========================================================
            if (sel)
            {
                // The selection-mode popup is shown only when something is selected. Its values 0,
                // 1 and 2 reach Execute as ptyp: ignore the selection, exclude the selected
                // elements, or copy only the selected elements.
                gvp.m_tip13 = "POP";
                List<string> lst13 = new List<string>();
                lst13.Add("Ignorar Objetos Selecionados no projeto");
                lst13.Add("Não incluir na cópia os Objetos Selecionados");
                lst13.Add("Incluir na cópia somente os Objetos Selecionados");
                gvp.m_tit13 = "";
                gvp.m_val13 = "0";
                gvp.m_lin13 = 12;
                gvp.m_lst13 = lst13;
                // Its actions refer to control 11, the remove-from-selection checkbox. In Execute,
                // mode 1 excludes the selected elements directly and never consults that checkbox.
                gvp.m_act13 = "1:disable 11,0 2:enable 11";
            }
            //==========================================================
            gvp.m_tip14 = "BTN";
            gvp.m_tit14 = "Criar ou Editar Pavimentos";
            gvp.m_lin14 = 12;
            // The button moves down a row because the popup takes row 12.
            if (sel) gvp.m_lin14 = 13;
            gvp.m_w14 = -2;

            //========================================================== 
            gvp.m_Titulo = "Copiar Pavimento";
            gvp.m_tit_ok = "Continuar";
            gvp.m_tit_cancel = "Sair";

            using (var form = new GetValorForm(gvp))
            {
                // Cancel returns null before any value is read, and Execute then stops without
                // saving the DEF file.
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return (null);
            }

            // Execute reads entries 0 to 11 of this list by position and the last entry as the
            // button flag, so adding a control means updating both methods and the DEF layout.
            List<string> l_ret = new List<string>();
            l_ret.Add(gvp.m_val01);
            l_ret.Add(gvp.m_val02);
            l_ret.Add(gvp.m_val05);
            l_ret.Add(gvp.m_val06);
            l_ret.Add(gvp.m_val07);
            l_ret.Add(gvp.m_val08);
            l_ret.Add(gvp.m_val09);
            l_ret.Add(gvp.m_val11);
            l_ret.Add(gvp.m_val12);
            // The edit texts are parsed with PIC.str_to_num and reformatted with factor 10, the
            // reverse of the 0.1 used when the fields were filled.
            l_ret.Add(PIC.num_to_str(PIC.str_to_num(gvp.m_val03), false, 10, 1, true));
            l_ret.Add(PIC.num_to_str(PIC.str_to_num(gvp.m_val04), false, 10, 1, true));
            // "0" keeps the list at 13 entries when no popup was shown.
            if (sel) l_ret.Add(gvp.m_val13); else l_ret.Add("0");
            // press_button identifies the control that closed the form; 14 is the level-editing
            // button.
            if (gvp.press_button == 14) l_ret.Add("1");
            else l_ret.Add("0");

            return (l_ret);
        }

        /// <summary>
        /// Entry point of the command. Every return statement yields Result.Succeeded, including
        /// the early exits, and problems are reported through TaskDialog messages.
        /// </summary>
        public Result Execute(
          ExternalCommandData commandData,
          ref string message,
          ElementSet elements)
        {
            // Stores the UI document, application and UI application in the shared PIC_V.V object;
            // the document, selection, open views and view activation below are all reached
            // through it.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            Document doc = PIC_V.V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection pl_selection = PIC_V.V.Doc.Selection;
            Autodesk.Revit.DB.View view0 = doc.ActiveView;

            //=========================================================== nomes dos pavimentos
            FilteredElementCollector collector1 = new FilteredElementCollector(doc);
            // All ViewPlan elements are scanned, and only floor plans whose level parameter names
            // an existing Level are kept.
            collector1.OfClass(typeof(ViewPlan));
            List<ViewPlan> pl_list = collector1.Cast<ViewPlan>().ToList();

            Dictionary<double, string> dic1 = new Dictionary<double, string>();
            Dictionary<string, ViewPlan> dic_views = new Dictionary<string, ViewPlan>();

            foreach (ViewPlan pl in pl_list)
            {
                Parameter plv1 = null;
                Level nivel0 = null;
                if (pl != null) plv1 = pl.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
                // PLAN_VIEW_LEVEL is read as a level name, and the Level is found by matching
                // Name, scanning every level once per plan.
                if (plv1 != null && plv1.AsString().Trim().Length > 0)
                    nivel0 = new FilteredElementCollector(doc).OfClass(typeof(Level)).FirstOrDefault(q => q.Name == plv1.AsString()) as Level;

                if (plv1 != null && nivel0 != null && pl.ViewType == ViewType.FloorPlan)
                {
                    // The first floor plan met for each level name is kept. Because dic1 is keyed
                    // by elevation, when two levels share an elevation only the first name seen
                    // reaches the dialog.
                    if (!dic_views.ContainsKey(plv1.AsString())) dic_views.Add(plv1.AsString(), pl);
                    if (!dic1.ContainsKey(nivel0.Elevation))
                        dic1.Add(nivel0.Elevation, plv1.AsString());
                }
            }
            // With no usable floor plan there is nothing to list, so the command ends here.
            if (dic1.Count < 1)
            {
                TaskDialog.Show("Alerta", "Não encontrada uma vista de planta baixa!");
                return Result.Succeeded;
            }

            //============================================= list1 = lista ordenada dos niveis
            List<string> list1 = new List<string>();
            // A selection sort on elevation: each pass finds the smallest remaining key, appends
            // its level name and removes it. Elevations 2.8, 0 and 5.6 therefore yield names in
            // the order 0, 2.8, 5.6. dic_views is keyed by the same names, which is how dialog
            // indices map back to views.
            while (dic1.Count > 0)
            {
                var last_key = dic1.ElementAt(0).Key;
                for (int i = 0; i < dic1.Count; i++) if (dic1.ElementAt(i).Key < last_key) last_key = dic1.ElementAt(i).Key;
                list1.Add(dic1[last_key]);
                dic1.Remove(last_key);
            }
            //==================================================== leitura de arquivo .DEF
            int i_org = 0, i_dst = 1, iarq = 0, icnx = 1, itub = 1, icir = 1, iint = 1;
            int ideltmp = 0, icfgtmp = 0, ptyp = 0;
            double dx = 0, dy = 0;
            int picktmp = 0;
            string path1 = PIC.get_path_app(true);
            if (path1.Length > 0)
            {
                // Lines of RVT_CPY_PAV.DEF are read by position, in the 12-entry layout written
                // after the dialog, and a missing trailing line keeps its default. Integer lines
                // must parse, because Convert.ToInt32 throws otherwise.
                List<string> lst1 = PIC.le_arq_dat(path1 + @"RVT_CPY_PAV.DEF");
                if (lst1 != null)
                {
                    if (lst1.Count > 0) i_org = Convert.ToInt32(lst1[0]);
                    if (lst1.Count > 1) i_dst = Convert.ToInt32(lst1[1]);
                    if (lst1.Count > 2) iarq = Convert.ToInt32(lst1[2]);
                    if (lst1.Count > 3) icnx = Convert.ToInt32(lst1[3]);
                    if (lst1.Count > 4) itub = Convert.ToInt32(lst1[4]);
                    if (lst1.Count > 5) icir = Convert.ToInt32(lst1[5]);
                    if (lst1.Count > 6) iint = Convert.ToInt32(lst1[6]);
                    if (lst1.Count > 7) ideltmp = Convert.ToInt32(lst1[7]);
                    if (lst1.Count > 8) icfgtmp = Convert.ToInt32(lst1[8]);
                    if (lst1.Count > 9) dx = PIC.str_to_num(lst1[9]);
                    if (lst1.Count > 10) dy = PIC.str_to_num(lst1[10]);
                    if (lst1.Count > 11) picktmp = Convert.ToInt32(lst1[11]);
                }
            }

            // Entry 11 of the file is the saved select-only flag; when set, the destination
            // becomes index list1.Count, the dialog's extra select-only entry.
            if (picktmp == 1) i_dst = list1.Count;
            //========================= lista = get_valor(lst, i_o, i_d, iarq, icnx, itub, icir, iint, icfg, idel, x, y, sel)
            List<string> lista = get_valor(list1, i_org, i_dst, iarq, icnx, itub, icir, iint, icfgtmp, ideltmp, dx, dy,
                (pl_selection.GetElementIds().Count > 0));
            // The popup was offered only if the Revit selection was non-empty when the command
            // started. A null result from cancel, or a list shorter than 13 entries, ends the
            // command.
            if (lista == null || lista.Count < 13) return Result.Succeeded;

            // The button path creates a level through PIC.fcn_create_level and ends without
            // copying and without saving the dialog values.
            if (lista[lista.Count - 1] == "1")
            {
                PIC.fcn_create_level(doc, "Piso", 0, 2800, 0, 50, true, null);
                return Result.Succeeded;
            }

            //============================== restaura dados em variáveis
            i_org = Convert.ToInt32(lista[0]);
            i_dst = Convert.ToInt32(lista[1]);
            iarq = Convert.ToInt32(lista[2]);
            icnx = Convert.ToInt32(lista[3]);
            itub = Convert.ToInt32(lista[4]);
            icir = Convert.ToInt32(lista[5]);
            iint = Convert.ToInt32(lista[6]);
            ideltmp = Convert.ToInt32(lista[7]);
            icfgtmp = Convert.ToInt32(lista[8]);
            dx = PIC.str_to_num(lista[9]);
            dy = PIC.str_to_num(lista[10]);
            ptyp = Convert.ToInt32(lista[11]);

            // Removing the button flag and the selection mode leaves 11 entries. Appending the
            // select-only flag restores the 12-entry layout the DEF reader expects, so ptyp is not
            // saved.
            lista.RemoveAt(lista.Count - 1);  // remove botão criar pavimentos
            lista.RemoveAt(lista.Count - 1);  // remove tipo de seleção
            // Choosing the extra last destination entry, at index list1.Count, means select only.
            if (i_dst == list1.Count) picktmp = 1;
            else picktmp = 0;
            lista.Add(picktmp.ToString());
            if (path1.Length > 0) PIC.grava_arq_dat(path1 + @"RVT_CPY_PAV.DEF", lista);

            //======================================================  vistas de origem e destino
            ViewPlan vw_org = dic_views[list1[i_org]];
            ViewPlan vw_dst = null;
            if(picktmp == 0) vw_dst = dic_views[list1[i_dst]];

            List<ElementId> ids = new List<ElementId>();
            // Activating a view that is not open opens it. The destination is handled first and
            // the origin last, so the origin ends as the active view with both open.
            foreach (var item in PIC_V.V.Doc.GetOpenUIViews()) ids.Add(item.ViewId);
            if ((vw_dst != null) && (ids.Contains(dic_views[list1[i_dst]].Id) == false))
            {
                PIC_V.V.UiApp.ActiveUIDocument.ActiveView = vw_dst;
            }
            // The origin is also activated when it is already open but not the active view.
            if ((ids.Contains(dic_views[list1[i_org]].Id) == false) || (vw_org.Id.IntegerValue != doc.ActiveView.Id.IntegerValue))
            {
                PIC_V.V.UiApp.ActiveUIDocument.ActiveView = vw_org;
            }

            if (vw_dst != null)
            {
                // View settings are matched only between two different views.
                if (vw_dst.Id.IntegerValue != vw_org.Id.IntegerValue)
                {
                    // An exception here abandons the transaction uncommitted, so disposing it
                    // rolls the view changes back. The exception is discarded and the command goes
                    // on to the copy.
                    try
                    {
                        using (Transaction t = new Transaction(doc))
                        {
                            t.Start("view");
                            // View scale is always copied from origin to destination; detail level
                            // and view range follow only when "Configurar Pavimento Destino" is
                            // ticked.
                            Parameter pm1 = vw_org.get_Parameter(BuiltInParameter.VIEW_SCALE);
                            Parameter pm2 = vw_dst.get_Parameter(BuiltInParameter.VIEW_SCALE);
                            if (pm1 != null && pm2 != null && pm2.IsReadOnly == false)
                                pm2.Set(pm1.AsInteger());
                            if (icfgtmp == 1)
                            {
                                pm1 = vw_org.get_Parameter(BuiltInParameter.VIEW_DETAIL_LEVEL);
                                pm2 = vw_dst.get_Parameter(BuiltInParameter.VIEW_DETAIL_LEVEL);
                                // Detail level is raised, never lowered, and only when the
                                // destination's value is below 2. For example, origin 2 and
                                // destination 1 gives 2, while a destination already at 2 is left
                                // as it is.
                                if (pm1 != null && pm2 != null && pm2.IsReadOnly == false && pm2.AsInteger() < 2)
                                    if (pm1.AsInteger() > pm2.AsInteger()) pm2.Set(pm1.AsInteger());

                                // Only the four plane offsets of the origin's view range are
                                // copied onto the destination's range, which SetViewRange then
                                // writes back; the planes' level references are not set.
                                PlanViewRange r2a = dic_views[list1[i_org]].GetViewRange();
                                PlanViewRange r2b = dic_views[list1[i_dst]].GetViewRange();
                                if (r2a != null && r2b != null)
                                {
                                    r2b.SetOffset(PlanViewPlane.CutPlane, r2a.GetOffset(PlanViewPlane.CutPlane));
                                    r2b.SetOffset(PlanViewPlane.TopClipPlane, r2a.GetOffset(PlanViewPlane.TopClipPlane));
                                    r2b.SetOffset(PlanViewPlane.BottomClipPlane, r2a.GetOffset(PlanViewPlane.BottomClipPlane));
                                    r2b.SetOffset(PlanViewPlane.ViewDepthPlane, r2a.GetOffset(PlanViewPlane.ViewDepthPlane));
                                    dic_views[list1[i_dst]].SetViewRange(r2b);
                                }
                            }
                            t.Commit();
                        }
                    }
                    catch (Exception) { }
                }
            }
            // Candidate ids come from PIC.fcn_get_all for the origin view, and an empty result
            // ends the command with a notice.
            ICollection<ElementId> selids = PIC.fcn_get_all(vw_org, null);
            if (selids == null || selids.Count == 0)
            {
                TaskDialog.Show("Aviso", "Nenhum objeto encontrado nesta planta baixa!");
                return Result.Succeeded;
            }

            // This mutable copy is filtered in place. The loops that remove by index run from the
            // end, so a removal never shifts entries that have not been visited yet.
            List<ElementId> selidsr = selids.ToList();

            // Copy-only-selected mode. Conduit runs, cameras, elevation marks, viewers and plain
            // Elements without a category are dropped. A circuit stays only if its base equipment
            // and at least one member are selected, a switch system stays if any member is
            // selected, and anything else stays only if it is selected itself.
            if (ptyp == 2)
            {
                List<ElementId> lst2 = pl_selection.GetElementIds().ToList();
                for (int i = selidsr.Count - 1; i >= 0; i--)
                {
                    Element elem1 = doc.GetElement(selidsr[i]);
                    bool kp = true;
                    if (elem1 == null || elem1.IsValidObject == false || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ConduitRun || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_Cameras || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ElevationMarks || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_Viewers || (elem1.GetType() == typeof(Element) && PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.INVALID))
                    { kp = false; }
                    else if (PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ElectricalCircuit)
                    {
                        ElectricalSystem elecom = elem1 as ElectricalSystem;
                        if (elecom != null && elecom.BaseEquipment != null)
                        {
                            Element eleBaseEquip = doc.GetElement(elecom.BaseEquipment.Id);
                            // Clearing elecom marks a circuit whose panel is not selected, so the
                            // test below drops it.
                            if (lst2.Contains(eleBaseEquip.Id) == false) elecom = null;
                        }                        

                        // A circuit with an empty panel name or no base equipment is dropped
                        // outright.
                        if (elecom == null || elecom.PanelName == "" || elecom.BaseEquipment == null) kp = false;
                        else
                        {
                            bool kp0 = false;
                            foreach (Element ele0 in elecom.Elements)
                                if (ele0.IsValidObject && lst2.Contains(ele0.Id)) { kp0 = true; break; }
                            kp = kp0;
                        }
                    }
                    else if (PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_SwitchSystem) // sistema de interruptores
                    {
                        MEPSystem mepsys0 = elem1 as MEPSystem;
                        bool kp0 = false;
                        foreach (Element ele0 in mepsys0.Elements)
                            if (ele0.IsValidObject && lst2.Contains(ele0.Id))
                            { kp0 = true; break; }
                        kp = kp0;
                    }
                    else if (lst2.Contains(elem1.Id) == false)
                    { kp = false; }
                    if (kp == false) selidsr.RemoveAt(i);
                }
            }

            // Mode 1 removes the selected elements from the candidates. In modes 0 and 2, a ticked
            // "Remover Objetos da Seleção" lets the user pick the elements to leave out instead.
            if (ptyp == 1)
            {
                List<ElementId> lst2 = pl_selection.GetElementIds().ToList();
                foreach (ElementId id0 in lst2)
                {
                    Element elem2 = doc.GetElement(id0);
                    if (elem2 != null && elem2.IsValidObject && selidsr.Contains(elem2.Id))
                        selidsr.Remove(elem2.Id);
                }
            }
            else if (ideltmp == 1)
            {
                TaskDialog.Show("Aviso", "Selecione a seguir os objetos que NÃO quer copiar!");
                // PickObjects lets the user pick any number of elements; those present among the
                // candidates are removed, and the others change nothing.
                IList<Reference> sel = pl_selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, "Objetos que NÃO quer copiar:");
                foreach (Reference id0 in sel)
                {
                    Element elem2 = doc.GetElement(id0);
                    if (elem2 != null && elem2.IsValidObject && selidsr.Contains(elem2.Id))
                        selidsr.Remove(elem2.Id);
                }
            }
            
            // Category filter driven by the checkboxes. Architecture (walls, floors, openings,
            // windows, doors, furniture, plumbing, specialty equipment, casework), electrical
            // family instances, conduits and cable trays with their fittings, circuits, and switch
            // systems are each dropped when their option is 0. Conduit runs, cameras, elevation
            // marks, viewers and plain Elements without a category are always dropped. Fittings
            // belong to two groups, so turning off either option can drop them.
            for (int i = selidsr.Count - 1; i >= 0; i--)
            {
                Element elem1 = doc.GetElement(selidsr[i]);
                bool kp = true;

                if (elem1 == null || elem1.IsValidObject == false || (iarq == 0 && (elem1.GetType() == typeof(Wall) || elem1.GetType() == typeof(Floor) || elem1.GetType() == typeof(Opening) || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_Windows || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_Doors || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_Furniture || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_PlumbingFixtures || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_SpecialityEquipment || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_Casework))
                || (icnx == 0 && elem1.GetType() == typeof(FamilyInstance) &&
                (PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ElectricalFixtures || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_LightingFixtures ||
                PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_LightingDevices || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ElectricalEquipment ||
                PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_CommunicationDevices || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ConduitFitting ||
                PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_CableTrayFitting || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_DataDevices ||
                PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_FireAlarmDevices || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_NurseCallDevices ||
                PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_SecurityDevices || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_TelephoneDevices)) ||
                (itub == 0 && (PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_Conduit || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ConduitFitting ||
                PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_CableTray || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_CableTrayFitting)) ||
                (icir == 0 && PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ElectricalCircuit) ||
                (iint == 0 && PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_SwitchSystem) ||
                PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ConduitRun || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_Cameras ||
                PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ElevationMarks || PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_Viewers ||
                (elem1.GetType() == typeof(Element) && PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.INVALID)
                )
                { kp = false; }
                else if (PIC.fcn_getBuiltInCategory(elem1) == BuiltInCategory.OST_ElectricalCircuit)
                {
                    // A circuit survives only if it has a panel name, its base equipment is still
                    // in the list, and at least one of its elements is too. Because the list
                    // shrinks as the loop walks backwards, entries at lower indices have not yet
                    // been filtered when this test runs.
                    ElectricalSystem elecom = elem1 as ElectricalSystem;
                    if (elecom != null && elecom.BaseEquipment != null)
                    {
                        Element eleBaseEquip = doc.GetElement(elecom.BaseEquipment.Id);
                        if (selidsr.Contains(eleBaseEquip.Id) == false) elecom = null;
                    }

                    if (elecom == null || elecom.PanelName == "" || elecom.BaseEquipment == null) kp = false;
                    else
                    {
                        bool kp0 = false;
                        foreach (Element ele0 in elecom.Elements)
                            if (ele0.IsValidObject && selidsr.Contains(ele0.Id)) { kp0 = true; break; }
                        kp = kp0;
                    }
                }
                if (kp == false) selidsr.RemoveAt(i);
            }

            // This second pass catches circuits whose base equipment sat at a lower index and was
            // removed after the circuit had been checked.
            for (int i = selidsr.Count - 1; i >= 0; i--)
            {
                ElectricalSystem elecom = doc.GetElement(selidsr[i]) as ElectricalSystem;
                if (elecom != null && PIC.fcn_getBuiltInCategory(elecom) == BuiltInCategory.OST_ElectricalCircuit &&
                    elecom.BaseEquipment != null && selidsr.Contains(elecom.BaseEquipment.Id) == false) selidsr.RemoveAt(i);
            }

            // Select-only mode: the filtered ids become the Revit selection, and nothing is
            // copied.
            if (picktmp == 1) pl_selection.SetElementIds(selidsr);
            else
            {
                try
                {
                    using (Transaction t = new Transaction(doc))
                    {
                        t.Start("copiar pavimento");
                        // When origin and destination are the same view, the elements are copied
                        // in place with the offset; otherwise they are copied view to view with no
                        // extra transform.
                        if (vw_dst.Id.IntegerValue == vw_org.Id.IntegerValue)
                        {
                            // The stored offsets are converted with PIC.mm_to_unit_int before they
                            // form the translation vector.
                            dx = PIC.mm_to_unit_int(dx);
                            dy = PIC.mm_to_unit_int(dy);
                            // x1 and y1 collect the largest Max values and x2 and y2 the smallest
                            // Min values of the elements' bounding boxes in the origin view,
                            // giving the extent of the whole group; elements with no box in that
                            // view are skipped.
                            double x1 = 0, x2 = 0, y1 = 0, y2 = 0;
                            bool fst = true;
                            foreach (ElementId id in selidsr)
                            {
                                Element elem1 = doc.GetElement(id);
                                if (elem1 != null && elem1.IsValidObject)
                                {
                                    BoundingBoxXYZ bx = elem1.get_BoundingBox(vw_org);
                                    if (bx != null)
                                    {
                                        if (fst)
                                        {
                                            x1 = bx.Max.X; x2 = bx.Min.X;
                                            y1 = bx.Max.Y; y2 = bx.Min.Y;
                                            fst = false;
                                        }
                                        else
                                        {
                                            x1 = Math.Max(x1, bx.Max.X);
                                            x2 = Math.Min(x2, bx.Min.X);
                                            y1 = Math.Max(y1, bx.Max.Y);
                                            y2 = Math.Min(y2, bx.Min.Y);
                                        }
                                    }
                                }
                            }
                            // The copy is refused only when the offset is smaller than the group's
                            // extent on both axes. For a group 10 wide and 6 tall, an offset of
                            // (4, 3) is refused, while (12, 0) or (0, 7) is accepted. If no
                            // element had a box, the extent is 0 and any offset passes. The
                            // message reports only the width.
                            if (Math.Abs(dx) < (x1 - x2) && Math.Abs(dy) < (y1 - y2))
                            {
                                TaskDialog.Show("Alerta", "O deslocamento é menor que o tamanho dos objetos, causando sobreposição.\nInforme um deslocamento maior.\n" + PIC.num_to_str(x1 - x2, true, 0.1, 1, true) + " cm");
                                // On refusal the candidates become the selection instead, and the
                                // transaction still commits with no model change.
                                pl_selection.SetElementIds(selidsr);
                            }
                            else
                            {
                                XYZ pt0 = new XYZ(dx, dy, 0.0);
                                ElementTransformUtils.CopyElements(doc, selidsr, pt0);
                            }
                        }
                        else
                            ElementTransformUtils.CopyElements(vw_org, selidsr, vw_dst, null, null);
                        // A single commit covers whichever copy branch ran.
                        t.Commit();
                    }
                }
                catch (Exception) { 
                    // Any exception from either copy path lands here, and the uncommitted
                    // transaction is rolled back when it is disposed, so no partial copy remains.
                    TaskDialog.Show("Erro", "Erro ao Copiar!");
                }
            }

            return Result.Succeeded;
        }
    }
}
