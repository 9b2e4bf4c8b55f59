/*
 * Revit external command that asks for a floor plan view, lists the lighting fixture tag types in
 * the document, runs a dialog through get_valor and then inserts tags through PIC.fcn_ins_tag.
 * Execute builds a sorted name list and two dictionaries keyed by those names, so the index
 * returned by the dialog can be turned back into a type name and a family name. The dialog's
 * answers are loaded from and saved to RVT_INS_TAGL.DEF, in the order get_valor returns them. Tags
 * are placed on all fixtures in one call, or one element at a time from the preselection or from
 * repeated picks.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Events;
#endregion

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Class implements the Revit add-in interface IExternalCommand
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    [JournalingAttribute(JournalingMode.UsingCommandData)]
    public class Instag_l_PE : IExternalCommand
    {
        /// <summary>
        /// Fills a GetValorParam with seven numbered controls, shows it in GetValorForm and returns
        /// the seven edited values as strings in control order. It returns null when lst is empty
        /// or the dialog is cancelled. Execute reads the result by position, so this order must
        /// match its parsing and the DEF file layout.
        /// </summary>
        public List<string> get_valor(List<string> lst, int ilst, int iall, int irei, int icen, double dx, double dy)
        {
            if (lst == null || lst.Count == 0)
            {
                return null;
            }
            GetValorParam que_param = PIC.Get_l_Dat_Zerar_Variaveis();
            que_param.m_tip01 = "LST";
            que_param.m_tit01 = "Identificador:";
            // The list width starts at 20, grows to the longest name and adds 4. For example, a
            // longest name measuring 28 gives 32. At most 10 rows are shown.
            int wins = 20;
            for (int a = 0; a < lst.Count; a++)
                wins = Math.Max(wins, PIC.strlen_real(lst[a]));
            que_param.m_edt_w01 = wins + 4;
            que_param.m_h01 = Math.Min(lst.Count, 10);
            que_param.m_lst01 = lst;
            que_param.m_i_d01 = 3;
            // An out-of-range starting index selects the last entry instead of failing.
            if (ilst < 0 || ilst >= lst.Count)
                ilst = lst.Count - 1;
            que_param.m_val01 = ilst.ToString();
            que_param.m_tip02 = "CHK";
            que_param.m_tit02 = "Aplicar a Todas as Luminárias";
            que_param.m_w02 = PIC.strlen_real("Aplicar a Todas as Luminárias");
            que_param.m_val02 = iall.ToString();
            que_param.m_tip03 = "CHK";
            que_param.m_tit03 = "Reinserir Indicações existentes";
            que_param.m_w03 = PIC.strlen_real("Reinserir Indicações existentes");
            que_param.m_val03 = irei.ToString();
            que_param.m_tip04 = "CHK";
            que_param.m_tit04 = "Inserir Centralizado";
            que_param.m_w04 = PIC.strlen_real("Inserir Centralizado");
            que_param.m_act04 = "true:disable 5 6,false:enable 5 6";
            que_param.m_val04 = icen.ToString();
            que_param.m_tip05 = "EDT";
            que_param.m_tit05 = "Deslocamento Horizontal (cm plotados):";
            que_param.m_edt_w05 = 5;
            // The two offset fields start disabled when icen is 1.
            que_param.m_dis05 = icen == 1;
            // Offsets are filled with num_to_str using factor 0.1 and two decimals. The return
            // line uses the reverse factor of 10 with one decimal.
            que_param.m_val05 = PIC.num_to_str(dx, false, .1, 2);
            que_param.m_act05 = "[double]";
            que_param.m_tip06 = "EDT";
            que_param.m_tit06 = "  Deslocamento Vertical (cm plotados):";
            que_param.m_edt_w06 = 5;
            que_param.m_dis06 = icen == 1;
            que_param.m_val06 = PIC.num_to_str(dy, false, .1, 2);
            que_param.m_act06 = "[double]";
            que_param.m_tip07 = "CHK";
            que_param.m_tit07 = "Apagar Indicações existentes";
            que_param.m_w07 = PIC.strlen_real("Apagar Indicações existentes");
            que_param.m_act07 = "true:disable 3 4 -5 -6,false:enable 3 4 -5 -6";
            // The delete box always starts cleared, whatever was chosen last time.
            que_param.m_val07 = "0";
            que_param.m_Titulo = "Indicação de Luminárias";
            que_param.m_tit_ok = "Continuar";
            que_param.m_tit_cancel = "Sair";
            using (GetValorForm form = new GetValorForm(que_param))
            {
                if (form.ShowDialog() == DialogResult.Cancel)
                {
                    return null;
                }
            }
            return new List<string> { que_param.m_val01, que_param.m_val02, que_param.m_val03, que_param.m_val04, PIC.num_to_str(PIC.str_to_num(que_param.m_val05), false, 10, 1), PIC.num_to_str(PIC.str_to_num(que_param.m_val06), false, 10, 1), que_param.m_val07 };
        }
        /// <summary>
        /// Stores the UI document and applications in PIC_V.V for the PIC helpers, settles on a
        /// view, collects tag types, runs the dialog, saves the answers and inserts tags. Every
        /// exit, including cancellation and missing data, returns Result.Succeeded.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref String message, ElementSet elements)
        {
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            Document doc = PIC_V.V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection sel = PIC_V.V.Doc.Selection;
            Autodesk.Revit.DB.View vv = doc.ActiveView;
            // A view chosen through get_open_view replaces the active view. If none comes back,
            // the active view is checked instead.
            List<Autodesk.Revit.DB.View> view_list = PIC.get_open_view(ViewType.FloorPlan, 1, 2, true, 3, "Vista a indicar Luminárias:");
            if (view_list != null && view_list.Count > 0)
                vv = view_list[0];
            Parameter ppar = vv.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level lv = null;
            // The view's PLAN_VIEW_LEVEL text must name an existing Level, and the view must be a
            // floor plan. Otherwise the command warns and stops.
            if (ppar != null && ppar.AsString().Trim().Length > 0)
                lv = new FilteredElementCollector(doc).OfClass(typeof(Level)).FirstOrDefault(q => q.Name == ppar.AsString()) as Level;
            if (ppar == null || lv == null || vv.ViewType != ViewType.FloorPlan)
            {
                TaskDialog.Show("Alerta", "É necessário estar na vista da planta baixa do nível!");
                return Result.Succeeded;
            }
            // lst_nomes holds the names shown in the dialog. dic_family_names maps each shown name
            // to its family name, and dic_pretty_names maps it to the real type name.
            List<string> lst_nomes = new List<string>();
            Dictionary<string, string> dic_family_names = new Dictionary<string, string>();
            Dictionary<string, string> dic_pretty_names = new Dictionary<string, string>();
            List<ElementFilter> elementFilterList = new List<ElementFilter>();
            PIC.load_tags(BuiltInCategory.OST_LightingFixtureTags);
            elementFilterList.Add(new ElementCategoryFilter(BuiltInCategory.OST_LightingFixtureTags));
            LogicalOrFilter type1 = new LogicalOrFilter(elementFilterList);
            foreach (Element e in new FilteredElementCollector(doc).WherePasses(type1))
            {
                if (e == null)
                    continue;
                ElementType type2 = e as ElementType;
                string fam_name = "";
                if (type2 != null)
                    fam_name = type2.FamilyName;
                if (type2 != null && e.IsValidObject && e.Name != null && fam_name != "")
                {
                    // Families starting with "Fiação" are skipped. The length test keeps Substring
                    // from throwing on family names shorter than six characters.
                    if (fam_name.Length < 6 || fam_name.Substring(0, 6) != "Fiação")
                    {
                        if (e.Name.Trim() != "" && type2.Name.Trim().Length > 5)
                        {
                            string name = type2.Name;
                            // Duplicate type names get the first free numeric suffix: a second
                            // "Tag Lamp" is listed as "Tag Lamp 1" and a third as "Tag Lamp 2".
                            // dic_pretty_names still maps each of them back to "Tag Lamp" for
                            // insertion.
                            if (dic_family_names.ContainsKey(name))
                            {
                                int j = 1;
                                for (; dic_family_names.ContainsKey(name + " " + j.ToString()); ++j) ;
                                dic_pretty_names.Add(name + " " + j.ToString(), name);
                                name = name + " " + j.ToString();
                            }
                            else
                            {
                                dic_pretty_names.Add(name, name);
                            }
                            dic_family_names.Add(name, fam_name);
                            lst_nomes.Add(name); 
                        }
                    }
                }
            }
            if (lst_nomes.Count == 0)
            {
                TaskDialog.Show("Erro", "Não existem Identificadores de luminárias cadastrados neste arquivo!");
                return Result.Succeeded;
            }
            // Sorting only reorders the display. The dictionaries are keyed by name, so lookups
            // stay valid, and row_ind indexes this sorted list.
            lst_nomes.Sort();
            string waydir = PIC.get_path_app(true);
            int row_ind = 0;
            int tip_ins = 1;
            int d_no_eixo = 1;
            int tip_pos = 1;
            double inc_prt = 0;
            double inc_eix = 0;
            bool apagar = false;

            // Saved order is list index, apply-to-all, reinsert, centred, horizontal offset and
            // vertical offset. The seventh saved value (delete) is not read back. Missing entries
            // keep the defaults above.
            if (waydir.Length > 0)
            {
                List<string> lst_dat = PIC.le_arq_dat(waydir + @"RVT_INS_TAGL.DEF");
                if (lst_dat != null)
                {
                    if (lst_dat.Count > 0)
                        row_ind = Convert.ToInt32(lst_dat[0]);
                    if (lst_dat.Count > 1)
                        tip_ins = Convert.ToInt32(lst_dat[1]);
                    if (lst_dat.Count > 2)
                        d_no_eixo = Convert.ToInt32(lst_dat[2]);
                    if (lst_dat.Count > 3)
                        tip_pos = Convert.ToInt32(lst_dat[3]);
                    if (lst_dat.Count > 4)
                        inc_prt = PIC.str_to_num(lst_dat[4]);
                    if (lst_dat.Count > 5)
                        inc_eix = PIC.str_to_num(lst_dat[5]);
                }
            }
            // A saved index outside the current list falls back to 0; for example, 5 with only 3
            // names.
            if (row_ind < 0 || row_ind >= lst_nomes.Count)
                row_ind = 0;
            List<string> lst_par = get_valor(lst_nomes, row_ind, tip_ins, d_no_eixo, tip_pos, inc_prt, inc_eix);
            if (lst_par == null || lst_par.Count < 7)
                return Result.Succeeded;
            row_ind = Convert.ToInt32(lst_par[0]);
            tip_ins = Convert.ToInt32(lst_par[1]);
            d_no_eixo = Convert.ToInt32(lst_par[2]);
            tip_pos = Convert.ToInt32(lst_par[3]);
            inc_prt = PIC.str_to_num(lst_par[4]);
            inc_eix = PIC.str_to_num(lst_par[5]);
            apagar = (lst_par[6] == "1");
            // The dialog result is saved as typed, so offsets entered with centred mode on are
            // still remembered even though they are zeroed next.
            if (waydir.Length > 0)
                PIC.grava_arq_dat(waydir + @"RVT_INS_TAGL.DEF", lst_par);
            if (tip_pos == 1)
            {
                inc_prt = 0;
                inc_eix = 0;
            }
            string name1 = dic_pretty_names[lst_nomes[row_ind]];
            string family_name = dic_family_names[lst_nomes[row_ind]];
            // Apply-to-all passes no element, inserts in a single call and ends the command.
            if (tip_ins == 1)
            {
                PIC.fcn_ins_tag(BuiltInCategory.OST_LightingFixtures, BuiltInCategory.OST_LightingFixtureTags, null, family_name, name1, true, d_no_eixo == 1, apagar, inc_prt, inc_eix, null, false, TagOrientation.Horizontal);
                return Result.Succeeded;
            }
            // Otherwise the preselection is scanned. A FamilyInstance is queued when any of its
            // sub-components has one of the twelve listed category id values, and the parent id is
            // what gets queued.
            List<ElementId> ter_lst_eid = new List<ElementId>();
            foreach (ElementId eleId in sel.GetElementIds())
            {
                Element element = doc.GetElement(eleId);
                if (element != null)
                {
                    FamilyInstance que_sym = element as FamilyInstance;
                    if (que_sym != null)
                    {
                        bool thereIsAChild = false;
                        foreach (ElementId cEle in que_sym.GetSubComponentIds())
                        {
                            Element ele = doc.GetElement(cEle);
                            if (ele.Category.Id.IntegerValue == -2008081 || ele.Category.Id.IntegerValue == -2008128 || ele.Category.Id.IntegerValue == -2008126 ||
                                ele.Category.Id.IntegerValue == -2008083 || ele.Category.Id.IntegerValue == -2001040 || ele.Category.Id.IntegerValue == -2001060 ||
                                ele.Category.Id.IntegerValue == -2008085 || ele.Category.Id.IntegerValue == -2008087 || ele.Category.Id.IntegerValue == -2001120 ||
                                ele.Category.Id.IntegerValue == -2008077 || ele.Category.Id.IntegerValue == -2008079 || ele.Category.Id.IntegerValue == -2008075)
                            {
                                thereIsAChild = true;
                            }
                        }
                        if (thereIsAChild)
                            ter_lst_eid.Add(eleId);
                    }
                }
            }
            List<ElementId> eid_vazio = new List<ElementId>();
            // The selection is cleared before tagging. Whether the loop works from the queue or
            // from picks is decided once, here.
            sel.SetElementIds(eid_vazio);
            bool from_list = ter_lst_eid.Count > 0;
            bool repe4 = true;
            // Queue mode tags each queued element once and stops when the queue is empty. Pick
            // mode prompts repeatedly with cnxSelFilter; cancelling makes PickObject throw, the
            // empty catch leaves que_ref null and the loop ends.
            while (repe4)
            {
                Element ele = null;
                if (from_list)
                {
                    ele = doc.GetElement(ter_lst_eid[0]);
                    ter_lst_eid.RemoveAt(0);
                    repe4 = ter_lst_eid.Count > 0;
                }
                else
                {
                    cnxSelFilter tomsel_f = new cnxSelFilter();
                    PIC_V.V.ter_conector_livre = false;
                    Autodesk.Revit.DB.Reference que_ref = null;
                    try
                    {
                        que_ref = sel.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, tomsel_f, "Selecione o Símbolo:");
                    }
                    catch (System.Exception)
                    {
                    }
                    if (que_ref != null)
                        ele = doc.GetElement(que_ref);
                    repe4 = ele != null;
                }
                if (ele != null)
                {
                    // Per-element calls pass false and true where the apply-to-all call passes
                    // true and the reinsert choice. Offsets and the delete flag come from the
                    // dialog.
                    PIC.fcn_ins_tag(BuiltInCategory.OST_LightingFixtures, BuiltInCategory.OST_LightingFixtureTags, ele, family_name, name1, false, true, apagar, inc_prt, inc_eix, null, false, TagOrientation.Horizontal);
                }
            }
            return Result.Succeeded;
        }
    } // class
} // namespace
