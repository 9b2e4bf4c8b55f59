/*
 * Inserts conduit or cable tray runs between connectable elements or picked points, or deletes
 * existing runs, as a manual-transaction Revit command. Execute first sorts the current selection
 * into elements that can be connected and runs that can be deleted. It then builds the conduit and
 * cable tray type lists with their usable sizes and reads saved defaults from RVT_INS_TUB.DEF.
 * get_valor shows a dialog over those lists and returns the choices as strings. Execute then
 * either deletes picked runs, or saves the choices and loops: it picks two ends, resolves a level
 * and heights for the chosen route, calls the PIC insertion routines, and can go on from the end
 * of the new run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI.Selection;
using System.Windows;
using System.Windows.Input;

using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Runtime.InteropServices;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Manual transaction mode is why each model change below opens and commits its own
    /// Transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]

    public class Instub_PE : IExternalCommand
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int SetWindowText(IntPtr hWnd, string lpString);
        [DllImport("user32.dll", SetLastError = true)] 
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// Builds and shows the insert/delete dialog. ltub lists conduit types first and cable tray
        /// types after them, and idut is the index where cable trays begin. ldia maps each type
        /// name to its size strings. It returns null on empty input or Cancel. Otherwise it returns
        /// seven strings in this order: type index, size index, route index, height, height-size
        /// index, "1" if button 9 (delete) was pressed, and the checkbox value or the ivarios that
        /// was passed in.
        /// </summary>
        public List<string> get_valor(List<string> ltub, int itub, Dictionary<string,List<string>> ldia, int idia, int itrj, double ctz, int idut, int ialt ,int ivarios)
        { if (ltub == null || ltub.Count == 0) { return null; }
            if (ldia == null || ldia.Count == 0) { return null; }
            GetValorParam tmp = PIC.Get_l_Dat_Zerar_Variaveis();
            tmp.m_tip01 = "LST";
            tmp.m_tit01 = "Eletroduto:";
            int wl = 20;
            // The field is at least 20 wide and grows to the longest type name, plus 9 padding.
            // Names up to 20 give 29; a 30-character name gives 39.
            for (int i = 0; i < ltub.Count; i++) { wl = Math.Max(wl, PIC.strlen_real(ltub[i])); }
            tmp.m_edt_w01 = wl+9;
            // The list shows at most 10 rows; longer lists rely on the control to scroll.
            tmp.m_h01 = Math.Min(ltub.Count, 10);
            tmp.m_lst01 = ltub;
            tmp.m_dic01 = ldia;
            tmp.m_i_d01 = 3;
            // An index from a stale defaults file is clamped to the last entry, for example 12
            // with 5 types becomes 4. This must run before ltub[itub] is used as a dictionary key
            // below.
            if (itub < 0 || itub >= ltub.Count) { itub = ltub.Count - 1; }
            tmp.m_val01 = itub.ToString();
            // Builds the action string that links field 1 to field 5. Types below idut (conduits)
            // disable the height list and cable trays enable it. With idut = 2 and 4 types the
            // string is " 0 1:disable 5,2 3:enable 5".
            if (idut >= 0)
            {
                tmp.m_str01 = "#PREFIX#" + idut.ToString() + "|Circular: |Retangular: \n#DICT#5";
                string variables = "";
                for (int i = 0; i < idut; i++) { variables = variables + " " + i.ToString(); }
                variables += ":disable 5,";
                for (int i = idut; i < ltub.Count; i++) { if (i == idut) { variables += i.ToString(); } else { variables = variables + " " + i.ToString(); } }
                variables += ":enable 5";
                tmp.m_act01 = variables;
            }
            tmp.m_tip02 = "TXT";
            tmp.m_tit02 = "Diâmetro:\nou Largura";
            tmp.m_w02 = 8;
            tmp.m_h02 = 2;
            tmp.m_tip03 = "LST";
            tmp.m_tit03 = "";
            tmp.m_lin03 = 2;
            tmp.m_edt_w03 = 6;
            tmp.m_h03 = 5;
            // The width list and the height list both use the selected type's sizes. The lookup
            // relies on every name in ltub being a key in ldia.
            tmp.m_lst03 = ldia[ltub[itub]];
            // Like itub, an out-of-range size index is clamped to the largest listed size.
            if (idia < 0 || idia >= ldia[ltub[itub]].Count) { idia = ldia[ltub[itub]].Count - 1; }
            tmp.m_val03 = idia.ToString();
            tmp.m_tip04 = "TXT";
            tmp.m_tit04 = "Altura:";
            tmp.m_lin04 = 2;
            tmp.m_w04 = 8;
            tmp.m_tip05 = "LST";
            tmp.m_tit05 = "";
            tmp.m_lin05 = 2;
            tmp.m_edt_w05 = 6;
            tmp.m_h05 = 5;
            tmp.m_lst05 = ldia[ltub[itub]];
            if (ialt < 0 || ialt >= ldia[ltub[itub]].Count) { ialt = ldia[ltub[itub]].Count - 1; }
            tmp.m_val05 = ialt.ToString();
            // Matches the initial state to the action string: height starts disabled when a
            // conduit type is preselected.
            tmp.m_dis05 = itub < idut;
            tmp.m_tip06 = "LST";
            tmp.m_tit06 = "Passa:";
            tmp.m_lin06 = 2;
            tmp.m_edt_w06 = 11;
            List<string> lp = new List<string>();
            lp.Add("Pela Parede");
            lp.Add("Pelo Piso");
            lp.Add("Pelo Teto");
            lp.Add("Direto");
            tmp.m_h06 = 4;
            tmp.m_lst06 = lp;
            // itrj is not clamped here; its values 0 to 3 are the four routes, which Execute maps
            // to PAR, PIS, TET and DIR.
            tmp.m_val06 = itrj.ToString();
            tmp.m_tip07 = "EDT";
            tmp.m_lin07 = 3;
            tmp.m_tit07 = "Pé-Direito (cm):";
            tmp.m_edt_w07 = 5;
            // The height is shown with factor 0.1 and read back with factor 10 at the return, so
            // these two calls must stay paired.
            tmp.m_val07 = PIC.num_to_str(ctz, false, 0.1, 2);
            tmp.m_act07 = "[double]";

            tmp.m_tip08 = "SPC";
            tmp.m_lin08 = 4;
            tmp.m_w08 = 10;
            // The delete action is detected only by press_button being 9, so this button must stay
            // field 9.
            tmp.m_tip09 = "BTN";
            tmp.m_tit09 = "Apagar trecho de Eletrodutos";
            tmp.m_lin09 = 4;
            tmp.m_w09 = 40;

            // The "several runs" checkbox appears only when ivarios is not negative. Execute
            // passes -1 when two elements were already selected.
            if (ivarios >= 0)
            {
                tmp.m_tip10 = "SPC";
                tmp.m_lin10 = 5;
                tmp.m_w10 = 18;
                tmp.m_tip11 = "CHK";
                tmp.m_tit11 = "Inserir vários Trechos";
                tmp.m_val11 = "0";
                if (ivarios == 1) { tmp.m_val11 = "1"; }
                if (ivarios < 0) { tmp.m_dis11 = true; }
                tmp.m_lin11 = 5;
                tmp.m_w11 = 25;
            }

            tmp.m_Titulo = "Inserir/Apagar trecho de Eletrodutos";
            tmp.m_tit_ok = "Inserir";
            tmp.m_tit_cancel = "Sair";

            // The form writes the user's choices back into tmp, which is why the result below is
            // read from tmp after the dialog closes.
            using (GetValorForm tmpUserControl = new GetValorForm(tmp))
            { if (tmpUserControl.ShowDialog() == DialogResult.Cancel) { return null; } }

            List<string> lretorno = new List<string>();
            lretorno.Add(tmp.m_val01);
            lretorno.Add(tmp.m_val03);
            lretorno.Add(tmp.m_val06);
            lretorno.Add(PIC.num_to_str(PIC.str_to_num(tmp.m_val07), false, 10, 1));
            lretorno.Add(tmp.m_val05);
            if (tmp.press_button == 9) { lretorno.Add("1"); } else { lretorno.Add("0"); }
            // When the checkbox was hidden, the negative ivarios is echoed so the list still has
            // seven entries.
            if (ivarios >= 0) { lretorno.Add(tmp.m_val11); } else { lretorno.Add(Convert.ToString(ivarios)); }

            return lretorno;
        }
        #region Main
        /// <summary>
        /// Command entry point. It always returns 0, so alerts, ESC exits and finished insertions
        /// all report the same Result.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) 
        { 
            // Set on each run so that the stored document and application belong to the session
            // that invoked this command.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;

            // The connector dictionary is emptied and replaced on every run, so nothing carries
            // over from a previous invocation.
            if (PIC.licon_glb != null) { PIC.licon_glb.Clear(); }
            PIC.licon_glb = new Dictionary<string, Connector>();

            Document doc = PIC_V.V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection sel = PIC_V.V.Doc.Selection;

            string app_path = PIC.get_path_app(true);
            List<ElementId> lst_cnx = new List<ElementId>();
            List<ElementId> lstsym = new List<ElementId>();
            // Each selected element can go into two lists. lstsym gets conduits, cable trays and
            // their fittings, used only by delete mode. lst_cnx gets elements with connectors, or
            // family instances with a nested device, fixture, equipment or fitting subcomponent
            // that also have a conduit connector.
            foreach (ElementId id in sel.GetElementIds()) 
            { 
                Element e = doc.GetElement(id);
                if (PIC.fcn_getBuiltInCategory(e) == BuiltInCategory.OST_CableTray || PIC.fcn_getBuiltInCategory(e) == BuiltInCategory.OST_Conduit || PIC.fcn_getBuiltInCategory(e) == BuiltInCategory.OST_CableTrayFitting || PIC.fcn_getBuiltInCategory(e) == BuiltInCategory.OST_ConduitFitting) { lstsym.Add(e.Id); }
                if (PIC.get_lconectores(e,true) != null) { lst_cnx.Add(id); }
                else if (e != null)
                {
                    FamilyInstance fi = e as FamilyInstance;
                    if (fi != null)
                    {
                        bool achou = false;
                        foreach (ElementId id_s in fi.GetSubComponentIds()) { Element e_s = doc.GetElement(id_s);
                            if (e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_TelephoneDevices ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ConduitFitting ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_CableTrayFitting ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_DataDevices ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalEquipment ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_FireAlarmDevices ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_SecurityDevices ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_CommunicationDevices ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_NurseCallDevices ||
                                e_s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingDevices) { achou = true; }
                        }
                        if (achou && PIC.tem_conector_para_eletroduto(e,true)) { lst_cnx.Add(id); }
                    }
                }
            }
            sel.SetElementIds(new List<ElementId>()); // limpa a seleção para não atrapalhar o trabalho do programa
            // More than two candidate ends cannot be paired, so all of them are dropped and both
            // ends are picked interactively.
            if (lst_cnx.Count > 2) { lst_cnx.Clear(); }

            Autodesk.Revit.DB.View tmpView = doc.ActiveView;
            // Falls back to the active view when the helper returns no floor plan or 3D view.
            List<Autodesk.Revit.DB.View> l = PIC.get_open_view(new List<ViewType> { ViewType.FloorPlan, ViewType.ThreeD }, 1, 2, true, 3, "Vista a inserir Eletroduto:");
            if (l != null && l.Count > 0) { tmpView = l[0]; }

            if (tmpView == null)
            { TaskDialog.Show("Alerta", "Abra uma vista do projeto para inserir o Eletroduto!"); return 0; }

            // Read early for the level fallback and read again inside the loop.
            Parameter plv = tmpView.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);

            // In 3D, picked points keep their own Z and ESC ends the command instead of switching
            // to point picking.
            bool is3D = tmpView.ViewType == ViewType.ThreeD;

            string subd = "";                       // subdiretório de escolha do usuário
            string d_des = "20";                    // Distância do símbolo até o ponto
            string d_des1 = "";                     // parte do meio se existir
            string d_des2 = "";                     // parte final se existir
            string d_t = "USR";                     // Ponto de passagem
            double ctz = 0;                         // Pé-direito
            bool ctz_tem = false;                   // já existe pé-direito
            int itub = 0;                           // índice do tubo
            int idia = 0;                           // índice do diâmetro
            int itrj = 0;                           // índice de passagem
            // Placeholder only; it is replaced by the number of conduit types before the dialog
            // uses it.
            int idut = 99;                          // índice do último tubo
            int ialt = 2;                           // índice de altura
            int ivarios = 1;                        // se é pra inserir vários trechos

            // ler valores padrão
            if (app_path.Length > 0)
            {
                // The defaults file holds up to six lines in a fixed order: type, size, route,
                // height, height index, several-runs flag. Missing lines keep the initial values
                // above. A non-numeric line throws in Convert.ToInt32. The same order is written
                // back further down.
                List<string> ldef = PIC.le_arq_dat(app_path + @"RVT_INS_TUB.DEF");
                if (ldef != null)
                {
                    if (ldef.Count > 0) { itub = Convert.ToInt32(ldef[0]); }
                    if (ldef.Count > 1) { idia = Convert.ToInt32(ldef[1]); }
                    if (ldef.Count > 2) { itrj = Convert.ToInt32(ldef[2]); }
                    if (ldef.Count > 3) { ctz = PIC.str_to_num(ldef[3]); }
                    if (ldef.Count > 4) { ialt = Convert.ToInt32(ldef[4]); }
                    if (ldef.Count > 5) { ivarios = Convert.ToInt32(ldef[5]); }
                }
            }

            List<string> ltub = new List<string>();
            Dictionary<string, List<string>> ldia = new Dictionary<string, List<string>>();

            // For each conduit type, the loop finds the CONDUIT_STANDARD_PARAM value and takes the
            // name of that standard element. It looks that name up among the ConduitSizeSettings
            // keys (trimmed) and keeps the nominal diameters marked UsedInSizeLists, converted
            // with unit_int_to_mm. Types with no matching sizes are left out, and a repeated name
            // keeps its first entry.
            var collector = new FilteredElementCollector(doc);
            IList<Element> elements2 = collector.OfClass(typeof(ConduitType)).ToElements();
            ConduitSizeSettings conduit_info = ConduitSizeSettings.GetConduitSizeSettings(doc);
            foreach (Element ee in elements2)
            {
                ConduitType ct1 = null;
                if (ee != null) { ct1 = ee as ConduitType; }
                if (ee != null && ct1 != null)
                {
                    Element conduitStandard = null;
                    ParameterSetIterator param = ct1.Parameters.ForwardIterator();
                    while (param.MoveNext())
                    {
                        Parameter p = param.Current as Parameter;
                        if (p != null && p.HasValue)
                        {
                            BuiltInParameter target = ((InternalDefinition)p.Definition).BuiltInParameter;
                            if (target.Equals(BuiltInParameter.CONDUIT_STANDARD_PARAM))
                            {
                                conduitStandard = ct1.Document.GetElement(p.AsElementId());
                                break;
                            }
                        }
                    }
                    string tmpstd = "";
                    if (conduitStandard != null) { tmpstd = conduitStandard.Name; }
                    ConduitSizes diameters = null;
                    // Only the settings key is trimmed before comparing; the standard name is
                    // compared as is.
                    foreach (KeyValuePair<string, ConduitSizes> item in conduit_info) { if (item.Key.Trim() == tmpstd) { diameters = item.Value; break; } }
                    List<string> ldiametros = new List<string>();
                    if (diameters != null)
                    {
                        foreach (ConduitSize size in diameters)
                        { if (size.UsedInSizeLists) { ldiametros.Add(PIC.unit_int_to_mm(size.NominalDiameter).ToString()); } }
                    }
                    
                    if (ldiametros.Count > 0 && !ltub.Contains(ct1.Name))
                    {
                        ltub.Add(ct1.Name);
                        ldia.Add(ct1.Name, ldiametros);
                    }
                }
            }
            // All cable tray types share one size list, collected from every CableTraySizes
            // element with UsedInSizeLists set.
            List<string> ldia2 = new List<string>();
            collector = new FilteredElementCollector(doc);
            IList<Element> elements3 = collector.OfClass(typeof(CableTraySizes)).ToElements();
            foreach (Element e in elements3)
            { CableTraySizes cat1 = null; if (e != null) { cat1 = e as CableTraySizes; } if (e != null && cat1 != null) { foreach (MEPSize ctrs in cat1) { if (ctrs.UsedInSizeLists) { ldia2.Add(PIC.num_to_str(ctrs.NominalDiameter, true, 1, 0)); } } } }
            collector = new FilteredElementCollector(doc);
            IList<Element> elements4 = collector.OfClass(typeof(CableTrayType)).ToElements();
            List<string> ltub2 = new List<string>();
            foreach (Element e in elements4)
            {
                // Without any tray sizes, no cable tray type is offered.
                if (ldia2.Count == 0) { break; }
                CableTrayType ctt = null;
                if (e != null) { ctt = e as CableTrayType; }
                // Only cable tray types with fittings and rectangular or trapezoidal shape are
                // added, and never under a name already used by a conduit type.
                if (e != null && ctt != null && ctt.IsWithFitting == true)
                {
                    if (!ldia.ContainsKey(ctt.Name)) {
                        if (ctt.ShapeType.Equals(CableTrayShape.Rectangular) || ctt.ShapeType.Equals(CableTrayShape.Trapezoidal)) {
                            ltub2.Add(ctt.Name);
                            ldia.Add(ctt.Name, ldia2);
                        }
                    }
                }
            }
            
            // The two groups are sorted separately and then joined, so conduits keep the low
            // indices. With 3 conduit types and 2 tray types, indices 0–2 are conduits, 3–4 are
            // trays, and idut = 3. A saved type index points into this combined order.
            ltub.Sort();                // congduite / cable tray
            ltub2.Sort();
            idut = ltub.Count;
            List<string> ltudo = new List<string>();
            foreach (string ttb in ltub) { ltudo.Add(ttb); }
            foreach (string ttb in ltub2) { ltudo.Add(ttb); }

            if (ltudo.Count == 0 || ldia.Count == 0)
            { TaskDialog.Show("Alerta", "Nenhum tipo de Eletroduto encontrado neste projeto!"); return 0; }

            // With exactly two preselected ends there is a single run, so the checkbox is hidden
            // and multi-run mode is off.
            int i_var = ivarios;
            if (lst_cnx.Count == 2) { i_var = -1; }
            List<string> lval = get_valor(ltudo, itub, ldia, idia, itrj, ctz, idut, ialt, i_var);
            // Null (Cancel) or a short list ends the command before any value is parsed.
            if (lval == null || lval.Count < 7) { return 0; }
            subd = ltudo[Convert.ToInt32(lval[0])];

            itub = Convert.ToInt32(lval[0]);
            idia = Convert.ToInt32(lval[1]);
            itrj = int.Parse(lval[2]);
            ctz = PIC.str_to_num(lval[3]);
            ialt = int.Parse(lval[4]);
            int iapaga = int.Parse(lval[5]);
            if (i_var >= 0) { ivarios = int.Parse(lval[6]); }
            
            // Both sizes come from the selected type's list. d_des2 is the height used only for
            // rectangular runs.
            d_des = ldia[subd][idia];
            d_des1 = d_des;
            d_des2 = ldia[subd][ialt];

            // Delete mode never reaches the save of defaults below. Preselected runs are deleted
            // first without asking, one transaction per selected id. while_paga turns false only
            // if some run actually had elements, and that ends the loop. Otherwise the user is
            // asked again and again, and ESC throws from PickObject and ends the command.
            if (iapaga == 1)
            {
                bool while_paga = true;
                while (while_paga)
                {
                    if (lstsym.Count > 0)
                    {
                        // apagar o que já está na lstsym sem perguntar
                        foreach (ElementId id in lstsym)
                        {
                            List<Element> let = PIC.get_trecho_tub(doc.GetElement(id), false, false, false);
                            using (Transaction t = new Transaction(doc))
                            {
                                t.Start("delete symbol");
                                foreach (Element ee in let)
                                {
                                    while_paga = false;
                                    doc.Delete(ee.Id);
                                }
                                t.Commit();
                            }
                        }
                    }
                    if (while_paga)
                    {
                        // apagar outros com pergunta
                        tub_SelFilter tmpTSelFilter = new tub_SelFilter();
                        Reference tmprefsel = null;
                        try { tmprefsel = sel.PickObject(ObjectType.Element, tmpTSelFilter, "Selecione 1 objeto do trecho de eletroduto a apagar [<ESC> para sair]:");
                            List<Element> let = PIC.get_trecho_tub(doc.GetElement(tmprefsel), false, false, false);
                            using (Transaction t = new Transaction(doc))
                            {
                                t.Start("delete symbol");
                                foreach (Element ee in let)
                                { doc.Delete(ee.Id); }
                                t.Commit();
                            }
                        }
                        catch (Exception ) { return 0; }
                    }
                }
                return 0;
            }

            // é subduto circular se for menor que o último
            bool troncoRetangular = itub >= idut;
            // Floor and ceiling routes start with the height test on. For example, itrj 2 makes
            // d_t "USR TET".
            ctz_tem = itrj == 1 || itrj == 2;
            if (itrj == 0) { d_t += " PAR"; } 
            if (itrj == 1) { d_t += " PIS"; } 
            if (itrj == 2) { d_t += " TET"; }
            if (itrj == 3) { d_t += " DIR"; }

            // The settings are saved before ivarios is overwritten below. With two preselected
            // ends, the saved flag therefore stays as read from the file.
            if (app_path.Length > 0)
            {
                List<string> ltmp = new List<string>();
                ltmp.Add(itub.ToString());
                ltmp.Add(idia.ToString());
                ltmp.Add(itrj.ToString());
                ltmp.Add(PIC.num_to_str(ctz, false, 1, 2));
                ltmp.Add(ialt.ToString());
                ltmp.Add(ivarios.ToString());
                PIC.grava_arq_dat(app_path + @"RVT_INS_TUB.DEF", ltmp);
            }

            // From here ivarios is -1 when the run was fixed by two preselected ends, which turns
            // off the per-pass reset and the extra loop at the end.
            ivarios = i_var;
            // These values survive from one pass of the loop to the next, so a continued run keeps
            // its level and message list.
            Level tmpLevel = null; List<string> lmensf = new List<string>(); bool continua_ins = true;
            TaskDialogResult boutua = TaskDialogResult.No;
            bool btudo_ok = false;
            Autodesk.Revit.DB.XYZ tmpPt2_sugerido = null;

            while (continua_ins)
            {

            // In "several runs" mode each pass starts with fresh state: level, messages, the
            // continue answer, the suggested start point and any earlier connectors, unless the
            // previous run is being continued from its new conduit or tray.
            if (ivarios == 1 && !(boutua == TaskDialogResult.Yes && lst_cnx.Count == 1)) { tmpLevel = null; lmensf = new List<string>(); boutua = TaskDialogResult.No; btudo_ok = false; tmpPt2_sugerido = null; lst_cnx.Clear(); }
            XYZ tmpPt = null;  XYZ tmpPt2 = null;            // pontos
            // Selecionar 2 conectores
            Element eCnx1 = null;
            Element eCnx2 = null;
            // Snap modes offered whenever the user picks a point instead of an element.
            ObjectSnapTypes tpSnap = ObjectSnapTypes.Endpoints | ObjectSnapTypes.Intersections | ObjectSnapTypes.Nearest | ObjectSnapTypes.Perpendicular |
                ObjectSnapTypes.WorkPlaneGrid | ObjectSnapTypes.Centers | ObjectSnapTypes.Midpoints | ObjectSnapTypes.Points | ObjectSnapTypes.Tangents | ObjectSnapTypes.Quadrants;

                Element ec0 = null;
                Element ec1 = null;
                Autodesk.Revit.DB.XYZ m_pt = null;
            // Two ends are gathered; slots already filled by lst_cnx are skipped. This covers
            // preselected elements and the previous run when continuing.
            for (int i = 0; i < 2; i++)
            {
                if (lst_cnx.Count < i + 1) // seleciona se não foram selecionados antes da invocação do programa
                {
                    cnx_tub_SelFilter tmpCNXSelFilter = new cnx_tub_SelFilter();
                    PIC_V.V.ter_conector_livre = true;
                    Reference tmprefsel1 = null;
                    XYZ pt_from = null;
                    if (lst_cnx.Count == 1) { pt_from = PIC.get_pt_from_location(doc.GetElement(lst_cnx[0]).Location); }
                    // In multi-run mode ESC means "stop"; otherwise it switches this end to point
                    // picking.
                    try { string str_cnx = "° Símbolo ou Conduíte [<ESC> para ponto]:";
                        if (ivarios == 1) { str_cnx = "° Símbolo ou Conduíte [<ESC> para sair]:"; }
                        tmprefsel1 = sel.PickObject(ObjectType.Element, tmpCNXSelFilter, "Selecione o " + (i + 1).ToString() + str_cnx); }
                    catch (Exception ) { 
                            // aqui retornar o ponto que ele pegar
                            if (is3D || ivarios == 1) { return 0; }
                            // On the second pick, a cross marks the first point: two lines through
                            // m_pt along angles 0/π and π/2/3π/2, each reaching 100 mm from the
                            // point.
                            if (i == 1 && m_pt != null) {
                                ec0 = PIC.fcn_ins_line(doc, is3D, PIC.polar_plano_XY(m_pt, 0.0, PIC.mm_to_unit_int(100)), PIC.polar_plano_XY(m_pt, Math.PI, PIC.mm_to_unit_int(100)), 255, 0, 0, null, false);
                                ec1 = PIC.fcn_ins_line(doc, is3D, PIC.polar_plano_XY(m_pt, Math.PI/2, PIC.mm_to_unit_int(100)), PIC.polar_plano_XY(m_pt, Math.PI*(3.0/2.0), PIC.mm_to_unit_int(100)), 255, 0, 0, null, false);
                            }
                            // ESC on the point prompt removes the marker and leaves the for loop;
                            // the check after the loop then decides whether enough ends exist.
                            try { pt_from = sel.PickPoint(tpSnap, "Ponto do Eletroduto:");} 
                            catch (Exception) { if (ec0 != null || ec1 != null) { using (Transaction t = new Transaction(doc)) { t.Start("delete symbol"); if (ec0 != null) { doc.Delete(ec0.Id); } if (ec1 != null) { doc.Delete(ec1.Id); } t.Commit(); } } break; }
                            if (ec0 != null || ec1 != null) { using (Transaction t = new Transaction(doc)) { t.Start("delete symbol"); if (ec0 != null) { doc.Delete(ec0.Id); } if (ec1 != null) { doc.Delete(ec1.Id); } t.Commit(); } }
                            if (i == 0) { m_pt = pt_from; }
                            // The first picked point fills tmpPt and the next fills tmpPt2.
                            if (tmpPt == null) { tmpPt = pt_from; } else { tmpPt2 = pt_from; }
                    }
                    if (tmprefsel1 != null)
                    {
                        Element e = doc.GetElement(tmprefsel1);
                        if (e != null) { lst_cnx.Add(e.Id); }
                    }
                }
            }
            // The run proceeds with two elements, one element plus one point, or two points;
            // anything less ends the command.
            if (lst_cnx.Count == 0 && (tmpPt == null || tmpPt2 == null) || (lst_cnx.Count == 1 && tmpPt == null && tmpPt2 == null)) { return 0; }
            if (lst_cnx.Count > 0) { eCnx1 = doc.GetElement(lst_cnx[0]); }
            if (lst_cnx.Count > 1) { eCnx2 = doc.GetElement(lst_cnx[1]); }

            // An element end always comes first. A point picked next to it is moved to the second
            // slot, even if the point was picked before the element.
            if (eCnx1 != null && tmpPt != null) { tmpPt2 = tmpPt; tmpPt = null; }
            // In plan views, the free point next to a single element takes its elevation from
            // fcn_elevation for that element at that point.
            if (!is3D && lst_cnx.Count == 1) { if (tmpPt2 != null) { tmpPt2 = new XYZ(tmpPt2.X, tmpPt2.Y, PIC.fcn_elevation(eCnx1.Id, tmpPt2)); } }

            // adquirir nível
            if (tmpLevel == null)
            {
                if (eCnx1 != null && !eCnx1.LevelId.Equals(ElementId.InvalidElementId)) { tmpLevel = doc.GetElement(eCnx1.LevelId) as Level; }
                else if (eCnx2 != null && !eCnx2.LevelId.Equals(ElementId.InvalidElementId)) { tmpLevel = doc.GetElement(eCnx2.LevelId) as Level; }
                else
                {
                    plv = tmpView.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
                    if (plv == null) { TaskDialog.Show("Alerta", "Esta vista não está associada a um Nível\nInsira o Eletroduto em uma vista de planta baixa!"); return 0; } //Get view param level id (equally will be valid and conduit)
                    tmpLevel = new FilteredElementCollector(doc).OfClass(typeof(Level)).Where(q => q.Name == plv.AsString()).FirstOrDefault() as Level; //Get the current level of the view
                    if (tmpLevel == null) { TaskDialog.Show("Alerta", "Esta vista não está associada a um Nível\nInsira o Eletroduto em uma vista de planta baixa!"); return 0; }
                }
            }

            // obter lpontos
            List<XYZ> lpt1 = PIC.get_lpt_obj(eCnx1);
            List<XYZ> lpt2 = PIC.get_lpt_obj(eCnx2);

            if (lpt1 == null && tmpPt != null) { lpt1 = new List<XYZ>(); if (is3D) { lpt1.Add(tmpPt); } else { XYZ p = new XYZ(tmpPt.X, tmpPt.Y, tmpLevel.Elevation); lpt1.Add(p); } }
            if (lpt2 == null && tmpPt2 != null) { lpt2 = new List<XYZ>(); if (is3D) { lpt2.Add(tmpPt2); } else { XYZ p = new XYZ(tmpPt2.X, tmpPt2.Y, tmpLevel.Elevation); lpt2.Add(p); } }
            // Keeps the height as the user entered it, because ctz may be replaced by an absolute
            // value below.
            double d1z_d2 = ctz;

            // e se for tub_pis?
            if (((lpt1 != null && d_t.Contains("PIS") && PIC.equal_num(tmpLevel.Elevation, lpt1[0].Z, PIC.mm_to_unit_int(PIC.str_to_num(d_des) * 1.5))) ||
                (lpt2 != null && d_t.Contains("PIS") && PIC.equal_num(tmpLevel.Elevation, lpt2[0].Z, PIC.mm_to_unit_int(PIC.str_to_num(d_des) * 1.5))) ||
                (lpt1 != null && d_t.Contains("TET") && PIC.equal_num(tmpLevel.Elevation + PIC.mm_to_unit_int(ctz), lpt1[0].Z, PIC.mm_to_unit_int(PIC.str_to_num(d_des) * 1.5))) ||
                (lpt2 != null && d_t.Contains("TET") && PIC.equal_num(tmpLevel.Elevation + PIC.mm_to_unit_int(ctz), lpt2[0].Z, PIC.mm_to_unit_int(PIC.str_to_num(d_des) * 1.5)))))
            {
                    ctz_tem = false; // invalidar o teste da altura
                    // In plan, a free end on a floor route is set one size below the level.
                    if (d_t.Contains("PIS") && eCnx1 == null && !is3D) { tmpPt = new XYZ(tmpPt.X, tmpPt.Y, tmpLevel.Elevation - PIC.mm_to_unit_int(PIC.str_to_num(d_des))); }
                    if (d_t.Contains("PIS") && eCnx2 == null && !is3D) { tmpPt2 = new XYZ(tmpPt2.X, tmpPt2.Y, tmpLevel.Elevation - PIC.mm_to_unit_int(PIC.str_to_num(d_des))); }
                }
            else { if (d_t.Contains("PIS")) { ctz = PIC.unit_int_to_mm(tmpLevel.Elevation) - PIC.str_to_num(d_des); }
                    else if (d_t.Contains("TET")) { ctz = ctz + PIC.unit_int_to_mm(tmpLevel.Elevation) + PIC.str_to_num(d_des); }
            }

            //testar TET SEM ESTAR ABSURDAMENTE PERTO DO NIVEL
            if (d_t.Contains("TET") && eCnx1 == null && !is3D && PIC.equal_num(tmpPt.Z, tmpLevel.Elevation, PIC.mm_to_unit_int(10)))
            {
                    ctz_tem = false;
                    // A free ceiling end within 10 mm of the level is raised to level + entered
                    // height + size, for example 2825 mm above the level for height 2800 and size
                    // 25. The saved d1z_d2 is used because ctz may now be absolute.
                    tmpPt = new XYZ(tmpPt.X, tmpPt.Y, tmpLevel.Elevation + PIC.mm_to_unit_int(d1z_d2 + PIC.str_to_num(d_des)));
            }
            //testar TET SEM ESTAR ABSURDAMENTE PERTO DO NIVEL
            if (d_t.Contains("TET") && eCnx2 == null && !is3D && PIC.equal_num(tmpPt2.Z, tmpLevel.Elevation, PIC.mm_to_unit_int(10)))
            {
                    ctz_tem = false;
                    tmpPt2 = new XYZ(tmpPt2.X, tmpPt2.Y, tmpLevel.Elevation + PIC.mm_to_unit_int(d1z_d2 + PIC.str_to_num(d_des)));
            }

            // When continuing, the chosen end of the previous run becomes the start point. Both
            // points are converted with point_to_mm before insertion.
            if (tmpPt == null) { tmpPt = tmpPt2_sugerido; }
            if (tmpPt != null) { tmpPt = PIC.point_to_mm(tmpPt); }
            if (tmpPt2 != null) { tmpPt2 = PIC.point_to_mm(tmpPt2); }

                // Rectangular runs get width d_des1 and height d_des2; circular runs get only the
                // diameter d_des.
                List<Element> lins = null;
                if (troncoRetangular) { lins = PIC.fcn_ins_tub_ret(subd, d_des1, d_des2, eCnx1, eCnx2, tmpPt, tmpPt2, ctz, ctz_tem, tmpLevel, null, null, d_t, lmensf, null); }
                else { lins = PIC.fcn_ins_tub(subd, d_des, eCnx1, eCnx2, tmpPt, tmpPt2, ctz, ctz_tem, tmpLevel, null, null, d_t, lmensf, null); }

                // By default the loop stops after one run; the code below can turn it back on.
                continua_ins = false;
                tmpPt2_sugerido = null;

                // Continuation is offered only when the insertion created elements and the run
                // ended at a free point. The first inserted Conduit or CableTray that has
                // connectors becomes the next start.
                if (lins != null && lins.Count > 0 && eCnx2 == null && tmpPt2 != null)
                {
                    Element el_cnx = null;
                    List<Connector> lconstmp = null;
                    foreach (Element e in lins) { if (e.GetType() == typeof(Conduit) || e.GetType() == typeof(CableTray)) {
                            lconstmp = PIC.get_lconectores(e,true);
                            if (lconstmp != null) { el_cnx = e; break; } } }
                    if (el_cnx != null)
                    {
                        if (!btudo_ok) { boutua = TaskDialog.Show("ProElétrica", "Continuar Inserindo?", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No); }
                        if (boutua == TaskDialogResult.Yes) {
                            // With two connectors on the new run, the user points near the end to
                            // continue from, and the nearer connector origin wins. For example,
                            // distances 0.5 and 3.2 pick connector 0. ESC ends the command.
                            if (lconstmp.Count > 1)
                                {
                                    TaskDialog.Show("ProElétrica", "Informe a seguir o lado do eletroduto a continuar inserindo.");
                                    try { tmpPt2_sugerido = sel.PickPoint(tpSnap, "Lado do Eletroduto a continuar inserindo:"); }
                                    catch (Exception) { return 0; }
                                    if (tmpPt2_sugerido == null) { return 0; }
                                    if (lconstmp[0].Origin.DistanceTo(tmpPt2_sugerido) < lconstmp[1].Origin.DistanceTo(tmpPt2_sugerido)) { tmpPt2_sugerido = lconstmp[0].Origin; }
                                    else { tmpPt2_sugerido = lconstmp[1].Origin; }
                                }
                            // The new run becomes the only preset end and is selected in the UI.
                            // With boutua Yes and one entry, the next pass skips the state reset.
                            continua_ins = true;
                                lst_cnx.Clear();
                                lst_cnx.Add(el_cnx.Id);
                                sel.SetElementIds(lst_cnx);
                            }
                    }
                }
                if (continua_ins)
                {
                    // A continued run no longer follows the floor or ceiling route; it goes on as
                    // a plain user route with the height test off.
                    if (d_t.Contains("TET") || d_t.Contains("PIS")) { d_t = "USR"; ctz_tem = false; }
                }
                // In multi-run mode, a run that ended on a second element starts a fresh pass. A
                // run that ended at a point and was declined stops here.
                if (continua_ins == false) { continua_ins = ivarios == 1 && eCnx2 != null; }

            } // final do while
            return 0; 
        } 
        #endregion
    }
}
