/*
 * Revit external command that asks for a floor plan view, lists the electrical fixture tag types
 * in the document, runs a dialog through get_valor and inserts tags through PIC.fcn_ins_tag_r with
 * a rotation flag. Execute keeps a sorted name list and two dictionaries keyed by those names, so
 * the chosen index leads back to a type name and a family name. Answers are loaded from and saved
 * to RVT_INS_TAGT.DEF in the order get_valor returns them. Tags are placed on all fixtures at
 * once, or element by element from the preselection or from repeated picks.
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
    public class Instag_t_PE : IExternalCommand
    {
        /// <summary>
        /// Builds seven numbered controls: the tag list, two check boxes, two offset fields, a
        /// rotate box and a delete box. It shows them in GetValorForm and returns the seven values
        /// as strings in that order, or null on an empty list or a cancelled dialog. Execute and
        /// the DEF file depend on this order.
        /// </summary>
        public List<string> get_valor(List<string> lst, int ilst, int iall, int irei, double dx, double dy, int irot)
        {
            if (lst == null || lst.Count == 0)
            {
                return null;
            }
            GetValorParam que_param = PIC.Get_l_Dat_Zerar_Variaveis();
            que_param.m_tip01 = "LST";
            que_param.m_tit01 = "Identificador:";
            // Width is the longest name (at least 20) plus 4, and the list shows at most 10 rows.
            int wins = 20;
            for (int a = 0; a < lst.Count; a++)
                wins = Math.Max(wins, PIC.strlen_real(lst[a]));
            que_param.m_edt_w01 = wins + 4;
            que_param.m_h01 = Math.Min(lst.Count, 10);
            que_param.m_lst01 = lst;
            que_param.m_i_d01 = 3;
            // An index outside the list selects its last entry.
            if (ilst < 0 || ilst >= lst.Count)
                ilst = lst.Count - 1;
            que_param.m_val01 = ilst.ToString();
            que_param.m_tip02 = "CHK";
            que_param.m_tit02 = "Aplicar a Todas as Tomadas";
            que_param.m_w02 = PIC.strlen_real("Aplicar a Todas as Tomadas");
            que_param.m_val02 = iall.ToString();
            que_param.m_tip03 = "CHK";
            que_param.m_tit03 = "Reinserir Indicações existentes";
            que_param.m_w03 = PIC.strlen_real("Reinserir Indicações existentes");
            que_param.m_val03 = irei.ToString();
            que_param.m_tip04 = "EDT";
            que_param.m_tit04 = "      Deslocamento no eixo (cm plotados):";
            que_param.m_edt_w04 = 5;
            // Offsets are shown with factor 0.1 and two decimals. The return line converts them
            // back with factor 10 and one decimal.
            que_param.m_val04 = PIC.num_to_str(dx, false, .1, 2);
            que_param.m_act04 = "[double]";
            que_param.m_tip05 = "EDT";
            que_param.m_tit05 = "Deslocamento perpendicular (cm plotados):";
            que_param.m_edt_w05 = 5;
            que_param.m_val05 = PIC.num_to_str(dy, false, .1, 2);
            que_param.m_act05 = "[double]";
            que_param.m_tip06 = "CHK";
            que_param.m_tit06 = "Rotacionar a Indicação";
            que_param.m_w06 = PIC.strlen_real("Rotacionar a Indicação  ");
            que_param.m_val06 = irot.ToString();
            que_param.m_tip07 = "CHK";
            que_param.m_tit07 = "Apagar Indicações existentes";
            que_param.m_w07 = PIC.strlen_real("Apagar Indicações existentes");
            que_param.m_act07 = "true:disable 3 -4 -5 6,false:enable 3 -4 -5 6";
            // The delete box always opens cleared.
            que_param.m_val07 = "0";
            que_param.m_Titulo = "Indicação de Tomadas";
            que_param.m_tit_ok = "Continuar";
            que_param.m_tit_cancel = "Sair";
            using (GetValorForm form = new GetValorForm(que_param))
            {
                if (form.ShowDialog() == DialogResult.Cancel)
                {
                    return null;
                }
            }
            return new List<string> { que_param.m_val01, que_param.m_val02, que_param.m_val03, PIC.num_to_str(PIC.str_to_num(que_param.m_val04), false, 10, 1), PIC.num_to_str(PIC.str_to_num(que_param.m_val05), false, 10, 1), que_param.m_val06, que_param.m_val07 };
        }
        /// <summary>
        /// Sets PIC_V.V for the PIC helpers, validates the view, gathers tag types, runs the
        /// dialog, saves the answers and tags fixtures. Every exit returns Result.Succeeded.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref String message, ElementSet elements)
        {
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            Document doc = PIC_V.V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection sel = PIC_V.V.Doc.Selection;
            Autodesk.Revit.DB.View vv = doc.ActiveView;
            List<Autodesk.Revit.DB.View> view_list = PIC.get_open_view(ViewType.FloorPlan, 1, 2, true, 3, "Vista a indicar Tomadas:");
            if (view_list != null && view_list.Count > 0)
                vv = view_list[0];
            // The command only continues when the view is a floor plan whose PLAN_VIEW_LEVEL text
            // matches the name of an existing Level.
            Parameter ppar = vv.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level lv = null;
            if (ppar != null && ppar.AsString().Trim().Length > 0)
                lv = new FilteredElementCollector(doc).OfClass(typeof(Level)).FirstOrDefault(q => q.Name == ppar.AsString()) as Level;
            if (ppar == null || lv == null || vv.ViewType != ViewType.FloorPlan)
            {
                TaskDialog.Show("Alerta", "É necessário estar na vista da planta baixa do nível!");
                return Result.Succeeded;
            }
            List<string> lst_nomes = new List<string>();
            Dictionary<string, string> dic_family_names = new Dictionary<string, string>();
            Dictionary<string, string> dic_pretty_names = new Dictionary<string, string>();
            List<ElementFilter> elementFilterList = new List<ElementFilter>();
            PIC.load_tags(BuiltInCategory.OST_ElectricalFixtureTags);
            elementFilterList.Add(new ElementCategoryFilter(BuiltInCategory.OST_ElectricalFixtureTags));
            LogicalOrFilter type1 = new LogicalOrFilter(elementFilterList);
            // Only ElementType objects of the tag category count. Families beginning with "Fiação"
            // are skipped (the length test protects Substring), and type names must be longer than
            // five characters after trimming.
            foreach (Element e in new FilteredElementCollector(doc).WherePasses(type1))
            {
                if (e == null)
                    continue;
                ElementType type2 = e as ElementType;
                string fam_name = "";
                if (type2 != null)
                    fam_name = type2.FamilyName;
                if (type2 != null && e.IsValidObject && e.Name != null && fam_name != "" )
                {
                    if (fam_name.Length < 6 || fam_name.Substring(0, 6) != "Fiação")
                    {
                        if (e.Name.Trim() != "" && type2.Name.Trim().Length > 5)
                        {
                            string name = type2.Name;
                            // A repeated type name is listed with the first unused suffix, such as
                            // "Tag Socket 1". dic_pretty_names keeps the real name for insertion.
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
                TaskDialog.Show("Erro", "Não existem Identificadores de Tomadas cadastrados neste arquivo!");
                return Result.Succeeded;
            }
            // Sorting reorders only the display; both dictionaries are looked up by name, and
            // row_ind refers to the sorted list.
            lst_nomes.Sort();
            string waydir = PIC.get_path_app(true);
            int row_ind = 0;
            int tip_ins = 1;
            int d_no_eixo = 1;
            int tip_pos = 0;
            double inc_prt = 1;
            double inc_eix = 0;
            int ispinca = 0;
            bool apagar = false;

            // Saved order is list index, apply-to-all, reinsert, axis offset, perpendicular offset
            // and rotate. The delete flag saved as the seventh value is not restored.
            if (waydir.Length > 0)
            {
                List<string> lst_dat = PIC.le_arq_dat(waydir + @"RVT_INS_TAGT.DEF");
                if (lst_dat != null)
                {
                    if (lst_dat.Count > 0)
                        row_ind = Convert.ToInt32(lst_dat[0]);
                    if (lst_dat.Count > 1)
                        tip_ins = Convert.ToInt32(lst_dat[1]);
                    if (lst_dat.Count > 2)
                        d_no_eixo = Convert.ToInt32(lst_dat[2]);
                    if (lst_dat.Count > 3)
                        inc_prt = PIC.str_to_num(lst_dat[3]);
                    if (lst_dat.Count > 4)
                        inc_eix = PIC.str_to_num(lst_dat[4]);
                    if (lst_dat.Count > 5)
                        ispinca = Convert.ToInt32(lst_dat[5]);
                }
            }
            // A saved index that no longer fits the list resets to 0 before the dialog opens.
            if (row_ind < 0 || row_ind >= lst_nomes.Count)
                row_ind = 0;
            List<string> lst_par = get_valor(lst_nomes, row_ind, tip_ins, d_no_eixo, inc_prt, inc_eix, ispinca);
            if (lst_par == null || lst_par.Count < 7)
                return Result.Succeeded;
            // Positions 3 to 5 here differ from the lighting command: there is no centred flag,
            // and the rotate flag sits at index 5.
            row_ind = Convert.ToInt32(lst_par[0]);
            tip_ins = Convert.ToInt32(lst_par[1]);
            d_no_eixo = Convert.ToInt32(lst_par[2]);
            inc_prt = PIC.str_to_num(lst_par[3]);
            inc_eix = PIC.str_to_num(lst_par[4]);
            ispinca = Convert.ToInt32(lst_par[5]);
            apagar = (lst_par[6] == "1");
            if (waydir.Length > 0)
                PIC.grava_arq_dat(waydir + @"RVT_INS_TAGT.DEF", lst_par);
            if (tip_pos == 1)
            {
                inc_prt = 0;
                inc_eix = 0;
            }
            string name1 = dic_pretty_names[lst_nomes[row_ind]];
            string family_name = dic_family_names[lst_nomes[row_ind]];
            // Apply-to-all tags every electrical fixture in one call, passing the rotate choice as
            // the last argument, and ends.
            if (tip_ins == 1)
            {
                PIC.fcn_ins_tag_r(BuiltInCategory.OST_ElectricalFixtures, BuiltInCategory.OST_ElectricalFixtureTags, null, family_name, name1, true, d_no_eixo == 1, apagar, inc_prt, inc_eix, null, false, TagOrientation.Horizontal, ispinca == 1);
                return Result.Succeeded;
            }
            // For each selected FamilyInstance, sub-components in the electrical fixture category
            // are queued by their own ids. Only when it has none is the instance itself queued,
            // and then only if its own category is electrical fixtures. For example, a host with
            // two such sub-components queues two ids and not the host.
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
                            if (doc.GetElement(cEle).Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures)
                            {
                                thereIsAChild = true;
                                ter_lst_eid.Add(cEle);
                            }
                        }
                        if (!thereIsAChild)
                            if (element.Category != null && element.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures)
                                ter_lst_eid.Add(eleId);
                    }
                }
            }
            List<ElementId> eid_vazio = new List<ElementId>();
            sel.SetElementIds(eid_vazio);
            // The selection is cleared, and queue or pick mode is fixed once from whether anything
            // was queued.
            bool from_list = ter_lst_eid.Count > 0;
            bool repe4 = true;
            // Queue mode tags each queued id once. Pick mode repeats PickObject with tomSelFilter
            // until the user cancels; the throw is swallowed and a null element ends the loop.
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
                    tomSelFilter tomsel_f = new tomSelFilter();
                    PIC_V.V.ter_conector_livre = false;
                    Autodesk.Revit.DB.Reference que_ref = null;
                    try
                    {
                        que_ref = sel.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, tomsel_f, "Selecione a Tomada:");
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
                    // Single-element calls pass false and true in the two flag positions that the
                    // apply-to-all call fills with true and the reinsert choice.
                    PIC.fcn_ins_tag_r(BuiltInCategory.OST_ElectricalFixtures, BuiltInCategory.OST_ElectricalFixtureTags, ele, family_name, name1, false, true, apagar, inc_prt, inc_eix, null, false, TagOrientation.Horizontal, ispinca == 1);
                }
            }
            return Result.Succeeded;
        }
    } // class
} // namespace
