/*
 * Draws a one-line diagram of one electrical panel's circuits into a Revit legend or floor plan
 * view, by placing annotation symbols or wire tags and filling their parameters from the circuit
 * data. Execute groups every circuit by the panel that feeds it and lets the user pick a panel. It
 * then keeps reopening the get_valor dialog, which returns the choices as a positional string list
 * plus an optional action token, until the user continues or asks for a meter. Settings are saved
 * positionally to RVT_DIAG_U.DEF, and parameter key mappings are read from RVT_DIAG_U_PARAM.DAT
 * into hpar. Drawing moves a cursor point down a column, one row per circuit and one block per
 * group, and then leftwards through the general DR, DPS and entry symbols, or places a single
 * meter symbol instead.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Structure;
using System.Windows.Forms;
using System.IO;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Manual transaction mode fits the code below, which opens its own Revit Transaction for each
    /// change (view duplication, scale, wires, each symbol's move and parameters) and commits them
    /// one by one. An exception caught by one of the empty catch blocks therefore leaves the edits
    /// already committed by earlier blocks in place.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]

    //--------------------------------------------------------------------------------------------------------------------------------------
    public class Diag_PE : IExternalCommand
    {
        //--------------------------------------------------------------------------------------------------------------------------------------
        public List<string> get_valor(List<string> lsymcir, List<string> lst, int i_cir, int i_idr, int i_med, int i_res, int i_ent, int i_dps, List<string> ldr, int i_wir, int i_esc, List<string> lvis, int i_vis, int drg, int dps, double esp_lin, int res_ins, double res_pot, int i_zer)
        {
            // Shows the settings dialog and returns null on cancel. Otherwise it returns strings
            // in a fixed order that Execute reads by index: 0 circuit symbol, 1 DR, 2 meter, 3
            // reserve, 4 entry, 5 DPS, 6 scale, 7 view, 8 general DR, 9 with DPS, 10 spacing, 11
            // insert reserve, 12 reserve power. A 14th item appears only when button 11, 12, 14,
            // 19 or 20 closed the dialog. Gvalor comes from PIC.Get_l_Dat_Zerar_Variaveis and is
            // filled as numbered fields 01 to 20.
            GetValorParam Gvalor = PIC.Get_l_Dat_Zerar_Variaveis();
            // tam_w is the widest entry, measured with PIC.strlen_real, across all three popup
            // lists, with 20 as the floor, so every popup gets the same edit width. For example, a
            // longest name of 28 gives an edit width of 32 and a row width of 54 for field 1.
            int tam_w = 20;
            for (int i = 0; i < lst.Count; i++)
            {
                tam_w = Math.Max(tam_w, PIC.strlen_real(lst[i]));
            }
            for (int i = 0; i < lsymcir.Count; i++)
            {
                tam_w = Math.Max(tam_w, PIC.strlen_real(lsymcir[i]));
            }
            for (int i = 0; i < lvis.Count; i++)
            {
                tam_w = Math.Max(tam_w, PIC.strlen_real(lvis[i]));
            }

            // Field 1 shows lsymcir, which Execute fills with generic annotation families in one
            // mode and wire tag families in the other, so the same index refers to a different
            // list depending on the mode.
            Gvalor.m_tip01 = "POP";
            Gvalor.m_tit01 = "Símbolo do Circuito:";
            Gvalor.m_w01 = tam_w + 26;
            Gvalor.m_edt_w01 = tam_w + 4;
            Gvalor.m_lst01 = lsymcir;
            // An index outside the list falls back to the last item: i_cir = 9 with 4 items
            // becomes 3, and so does -2. With an empty list the result is -1.
            if (i_cir < 0 || i_cir > lsymcir.Count - 1)
            {
                i_cir = lsymcir.Count - 1;
            }
            Gvalor.m_val01 = i_cir.ToString();

            Gvalor.m_tip02 = "POP";
            Gvalor.m_tit02 = "Símbolo da Entrada: ";
            Gvalor.m_edt_w02 = tam_w + 4;
            // Fields 2 to 6 all share the list lst, so their indices are positions in the same
            // list and two roles can point at the same family.
            Gvalor.m_lst02 = lst;
            if (i_ent < 0 || i_ent > lst.Count - 1)
            {
                i_ent = lst.Count - 1;
            }
            Gvalor.m_val02 = i_ent.ToString();

            Gvalor.m_tip03 = "POP";
            Gvalor.m_tit03 = "Símbolo da Reserva: ";
            Gvalor.m_edt_w03 = tam_w + 4;
            Gvalor.m_lst03 = lst;
            if (i_res < 0 || i_res > lst.Count - 1)
            {
                i_res = lst.Count - 1;
            }
            Gvalor.m_val03 = i_res.ToString();

            Gvalor.m_tip04 = "POP";
            Gvalor.m_tit04 = "Símbolo do DR:      ";
            Gvalor.m_edt_w04 = tam_w + 4;
            Gvalor.m_lst04 = lst;
            if (i_idr < 0 || i_idr > lst.Count - 1)
            {
                i_idr = lst.Count - 1;
            }
            Gvalor.m_val04 = i_idr.ToString();

            Gvalor.m_tip05 = "POP";
            Gvalor.m_tit05 = "Símbolo do DPS:     ";
            Gvalor.m_edt_w05 = tam_w + 4;
            Gvalor.m_lst05 = lst;
            if (i_dps < 0 || i_dps > lst.Count - 1)
            {
                i_dps = lst.Count - 1;
            }
            Gvalor.m_val05 = i_dps.ToString();
            // The DPS popup starts disabled when DPS is off. Field 9's action string is what
            // re-enables it when its box gets checked.
            Gvalor.m_dis05 = (dps == 0);

            Gvalor.m_tip06 = "POP";
            Gvalor.m_tit06 = "Símbolo do Medidor: ";
            Gvalor.m_edt_w06 = tam_w + 4;
            Gvalor.m_lst06 = lst;
            if (i_med < 0 || i_med > lst.Count - 1)
            {
                i_med = lst.Count - 1;
            }
            Gvalor.m_val06 = i_med.ToString();

            Gvalor.m_tip07 = "POP";
            Gvalor.m_tit07 = "Gerar na Vista:     ";
            Gvalor.m_edt_w07 = tam_w + 4;
            Gvalor.m_lst07 = lvis;
            // Unlike the symbol popups, an out-of-range view index falls back to the first entry
            // rather than the last.
            if (i_vis < 0 || i_vis > lvis.Count - 1)
            {
                i_vis = 0;
            }
            Gvalor.m_val07 = i_vis.ToString();

            Gvalor.m_tip08 = "CHK";
            Gvalor.m_tit08 = "DR Geral";
            Gvalor.m_w08 = 25;
            // Action string in the form's own syntax, naming the fields 11, 12 and 13 that this
            // checkbox switches. The m_dis flags set below for those fields give the same starting
            // state from drg, so the controls open consistent with the checkbox.
            Gvalor.m_act08 = "true:disable 11 -12 13,false:enable 11 -12 13";
            Gvalor.m_val08 = drg.ToString();

            Gvalor.m_tip09 = "CHK";
            Gvalor.m_tit09 = "Com DPS";
            Gvalor.m_w09 = 25;
            // Checking "Com DPS" switches field 5, the DPS symbol popup. Its starting state comes
            // from m_dis05 above.
            Gvalor.m_act09 = "true:enable 5,false:disable 5";
            Gvalor.m_val09 = dps.ToString();
            Gvalor.m_lin09 = 8;

            Gvalor.m_tip10 = "SPC";
            Gvalor.m_w10 = 30;
            Gvalor.m_lin10 = 9;

            Gvalor.m_tip11 = "BTN";
            Gvalor.m_tit11 = "Adicionar DR Parcial";
            Gvalor.m_w11 = 25;
            // Adding a partial DR group makes no sense while the general DR is on, so the button
            // starts disabled in that case.
            Gvalor.m_dis11 = (drg == 1);
            Gvalor.m_lin11 = 10;

            Gvalor.m_tip12 = "BTN";
            Gvalor.m_tit12 = " Apagar DR Parcial  ";
            // Delete starts disabled when there is no group to remove or when the general DR is
            // on.
            Gvalor.m_dis12 = (ldr.Count == 0 || drg == 1);
            Gvalor.m_w12 = 25;
            Gvalor.m_lin12 = 11;

            Gvalor.m_tip13 = "LST";
            // Singular or plural label: 1 gives "1 DR Parcial:", while 0 or 3 give "0 DRs
            // Parciais:" and "3 DRs Parciais:".
            if (ldr.Count == 1)
            {
                Gvalor.m_tit13 = ldr.Count.ToString() + " DR Parcial:";
            }
            else
            {
                Gvalor.m_tit13 = ldr.Count.ToString() + " DRs Parciais:";
            }
            Gvalor.m_lin13 = 9;
            // tam_w is reused here for the width of the DR group list, with a floor of 15. From
            // here on it no longer holds the popup width, so buttons 19 and 20 take their width
            // from the DR list.
            tam_w = 15;
            for (int i = 0; i < ldr.Count; i++)
            {
                tam_w = Math.Max(tam_w, PIC.strlen_real(ldr[i]));
            }
            Gvalor.m_edt_w13 = tam_w + 4;
            // The list height ends up as 5 or 6 rows: taking the minimum with 6 and then the
            // maximum with 5 turns 0 groups into 5, 6 groups into 6 and 10 groups into 6.
            Gvalor.m_h13 = Math.Min(ldr.Count, 6);
            Gvalor.m_h13 = Math.Max(Gvalor.m_h13, 5);
            Gvalor.m_lst13 = ldr;
            // Preselects the last group. With no groups the value is "-1".
            Gvalor.m_val13 = (ldr.Count - 1).ToString();
            Gvalor.m_dis13 = (drg == 1);

            Gvalor.m_tip14 = "CHK";
            Gvalor.m_tit14 = "Gerar Diagrama COM 'Wire Tags'";
            Gvalor.m_w14 = 35;
            Gvalor.m_val14 = i_wir.ToString();
            // The checkbox's change comes back through press_button 14, which is mapped to the
            // BTN_WIRE token below. Execute reacts by switching mode and reopening the dialog.
            Gvalor.m_act14 = "accept";
            Gvalor.m_lin14 = -10;

            Gvalor.m_tip15 = "EDT";
            Gvalor.m_tit15 = "Espaçamento entre circuitos (cm plotados):";
            Gvalor.m_edt_w15 = 5;
            Gvalor.m_lin15 = -11;
            Gvalor.m_val15 = Convert.ToString(esp_lin);
            // The spacing is entered in plotted centimetres. Execute multiplies it by 10 and by
            // the scale to get model millimetres, so 1.5 at scale 50 gives 750.
            Gvalor.m_act15 = "[double+]";
            Gvalor.m_dis15 = (res_ins == 0);

            Gvalor.m_tip16 = "CHK";
            Gvalor.m_tit16 = "Inserir Circuitos Reserva";
            Gvalor.m_w16 = 35;
            Gvalor.m_val16 = res_ins.ToString();
            // Checking reserve insertion switches field 17, the reserve power box. Its starting
            // state comes from m_dis17 below.
            Gvalor.m_act16 = "true:enable 17,false:disable 17";
            Gvalor.m_lin16 = -12;

            Gvalor.m_tip17 = "EDT";
            Gvalor.m_tit17 = "        Potência do Circuito Reserva (VA):";
            Gvalor.m_edt_w17 = 5;
            Gvalor.m_lin17 = -13;
            Gvalor.m_val17 = Convert.ToString(res_pot);
            Gvalor.m_act17 = "[double]";
            Gvalor.m_dis17 = (res_ins == 0);

            // i_row is 1 only when the scale field 18 is shown, that is when the incoming wire tag
            // value is 0. It moves buttons 19 and 20 from rows -14 and -15 to rows -15 and -16, so
            // they sit below field 18.
            int i_row = 0;
            // The scale is editable only in annotation mode. In wire tag mode Execute reads the
            // scale from the chosen view instead.
            if (i_wir == 0)
            {
                i_row = 1;
                Gvalor.m_tip18 = "EDT";
                Gvalor.m_tit18 = "Escala 1:";
                Gvalor.m_edt_w18 = 5;
                Gvalor.m_lin18 = -14;
                Gvalor.m_val18 = Convert.ToString(i_esc);
                Gvalor.m_act18 = "[int+]";
            }

            Gvalor.m_tip19 = "BTN";
            Gvalor.m_tit19 = "Inserir Medidor";
            Gvalor.m_w19 = tam_w + 48;
            Gvalor.m_lin19 = -14 - i_row;

            // The reset button is added only when Execute found RVT_DIAG_U_PARAM.DAT on disk,
            // which it signals with i_zer = 1.
            if (i_zer == 1)
            {
                Gvalor.m_tip20 = "BTN";
                Gvalor.m_tit20 = "Zerar Configurações de Parâmetros";
                Gvalor.m_w20 = tam_w + 48;
                Gvalor.m_lin20 = -15 - i_row;
            }

            Gvalor.m_Titulo = "Diagrama Unifilar";
            Gvalor.m_tit_ok = "Continuar";
            Gvalor.m_tit_cancel = "Sair";
            // The form is modal and is disposed at the end of the using block. The choices are
            // read back from Gvalor afterwards, not from the form.
            using (GetValorForm form = new GetValorForm(Gvalor))
            {
                if (form.ShowDialog() == DialogResult.Cancel)
                {
                    return null;
                }
            }


            // This order does not follow the field numbering: the DR symbol, field 4, comes
            // second. Execute reads the list by position, so both places must change together.
            List<string> l = new List<string>();
            l.Add(Gvalor.m_val01); //Símb Circ
            l.Add(Gvalor.m_val04); //Symb DR
            l.Add(Gvalor.m_val06); //Symb Med
            l.Add(Gvalor.m_val03); //Symb Res
            l.Add(Gvalor.m_val02); //Symb Ent
            l.Add(Gvalor.m_val05); //Symb DPS
            // When the scale field was hidden, the incoming i_esc is passed through unchanged, so
            // index 6 always holds a scale.
            if (i_wir == 0)
            {
                l.Add(Gvalor.m_val18); //Escala
            }
            else
            {
                l.Add(Convert.ToString(i_esc)); //Escala
            }
            l.Add(Gvalor.m_val07); //Vista
            l.Add(Gvalor.m_val08); //DR Geral
            l.Add(Gvalor.m_val09); //Com DPS
            l.Add(Gvalor.m_val15); //Esp Lin
            l.Add(Gvalor.m_val16);
            l.Add(Gvalor.m_val17);
            // At most one token is appended, since press_button holds a single value. Execute
            // treats a 14-item list as carrying an action.
            if (Gvalor.press_button == 11) { l.Add("ADD_GRP_DR"); } //bot Add DR Parcial
            if (Gvalor.press_button == 12) { l.Add("DEL_GRP_DR=" + Gvalor.m_val13); } //bot Rmv DR Parcial
            if (Gvalor.press_button == 14) { l.Add("BTN_WIRE"); } //bot do Wire
            if (Gvalor.press_button == 19) { l.Add("INS_MED"); } //bot INS_MED
            if (Gvalor.press_button == 20) { l.Add("ZERA_PAR"); } //bot ZERA_PAR


            return l;
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Stores the UI document, the application and the UI application on PIC_V.V first,
            // ahead of every PIC helper call in this method.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            Autodesk.Revit.DB.Document doc = PIC_V.V.Doc.Document; ;
            Autodesk.Revit.UI.Selection.Selection sel = PIC_V.V.Doc.Selection;
            // Loads the ten diagram families by name. Nine of these names are also the default
            // symbol families used below when no saved settings exist.
            PIC.fcn_load_family(new List<string> { "Unifilar_CIR_PIC", "Unifilar_DPS_PIC", "Unifilar_ENT_PIC", 
            "Unifilar_GEN_PIC", "Unifilar_IDR_PIC", "Unifilar_LIG_PIC", 
            "Unifilar_MED_PIC", "Unifilar_RES_PIC", "Unifilar_DES_PIC", "Unifilar_NOM_PIC"}, true, true, null, false);

            // Candidate target views. viwinw starts as the active view, viinw is a legend to
            // preselect in annotation mode, and viwv is a floor plan on the panel's level to
            // preselect in wire tag mode.
            Autodesk.Revit.DB.View vivi = null;
            Autodesk.Revit.DB.View viwv = null;
            Autodesk.Revit.DB.View viwinw = doc.ActiveView;
            Autodesk.Revit.DB.View viinw = null;

           List<ElementId> l_views = new List<ElementId>();
            foreach (UIView uiview in PIC_V.V.Doc.GetOpenUIViews())
            {
                l_views.Add(uiview.ViewId);
            }

            // When the project browser is active, the open views are scanned in order and the
            // first floor plan or legend found ends the scan. A floor plan replaces viwinw; a
            // legend sets viinw.
            if (doc.ActiveView.ViewType == Autodesk.Revit.DB.ViewType.ProjectBrowser)
            {
                foreach (ElementId id in l_views)
                {
                    Autodesk.Revit.DB.Element elv = doc.GetElement(id);
                    if (elv != null)
                    {
                        Autodesk.Revit.DB.View v = elv as Autodesk.Revit.DB.View;
                        if (v.ViewType == Autodesk.Revit.DB.ViewType.FloorPlan)
                        {
                            viwinw = v;
                            break;
                        }
                        else if (v.ViewType == Autodesk.Revit.DB.ViewType.Legend)
                        {
                            viinw = v;
                            break;
                        }
                    }
                }
            }
            // An active legend becomes the preselected legend in annotation mode.
            if (doc.ActiveView.ViewType == Autodesk.Revit.DB.ViewType.Legend)
            {
                viinw = doc.ActiveView;
            }

            Dictionary<string, Autodesk.Revit.DB.View> huvi_ = null;
            Dictionary<string, Autodesk.Revit.DB.View> huvi = new Dictionary<string, Autodesk.Revit.DB.View>();
            Dictionary<string, Autodesk.Revit.DB.View> hvivi = new Dictionary<string, Autodesk.Revit.DB.View>();
            List<string> huvi_n = new List<string>();
            List<string> hvivi_n = new List<string>();
            Autodesk.Revit.DB.View vivi_ = null;
            List<string> lsrc = new List<string>();
            // hQDs maps a panel label to the circuits that panel feeds, while lsrc keeps the
            // labels in first-seen order for the panel picker. str_w becomes the picker width.
            Dictionary<string, List<ElectricalSystem>> hQDs = new Dictionary<string, List<ElectricalSystem>>();
            int str_w = 10;

            System.Collections.Generic.ICollection<Autodesk.Revit.DB.ElementId> l_el_id = PIC.fcn_get_all(new List<BuiltInCategory> { BuiltInCategory.OST_ElectricalCircuit });
            foreach (Autodesk.Revit.DB.ElementId el_id in l_el_id)
            {
                Autodesk.Revit.DB.Element ele = doc.GetElement(el_id);
                if (ele != null && ele.IsValidObject && PIC.fcn_getBuiltInCategory(ele) == BuiltInCategory.OST_ElectricalCircuit)
                {
                    Autodesk.Revit.DB.Electrical.ElectricalSystem ecsq = ele as Autodesk.Revit.DB.Electrical.ElectricalSystem;
                    // Circuits are skipped and never reach the picker if they have no base
                    // equipment, if their equipment has no string parameter under the localized
                    // "Panel Name", or if it has no level.
                    if (ecsq != null && ecsq.BaseEquipment != null)
                    {
                        Autodesk.Revit.DB.Element eleq = doc.GetElement(ecsq.BaseEquipment.Id);
                        if (eleq != null)
                        {
                            Parameter p = eleq.LookupParameter(PIC.fcn_string_in_lang("Panel Name"));
                            if (p != null && p.StorageType == StorageType.String)
                            {
                                Autodesk.Revit.DB.Level lv = doc.GetElement(eleq.LevelId) as Autodesk.Revit.DB.Level;
                                if (lv != null)
                                {
                                    // The label is the panel name plus its level, e.g. "QD-GERAL
                                    // [Pavimento 1]", whose length of 22 widens str_w from 10 to
                                    // 22. The tabs, "#" and element id are appended after
                                    // measuring. The width therefore counts only the visible part,
                                    // while the id keeps two panels with the same name on one
                                    // level apart.
                                    string s = p.AsString() + " [" + lv.Name + "]";
                                    str_w = Math.Max(str_w, s.Length);
                                    s = s + "\t\t\t\t\t\t\t#" + eleq.Id.IntegerValue.ToString();

                                    List<ElectricalSystem> l = null;
                                    // Removing and re-adding the key stores the grown list under
                                    // the same label. Each circuit is added exactly once, to its
                                    // own panel's list.
                                    if (hQDs.ContainsKey(s))
                                    {
                                        l = hQDs[s];
                                        hQDs.Remove(s);
                                    }
                                    else
                                    {
                                        l = new List<ElectricalSystem>();
                                    }
                                    l.Add(ecsq);
                                    hQDs.Add(s, l);
                                    if (!lsrc.Contains(s))
                                    {
                                        lsrc.Add(s);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // If no panel has a qualifying circuit, the command ends here without drawing
            // anything.
            if (lsrc.Count == 0)
            {
                TaskDialog.Show("ProElétrica", "Nenhum Quadro com circuitos encontrado.");
                return Result.Succeeded;
            }

            // Default family name for each symbol role. Each name is resolved later to an index in
            // the family lists actually found in the document; a name that is not found resolves
            // to 0.
            string symcir = "Unifilar_CIR_PIC"; int i_symcir = 0;
            string symgen = "Unifilar_GEN_PIC"; int i_symgen = 0;
            string symidr = "Unifilar_IDR_PIC"; int i_symidr = 0;
            string symmed = "Unifilar_MED_PIC"; int i_symmed = 0;
            string symres = "Unifilar_RES_PIC"; int i_symres = 0;
            string symend = "Unifilar_ENT_PIC"; int i_symend = 0;
            string symdps = "Unifilar_DPS_PIC"; int i_symdps = 0;
            string symdes = "Unifilar_DES_PIC";
            string symnom = "Unifilar_NOM_PIC";

            // Defaults: wDPS 0 is annotation mode (1 is wire tag mode), istrikw 50 is the scale,
            // the spacing is 1.5 plotted cm, reserve insertion is on at 1200 VA, and the general
            // DR and DPS are on.
            int wDPS = 0;
            int istrikw = 50;
            int i_vista = 0;
            int idrgeral = 1;
            int iwithdps = 1;
            double iwLin = 1.5;
            int iresIn = 1;
            double iwResp = 1200;
            int i_vistaw = 0;
            string sdir = "";
            sdir = PIC.get_path_app(true);
            if (sdir.Length > 0)
            {
                // RVT_DIAG_U.DEF is read line by line in the order written near the end: 0..6
                // family names, 7 mode, 8 scale, 9 view index, 10 general DR, 11 DPS, 12 spacing,
                // 13 reserve on, 14 reserve power, 15 panel index. A shorter file keeps the
                // defaults for the lines it lacks.
                List<string> stri = PIC.le_arq_dat(sdir + "RVT_DIAG_U.DEF");
                if (stri != null)
                {
                    if (stri.Count > 0) { symcir = stri[0]; }
                    if (stri.Count > 1) { symgen = stri[1]; }
                    if (stri.Count > 2) { symidr = stri[2]; }
                    if (stri.Count > 3) { symmed = stri[3]; }
                    if (stri.Count > 4) { symres = stri[4]; }
                    if (stri.Count > 5) { symend = stri[5]; }
                    if (stri.Count > 6) { symdps = stri[6]; }
                    if (stri.Count > 7) { wDPS = Convert.ToInt32(stri[7]); }
                    if (stri.Count > 8) { istrikw = Convert.ToInt32(stri[8]); }
                    if (stri.Count > 9) { i_vista = Convert.ToInt32(stri[9]); }
                    if (stri.Count > 10) { idrgeral = Convert.ToInt32(stri[10]); }
                    if (stri.Count > 11) { iwithdps = Convert.ToInt32(stri[11]); }
                    if (stri.Count > 12) { iwLin = PIC.str_to_num(stri[12]); }
                    if (stri.Count > 13) { iresIn = Convert.ToInt32(stri[13]); }
                    if (stri.Count > 14) { iwResp = PIC.str_to_num(stri[14]); }
                    if (stri.Count > 15) { i_vistaw = Convert.ToInt32(stri[15]); }
                }
            }
            // The panel picker preselects the saved panel index. A negative return is treated as
            // cancel and ends the command.
            i_vistaw = PIC.get_list("Gerar o Diagrama de:", "", lsrc, str_w, i_vistaw);
            if (i_vistaw < 0)
            {
                return Result.Succeeded;
            }
            string symQD = lsrc[i_vistaw];
            List<ElectricalSystem> lecs = hQDs[symQD];
            // eQD is taken from the first circuit's base equipment. Every circuit under one label
            // shares that equipment, because the label ends with its element id.
            Autodesk.Revit.DB.Element eQD = doc.GetElement(hQDs[symQD][0].BaseEquipment.Id);
            // izLeg is used below as the pole count when choosing the DR, entry and meter type
            // variants, and is written as the DPS-NP value.
            int izLeg = Convert.ToInt32(PIC.fcn_dat_elet(eQD.Id, false, 0, 1, "", "", -1));
            Autodesk.Revit.DB.Level elQD = doc.GetElement(eQD.LevelId) as Autodesk.Revit.DB.Level;
            // The current floor plan becomes viwv only if its PLAN_VIEW_LEVEL names the panel's
            // level. The level is found by comparing names through a collector.
            if (viwinw.ViewType == Autodesk.Revit.DB.ViewType.FloorPlan)
            {
                Parameter pviw = viwinw.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
                Autodesk.Revit.DB.Level lviw = null;
                if (pviw != null && pviw.AsString().Trim().Length > 0)
                {
                    lviw = new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.Level)).FirstOrDefault(q => q.Name == pviw.AsString()) as Autodesk.Revit.DB.Level;
                }
                if (lviw != null && lviw.Id.IntegerValue == eQD.LevelId.IntegerValue)
                {
                    viwv = viwinw;
                }
            }
            // Collects the floor plans on the panel's level into huvi and every legend into hvivi.
            // Both are keyed by view name, so when names repeat the first view found wins.
            FilteredElementCollector col = new FilteredElementCollector(doc);
            col.OfClass(typeof(Autodesk.Revit.DB.View));
            foreach (Autodesk.Revit.DB.View v in col.Cast<Autodesk.Revit.DB.View>().ToList())
            {
                if (v != null && v.ViewType == Autodesk.Revit.DB.ViewType.FloorPlan)
                {
                    Parameter pv = v.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
                    Autodesk.Revit.DB.Level lv = null;
                    if (pv != null && pv.AsString().Trim().Length > 0)
                    {
                        lv = new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.Level)).FirstOrDefault(q => q.Name == pv.AsString()) as Autodesk.Revit.DB.Level;
                    }
                    if (lv != null && lv.Id.IntegerValue == eQD.LevelId.IntegerValue)
                    {
                        if (!huvi.ContainsKey(v.Name))
                        {
                            huvi.Add(v.Name, v);
                            huvi_n.Add(v.Name);
                        }
                    }
                }
                if (v != null && v.ViewType == Autodesk.Revit.DB.ViewType.Legend)
                {
                    if (!hvivi.ContainsKey(v.Name))
                    {
                        hvivi.Add(v.Name, v);
                        hvivi_n.Add(v.Name);
                    }
                }
            }
            // The matching floor plan found above is also added to the legend dictionary, so it
            // can be chosen in annotation mode as well.
            if (viwv != null && !hvivi.ContainsKey(viwv.Name))
            {
                hvivi.Add(viwv.Name, viwv);
                hvivi_n.Add(viwv.Name);
            }
            if (huvi_n.Count > 1)
            {
                huvi_n.Sort();
            }
            if (hvivi_n.Count > 1)
            {
                hvivi_n.Sort();
            }
            // "**Nova Vista**" sits one past the last real name and has no dictionary entry.
            // Choosing it leaves vivi_ null later, which leads to the branch that duplicates a
            // view.
            hvivi_n.Add("**Nova Vista**");
            // lsrc changes meaning here: it stops holding panel labels and now holds the sorted
            // circuit names of the chosen panel. These names are used for DR group picking and as
            // the ungrouped circuits.
            lsrc.Clear();
            foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem ecs in lecs)
            {
                lsrc.Add(ecs.Name);
            }
            lsrc.Sort();

            Dictionary<string, List<string>> hsym = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> hsymwir = new Dictionary<string, List<string>>();
            List<string> lfam = new List<string>();
            List<string> lwire = new List<string>();
            List<string> lothe = new List<string>();
            List<ElementFilter> l_ef = new List<ElementFilter>();
            // Both categories are loaded through PIC.load_tags before the collector below reads
            // their types.
            PIC.load_tags((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), "OST_GenericAnnotation"));
            PIC.load_tags((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), "OST_WireTags"));
            l_ef.Add(new ElementCategoryFilter((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), "OST_GenericAnnotation")));
            l_ef.Add(new ElementCategoryFilter((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), "OST_WireTags")));
            LogicalOrFilter or_filter = new LogicalOrFilter(l_ef);
            FilteredElementCollector civi = new FilteredElementCollector(doc).WherePasses(or_filter);
            // Every type in the two categories is sorted by family. Wire tag families go to lfam
            // and hsymwir. Generic annotation families go to hsym, and then to lwire or lothe
            // according to a case-insensitive "unif" prefix. Each dictionary maps a family to its
            // distinct type names.
            foreach (Autodesk.Revit.DB.Element sym in civi)
            {
                string sfam = "";
                if (sym != null)
                {
                    Autodesk.Revit.DB.ElementType et = sym as Autodesk.Revit.DB.ElementType;
                    if (et != null)
                    {
                        sfam = et.FamilyName;
                    }
                }
                // Elements that are not ElementType give an empty family name and are skipped, and
                // so are types with a blank name.
                if (sfam != "" && sfam != null)
                {
                    bool isw = PIC.fcn_getBuiltInCategory(sym) == BuiltInCategory.OST_WireTags;
                    if (sym != null && sym.IsValidObject && sym.Name != null && sym.Name.Trim() != "")
                    {
                        if (isw)
                        {
                            if (!lfam.Contains(sfam))
                            {
                                lfam.Add(sfam);
                            }
                            List<string> l = null;
                            if (hsymwir.ContainsKey(sfam))
                            {
                                l = hsymwir[sfam];
                                hsymwir.Remove(sfam);
                            }
                            else
                            {
                                l = new List<string>();
                            }
                            if (!l.Contains(sym.Name))
                            {
                                l.Add(sym.Name);
                            }
                            hsymwir.Add(sfam, l);
                        }
                        else
                        {
                            List<string> l = null;
                            if (hsym.ContainsKey(sfam))
                            {
                                l = hsym[sfam];
                                hsym.Remove(sfam);
                            }
                            else
                            {
                                l = new List<string>();
                            }
                            if (!l.Contains(sym.Name))
                            {
                                l.Add(sym.Name);
                            }
                            hsym.Add(sfam, l);

                            if (sfam.Length >= 4 && sfam.Substring(0, 4).ToLower() == "unif")
                            {
                                if (!lwire.Contains(sfam))
                                {
                                    lwire.Add(sfam);
                                }
                            }
                            else
                            {
                                if (!lothe.Contains(sfam))
                                {
                                    lothe.Add(sfam);
                                }
                            }
                        }
                    }
                }
            }
            // Without any generic annotation family there is nothing to draw; wire tag families
            // alone are not enough.
            if (lwire.Count == 0 && lothe.Count == 0)
            {
                TaskDialog.Show("ProElétrica", "Nenhum símbolo de anotação para gerar o diagrama neste arquivo.");
                return Result.Succeeded;
            }

            if (lwire.Count > 0)
            {
                lwire.Sort();
            }
            if (lfam.Count > 0)
            {
                lfam.Sort();
            }
            if (lothe.Count > 0)
            {
                lothe.Sort();
            }

            // lwire becomes the generic symbol list: the sorted "unif" families first, followed by
            // the other sorted families, e.g. [Unifilar_A, Unifilar_B, Outro_X].
            foreach (string s in lothe)
            {
                lwire.Add(s);
            }
            // Saved family names are turned back into indices. A name that is not present leaves
            // the index at 0.
            if (lfam.Contains(symcir))
            {
                i_symcir = lfam.IndexOf(symcir);
            }
            if (lwire.Contains(symgen))
            {
                i_symgen = lwire.IndexOf(symgen);
            }
            if (lwire.Contains(symidr))
            {
                i_symidr = lwire.IndexOf(symidr);
            }
            if (lwire.Contains(symmed))
            {
                i_symmed = lwire.IndexOf(symmed);
            }
            if (lwire.Contains(symres))
            {
                i_symres = lwire.IndexOf(symres);
            }
            if (lwire.Contains(symend))
            {
                i_symend = lwire.IndexOf(symend);
            }
            if (lwire.Contains(symdps))
            {
                i_symdps = lwire.IndexOf(symdps);
            }

            // ldrlist holds the partial DR groups, each a list of circuit names. The loop reopens
            // the dialog after every action that edits groups, switches mode or resets. It exits
            // on plain Continue, on Insert Meter, or by returning on cancel.
            List<List<string>> ldrlist = new List<List<string>>();
            List<string> ldrlist_ = null;
            bool pinsmed = false;
            bool pvold = true;
            while (pvold)
            {
                pvold = false;
                List<string> ldrl = new List<string>();

                // Each group is shown as one line joined by " | ", and Substring(3) drops the
                // leading separator, so [C1, C2] gives "C1 | C2". Groups are only added when they
                // are non-empty, so Substring always has at least three characters.
                foreach (List<string> l in ldrlist)
                {
                    string sld = "";
                    foreach (string s in l)
                    {
                        sld = sld + " | " + s;
                    }
                    ldrl.Add(sld.Substring(3));
                }
                int i_sym_ = i_symgen;
                int i_w_dps = wDPS;
                // Without wire tag families the mode value sent to the dialog is -1 instead of the
                // mode. Because get_valor shows the scale field only for 0, this also hides the
                // scale.
                if (lfam.Count == 0)
                {
                    i_w_dps = -1;
                }
                List<string> l_sym = null;
                List<string> l_model = null;
                // Mode 0 offers the generic families and the legend names, preselecting the active
                // legend. Mode 1 offers the wire tag families and the floor plans on the panel's
                // level, preselecting the matching plan.
                if (wDPS == 0)
                {
                    l_sym = new List<string>(lwire);
                    l_model = hvivi_n;
                    if (viinw != null && l_model.Contains(viinw.Name))
                    {
                        i_vista = l_model.IndexOf(viinw.Name);
                    }
                }
                else if (wDPS == 1)
                {
                    l_sym = new List<string>(lfam);
                    i_sym_ = i_symcir;
                    l_model = huvi_n;
                    if (viwv != null && l_model.Contains(viwv.Name))
                    {
                        i_vista = l_model.IndexOf(viwv.Name);
                    }
                }
                // The reset button is offered only when the parameter map file exists in the
                // settings folder.
                int i_zer = 0;
                FileInfo fi = null;
                if (sdir.Length > 0)
                {
                    fi = new FileInfo(sdir + "RVT_DIAG_U_PARAM.DAT");
                }
                if (fi != null && fi.Exists)
                {
                    i_zer = 1;
                }
                ldrlist_ = get_valor(l_sym, lwire, i_sym_, i_symidr, i_symmed, i_symres, i_symend, i_symdps, ldrl, i_w_dps, istrikw, l_model, i_vista, idrgeral, iwithdps, iwLin, iresIn, iwResp, i_zer);
                // Cancel, or a list shorter than 13 items, ends the command. The settings file has
                // not been written at this point.
                if (ldrlist_ == null || ldrlist_.Count < 13)
                {
                    return Result.Succeeded;
                }
                // Index 0 belongs to whichever list was offered: the wire tag families in mode 1,
                // the generic families in mode 0.
                if (wDPS == 1)
                {
                    i_symcir = Convert.ToInt32(ldrlist_[0]);
                }
                else
                {
                    i_symgen = Convert.ToInt32(ldrlist_[0]);
                }
                i_symidr = Convert.ToInt32(ldrlist_[1]);
                i_symmed = Convert.ToInt32(ldrlist_[2]);
                i_symres = Convert.ToInt32(ldrlist_[3]);
                i_symend = Convert.ToInt32(ldrlist_[4]);
                i_symdps = Convert.ToInt32(ldrlist_[5]);
                istrikw = Convert.ToInt32(ldrlist_[6]);
                i_vista = Convert.ToInt32(ldrlist_[7]);
                idrgeral = Convert.ToInt32(ldrlist_[8]);
                iwithdps = Convert.ToInt32(ldrlist_[9]);
                iwLin = PIC.str_to_num(ldrlist_[10]);
                iresIn = Convert.ToInt32(ldrlist_[11]);
                iwResp = PIC.str_to_num(ldrlist_[12]);
                string sret_ct = "";
                // A 14th item is the action token of the pressed button. Without it, sret_ct stays
                // empty, pvold stays false and the loop ends.
                if (ldrlist_.Count == 14)
                {
                    sret_ct = ldrlist_[13];
                }
                if (sret_ct == "ADD_GRP_DR")
                {
                    // The picker offers only circuits that are not already in a group, so a
                    // circuit never lands in two groups. An empty or cancelled choice adds
                    // nothing, but the dialog still reopens.
                    pvold = true;
                    List<string> ldrlck = new List<string>(lsrc);
                    foreach (List<string> lres in ldrlist)
                    {
                        foreach (string sdrlk in lres)
                        {
                            if (ldrlck.Contains(sdrlk))
                            {
                                ldrlck.Remove(sdrlk);
                            }
                        }
                    }
                    List<string> lck = PIC.get_list("Circuitos do DR:", "", ldrlck, true);
                    if (lck != null && lck.Count > 0)
                    {
                        ldrlist.Add(lck);
                    }
                }
                else if (sret_ct.Length > 11 && sret_ct.Substring(0, 11) == "DEL_GRP_DR=")
                {
                    pvold = true;
                    ldrlist.RemoveAt(Convert.ToInt32(sret_ct.Substring(11)));
                }
                else if (sret_ct == "BTN_WIRE")
                {
                    pvold = true;
                    if (wDPS == 0)
                    {
                        wDPS = 1;
                    }
                    else
                    {
                        wDPS = 0;
                    }
                }
                else if (sret_ct == "ZERA_PAR")
                {
                    pvold = true;
                    if (sdir.Length > 0)
                    {
                        FileInfo fi1 = new FileInfo(sdir + "RVT_DIAG_U_PARAM.DAT");
                        if (fi1.Exists) { fi1.Delete(); }
                    }
                }
                else if (sret_ct == "INS_MED")
                {
                    // Meter insertion leaves the loop and switches the drawing to a single meter
                    // symbol.
                    pvold = false;
                    pinsmed = true;
                }
            }
            // With the general DR on, any partial groups built in the dialog are discarded.
            if (idrgeral == 1)
            {
                ldrlist.Clear();
            }

            // Mode 0 draws in a view from the legend list, mode 1 in a floor plan on the panel's
            // level. vivi keeps the preselected view for the activation check below. An index past
            // the real names, such as "**Nova Vista**", leaves vivi_ null.
            if (wDPS == 0)
            {
                vivi = viinw;
                huvi_ = hvivi;
                if (i_vista < huvi_.Count)
                {
                    vivi_ = huvi_[hvivi_n[i_vista]];
                }
            }
            else
            {
                vivi = viwv;
                huvi_ = huvi;
                if (i_vista >= 0 && i_vista < huvi_n.Count)
                {
                    vivi_ = huvi_[huvi_n[i_vista]];
                }
            }

            // ldrlist_ is reused as the buffer for the settings file. Symbols are stored as family
            // names rather than indices, so they survive changes to the family lists between runs.
            if (ldrlist_ == null)
            {
                ldrlist_ = new List<string>();
            }
            else
            {
                ldrlist_.Clear();
            }
            if (lfam.Count == 0)
            {
                ldrlist_.Add("");
            }
            else
            {
                ldrlist_.Add(lfam[i_symcir]);
            }
            ldrlist_.Add(lwire[i_symgen]);
            ldrlist_.Add(lwire[i_symidr]);
            ldrlist_.Add(lwire[i_symmed]);
            ldrlist_.Add(lwire[i_symres]);
            ldrlist_.Add(lwire[i_symend]);
            ldrlist_.Add(lwire[i_symdps]);
            ldrlist_.Add(wDPS.ToString());
            ldrlist_.Add(istrikw.ToString());
            ldrlist_.Add(i_vista.ToString());
            ldrlist_.Add(idrgeral.ToString());
            ldrlist_.Add(iwithdps.ToString());
            // A spacing outside the open range 0.1..10 resets to 1.5 before saving, so 0.05 and 12
            // both become 1.5. The corrected value is also the one used for drawing.
            if (iwLin <= 0.1 || iwLin >= 10) { iwLin = 1.5; }
            ldrlist_.Add(PIC.num_to_str(iwLin, false, 1.0, 2, true));
            ldrlist_.Add(iresIn.ToString());
            ldrlist_.Add(PIC.num_to_str(iwResp, false, 1.0, 2, true));
            ldrlist_.Add(i_vistaw.ToString());
            if (sdir.Length > 0)
            {
                PIC.grava_arq_dat(sdir + "RVT_DIAG_U.DEF", ldrlist_);
            }


            // The circuit and generic symbol indices fall back to 0 when out of range before they
            // are turned back into family names.
            if (i_symcir < 0 || i_symcir >= lfam.Count)
            {
                i_symcir = 0;
            }
            if (i_symgen < 0 || i_symgen >= lwire.Count)
            {
                i_symgen = 0;
            }
            if (lfam.Count > 0)
            {
                symcir = lfam[i_symcir];
            }
            symgen = lwire[i_symgen];
            symidr = lwire[i_symidr];
            symmed = lwire[i_symmed];
            symres = lwire[i_symres];
            symend = lwire[i_symend];
            symdps = lwire[i_symdps];
            // No view of the needed kind stops the command. This check runs in both modes.
            if (huvi_.Count == 0)
            {
                TaskDialog.Show("ProElétrica", "Não existe nenhuma vista de legenda neste arquivo, crie uma vista de legenda antes de executar este comando.");
                return Result.Succeeded;
            }

            // An existing target view is activated unless a preselected view exists and the target
            // is already the active view.
            if (vivi_ != null)
            {
                if (vivi == null || (vivi != null && vivi_.Id.IntegerValue != doc.ActiveView.Id.IntegerValue))
                {
                    PIC_V.V.UiApp.ActiveUIDocument.ActiveView = vivi_;
                }
            }
            else
            {
                // Creates a new view by duplicating the first one whose name starts with
                // "DIAGRAMA" in any case, or else the first view in dictionary order. The Length >
                // 7 check keeps Substring(0, 8) in range.
                using (Autodesk.Revit.DB.Transaction tra = new Autodesk.Revit.DB.Transaction(doc))
                {
                    tra.Start("view");
                    int i_new = -1;
                    for (int i = 0; i < huvi_.Count; i++)
                    {
                        if (i_new < 0)
                        {
                            Autodesk.Revit.DB.View v = huvi_.ElementAt(i).Value;
                            if (v.Name.Length > 7)
                            {
                                v = huvi_.ElementAt(i).Value;
                                if (v.Name.Substring(0, 8).ToUpper() == "DIAGRAMA")
                                {
                                    i_new = i;
                                    break;
                                }
                            }
                        }
                    }
                    if (i_new < 0)
                    {
                        i_new = 0;
                    }
                    Autodesk.Revit.DB.View vr = huvi_.ElementAt(i_new).Value;
                    ElementId idvi = vr.Duplicate(ViewDuplicateOption.Duplicate);
                    vivi_ = doc.GetElement(idvi) as Autodesk.Revit.DB.View;
                    string sdti = "Diagrama ";
                    // Takes the smallest free number: with "Diagrama 1" and "Diagrama 2" present,
                    // the new view is named "Diagrama 3". Only the names in huvi_ are checked.
                    for (i_new = 1; huvi_.ContainsKey(sdti + i_new.ToString()); i_new++) { }
                    vivi_.Name = sdti + i_new.ToString();
                    tra.Commit();
                }
                if (vivi_ != null)
                {
                    PIC_V.V.UiApp.ActiveUIDocument.ActiveView = vivi_;
                }
            }

            // If there is still no view, the command ends here.
            if (vivi_ == null)
            {
                TaskDialog.Show("ProElétrica", "Nenhuma vista selecionada.");
                return Result.Succeeded;
            }
            vivi = vivi_;
            // In mode 0 the chosen scale is written to the view. In mode 1 the view's own scale is
            // read into istrikw. Either way, every later size, computed as plotted millimetres
            // times istrikw, follows the view's scale.
            Parameter pv0 = vivi.get_Parameter(BuiltInParameter.VIEW_SCALE);
            if (pv0 != null && !pv0.IsReadOnly)
            {
                using (Autodesk.Revit.DB.Transaction tra = new Autodesk.Revit.DB.Transaction(doc))
                {
                    tra.Start("view scale");
                    if (wDPS == 0) { pv0.Set(istrikw); }
                    else if (pv0.StorageType == StorageType.Integer) { istrikw = pv0.AsInteger(); }
                    else if (pv0.StorageType == StorageType.Double) { istrikw = Convert.ToInt32(pv0.AsDouble()); }
                    tra.Commit();
                }
            }

            // Snaps offered for the point picks below.
            Autodesk.Revit.UI.Selection.ObjectSnapTypes ost1 = Autodesk.Revit.UI.Selection.ObjectSnapTypes.Endpoints | Autodesk.Revit.UI.Selection.ObjectSnapTypes.Midpoints | Autodesk.Revit.UI.Selection.ObjectSnapTypes.Nearest
                | Autodesk.Revit.UI.Selection.ObjectSnapTypes.Intersections | Autodesk.Revit.UI.Selection.ObjectSnapTypes.Centers | Autodesk.Revit.UI.Selection.ObjectSnapTypes.Perpendicular
                | Autodesk.Revit.UI.Selection.ObjectSnapTypes.Tangents | Autodesk.Revit.UI.Selection.ObjectSnapTypes.Quadrants | Autodesk.Revit.UI.Selection.ObjectSnapTypes.Points;
            Autodesk.Revit.DB.XYZ ptpic_i = null;
            // Meter mode asks for two points. Esc on the first aborts; Esc on the second reuses
            // the first. Points more than 1 mm apart get a line drawn between them, and the meter
            // is placed from their midpoint.
            if (pinsmed)
            {
                try
                {
                    ptpic_i = sel.PickPoint(ost1, "Ponto da entrada do 1º Quadro alimentado por este Medidor:");
                }
                catch
                {
                    return Result.Succeeded;
                }
                if (ptpic_i == null)
                {
                    return Result.Succeeded;
                }
                Autodesk.Revit.DB.XYZ ptpic_f = null;
                try
                {
                    ptpic_f = sel.PickPoint(ost1, "Ponto da entrada do último Quadro alimentado por este Medidor (<ESC> para somente 1):");
                }
                catch
                {
                    ptpic_f = ptpic_i;
                }
                if (!PIC.equal_pt(ptpic_i, ptpic_f, PIC.mm_to_unit_int(1), true))
                {
                    PIC.fcn_ins_line(doc, false, ptpic_i, ptpic_f, 0, 0, 0, null, true, "", 1, "");
                }
                ptpic_i = PIC.get_pt_medio(ptpic_i, ptpic_f);
            }
            else
            {
                // Otherwise a single point gives the top of the diagram column. Cancelling aborts
                // the command.
                try
                {
                    TaskDialog.Show("Informação", "Informe a seguir a Posição do Diagrama.");
                    ptpic_i = sel.PickPoint(ost1, "Posição do Diagrama:");
                }
                catch
                {
                    return Result.Succeeded;
                }
                if (ptpic_i == null)
                {
                    return Result.Succeeded;
                }
            }
            // ptpic_f2 keeps the column's X and its top Y. ptpic_f3 follows the lowest symbol
            // placed and ends as the column's bottom.
            XYZ ptpic_f2 = new XYZ(ptpic_i.X, ptpic_i.Y, 0);
            XYZ ptpic_f3 = new XYZ(ptpic_i.X, ptpic_i.Y, 0);

            // hpar maps keys such as "E-BIT" to text read from RVT_DIAG_U_PARAM.DAT, one key and
            // value per line, separated by "##sep_str##". Both sides must be longer than one
            // character after trimming, and a later line for the same key replaces an earlier one.
            Dictionary<string, string> hpar = new Dictionary<string, string>();
            if (sdir.Length > 0)
            {
                List<string> r = PIC.le_arq_dat(sdir + "RVT_DIAG_U_PARAM.DAT");
                if (r != null)
                {
                    foreach (string spar in r)
                    {
                        List<string> l = PIC.str_to_list(spar, Convert.ToString("##sep_str##"));
                        if (l.Count > 1)
                        {
                            if (l[0].Trim().Length > 1 && l[1].Trim().Length > 1)
                            {
                                if (hpar.ContainsKey(l[0].Trim()))
                                {
                                    hpar.Remove(l[0].Trim());
                                }
                                hpar.Add(l[0].Trim(), l[1].Trim());
                            }
                        }
                    }
                }
            }

            Dictionary<string, Wire> huqd = new Dictionary<string, Wire>();
            // Wire tag mode, except for meters, first creates one wire per circuit in the target
            // view so a tag can be attached later. huqd maps each circuit name to its wire. Any
            // exception is swallowed, and drawing continues with the circuits recorded so far.
            if (wDPS == 1 && !pinsmed)
            {
                try
                {
                    using (Autodesk.Revit.DB.Transaction traw = new Autodesk.Revit.DB.Transaction(doc))
                    {
                        traw.Start("wire");
                        foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem ecs in lecs)
                        {
                            Autodesk.Revit.DB.Connector cs = ecs.BaseEquipmentConnector;
                            // Uses the first element of the circuit that has an electrical
                            // connector. The break after the wire is recorded stops the scan at
                            // one wire per circuit.
                            foreach (Autodesk.Revit.DB.Element ecsel in ecs.Elements)
                            {
                                Autodesk.Revit.DB.Connector conn = null;
                                FamilyInstance fi = ecsel as FamilyInstance;
                                if (fi != null && fi.MEPModel.ConnectorManager != null)
                                {
                                    Autodesk.Revit.DB.ConnectorSetIterator ctsiter = fi.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                                    while (ctsiter.MoveNext())
                                    {
                                        Autodesk.Revit.DB.Connector ci = ctsiter.Current as Autodesk.Revit.DB.Connector;
                                        if (ci != null)
                                        {
                                            if (ci.Domain == Domain.DomainElectrical)
                                            {
                                                conn = ci;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (conn != null)
                                {
                                    Wire wir = null;
                                    // The first wire type found in the document is used for every
                                    // wire.
                                    WireType wt = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Wire).WhereElementIsElementType().ToElements().First() as WireType;
                                    if (wt != null)
                                    {
                                        IList<XYZ> lpow = new List<XYZ>();
                                        lpow.Add(conn.Origin);
                                        // The wire runs from the connector to a point at 45° in
                                        // plan, istrikw millimetres away, e.g. 50 mm at scale 50.
                                        lpow.Add(PIC.polar_plano_XY(conn.Origin, 0.25 * Math.PI, PIC.mm_to_unit_int(istrikw)));
                                        wir = Wire.Create(doc, wt.Id, vivi.Id, WiringType.Arc, lpow, conn, null);
                                    }

                                    if (wir != null)
                                    {
                                        // lsparw, lvar, inc_par and ptw_par are built as parallel
                                        // lists, one entry per parameter key with its label, value
                                        // and two markers, and are passed together to
                                        // PIC.fcn_set_lparam along with hpar.
                                        List<List<string>> lsparw = new List<List<string>>();
                                        List<resBuf> lvar = new List<resBuf>();
                                        List<int> inc_par = new List<int>();
                                        List<int> ptw_par = new List<int>();

                                        List<string> lwin_par = null;
                                        resBuf rb = null;
                                        lwin_par = new List<string>();
                                        lwin_par.Add("E-BIT");
                                        lwin_par.Add("Seção do Condutor Adotado (mm²) no Circuito");
                                        lsparw.Add(lwin_par);
                                        inc_par.Add(-1);
                                        ptw_par.Add(-1);
                                        PIC.fcn_set_lparam(ecs.Id, lsparw, null, hpar, inc_par, null, ptw_par, traw);
                                        lsparw.Clear();
                                        inc_par.Clear();
                                        ptw_par.Clear();

                                        lwin_par = new List<string>();
                                        lwin_par.Add("W-POT_APA");
                                        lwin_par.Add("Potência Aparente em 'Wire'");
                                        lsparw.Add(lwin_par);
                                        inc_par.Add(0);
                                        ptw_par.Add(0);
                                        rb = new resBuf();
                                        rb.v_type = 2;
                                        rb.v2_d = ecs.ApparentLoad;
                                        lvar.Add(rb);

                                        lwin_par = new List<string>();
                                        lwin_par.Add("W-BAL");
                                        lwin_par.Add("Fases usadas (ABC) em 'wire'");
                                        lsparw.Add(lwin_par);
                                        inc_par.Add(0);
                                        ptw_par.Add(0);
                                        rb = new resBuf();
                                        rb.v_type = 3;
                                        // The phase string lists each phase that has a positive
                                        // apparent load, so loads on A and C give "AC".
                                        string phase = "";
                                        if (ecs.ApparentLoadPhaseA > 0)
                                        {
                                            phase = phase + "A";
                                        }
                                        if (ecs.ApparentLoadPhaseB > 0)
                                        {
                                            phase = phase + "B";
                                        }
                                        if (ecs.ApparentLoadPhaseC > 0)
                                        {
                                            phase = phase + "C";
                                        }
                                        rb.v3_s = phase;
                                        lvar.Add(rb);


                                        // The value mapped to "E-BIT", without its first
                                        // character, is used as a circuit parameter name. That
                                        // parameter's value is copied with the matching resBuf
                                        // type: 3 for string, 1 for integer, 2 for double.
                                        if (hpar.ContainsKey("E-BIT") && hpar["E-BIT"].Length > 1)
                                        {
                                            Autodesk.Revit.DB.Parameter pneb = ecs.LookupParameter(hpar["E-BIT"].Substring(1));
                                            if (pneb != null && pneb.HasValue)
                                            {
                                                lwin_par = new List<string>();
                                                lwin_par.Add("W-BIT");
                                                lwin_par.Add("Seção do Condutor Adotado (mm²) em 'Wire'");
                                                lsparw.Add(lwin_par);
                                                inc_par.Add(0);
                                                ptw_par.Add(0);
                                                rb = new resBuf();
                                                if (pneb.StorageType == StorageType.String) { rb.v_type = 3; rb.v3_s = pneb.AsString(); }
                                                else if (pneb.StorageType == StorageType.Integer) { rb.v_type = 1; rb.v1_i = pneb.AsInteger(); }
                                                else if (pneb.StorageType == StorageType.Double) { rb.v_type = 2; rb.v2_d = pneb.AsDouble(); }
                                                else { rb.v_type = 3; rb.v3_s = pneb.AsValueString(); }
                                                lvar.Add(rb);
                                            }
                                        }
                                        PIC.fcn_set_lparam(wir.Id, lsparw, lvar, hpar, inc_par, null, ptw_par, traw);

                                        huqd.Add(ecs.Name, wir);
                                        break;
                                    }
                                }
                            }
                        }
                        traw.Commit();
                    }
                }
                catch
                {
                }
            }

            List<string> lcom = new List<string>();
            // ispac is the index of the group drawn without a DR symbol. At -1, every group gets
            // one.
            int ispac = -1;
            // ipol counts all circuits of the panel, taken before grouped circuits are removed
            // from lsrc, and sets the size of the reserve.
            int ipol = lsrc.Count;
            double cax = 0;
            double dsj = 0;
            List<double> lscy = new List<double>();
            // With partial DRs, circuits already in a group are removed from the ungrouped list,
            // and any ungrouped circuits become group 0 without a DR. For example, 10 circuits
            // with one group of 3 give [7 ungrouped, 3 grouped], and only index 1 gets a DR. With
            // the general DR on, every circuit lands in group 0.
            if (idrgeral == 0)
            {
                foreach (List<string> l in ldrlist)
                {
                    foreach (string s in l)
                    {
                        if (lsrc.Contains(s))
                        {
                            lsrc.Remove(s);
                        }
                    }
                }
            }
            else
            {
                ldrlist.Clear();
            }
            if (lsrc.Count > 0)
            {
                ispac = 0;
                List<List<string>> ldrl = new List<List<string>>();
                ldrl.Add(lsrc);
                foreach (List<string> l in ldrlist)
                {
                    ldrl.Add(l);
                }
                ldrlist = ldrl;
            }

            // A single circuit with a neutral or ground conductor is enough to set these flags.
            // They drive the entry and meter type variants and the DPS-NEUTRO value.
            bool withneutro = false;
            bool withterra = false;
            foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem ecs in lecs)
            {
                if (ecs.NeutralConductorsNumber > 0) { withneutro = true; }
                if (ecs.GroundConductorsNumber > 0) { withterra = true; }
            }
            // A meter draws no circuits: with no groups and no reserve, the loop below does not
            // run.
            if (pinsmed)
            {
                ldrlist.Clear();
                iresIn = 0;
            }

            // One pass per group, plus one extra pass for the reserve when iresIn is 1. That pass
            // gets a single placeholder "RES" entry, and pres is true for it.
            for (int i = 0; i < ldrlist.Count + iresIn; i++)
            {
                int iqd = -1;
                Autodesk.Revit.DB.Element ele = null;
                double aph = 0;
                double apho = 0;
                XYZ ptpic = null;
                // Each group starts back at the column's X while keeping the Y reached so far, so
                // groups stack downwards.
                ptpic_i = new XYZ(ptpic_f2.X, ptpic_i.Y, 0);

                List<string> lecdr = null;
                if (i < ldrlist.Count)
                {
                    lecdr = ldrlist[i];
                }
                else
                {
                    lecdr = new List<string>();
                    lecdr.Add("RES");
                }

                foreach (string ecss in lecdr)
                {
                    iqd++;
                    Autodesk.Revit.DB.Electrical.ElectricalSystem ecs = null;
                    bool pres = (i == ldrlist.Count);
                    if (pres)
                    {
                        ptpic_i = new XYZ(ptpic_f2.X, ptpic_i.Y, 0);
                    }
                    else
                    {
                        // Circuits are found by name among the panel's circuits; a name with no
                        // match is skipped.
                        foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem ecs_i in lecs)
                        {
                            if (ecs_i.Name == ecss)
                            {
                                ecs = ecs_i;
                            }
                        }
                        if (ecs == null)
                        {
                            continue;
                        }
                    }
                    if (ecs != null)
                    {
                        // cax sums the apparent loads in Revit internal units. It later gives the
                        // installed power on the entry, the name block and the meter.
                        cax = cax + ecs.ApparentLoad;
                    }

                    string sdr = "";
                    string wreta = "";
                    // The first circuit of a group that gets a DR places the DR symbol, centred
                    // vertically on the group. One row is iwLin*10*istrikw mm, e.g. 1.5*10*50 =
                    // 750, so a group of 4 starts its DR 2 rows below the current Y.
                    if (i > ispac && iqd == 0 && !pres)
                    {
                        ptpic = new XYZ(ptpic_f2.X, ptpic_i.Y - PIC.mm_to_unit_int(iwLin * 10 * istrikw * (ldrlist[i].Count * 0.5)), 0);
                        sdr = symidr;
                        if (hsym.ContainsKey(sdr))
                        {
                            List<string> l = hsym[sdr];
                            foreach (string s in l)
                            {
                                // The variant comes from the first circuit's pole count.
                                // Multi-pole looks for TETRA, 4 or QUATRO in the type name; single
                                // pole looks for BI, 2 or DOIS. Without a match the family's first
                                // type is used.
                                if ((ecs.PolesNumber > 1 && (s.ToUpper().Contains("TETRA") || s.ToUpper().Contains("4") || s.ToUpper().Contains("QUATRO"))) || ((ecs.PolesNumber == 1 && (s.ToUpper().Contains("BI") || s.ToUpper().Contains("2") || s.ToUpper().Contains("DOIS")))))
                                {
                                    wreta = s;
                                    break;
                                }
                            }
                            if (wreta == "")
                            {
                                wreta = l[0];
                            }
                        }
                        ele = PIC.fcn_ins_sym(sdr, wreta, ptpic, 0, null, vivi, lcom, false, false, false, null);
                        if (ele != null)
                        {
                            double wxx = 0;
                            lscy.Add(ptpic.Y);
                            try
                            {
                                using (Autodesk.Revit.DB.Transaction trodr = new Autodesk.Revit.DB.Transaction(doc))
                                {
                                    trodr.Start("move symbol");
                                    //SetParameters
                                    List<List<string>> pl_p = new List<List<string>>();
                                    List<resBuf> in_p = new List<resBuf>();
                                    List<int> inc_p = new List<int>();
                                    List<int> ptr_p = new List<int>();
                                    List<string> l_p = null;
                                    resBuf r_p = null;
                                    l_p = new List<string>();
                                    l_p.Add("DR-LIG");
                                    l_p.Add("Ligação na lateral esquerda do DR");
                                    pl_p.Add(l_p);
                                    inc_p.Add(0);
                                    ptr_p.Add(-1);
                                    r_p = new resBuf();
                                    r_p.v_type = 1;
                                    r_p.v1_i = 1;
                                    in_p.Add(r_p);
                                    PIC.fcn_set_lparam(ele.Id, pl_p, in_p, hpar, inc_p, null, ptr_p, trodr);
                                    Autodesk.Revit.DB.BoundingBoxXYZ mix = ele.get_BoundingBox(vivi);
                                    if (mix != null)
                                    {
                                        // The effective width is the bounding box width minus two
                                        // scale units. Without a box it is two rows.
                                        wxx = Math.Abs(mix.Max.X - mix.Min.X) - PIC.mm_to_unit_int(2 * istrikw);
                                    }
                                    else
                                    {
                                        wxx = PIC.mm_to_unit_int(iwLin * 10 * 2 * istrikw);
                                    }
                                    dsj = wxx;
                                    XYZ pinsd = null;
                                    if (mix != null)
                                    {
                                        pinsd = new XYZ((mix.Max.X + mix.Min.X) * 0.5, ptpic.Y, 0);
                                        // Moves the symbol so its box centre lands wxx/2 to the
                                        // right of the insertion point, which puts the symbol's
                                        // effective span right of the column.
                                        pinsd = PIC.polar_plano_XY(ptpic, 0.0, wxx * 0.5) - pinsd;
                                    }
                                    else
                                    {
                                        pinsd = new XYZ(wxx * 0.5, 0, 0);
                                    }
                                    ElementTransformUtils.MoveElement(doc, ele.Id, pinsd);

                                    // Draws the group's vertical line at the column X, from half a
                                    // row above the current Y to count+0.5 rows below it. The
                                    // circuits then start wxx to the right and half a row lower.
                                    XYZ pic_i1 = new XYZ(ptpic_f2.X, ptpic_i.Y + PIC.mm_to_unit_int(iwLin * 10 * istrikw * 0.5), 0);
                                    XYZ pic_f1 = new XYZ(ptpic_f2.X, ptpic_i.Y - PIC.mm_to_unit_int(iwLin * 10 * istrikw * (ldrlist[i].Count + 0.5)), 0);

                                    ptpic_i = new XYZ(ptpic_i.X + wxx, ptpic_i.Y - PIC.mm_to_unit_int(iwLin * 10 * istrikw * 0.5), 0);
                                    PIC.fcn_ins_line(doc, false, pic_i1, pic_f1, 0, 0, 0, trodr, true, "", 1, "");
                                    trodr.Commit();
                                }
                            }
                            catch
                            { }
                        }
                        else
                        {
                            // If the DR could not be placed, the circuits still shift right by two
                            // rows' width.
                            ptpic_i = PIC.polar_plano_XY(ptpic_i, 0, PIC.mm_to_unit_int(iwLin * 10 * 2 * istrikw));
                        }
                    }

                    Autodesk.Revit.DB.Element ele_ptipo = null;
                    // A circuit gets a wire tag only if a wire was created for it above.
                    bool wwd = !pres && huqd.ContainsKey(ecs.Name);
                    wreta = "";
                    if (pres)
                    {
                        sdr = symres;
                    }
                    else if (wDPS == 1)
                    {
                        sdr = symcir;
                    }
                    else
                    {
                        sdr = symgen;
                    }
                    string wnb = "";
                    // wnb describes the circuit as poles, then F, N and T. Three poles with
                    // neutral and ground give "3FNT"; one pole with ground gives "FT".
                    if (!pres)
                    {
                        if (ecs.PolesNumber > 1)
                        {
                            wnb = wnb + Convert.ToString(ecs.PolesNumber);
                        }
                        wnb = wnb + "F";
                        if (ecs.NeutralConductorsNumber > 0)
                        {
                            wnb = wnb + "N";
                        }
                        if (ecs.GroundConductorsNumber > 0)
                        {
                            wnb = wnb + "T";
                        }

                        // A type name matches if it equals wnb or ends with it after a character
                        // that is neither a digit nor a letter. "Tipo-3FNT" matches "3FNT", while
                        // "13FNT" and "X3FNT" do not. The first match in list order wins.
                        if (wwd)
                        {
                            if (hsymwir.ContainsKey(sdr))
                            {
                                List<string> l = hsymwir[sdr];
                                foreach (string s in l)
                                {
                                    if (s == wnb)
                                    {
                                        wreta = s;
                                    }
                                    else if (s.Length > wnb.Length && s.Substring(s.Length - wnb.Length) == wnb)
                                    {
                                        char cf = s.ToUpper()[s.Length - wnb.Length - 1];
                                        if (cf < '0' || cf > '9')
                                        {
                                            if (cf < 'A' || cf > 'Z')
                                            {
                                                wreta = s;
                                                break;
                                            }
                                        }
                                    }
                                    if (wreta.Length > 0)
                                        break;
                                }
                                // If no wire tag type matches, this circuit falls back to the
                                // generic symbol family and a normal symbol.
                                if (wreta == "")
                                {
                                    sdr = symgen;
                                    wwd = false;
                                }
                            }
                        }
                    }

                    if (!wwd)
                    {
                        if (hsym.ContainsKey(sdr))
                        {
                            List<string> l = hsym[sdr];
                            foreach (string s in l)
                            {
                                if (s == wnb)
                                {
                                    wreta = s;
                                }
                                else if (s.Length > wnb.Length && s.Substring(s.Length - wnb.Length) == wnb)
                                {
                                    char cf = s.ToUpper()[s.Length - wnb.Length - 1];
                                    if (cf < '0' || cf > '9')
                                    {
                                        if (cf < 'A' || cf > 'Z')
                                        {
                                            wreta = s;
                                            break;
                                        }
                                    }
                                }
                                if (wreta.Length > 0)
                                    break;
                            }
                            // If no type matches, the family's first type is used.
                            if (wreta == "")
                            {
                                wreta = l[0];
                            }
                        }
                    }

                    if (wwd)
                    {
                        ele_ptipo = PIC.fcn_ins_tag(BuiltInCategory.OST_Wire, BuiltInCategory.OST_WireTags, huqd[ecs.Name], sdr, wreta, false, false, false, 0, 0, ptpic_i, false, Autodesk.Revit.DB.TagOrientation.Horizontal);
                    }
                    else
                    {
                        ele_ptipo = PIC.fcn_ins_sym(sdr, wreta, ptpic_i, 0, null, vivi, lcom, false, false, false, null);
                    }

                    // Only symbols that were actually placed move the cursor and receive
                    // parameters.
                    if (ele_ptipo != null)
                    {
                        // lscy records the Y of symbols within 10 mm of the column X. It is used
                        // after the loop to place the feed point between two rows.
                        if (ptpic_f2.X + PIC.mm_to_unit_int(10) > ptpic_i.X)
                        {
                            lscy.Add(ptpic_i.Y);
                        }
                        if (!pres)
                        {
                            // aph sums the breaker ratings of the group in amperes, for the DR
                            // current written after the group.
                            aph = aph + Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(ecs.Rating, UnitTypeId.Amperes);
                            apho = Math.Max(apho, Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(ecs.Rating, UnitTypeId.Amperes));
                        }
                        try
                        {
                            ptpic_f3 = new XYZ(ptpic_i.X, ptpic_i.Y, 0.0);
                            if (!pres)
                            {
                                // Each circuit moves the cursor down one row; the angle 1.5π
                                // points along -Y.
                                ptpic_i = PIC.polar_plano_XY(ptpic_i, 1.5 * Math.PI, (PIC.mm_to_unit_int(iwLin * 10 * istrikw)));
                            }
                            else
                            {
                                // The reserve count is 2 plus one for each threshold passed, so 20
                                // circuits pass 6 and 12 and give 4. The reserve power
                                // nres*iwResp, e.g. 4*1200 = 4800 VA, is stored on the panel as
                                // XDATA_POT_RES and added to cax. The cursor then moves down
                                // 7.7*istrikw*(nres-1) mm.
                                int nres = 2;
                                if (ipol > 6) { nres = nres + 1; }
                                if (ipol > 12) { nres = nres + 1; }
                                if (ipol > 30) { nres = nres + 1; }
                                if (ipol > 39) { nres = nres + 1; }
                                if (ipol > 45) { nres = nres + 1; }
                                if (ipol > 52) { nres = nres + 1; }
                                if (ipol > 59) { nres = nres + 1; }
                                if (ipol > 65) { nres = nres + 1; }
                                if (ipol > 72) { nres = nres + 1; }
                                if (ipol > 79) { nres = nres + 1; }
                                resBuf r = new resBuf();
                                r.v_type = 2;
                                r.v2_d = nres * iwResp;
                                PIC.fcn_parameter_add(eQD.Id, "XDATA_POT_RES", r, true);
                                cax = cax + Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(nres * iwResp, UnitTypeId.VoltAmperes);
                                ptpic_i = PIC.polar_plano_XY(ptpic_i, 1.5 * Math.PI, (PIC.mm_to_unit_int(7.7 * istrikw * (nres - 1))));
                                ptpic_f3 = new XYZ(ptpic_i.X, ptpic_i.Y, 0.0);
                            }

                            // Wire tags skip this block, since their values were written on the
                            // wire. Symbols and the reserve receive their values here.
                            if (!wwd | pres)
                            {
                                using (Autodesk.Revit.DB.Transaction trop = new Autodesk.Revit.DB.Transaction(doc))
                                {
                                    trop.Start("parameter");
                                    List<List<string>> pl_p = new List<List<string>>();
                                    List<resBuf> in_p = new List<resBuf>();
                                    List<int> inc_p = new List<int>();
                                    List<int> ptr_p = new List<int>();
                                    List<string> l_p = null;
                                    resBuf r_p = null;
                                    if (!pres)
                                    {
                                        l_p = new List<string>();
                                        l_p.Add("E-BIT");
                                        l_p.Add("Seção do Condutor Adotado (mm²) no Circuito");
                                        pl_p.Add(l_p);
                                        inc_p.Add(-1);
                                        ptr_p.Add(-1);
                                        PIC.fcn_set_lparam(ecs.Id, pl_p, null, hpar, inc_p, null, ptr_p, trop);
                                        pl_p.Clear();
                                        inc_p.Clear();
                                        ptr_p.Clear();

                                        l_p = new List<string>();
                                        l_p.Add("TG-POT_APA");
                                        l_p.Add("Potência Aparente da 'Tag' do Circuito");
                                        pl_p.Add(l_p);
                                        inc_p.Add(0);
                                        ptr_p.Add(-1);
                                        r_p = new resBuf();
                                        r_p.v_type = 2;
                                        r_p.v2_d = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(ecs.ApparentLoad, UnitTypeId.VoltAmperes);
                                        in_p.Add(r_p);

                                        l_p = new List<string>();
                                        l_p.Add("TG-BAL");
                                        l_p.Add("Fases usadas (ABC) da 'Tag' do Circuito");
                                        pl_p.Add(l_p);
                                        inc_p.Add(0);
                                        ptr_p.Add(-1);
                                        r_p = new resBuf();
                                        r_p.v_type = 3;
                                        string phase = "";
                                        if (ecs.ApparentLoadPhaseA > 0)
                                        {
                                            phase = phase + "A";
                                        }
                                        if (ecs.ApparentLoadPhaseB > 0)
                                        {
                                            phase = phase + "B";
                                        }
                                        if (ecs.ApparentLoadPhaseC > 0)
                                        {
                                            phase = phase + "C";
                                        }
                                        r_p.v3_s = phase;
                                        in_p.Add(r_p);

                                        if (hpar.ContainsKey("E-BIT") && hpar["E-BIT"].Length > 1)
                                        {
                                            Autodesk.Revit.DB.Parameter pneb = ecs.LookupParameter(hpar["E-BIT"].Substring(1));
                                            if (pneb != null && pneb.HasValue)
                                            {
                                                l_p = new List<string>();
                                                l_p.Add("TG-BIT");
                                                l_p.Add("Seção do Condutor Adotado (mm²) da 'Tag' do Circuito");
                                                pl_p.Add(l_p);
                                                inc_p.Add(0);
                                                ptr_p.Add(-1);
                                                r_p = new resBuf();
                                                if (pneb.StorageType == StorageType.String) { r_p.v_type = 3; r_p.v3_s = pneb.AsString(); }
                                                else if (pneb.StorageType == StorageType.Integer) { r_p.v_type = 1; r_p.v1_i = pneb.AsInteger(); }
                                                else if (pneb.StorageType == StorageType.Double) { r_p.v_type = 2; r_p.v2_d = pneb.AsDouble(); }
                                                else { r_p.v_type = 3; r_p.v3_s = pneb.AsValueString(); }
                                                in_p.Add(r_p);
                                            }
                                        }

                                        Autodesk.Revit.DB.Parameter pt_ = ecs.LookupParameter(PIC.fcn_string_in_lang("Load Name"));
                                        if (pt_ != null && pt_.HasValue && pt_.StorageType == StorageType.String)
                                        {
                                            l_p = new List<string>();
                                            l_p.Add("TG-DES");
                                            l_p.Add("Descrição do Circuito da 'Tag' do Circuito");
                                            pl_p.Add(l_p);
                                            inc_p.Add(0);
                                            ptr_p.Add(-1);
                                            r_p = new resBuf();
                                            r_p.v_type = 3;
                                            r_p.v3_s = pt_.AsString();
                                            in_p.Add(r_p);
                                        }

                                        l_p = new List<string>();
                                        l_p.Add("TG-CIR");
                                        l_p.Add("Circuito da 'Tag' do Circuito");
                                        pl_p.Add(l_p);
                                        inc_p.Add(0);
                                        ptr_p.Add(-1);
                                        r_p = new resBuf();
                                        r_p.v_type = 3;
                                        r_p.v3_s = ecs.Name;
                                        in_p.Add(r_p);

                                        l_p = new List<string>();
                                        l_p.Add("TG-NP");
                                        l_p.Add("Número de Polos (Fase) da 'Tag' do Circuito");
                                        pl_p.Add(l_p);
                                        inc_p.Add(0);
                                        ptr_p.Add(-1);
                                        r_p = new resBuf();
                                        r_p.v_type = 1;
                                        r_p.v1_i = ecs.PolesNumber;
                                        in_p.Add(r_p);

                                        l_p = new List<string>();
                                        l_p.Add("TG-DSJ");
                                        l_p.Add("Proteção em (A) da 'Tag' do Circuito");
                                        pl_p.Add(l_p);
                                        inc_p.Add(0);
                                        ptr_p.Add(-1);
                                        r_p = new resBuf();
                                        r_p.v_type = 2;
                                        r_p.v2_d = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(ecs.Rating, UnitTypeId.Amperes);
                                        in_p.Add(r_p);
                                    }
                                    else
                                    {
                                        // The reserve tag gets the total circuit count of the
                                        // panel and the power of a single reserve circuit, not the
                                        // multiplied total.
                                        l_p = new List<string>();
                                        l_p.Add("RES-NP");
                                        l_p.Add("Quantidade de Circuitos (NP) da 'Tag' Cir. do Reserva");
                                        pl_p.Add(l_p);
                                        inc_p.Add(0);
                                        ptr_p.Add(-1);
                                        r_p = new resBuf();
                                        r_p.v_type = 1;
                                        r_p.v1_i = ipol;
                                        in_p.Add(r_p);

                                        l_p = new List<string>();
                                        l_p.Add("RES-POT");
                                        l_p.Add("Potência em (VA) da 'Tag' do Cir. Reserva");
                                        pl_p.Add(l_p);
                                        inc_p.Add(0);
                                        ptr_p.Add(-1);
                                        r_p = new resBuf();
                                        r_p.v_type = 2;
                                        r_p.v2_d = iwResp;
                                        in_p.Add(r_p);
                                    }
                                    PIC.fcn_set_lparam(ele_ptipo.Id, pl_p, in_p, hpar, inc_p, null, ptr_p, trop);
                                    trop.Commit();
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // ele is the group's DR symbol. Its current is the group's summed rating passed
                // through PIC.round_val_dsj, e.g. 16 A + 20 A = 36 A before rounding. It is
                // written only when hpar maps "DR-AMP".
                if (ele != null)
                {
                    if (hpar.ContainsKey("DR-AMP") && aph > 0)
                    {
                        aph = PIC.round_val_dsj(aph);

                        List<List<string>> pl_p = new List<List<string>>();
                        List<resBuf> in_p = new List<resBuf>();
                        List<int> inc_p = new List<int>();
                        List<int> ptr_p = new List<int>();
                        List<string> l_p = null;
                        resBuf r_p = null;
                        l_p = new List<string>();
                        l_p.Add("DR-AMP");
                        l_p.Add("Corrente do DR da 'Tag' do DR");
                        pl_p.Add(l_p);
                        inc_p.Add(0);
                        ptr_p.Add(-1);
                        r_p = new resBuf();
                        r_p.v_type = 2;
                        r_p.v2_d = aph;
                        in_p.Add(r_p);
                        PIC.fcn_set_lparam(ele.Id, pl_p, in_p, hpar, inc_p, null, ptr_p, null);
                    }
                }
            }
            // The feed point starts midway between the column's top and the last symbol's Y.
            ptpic_i = new XYZ(ptpic_f2.X, ptpic_f3.Y, 0.0);
            ptpic_i = PIC.get_pt_medio(ptpic_f2, ptpic_i);
            // lscy decreases as the column is drawn downwards. The first pair whose lower row lies
            // no more than 10 mm above the point moves the point halfway between those two rows.
            // For example, rows at 0, -750 and -1500 with the point at -750 give -375.
            if (lscy.Count > 1)
            {
                for (int i = 0; i < lscy.Count - 1; i++)
                {
                    if (ptpic_i.Y >= lscy[i + 1] - PIC.mm_to_unit_int(10))
                    {
                        ptpic_i = new XYZ(ptpic_i.X, (lscy[i + 1] + lscy[i]) * 0.5, 0);
                        break;
                    }
                }
            }

            // ecsT is the circuit that feeds the panel, found as the one whose elements include
            // eQD. The outer loop continues through later panels, so a later match replaces an
            // earlier one.
            Autodesk.Revit.DB.Electrical.ElectricalSystem ecsT = null;
            for (int i = 0; i < hQDs.Count; i++)
            {
                foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem ecs in hQDs.ElementAt(i).Value)
                {
                    if (ecs.Elements.Contains(eQD))
                    {
                        ecsT = ecs;
                        break;
                    }
                }
            }
            double daph = 0;
            if (eQD != null)
            {
                // daph is the largest of the panel's three phase apparent currents, converted to
                // amperes and passed through PIC.round_val_dsj. Results whose v_type is not 2 are
                // ignored.
                resBuf r1 = PIC.get_val_param(eQD.Id, BuiltInParameter.RBS_ELEC_APPARENT_CURRENT_PHASEA_PARAM);
                if (r1.v_type == 2)
                {
                    daph = Math.Max(r1.v2_d, daph);
                }
                r1 = PIC.get_val_param(eQD.Id, BuiltInParameter.RBS_ELEC_APPARENT_CURRENT_PHASEB_PARAM);
                if (r1.v_type == 2)
                {
                    daph = Math.Max(r1.v2_d, daph);
                }
                r1 = PIC.get_val_param(eQD.Id, BuiltInParameter.RBS_ELEC_APPARENT_CURRENT_PHASEC_PARAM);
                if (r1.v_type == 2)
                {
                    daph = Math.Max(r1.v2_d, daph);
                }
                daph = PIC.round_val_dsj(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(daph, UnitTypeId.Amperes));

                // When no circuit load was summed, as in meter mode where the loop does not run,
                // cax comes from the panel's three phase totals. Any positive XDATA_POT_RES values
                // found on the circuits' elements, queried with a -1 default, are added to it.
                if (cax == 0)
                {
                    r1 = PIC.get_val_param(eQD.Id, BuiltInParameter.RBS_ELEC_PANEL_TOTALLOAD_PHASEA_PARAM);
                    cax = cax + r1.v2_d;
                    r1 = PIC.get_val_param(eQD.Id, BuiltInParameter.RBS_ELEC_PANEL_TOTALLOAD_PHASEB_PARAM);
                    cax = cax + r1.v2_d;
                    r1 = PIC.get_val_param(eQD.Id, BuiltInParameter.RBS_ELEC_PANEL_TOTALLOAD_PHASEC_PARAM);
                    cax = cax + r1.v2_d;

                    foreach (Autodesk.Revit.DB.Electrical.ElectricalSystem ecs in lecs)
                    {
                        foreach (Autodesk.Revit.DB.Element elecs in ecs.Elements)
                        {
                            resBuf r = new resBuf();
                            r.v_type = 2;
                            r.v2_d = -1;
                            r = PIC.fcn_parameter_add(elecs.Id, "XDATA_POT_RES", r, false);
                            if (r != null && r.v2_d > 0)
                            {
                                cax = cax + Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(r.v2_d, UnitTypeId.VoltAmperes);
                            }
                        }
                    }

                }
            }
            // The general DR is placed at the feed point and moved left of it by its effective
            // width. The cursor follows, so the DPS and entry continue leftwards.
            if (idrgeral == 1 && !pinsmed)
            {
                XYZ ptpt0 = ptpic_i;
                string symsk = symidr;
                string wsk = "";
                if (hsym.ContainsKey(symsk))
                {
                    List<string> l = hsym[symsk];
                    foreach (string s in l)
                    {
                        // The variant comes from izLeg: above 1 it looks for TETRA, 4 or QUATRO;
                        // at 1 it looks for BI, 2 or DOIS. Without a match the first type is used.
                        if ((izLeg > 1 && (s.ToUpper().Contains("TETRA") || s.ToUpper().Contains("4") || s.ToUpper().Contains("QUATRO"))) || ((izLeg == 1 && (s.ToUpper().Contains("BI") || s.ToUpper().Contains("2") || s.ToUpper().Contains("DOIS")))))
                        {
                            wsk = s;
                            break;
                        }
                    }
                    if (wsk == "")
                    {
                        wsk = l[0];
                    }
                }
                Autodesk.Revit.DB.Element elsyw = PIC.fcn_ins_sym(symsk, wsk, ptpt0, 0, null, vivi, lcom, false, false, false, null);
                if (elsyw != null)
                {
                    double xax = 0;
                    try
                    {
                        using (Autodesk.Revit.DB.Transaction trmov = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            trmov.Start("move symbol");
                            //SetParameters
                            List<List<string>> pl_p = new List<List<string>>();
                            List<resBuf> in_p = new List<resBuf>();
                            List<int> inc_p = new List<int>();
                            List<int> ptr_p = new List<int>();
                            List<string> l_p = null;
                            resBuf r_p = null;
                            l_p = new List<string>();
                            l_p.Add("DR-LIG");
                            l_p.Add("Ligação na lateral esquerda do DR");
                            pl_p.Add(l_p);
                            inc_p.Add(0);
                            ptr_p.Add(-1);
                            r_p = new resBuf();
                            r_p.v_type = 1;
                            // DR-LIG is 0 for the general DR, while partial DRs get 1.
                            r_p.v1_i = 0;
                            in_p.Add(r_p);

                            l_p = new List<string>();
                            l_p.Add("DR-AMP");
                            l_p.Add("Corrente do DR da 'Tag' do DR");
                            pl_p.Add(l_p);
                            inc_p.Add(0);
                            ptr_p.Add(-1);
                            r_p = new resBuf();
                            r_p.v_type = 2;
                            r_p.v2_d = daph;
                            in_p.Add(r_p);
                            PIC.fcn_set_lparam(elsyw.Id, pl_p, in_p, hpar, inc_p, null, ptr_p, trmov);

                            Autodesk.Revit.DB.BoundingBoxXYZ mix = elsyw.get_BoundingBox(vivi);
                            if (mix != null)
                            {
                                xax = Math.Abs(mix.Max.X - mix.Min.X) - PIC.mm_to_unit_int(2 * istrikw);
                            }
                            else
                            {
                                xax = PIC.mm_to_unit_int(iwLin * 10 * 2 * istrikw);
                            }
                            dsj = xax;
                            XYZ pinsd = null;
                            if (mix != null)
                            {
                                pinsd = new XYZ((mix.Max.X + mix.Min.X) * 0.5, ptpt0.Y, 0);
                                pinsd = PIC.polar_plano_XY(ptpt0, Math.PI, xax * 0.5) - pinsd;
                            }
                            else
                            {
                                pinsd = new XYZ(xax * -0.5, 0, 0);
                            }
                            ElementTransformUtils.MoveElement(doc, elsyw.Id, pinsd);
                            trmov.Commit();
                        }
                    }
                    catch
                    {
                    }
                    ptpic_i = new XYZ(ptpic_i.X - xax, ptpic_i.Y, 0);
                }
            }
            // The DPS is placed at the current point, preferring a type whose name contains
            // "UNIFILAR", and receives the pole count and whether any circuit has a neutral.
            if (iwithdps == 1 && !pinsmed)
            {
                XYZ ptpt0 = ptpic_i;
                string symsk = symdps;
                string wsk = "";
                if (hsym.ContainsKey(symsk))
                {
                    List<string> l = hsym[symsk];
                    foreach (string s in l)
                    {
                        if (s.ToUpper().Contains("UNIFILAR"))
                        {
                            wsk = s;
                            break;
                        }
                    }
                    if (wsk == "")
                    {
                        wsk = l[0];
                    }
                }
                Autodesk.Revit.DB.Element elsyw = PIC.fcn_ins_sym(symsk, wsk, ptpt0, 0, null, vivi, lcom, false, false, false, null);
                if (elsyw != null)
                {
                    double xax = 0;
                    try
                    {
                        using (Autodesk.Revit.DB.Transaction trmov = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            trmov.Start("move symbol");
                            //SetParameters
                            List<List<string>> pl_p = new List<List<string>>();
                            List<resBuf> in_p = new List<resBuf>();
                            List<int> inc_p = new List<int>();
                            List<int> ptr_p = new List<int>();
                            List<string> l_p = null;
                            resBuf r_p = null;
                            l_p = new List<string>();
                            l_p.Add("DPS-NP");
                            l_p.Add("Número de Polos (fases) do DPS");
                            pl_p.Add(l_p);
                            inc_p.Add(0);
                            ptr_p.Add(-1);
                            r_p = new resBuf();
                            r_p.v_type = 1;
                            r_p.v1_i = izLeg;
                            in_p.Add(r_p);

                            l_p = new List<string>();
                            l_p.Add("DPS-NEUTRO");
                            l_p.Add("Neutro do DPS");
                            pl_p.Add(l_p);
                            inc_p.Add(0);
                            ptr_p.Add(-1);
                            r_p = new resBuf();
                            r_p.v_type = 1;
                            if (withneutro)
                            {
                                r_p.v1_i = 1;
                            }
                            else
                            {
                                r_p.v1_i = 0;
                            }
                            in_p.Add(r_p);
                            PIC.fcn_set_lparam(elsyw.Id, pl_p, in_p, hpar, inc_p, null, ptr_p, trmov);

                            Autodesk.Revit.DB.BoundingBoxXYZ mix = elsyw.get_BoundingBox(vivi);
                            if (mix != null)
                            {
                                // The DPS width adds two scale units, whereas the DR widths above
                                // subtract them.
                                xax = Math.Abs(mix.Max.X - mix.Min.X) + PIC.mm_to_unit_int(2 * istrikw);
                            }
                            else
                            {
                                xax = PIC.mm_to_unit_int(iwLin * 10 * 1 * istrikw);
                            }
                            XYZ pinsd = null;
                            if (mix != null)
                            {
                                pinsd = new XYZ((mix.Max.X + mix.Min.X) * 0.5, ptpt0.Y, 0);
                                pinsd = PIC.polar_plano_XY(ptpt0, Math.PI, xax * 0.5) - pinsd;
                            }
                            else
                            {
                                pinsd = new XYZ(xax * -0.5, 0, 0);
                            }
                            // Without the general DR, if the DES family exists, the DPS moves 9
                            // scale units further left, a 10-unit line with DONUT set to 1 is
                            // drawn leftwards from the point, and the cursor moves 9 units left.
                            // Otherwise the DPS moves 3 units left and the cursor stays put.
                            if (idrgeral == 0)
                            {
                                if (hsym.ContainsKey(symdes))
                                {
                                    ElementTransformUtils.MoveElement(doc, elsyw.Id, PIC.polar_plano_XY(pinsd, Math.PI, PIC.mm_to_unit_int(9 * istrikw)));
                                    Autodesk.Revit.DB.Element eline = PIC.fcn_ins_line(doc, false, ptpt0, PIC.polar_plano_XY(ptpt0, Math.PI, PIC.mm_to_unit_int(10 * istrikw)), 0, 0, 0, trmov, true, "", 1, "");
                                    if (eline != null)
                                    {
                                        Autodesk.Revit.DB.Parameter pdn = eline.LookupParameter("DONUT");
                                        if (pdn != null && !pdn.IsReadOnly && pdn.StorageType == StorageType.Integer)
                                        {
                                            pdn.Set(1);
                                        }
                                        ptpic_i = new XYZ(ptpic_i.X - PIC.mm_to_unit_int(9 * istrikw), ptpic_i.Y, 0);
                                    }
                                }
                                else
                                {
                                    ElementTransformUtils.MoveElement(doc, elsyw.Id, PIC.polar_plano_XY(pinsd, Math.PI, PIC.mm_to_unit_int(3 * istrikw)));
                                }
                            }
                            trmov.Commit();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // The entry symbol is placed at the current point, after the general DR and DPS,
            // unless a meter was requested.
            if (!pinsmed)
            {
                XYZ ptpt0 = ptpic_i;
                string symsk = symend;
                string wsk = "";
                if (hsym.ContainsKey(symsk))
                {
                    List<string> l = hsym[symsk];
                    string wnb = "";
                    // wnb here describes the whole panel: izLeg poles plus N and T if any circuit
                    // has a neutral or ground. Matching follows the same suffix rule used for the
                    // circuit symbols.
                    if (izLeg > 1)
                    {
                        wnb = wnb + izLeg.ToString();
                    }
                    wnb = wnb + "F";
                    if (withneutro)
                    {
                        wnb = wnb + "N";
                    }
                    if (withterra)
                    {
                        wnb = wnb + "T";
                    }
                    foreach (string s in l)
                    {
                        if (s == wnb)
                        {
                            wsk = s;
                        }
                        else if (s.Length > wnb.Length && s.Substring(s.Length - wnb.Length) == wnb)
                        {
                            char cf = s.ToUpper()[s.Length - wnb.Length - 1];
                            if (cf < '0' || cf > '9')
                            {
                                if (cf < 'A' || cf > 'Z')
                                {
                                    wsk = s;
                                }
                            }
                        }
                        if (wsk.Length > 0)
                            break;
                    }
                    if (wsk == "")
                    {
                        wsk = l[0];
                    }
                }
                Autodesk.Revit.DB.Element elsyw = PIC.fcn_ins_sym(symsk, wsk, ptpt0, 0, null, vivi, lcom, false, false, false, null);
                if (elsyw != null)
                {
                    double xax = 0;
                    try
                    {
                        using (Autodesk.Revit.DB.Transaction trmov = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            trmov.Start("move symbol");
                            //SetParameters
                            List<List<string>> pl_p = new List<List<string>>();
                            List<resBuf> in_p = new List<resBuf>();
                            List<int> inc_p = new List<int>();
                            List<int> ptr_p = new List<int>();
                            List<string> l_p = null;
                            resBuf r_p = null;
                            // The E-BIT and QD-BIT keys are first passed to PIC.fcn_set_lparam on
                            // the feeder circuit and on the panel, with no value list.
                            if (ecsT != null)
                            {
                                l_p = new List<string>();
                                l_p.Add("E-BIT");
                                l_p.Add("Seção do Condutor Adotado (mm²) no Circuito");
                                pl_p.Add(l_p);
                                inc_p.Add(-1);
                                ptr_p.Add(-1);
                                PIC.fcn_set_lparam(ecsT.Id, pl_p, null, hpar, inc_p, null, ptr_p, trmov);
                                pl_p.Clear();
                                inc_p.Clear();
                                ptr_p.Clear();

                                l_p = new List<string>();
                                l_p.Add("QD-BIT");
                                l_p.Add("Seção do Condutor Adotado no símbolo do Quadro");
                                pl_p.Add(l_p);
                                inc_p.Add(-1);
                                ptr_p.Add(-1);
                                PIC.fcn_set_lparam(eQD.Id, pl_p, null, hpar, inc_p, null, ptr_p, trmov);
                                pl_p.Clear();
                                inc_p.Clear();
                                ptr_p.Clear();
                            }

                            l_p = new List<string>();
                            l_p.Add("ENT-AMP");
                            l_p.Add("Corrente do Disjuntor da 'Tag' da Entrada");
                            pl_p.Add(l_p);
                            inc_p.Add(0);
                            ptr_p.Add(-1);
                            r_p = new resBuf();
                            r_p.v_type = 2;
                            r_p.v2_d = daph;
                            in_p.Add(r_p);

                            l_p = new List<string>();
                            l_p.Add("ENT-LIG");
                            l_p.Add("Ligar conexão à Direita da 'Tag' da Entrada");
                            pl_p.Add(l_p);
                            inc_p.Add(0);
                            ptr_p.Add(-1);
                            r_p = new resBuf();
                            r_p.v_type = 1;
                            // ENT-LIG is 1 only when neither a general DR nor a DPS is drawn.
                            if (idrgeral == 0 && iwithdps == 0)
                            {
                                r_p.v1_i = 1;
                            }
                            else
                            {
                                r_p.v1_i = 0;
                            }
                            in_p.Add(r_p);

                            // bit is the largest gauge found through the "E-BIT" mapping on the
                            // feeder circuit and the "QD-BIT" mapping on the panel; strings go
                            // through PIC.str_to_num. If it stays 0, ENT-BIT is not written.
                            double bit = 0;
                            if (ecsT != null)
                            {
                                if (hpar.ContainsKey("E-BIT") && hpar["E-BIT"].Length > 1)
                                {
                                    Autodesk.Revit.DB.Parameter pneb = ecsT.LookupParameter(hpar["E-BIT"].Substring(1));
                                    if (pneb != null && pneb.HasValue)
                                    {
                                        if (pneb.StorageType == StorageType.String)
                                        {
                                            bit = Math.Max(bit, PIC.str_to_num(pneb.AsString()));
                                        }
                                        else if (pneb.StorageType == StorageType.Integer)
                                        {
                                            bit = Math.Max(bit, Convert.ToDouble(pneb.AsInteger()));
                                        }
                                        else if (pneb.StorageType == StorageType.Double)
                                        {
                                            bit = Math.Max(bit, pneb.AsDouble());
                                        }
                                    }
                                }

                                l_p = new List<string>();
                                l_p.Add("ENT-POT_DEM");
                                l_p.Add("Potência Demandada (VA) da 'Tag' da Entrada");
                                pl_p.Add(l_p);
                                inc_p.Add(0);
                                ptr_p.Add(-1);
                                r_p = new resBuf();
                                r_p.v_type = 2;
                                r_p.v2_d = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(ecsT.TrueLoad, UnitTypeId.VoltAmperes);
                                in_p.Add(r_p);
                            }

                            if (eQD != null)
                            {
                                if (hpar.ContainsKey("QD-BIT") && hpar["QD-BIT"].Length > 1)
                                {
                                    Autodesk.Revit.DB.Parameter pneb = eQD.LookupParameter(hpar["QD-BIT"].Substring(1));
                                    if (pneb != null && pneb.HasValue)
                                    {
                                        if (pneb.StorageType == StorageType.String)
                                        {
                                            bit = Math.Max(bit, PIC.str_to_num(pneb.AsString()));
                                        }
                                        else if (pneb.StorageType == StorageType.Integer)
                                        {
                                            bit = Math.Max(bit, Convert.ToDouble(pneb.AsInteger()));
                                        }
                                        else if (pneb.StorageType == StorageType.Double)
                                        {
                                            bit = Math.Max(bit, pneb.AsDouble());
                                        }
                                    }
                                }
                            }
                            if (bit > 0)
                            {
                                l_p = new List<string>();
                                l_p.Add("ENT-BIT");
                                l_p.Add("Bitola da Fiação da 'Tag' da Entrada");
                                pl_p.Add(l_p);
                                inc_p.Add(0);
                                ptr_p.Add(-1);
                                r_p = new resBuf();
                                r_p.v_type = 2;
                                r_p.v2_d = bit;
                                in_p.Add(r_p);
                            }

                            l_p = new List<string>();
                            l_p.Add("ENT-POT_APA");
                            l_p.Add("Potência Aparente (VA) da 'Tag' da Entrada");
                            pl_p.Add(l_p);
                            inc_p.Add(0);
                            ptr_p.Add(-1);
                            r_p = new resBuf();
                            r_p.v_type = 2;
                            r_p.v2_d = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cax, UnitTypeId.VoltAmperes);
                            in_p.Add(r_p);

                            Autodesk.Revit.DB.Parameter p1_7 = eQD.LookupParameter(PIC.fcn_string_in_lang("Panel Name"));
                            if (p1_7 != null && p1_7.StorageType == StorageType.String)
                            {
                                l_p = new List<string>();
                                l_p.Add("ENT-CIR");
                                l_p.Add("Nome do Quadro da 'Tag' da Entrada");
                                pl_p.Add(l_p);
                                inc_p.Add(0);
                                ptr_p.Add(-1);
                                r_p = new resBuf();
                                r_p.v_type = 3;
                                r_p.v3_s = p1_7.AsString();
                                in_p.Add(r_p);
                            }
                            PIC.fcn_set_lparam(elsyw.Id, pl_p, in_p, hpar, inc_p, null, ptr_p, trmov);

                            // ptpic_i takes the box's left edge as measured before the move.
                            Autodesk.Revit.DB.BoundingBoxXYZ mix = elsyw.get_BoundingBox(vivi);
                            if (mix != null)
                            {
                                xax = Math.Abs(mix.Max.X - mix.Min.X);
                                ptpic_i = new XYZ(mix.Min.X, ptpic_i.Y, 0);
                            }
                            else
                            {
                                xax = PIC.mm_to_unit_int(iwLin * 10 * 3 * istrikw);
                                ptpic_i = new XYZ(ptpt0.X - PIC.mm_to_unit_int(55 * istrikw), ptpic_i.Y, 0);
                            }
                            XYZ pinsd = null;
                            if (mix != null)
                            {
                                pinsd = new XYZ((mix.Max.X + mix.Min.X) * 0.5, ptpt0.Y, 0);
                                pinsd = PIC.polar_plano_XY(ptpt0, Math.PI, xax * 0.5) - pinsd;
                            }
                            else
                            {
                                pinsd = new XYZ(xax * -0.5, 0, 0);
                            }
                            // Without the general DR the entry shifts one scale unit right; it
                            // always shifts another half unit right.
                            if (idrgeral == 0)
                            {
                                pinsd = PIC.polar_plano_XY(pinsd, 0.0, PIC.mm_to_unit_int(istrikw));
                            }
                            pinsd = new XYZ(pinsd.X + PIC.mm_to_unit_int(0.5 * istrikw), pinsd.Y, pinsd.Z);
                            ElementTransformUtils.MoveElement(doc, elsyw.Id, pinsd);

                            Autodesk.Revit.DB.Parameter pv12 = elsyw.LookupParameter("DIST_H1");
                            // DIST_H1 and DIST_H2 are the plotted millimetres from the entry point
                            // up to the column top plus 15, and down to the column bottom plus 10.
                            // For example, 10000 model mm above at scale 50 gives 200 + 15 = 215.
                            xax = PIC.unit_int_to_mm(ptpic_f2.Y - ptpt0.Y) / istrikw + 15;
                            if (pv12 != null && !pv12.IsReadOnly && pv12.StorageType == StorageType.Double) { pv12.Set(xax); }

                            pv12 = elsyw.LookupParameter("DIST_H2");
                            xax = PIC.unit_int_to_mm(ptpt0.Y - ptpic_f3.Y) / istrikw + 10;
                            if (pv12 != null && !pv12.IsReadOnly && pv12.StorageType == StorageType.Double) { pv12.Set(xax); }

                            pv12 = elsyw.LookupParameter("DIST_W");
                            // DIST_W starts at 33. It gets +10 with DPS, no general DR and one
                            // group. It gets the last DR's width in plotted mm with the general DR
                            // or several groups. It gets -10 without DPS or general DR and with
                            // several groups. For example, a general DR 1000 model mm wide at
                            // scale 50 gives 33 + 20 = 53.
                            xax = 33;
                            if (iwithdps == 1 && idrgeral == 0 && ldrlist.Count == 1) { xax = xax + 10; }
                            if (idrgeral == 1 || ldrlist.Count > 1) { xax = xax + PIC.unit_int_to_mm(dsj) / istrikw; }
                            if (iwithdps == 0 && idrgeral == 0 && ldrlist.Count > 1) { xax = xax - 10; }
                            if (pv12 != null && !pv12.IsReadOnly && pv12.StorageType == StorageType.Double) { pv12.Set(xax); }

                            trmov.Commit();
                        }
                    }
                    catch
                    {
                    }
                    // The name block is drawn only when the entry family is the default one. It
                    // goes 30.8 units left of the entry point and 15 above the column top, and is
                    // filled with the panel name, the installed power cax and the feeder's true
                    // load.
                    if (symsk == "Unifilar_ENT_PIC")
                    {
                        ptpt0 = new XYZ(ptpt0.X - PIC.mm_to_unit_int(istrikw * 30.8), ptpic_f2.Y + PIC.mm_to_unit_int(istrikw * 15), 0);
                        symsk = symnom;
                        wsk = "";
                        if (hsym.ContainsKey(symsk))
                        {
                            wsk = hsym[symsk][0];
                        }
                        elsyw = PIC.fcn_ins_sym(symsk, wsk, ptpt0, 0, null, vivi, lcom, false, false, false, null);
                        if (elsyw != null)
                        {
                            try
                            {
                                using (Autodesk.Revit.DB.Transaction trmov = new Autodesk.Revit.DB.Transaction(doc))
                                {
                                    trmov.Start("move symbol");
                                    Autodesk.Revit.DB.Parameter p1 = elsyw.LookupParameter("Nome do Quadro");
                                    Autodesk.Revit.DB.Parameter p1_1 = eQD.LookupParameter(PIC.fcn_string_in_lang("Panel Name"));
                                    if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.String && p1_1 != null && p1_1.HasValue && p1_1.StorageType == StorageType.String)
                                    {
                                        p1.Set(p1_1.AsString());
                                    }

                                    p1 = elsyw.LookupParameter("Pot. Instalada");
                                    if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.Double)
                                    {
                                        p1.Set(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cax, UnitTypeId.VoltAmperes));
                                    }

                                    p1 = elsyw.LookupParameter("Pot. Demand.");
                                    if (p1 != null && !p1.IsReadOnly && p1.StorageType == StorageType.Double && ecsT != null)
                                    {
                                        p1.Set(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(ecsT.TrueLoad, UnitTypeId.VoltAmperes));
                                    }
                                    trmov.Commit();
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            // Meter mode places one meter symbol at the midpoint of the picked points, choosing
            // its type variant the same way as the entry.
            if (pinsmed)
            {
                XYZ ptpt0 = ptpic_i;
                string symsk = symmed;
                string wsk = "";
                if (hsym.ContainsKey(symsk))
                {
                    List<string> l = hsym[symsk];
                    string wnb = "";
                    if (izLeg > 1)
                    {
                        wnb = wnb + izLeg.ToString();
                    }
                    wnb = wnb + "F";
                    if (withneutro)
                    {
                        wnb = wnb + "N";
                    }
                    if (withterra)
                    {
                        wnb = wnb + "T";
                    }
                    foreach (string s in l)
                    {
                        if (s == wnb)
                        {
                            wsk = s;
                        }
                        else if (s.Length > wnb.Length && s.Substring(s.Length - wnb.Length) == wnb)
                        {
                            char cf = s.ToUpper()[s.Length - wnb.Length - 1];
                            if (cf < '0' || cf > '9')
                            {
                                if (cf < 'A' || cf > 'Z')
                                {
                                    wsk = s;
                                }
                            }
                        }
                        if (wsk.Length > 0)
                            break;
                    }
                    if (wsk == "")
                    {
                        wsk = l[0];
                    }
                }
                Autodesk.Revit.DB.Element elsyw = PIC.fcn_ins_sym(symsk, wsk, ptpt0, 0, null, vivi, lcom, false, false, false, null);
                if (elsyw != null)
                {
                    double xax = 0;
                    try
                    {
                        using (Autodesk.Revit.DB.Transaction trmov = new Autodesk.Revit.DB.Transaction(doc))
                        {
                            trmov.Start("move symbol");
                            //SetParameters
                            List<List<string>> pl_p = new List<List<string>>();
                            List<resBuf> in_p = new List<resBuf>();
                            List<int> inc_p = new List<int>();
                            List<int> ptr_p = new List<int>();
                            List<string> l_p = null;
                            resBuf r_p = null;
                            if (ecsT != null)
                            {
                                l_p = new List<string>();
                                l_p.Add("E-BIT");
                                l_p.Add("Seção do Condutor Adotado (mm²) no Circuito");
                                pl_p.Add(l_p);
                                inc_p.Add(-1);
                                ptr_p.Add(-1);
                                PIC.fcn_set_lparam(ecsT.Id, pl_p, null, hpar, inc_p, null, ptr_p, trmov);
                                pl_p.Clear();
                                inc_p.Clear();
                                ptr_p.Clear();

                                l_p = new List<string>();
                                l_p.Add("QD-BIT");
                                l_p.Add("Seção do Condutor Adotado no símbolo do Quadro");
                                pl_p.Add(l_p);
                                inc_p.Add(-1);
                                ptr_p.Add(-1);
                                PIC.fcn_set_lparam(eQD.Id, pl_p, null, hpar, inc_p, null, ptr_p, trmov);
                                pl_p.Clear();
                                inc_p.Clear();
                                ptr_p.Clear();
                            }

                            l_p = new List<string>();
                            l_p.Add("MED-AMP");
                            l_p.Add("Corrente do Disjuntor da 'Tag' do Medidor");
                            pl_p.Add(l_p);
                            inc_p.Add(0);
                            ptr_p.Add(-1);
                            r_p = new resBuf();
                            r_p.v_type = 2;
                            r_p.v2_d = daph;
                            in_p.Add(r_p);

                            double bit = 0;
                            if (ecsT != null)
                            {
                                if (hpar.ContainsKey("E-BIT") && hpar["E-BIT"].Length > 1)
                                {
                                    Autodesk.Revit.DB.Parameter pneb = ecsT.LookupParameter(hpar["E-BIT"].Substring(1));
                                    if (pneb != null && pneb.HasValue)
                                    {
                                        if (pneb.StorageType == StorageType.String)
                                        {
                                            bit = Math.Max(bit, PIC.str_to_num(pneb.AsString()));
                                        }
                                        else if (pneb.StorageType == StorageType.Integer)
                                        {
                                            bit = Math.Max(bit, Convert.ToDouble(pneb.AsInteger()));
                                        }
                                        else if (pneb.StorageType == StorageType.Double)
                                        {
                                            bit = Math.Max(bit, pneb.AsDouble());
                                        }
                                    }
                                }
                            }
                            if (eQD != null)
                            {
                                if (hpar.ContainsKey("QD-BIT") && hpar["QD-BIT"].Length > 1)
                                {
                                    Autodesk.Revit.DB.Parameter pneb = eQD.LookupParameter(hpar["QD-BIT"].Substring(1));
                                    if (pneb != null && pneb.HasValue)
                                    {
                                        if (pneb.StorageType == StorageType.String)
                                        {
                                            bit = Math.Max(bit, PIC.str_to_num(pneb.AsString()));
                                        }
                                        else if (pneb.StorageType == StorageType.Integer)
                                        {
                                            bit = Math.Max(bit, Convert.ToDouble(pneb.AsInteger()));
                                        }
                                        else if (pneb.StorageType == StorageType.Double)
                                        {
                                            bit = Math.Max(bit, pneb.AsDouble());
                                        }
                                    }
                                }
                            }
                            if (bit > 0)
                            {
                                l_p = new List<string>();
                                l_p.Add("MED-BIT");
                                l_p.Add("Bitola da Fiação da 'Tag' do Medidor");
                                pl_p.Add(l_p);
                                inc_p.Add(0);
                                ptr_p.Add(-1);
                                r_p = new resBuf();
                                r_p.v_type = 2;
                                r_p.v2_d = bit;
                                in_p.Add(r_p);
                            }

                            l_p = new List<string>();
                            l_p.Add("MED-POT_APA");
                            l_p.Add("Potência Instalada (VA) da 'Tag' do Medidor");
                            pl_p.Add(l_p);
                            inc_p.Add(0);
                            ptr_p.Add(-1);
                            r_p = new resBuf();
                            r_p.v_type = 1;
                            // The installed power is rounded to whole VA because this value is
                            // stored as an integer resBuf, unlike the double used for the entry.
                            r_p.v1_i = Convert.ToInt32(Math.Round(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(cax, UnitTypeId.VoltAmperes)));
                            in_p.Add(r_p);

                            Autodesk.Revit.DB.Parameter p2a7 = eQD.LookupParameter(PIC.fcn_string_in_lang("Panel Name"));
                            if (p2a7 != null && p2a7.StorageType == StorageType.String)
                            {
                                l_p = new List<string>();
                                l_p.Add("MED-CIR");
                                l_p.Add("Nome do Medidor da 'Tag' do Medidor");
                                pl_p.Add(l_p);
                                inc_p.Add(0);
                                ptr_p.Add(-1);
                                r_p = new resBuf();
                                r_p.v_type = 3;
                                r_p.v3_s = p2a7.AsString();
                                in_p.Add(r_p);
                            }
                            PIC.fcn_set_lparam(elsyw.Id, pl_p, in_p, hpar, inc_p, null, ptr_p, trmov);

                            Autodesk.Revit.DB.BoundingBoxXYZ mix = elsyw.get_BoundingBox(vivi);
                            if (mix != null)
                            {
                                // The meter is moved so its box centre sits xax/2 left of the
                                // insertion point, which makes the box end at that point.
                                xax = Math.Abs(mix.Max.X - mix.Min.X);
                                ptpic_i = new XYZ(mix.Min.X, ptpic_i.Y, 0);
                            }
                            else
                            {
                                xax = PIC.mm_to_unit_int(iwLin * 10 * 3 * istrikw);
                                ptpic_i = new XYZ(ptpt0.X - PIC.mm_to_unit_int(55 * istrikw), ptpic_i.Y, 0);
                            }
                            XYZ pinsd = null;
                            if (mix != null)
                            {
                                pinsd = new XYZ((mix.Max.X + mix.Min.X) * 0.5, ptpt0.Y, 0);
                                pinsd = PIC.polar_plano_XY(ptpt0, Math.PI, xax * 0.5) - pinsd;
                            }
                            else
                            {
                                pinsd = new XYZ(xax * -0.5, 0, 0);
                            }
                            pinsd = new XYZ(pinsd.X, pinsd.Y, pinsd.Z);
                            ElementTransformUtils.MoveElement(doc, elsyw.Id, pinsd);

                            trmov.Commit();
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return Result.Succeeded;
        }
    }
}
