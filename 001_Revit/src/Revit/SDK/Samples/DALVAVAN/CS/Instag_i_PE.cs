/*
 * Revit external command that tags lighting devices in a floor plan view with a lighting device
 * tag type chosen by the user. Execute first picks the view and checks its level. It then gathers
 * the tag types into unique display names, each mapped to its family name and real type name, and
 * loads the last-used settings from a file. Those settings go to get_valor, which shows the dialog
 * and returns seven strings. The strings are saved back to the same file and drive
 * PIC.fcn_ins_tag_r, called once for the whole view or once per device, taken from the current
 * selection or picked one at a time.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction around Execute, and this file opens
    /// none itself.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public class Instag_i_PE : Autodesk.Revit.UI.IExternalCommand
    {
        /// <summary>
        /// Builds and shows a seven-control dialog and returns the user's values as strings in
        /// control order, or null when lst is empty or the dialog is cancelled. Integer flags come
        /// in as ints and go back as their string form.
        /// </summary>
        public List<string> get_valor(List<string> lst, int ilst, int iall, int irei, double dx, double dy, int irot)
        {
            if ((lst == null) || (lst.Count == 0)) { return null; }
            GetValorParam par = PIC.Get_l_Dat_Zerar_Variaveis();

            // Fields sharing a number describe one dialog control; after the dialog closes, the
            // entered values are read back from par.m_valNN.
            par.m_tip01 = "LST"; par.m_tit01 = "Identificador:";
            // The list box width is the longest entry measured by PIC.strlen_real, never less than
            // 20, plus 4; entries measuring 12 and 31 give 35.
            int imaxlst = 20;
            for (int ic = 0; ic < lst.Count; ic++)
            {
                imaxlst = Math.Max(imaxlst, PIC.strlen_real(lst[ic]));

            }
            par.m_edt_w01 = imaxlst + 4;
            // The list shows at most 10 rows, so a 3-item list gets 3 and a 25-item list gets 10.
            par.m_h01 = Math.Min(lst.Count, 10); par.m_lst01 = lst; par.m_i_d01 = 3;
            // An out-of-range default index falls back to the last entry rather than failing; with
            // 5 entries, -1 or 7 both become 4.
            if ((ilst < 0) || (ilst >= lst.Count)) { ilst = lst.Count - 1; }
            par.m_val01 = ilst.ToString();

            par.m_tip02 = "CHK"; par.m_tit02 = "Aplicar a Todos os Interruptores";
            par.m_w02 = PIC.strlen_real("Aplicar a Todos os Interruptores");
            par.m_val02 = iall.ToString();

            par.m_tip03 = "CHK"; par.m_tit03 = "Reinserir Indicações existentes";
            par.m_w03 = PIC.strlen_real("Reinserir Indicações existentes");
            par.m_val03 = irei.ToString();

            par.m_tip04 = "EDT"; par.m_tit04 = "      Deslocamento no eixo (cm plotados):";
            par.m_edt_w04 = 5; par.m_val04 = PIC.num_to_str(dx, false, .1, 2); par.m_act04 = "[double]";

            par.m_tip05 = "EDT"; par.m_tit05 = "Deslocamento perpendicular (cm plotados):";
            par.m_edt_w05 = 5; par.m_val05 = PIC.num_to_str(dy, false, .1, 2); par.m_act05 = "[double]";

            par.m_tip06 = "CHK"; par.m_tit06 = "Rotacionar a Indicação";
            par.m_w06 = PIC.strlen_real("Rotacionar a Indicação  ");
            par.m_val06 = irot.ToString();

            par.m_tip07 = "CHK"; par.m_tit07 = "Apagar Indicações existentes";
            par.m_w07 = PIC.strlen_real("Apagar Indicações existentes");
            // The seventh checkbox always starts unchecked, whatever was stored, and its action
            // string is handed to the form unchanged.
            par.m_act07 = "true:disable 3 -4 -5 6,false:enable 3 -4 -5 6"; par.m_val07 = "0";


            par.m_Titulo = "Indicação de Interruptores";
            par.m_tit_ok = "Continuar";
            par.m_tit_cancel = "Sair";

            using (GetValorForm frm = new GetValorForm(par))
            {
                // Only Cancel aborts; any other dialog result is taken as accepted.
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return null; }

            }
            // Both offsets are parsed and reformatted with PIC.num_to_str before returning, so
            // Execute receives them in that format rather than as typed.
            List<string> lret = new List<string>() {
                par.m_val01,par.m_val02,
                par.m_val03, PIC.num_to_str(PIC.str_to_num(par.m_val04), false, 10, 1),
                PIC.num_to_str(PIC.str_to_num(par.m_val05), false, 10, 1),par.m_val06,par.m_val07
            };

            return lret;

        }//get_valor

        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData,
                                       ref string message, Autodesk.Revit.DB.ElementSet elements)

        {

            //--- Variáveis Globais
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;

            Autodesk.Revit.DB.Document thisDoc = PIC_V.V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection choice = PIC_V.V.Doc.Selection;
            Autodesk.Revit.DB.View thisView = thisDoc.ActiveView;
            List<View> lv = PIC.get_open_view(ViewType.FloorPlan, 1, 2, true, 3, "Vista a indicar Interruptores:");
            // The active view stays in use when PIC.get_open_view returns null or an empty list.
            if ((lv != null) && (lv.Count > 0)) { thisView = lv[0]; }

            Autodesk.Revit.DB.Parameter plv = thisView.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level vl = null;
            if ((plv != null) && (plv.AsString().Trim().Length > 0))
            {
                // The level is found by comparing each Level's name with the string value of the
                // view's level parameter; the first match wins.
                vl = new FilteredElementCollector(thisDoc).OfClass((typeof(Level))).FirstOrDefault((q) => q.Name == plv.AsString()) as Level;
            }
            // Each of these failures ends the command with Succeeded after the alert, so Revit
            // records no error.
            if ((plv == null) || (vl == null) || (thisView.ViewType != ViewType.FloorPlan))
            {
                TaskDialog.Show("Alerta", "É necessário estar na vista da planta baixa do nível!");
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            //---

            List<string> lstags = new List<string>();
            Dictionary<string, string> dfam = new Dictionary<string, string>();
            Dictionary<string, string> dtagorign = new Dictionary<string, string>();

            List<Autodesk.Revit.DB.ElementFilter> ef = new List<Autodesk.Revit.DB.ElementFilter>();
            PIC.load_tags(Autodesk.Revit.DB.BuiltInCategory.OST_LightingDeviceTags);
            ef.Add(new ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_LightingDeviceTags));

            Autodesk.Revit.DB.LogicalOrFilter lf_all = new Autodesk.Revit.DB.LogicalOrFilter(ef);
            foreach (Autodesk.Revit.DB.Element ib in new Autodesk.Revit.DB.FilteredElementCollector(thisDoc).WherePasses(lf_all))
            {
                if (ib != null)
                {
                    // Only ElementType results pass the next check, so placed tag instances are
                    // skipped and each tag type is considered once.
                    Autodesk.Revit.DB.ElementType et = ib as Autodesk.Revit.DB.ElementType;
                    string sfam = "";
                    if (et != null) { sfam = et.FamilyName; }
                    if ((et != null) && (ib.IsValidObject) && (ib.Name != null) && (sfam != ""))
                    {
                        // Families whose name begins with "Fiação" are excluded; names shorter
                        // than six characters cannot match and pass.
                        if ((sfam.Length < 6) || (sfam.Substring(0, 6) != "Fiação"))
                        {
                            // Type names of five characters or fewer after trimming are skipped.
                            if ((ib.Name.Trim() != "") && (et.Name.Trim().Length > 5))
                            {
                                string sib = et.Name;
                                // Repeated type names get the first free numeric suffix so every
                                // list entry is unique: a second "Tag Switch" becomes "Tag Switch
                                // 1", a third "Tag Switch 2". dtagorign maps the shown name back
                                // to the real type name and dfam maps it to the family name.
                                if (dfam.ContainsKey(sib))
                                {
                                    int ike = 1;
                                    while (dfam.ContainsKey(sib + " " + ike.ToString())) { ike++; }
                                    dtagorign.Add(sib + " " + ike.ToString(), sib);
                                    sib = sib + " " + ike.ToString();
                                }
                                else { dtagorign.Add(sib, sib); }

                                dfam.Add(sib, sfam);
                                lstags.Add(sib);


                            }
                        }//fiação


                    }

                }
            }//eib

            if (lstags.Count == 0)
            {
                TaskDialog.Show("Erro", "Não existem Identificadores de Interruptores cadastrados neste arquivo!");
                return Autodesk.Revit.UI.Result.Succeeded;
            }

            // Sorting comes after the dictionaries are filled, so their keys are unaffected, but
            // every index into lstags, including the stored default, refers to the sorted order.
            lstags.Sort();


            string s_pat = PIC.get_path_app(true);
            int iTagDef = 0;
            int imodo = 1;
            int ireinsert = 1;
            double ddx = 1;
            double ddy = 0;
            int irotacao = 0;

            bool ibatch = false;
            // The defaults file holds values in dialog order as returned by PIC.le_arq_dat;
            // missing trailing entries keep the hard-coded defaults, and a non-numeric integer
            // entry makes Convert.ToInt32 throw.
            if (s_pat.Length > 0)
            {
                List<string> lret_tag = PIC.le_arq_dat(s_pat + "RVT_INS_TAGI.DEF");
                if (lret_tag != null)
                {
                    if (lret_tag.Count > 0) { iTagDef = Convert.ToInt32(lret_tag[0]); }
                    if (lret_tag.Count > 1) { imodo = Convert.ToInt32(lret_tag[1]); }
                    if (lret_tag.Count > 2) { ireinsert = Convert.ToInt32(lret_tag[2]); }
                    if (lret_tag.Count > 3) { ddx = PIC.str_to_num(lret_tag[3]); }
                    if (lret_tag.Count > 4) { ddy = PIC.str_to_num(lret_tag[4]); }

                    // Only the first six values are read; the seventh is saved but never restored,
                    // because the dialog resets it.
                    if (lret_tag.Count > 5) { irotacao = Convert.ToInt32(lret_tag[5]); }


                }

            }//path

            // The stored index refers to the sorted list, so when fewer tag types exist now it
            // resets to the first entry.
            if ((iTagDef < 0) || (iTagDef >= lstags.Count)) { iTagDef = 0; }
            List<string> lret = get_valor(lstags, iTagDef, imodo, ireinsert, ddx, ddy, irotacao);
            if ((lret == null) || (lret.Count < 7)) { return Autodesk.Revit.UI.Result.Succeeded; }

            iTagDef = Convert.ToInt32(lret[0]);
            imodo = Convert.ToInt32(lret[1]);
            ireinsert = Convert.ToInt32(lret[2]);
            ddx = PIC.str_to_num(lret[3]);
            ddy = PIC.str_to_num(lret[4]);
            irotacao = Convert.ToInt32(lret[5]);
            // ibatch comes from the seventh checkbox.
            ibatch = lret[6] == "1";

            // All seven values, including the reformatted offsets, are written back so the next
            // run opens with them.
            if (s_pat.Length > 0) { PIC.grava_arq_dat(s_pat + "RVT_INS_TAGI.DEF", lret); }

            // With the apply-to-all checkbox set, no element is passed, the sixth argument is true
            // and the reinsert checkbox is used; the command ends after this single call.
            if (imodo == 1)
            {
                PIC.fcn_ins_tag_r(Autodesk.Revit.DB.BuiltInCategory.OST_LightingDevices,
                    Autodesk.Revit.DB.BuiltInCategory.OST_LightingDeviceTags, null,
                     dfam[lstags[iTagDef]], dtagorign[lstags[iTagDef]], true,
                     (ireinsert == 1), ibatch, ddx, ddy, null, false,
                     Autodesk.Revit.DB.TagOrientation.Horizontal, (irotacao == 1));
                return Autodesk.Revit.UI.Result.Succeeded;
            }


            // Lighting devices in the current selection are queued. For a family instance whose
            // subcomponents include lighting devices, those subcomponents are queued instead of
            // the instance. Only FamilyInstance elements are considered.
            List<Autodesk.Revit.DB.ElementId> le_aux = new List<Autodesk.Revit.DB.ElementId>();
            foreach (Autodesk.Revit.DB.ElementId ib in choice.GetElementIds())
            {
                Autodesk.Revit.DB.Element el = thisDoc.GetElement(ib);
                if (el != null)
                {
                    Autodesk.Revit.DB.FamilyInstance fi = el as FamilyInstance;
                    if (fi != null)
                    {
                        bool subcomp = false;
                        foreach (ElementId id in fi.GetSubComponentIds())
                        {
                            if (thisDoc.GetElement(id).Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingDevices)
                            {
                                subcomp = true;
                                le_aux.Add(id);

                            }
                        }//eid

                        if ((!subcomp)
                            && (el.Category != null) && (el.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingDevices))
                        {
                            le_aux.Add(ib);
                        }

                    }//fi
                }//elemento

            }//eib

            // The selection is cleared once read; from here le_aux alone holds the preselected
            // targets.
            Autodesk.Revit.DB.ElementId[] n_ids = new Autodesk.Revit.DB.ElementId[0];
            PIC_V.V.Doc.Selection.SetElementIds(n_ids);

            // b1 fixes the mode for the whole loop. With queued elements, they are tagged in order
            // and the loop ends after the last one. With none, the user picks devices one at a
            // time until a pick yields nothing.
            bool b1 = le_aux.Count > 0;
            bool b2 = true;
            while (b2)
            {
                Autodesk.Revit.DB.Element elem = null;

                if (b1)
                {
                    elem = thisDoc.GetElement(le_aux[0]);
                    le_aux.RemoveAt(0);
                    b2 = le_aux.Count > 0;
                }
                else
                {
                    intSelFilter seleFilter = new intSelFilter();
                    PIC_V.V.ter_conector_livre = false;
                    Reference pipeRef = null;
                    // Any exception from PickObject, such as the one raised when the user presses
                    // Esc, leaves pipeRef null; that ends the loop instead of escaping Execute.
                    try
                    {
                        pipeRef = choice.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, seleFilter,
                                "Selecione o Interruptor:");
                    }
                    catch (Exception) { }


                    if (pipeRef != null)
                    {
                        elem = thisDoc.GetElement(pipeRef);

                    }


                    b2 = (elem != null);
                }
                if (elem != null)
                {
                    // Each element gets its own call with false as the sixth argument and true for
                    // the reinsert argument, whatever the reinsert checkbox says.
                    PIC.fcn_ins_tag_r(Autodesk.Revit.DB.BuiltInCategory.OST_LightingDevices,
                    Autodesk.Revit.DB.BuiltInCategory.OST_LightingDeviceTags, elem,
                     dfam[lstags[iTagDef]], dtagorign[lstags[iTagDef]], false,
                     true, ibatch, ddx, ddy, null, false,
                     Autodesk.Revit.DB.TagOrientation.Horizontal, (irotacao == 1));
                }
            }//b2/eib

            return Autodesk.Revit.UI.Result.Succeeded;
        }//Main




    }//cl


}//espai noms
