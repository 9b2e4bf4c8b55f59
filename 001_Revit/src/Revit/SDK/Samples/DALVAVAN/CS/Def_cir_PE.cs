/*
 * Assigns selected electrical elements to a power circuit on a chosen panel, or removes existing
 * circuits from that panel, as a Revit external command. Execute finds the level of a floor plan
 * and sorts the current selection into candidate panels and circuit elements. If the selection is
 * not usable as it stands, every panel in the document becomes a candidate. The first get_valor
 * dialog then either opens a circuit-removal list or continues to circuit creation. When the user
 * asks to define the distribution, the second get_valor dialog collects phases and voltages, which
 * are matched to an existing DistributionSysType or used to build a new one plus any missing
 * VoltageType. The last answers of both dialogs persist in DEF_CIR.DEF and DEF_DIST_SYS.DEF under
 * the folder from PIC.get_path_app, and the PIC_V.V fields are filled before any PIC helper is
 * called.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Attributes;

#endregion

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// TransactionMode.Manual means Revit opens no transaction for the command, so every model
    /// change below is wrapped in its own Transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]

    public class Def_cir_PE : Autodesk.Revit.UI.IExternalCommand
    {
        /// <summary>
        /// Shows the "Definir Circuito" dialog and returns its answers as strings, or null on
        /// Cancel. The result order is: [0] selected index in lst1, [1] phase count 1 to 3, [2]
        /// neutral checkbox value, [3] circuit description, and [4] "1" if button control 7
        /// ("Remover Circuitos") closed the dialog, otherwise "0". lst1 must hold at least one
        /// entry, because its first text sizes the button.
        /// </summary>
        public List<string> get_valor(List<string> lst1, int nf, int nn, string sDesc)
        {
            // Each numbered field group (m_tipNN, m_titNN, m_valNN and the rest) describes one
            // dialog control. The chosen values are read back from gp after the form closes.
            GetValorParam gp = PIC.Get_l_Dat_Zerar_Variaveis();
            gp.m_tip01 = "TXT"; gp.m_tit01 = " \nFase(s):"; gp.m_w01 = 10; gp.m_h01 = 3;
            List<string> lb = new List<string>();
            lb.Add("1"); lb.Add("2"); lb.Add("3"); gp.m_tip02 = "LST";  gp.m_tit02 = ""; gp.m_h02 = 3;
            gp.m_lst02 =lb;
            // The phase list is zero-based, so nf = 3 preselects index 2 ("3"). The reply adds 1
            // back to turn the index into a phase count.
            gp.m_val02 = System.Convert.ToString(nf - 1); gp.m_act02 = "0 1:disable 4,2:enable 4";
            gp.m_lin02 = 1; gp.m_tip03= "SPC"; gp.m_lin03 = 1; gp.m_w03 = 5;
            gp.m_tip04 = "CHK";  gp.m_tit04 = "Com Neutro ";
            gp.m_val04 =nn.ToString();
            // The neutral checkbox starts disabled below three phases. The phase list's action
            // string refers to this checkbox as control 4.
            if (nf < 3) gp.m_dis04 = true;
            gp.m_lin04 = 1;
            gp.m_tip05 = "EDT"; gp.m_tit05 = "Descrição do Circuito:"; gp.m_edt_w05 = 20;
            gp.m_val05 = sDesc;
            gp.m_lin05 = 2;

            gp.m_tip06 = "POP"; gp.m_tit06 = "Distribuição do Quadro:"; 
            gp.m_lst06 =lst1; gp.m_val06 = "0"; gp.m_lin06 = 3;
            gp.m_tip07 = "BTN"; gp.m_tit07 = "Remover Circuitos";
            gp.m_lin07 = 4;
            // The button width follows the longer of the first two distribution entries plus 26;
            // for example, a 10-character entry gives 36.
            int n = lst1[0].Length + 26;
            if (lst1.Count > 1) n = Math.Max(n, lst1[1].Length + 26);

            gp.m_w07 = n;
            gp.m_Titulo = "Definir Circuito"; gp.m_tit_ok = "Definir"; gp.m_tit_cancel = "Sair";

            using (GetValorForm dlg = new GetValorForm(gp))
            {
                // Only Cancel aborts. Any other way of closing, including the remove button, falls
                // through and returns the values.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    return null;
            }
            List<string> lvr = new List<string>();
            lvr.Add(gp.m_val06); 
            lvr.Add(System.Convert.ToString(System.Convert.ToInt32(gp.m_val02) + 1));
            lvr.Add(gp.m_val04); lvr.Add(gp.m_val05);
            if (gp.press_button == 7) lvr.Add("1");
            else lvr.Add("0");
            return lvr;
        }


        /// <summary>
        /// Shows the "Dados do Quadro" dialog for a panel's distribution. nf and nn preset the
        /// phase type and neutral, tff is the phase-to-phase voltage and tfn the phase-to-neutral
        /// voltage. The last entry of lve is the free-entry row. Returns null on Cancel, otherwise
        /// [0] phase count, [1] neutral flag, [2] phase-to-phase voltage text and [3]
        /// phase-to-neutral voltage text.
        /// </summary>
        public List<string> get_valor(int nf, int nn, double tff, double tfn, List<string> lve)
        {
            GetValorParam gp = PIC.Get_l_Dat_Zerar_Variaveis();
            List<string> lb = new List<string>();
            lb.Add("Monofásico"); lb.Add("Bifásico"); lb.Add("Trifásico"); 
            gp.m_tip01 = "LST"; gp.m_tit01 =""; gp.m_h01 = 3; gp.m_lst01 = lb; gp.m_val01 = System.Convert.ToString(nf - 1); gp.m_lin01 = 1;
            gp.m_tip02 = "SPC"; gp.m_lin02 = 1; gp.m_w02 = 5;
            gp.m_tip03 = "CHK"; gp.m_tit03 = "Com Neutro "; gp.m_val03 = nn.ToString(); gp.m_lin03 = 1;
            gp.m_tip04 = "TXT"; 
            // When the voltage list beside it has more than two rows, the label gets a leading
            // line break and a height of 3.
            if (lve.Count > 2) gp.m_tit04 = " \n  Tensão Fase/Fase:";
            else               gp.m_tit04 = "  Tensão Fase/Fase:";
            gp.m_w04 = 20;
            if (lve.Count > 2) gp.m_h04 = 3;
            gp.m_lin04 = 2;
            gp.m_tip05 = "LST"; gp.m_tit05 = ""; gp.m_h05 = lve.Count;gp.m_lst05 = lve;
            // Preselects the row whose text equals tff as formatted by PIC.num_to_str. If no row
            // matches, the last (free-entry) row is chosen so the edit box shows tff. For example,
            // lve = {"127","220","<<<Outra>>>"} with tff = 220 selects index 1.
            if (lve.Contains(PIC.num_to_str(tff,false,1,0)))
                gp.m_val05 = System.Convert.ToString(lve.IndexOf(PIC.num_to_str(tff,false,1,0)));
            else gp.m_val05 = System.Convert.ToString(lve.Count - 1);
            String s = "";
            for (int n = 0; n < lve.Count - 1; n++) s += " " + n.ToString();
            // The action string ties the last list index to enabling edit control 6 and the
            // indices gathered in s to disabling it. A one-row list leaves s empty, so no action
            // is set.
            if(s!="") gp.m_act05 = s.Substring(2) + ":disable 6," + (lve.Count - 1).ToString() + ":enable 6";
            gp.m_lin05 = 2;
            gp.m_tip06 = "EDT"; gp.m_tit06 = "Tensão Fase/Fase(V):"; gp.m_edt_w06 = 5;
            gp.m_val06 = PIC.num_to_str(tff, false, 1, 0);
            // The edit box starts enabled only when the list has a single row or the free-entry
            // row is preselected.
            gp.m_dis06 = (lve.Count != 1 && System.Convert.ToInt32(gp.m_val05) != lve.Count - 1);
            gp.m_act06 = "[double+]";
            gp.m_lin06 = 2;
            gp.m_tip07 = "TXT"; 
            if (lve.Count > 2) gp.m_tit07 = " \nTensão Fase/Neutro:"; 
            else               gp.m_tit07 =       "Tensão Fase/Neutro:"; 
            gp.m_w07 = 20;
           if (lve.Count > 2) gp.m_h07 = 3;
           gp.m_lin07 = 3;
            // Controls 8 and 9 repeat the same list-plus-edit scheme for the phase-to-neutral
            // voltage, using tfn.
            gp.m_tip08 = "LST"; gp.m_tit08 = ""; gp.m_h08 = lve.Count; gp.m_lst08 = lve;
            if (lve.Contains(PIC.num_to_str(tfn, false, 1, 0)))
                gp.m_val08 = System.Convert.ToString(lve.IndexOf(PIC.num_to_str(tfn, false, 1, 0)));
            else gp.m_val08 = System.Convert.ToString(lve.Count - 1);
            s = "";
            for (int n = 0; n < lve.Count - 1; n++) s += " " + n.ToString();
            if (s != "") gp.m_act08 = s.Substring(2) + ":disable 9," + (lve.Count - 1).ToString() + ":enable 9";
            gp.m_lin08 = 3;
            gp.m_tip09 = "EDT"; gp.m_tit09 = "Tensão Fase/Neutro(V):"; gp.m_edt_w09 = 5;
            gp.m_val09 = PIC.num_to_str(tfn, false, 1,0);
            gp.m_lin09 = 2;
            gp.m_dis09 = (lve.Count != 1 && System.Convert.ToInt32(gp.m_val08) != lve.Count - 1);
            gp.m_act09 = "[double+]";
            gp.m_lin09 = 3;
            gp.m_Titulo = "Dados do Quadro"; gp.m_tit_ok = "Definir"; gp.m_tit_cancel = "Sair";

            using (GetValorForm dlg = new GetValorForm(gp))
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    return null;
            }
            List<string> lvr = new List<string>();
            lvr.Add(System.Convert.ToString(System.Convert.ToInt32(gp.m_val01) + 1));
            lvr.Add(gp.m_val03);
            // A free-entry selection returns the typed edit text, and any other row returns the
            // list text itself. Callers therefore always get a voltage string, never an index.
            if(System.Convert.ToInt32(gp.m_val05) == lve.Count - 1)
                 lvr.Add(gp.m_val06);
            else lvr.Add(lve[System.Convert.ToInt32(gp.m_val05)]);
            if (System.Convert.ToInt32(gp.m_val08) == lve.Count - 1)
                 lvr.Add(gp.m_val09);
            else lvr.Add(lve[System.Convert.ToInt32(gp.m_val08)]);
            return lvr;
        }

        /// <summary>
        /// Every exit path returns Succeeded, including cancels and the messages shown to the user;
        /// message is never set.
        /// </summary>
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
             // The shared PIC_V.V fields are filled first, ahead of every PIC helper call below.
             PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
             PIC_V.V.App = commandData.Application.Application;
             PIC_V.V.UiApp = commandData.Application;

             Document doc = PIC_V.V.Doc.Document;
             Autodesk.Revit.UI.Selection.Selection selection = PIC_V.V.Doc.Selection;
             Autodesk.Revit.DB.View vis = doc.ActiveView;
             // Asks PIC for an open floor plan view using the given prompt. When any view comes
             // back, the first one replaces the active view.
             List<Autodesk.Revit.DB.View> lvw = PIC.get_open_view(ViewType.FloorPlan, 1, 2, true,3, "Planta à Definir o Ciruito:");
             if(lvw!=null && lvw.Count>0) vis = lvw[0];
             // The level comes from the view's bottom-level parameter, read as a name and matched
             // against Level names. The command ends if that parameter is missing or blank, if no
             // level matches, or if the view is not a floor plan.
             Parameter plv = vis.get_Parameter(BuiltInParameter.VIEWER_BOTTOM_LEVEL);
             Level lvl = null;
             if (plv != null && plv.AsString().Trim().Length > 0)  
                 lvl = new FilteredElementCollector(doc).OfClass(typeof(Level)).FirstOrDefault(q => q.Name == plv.AsString()) as Level;
             if (plv == null || lvl == null || vis.ViewType != ViewType.FloorPlan)
             {
                 TaskDialog.Show("alerta", "É necessário estar na vista da planta baixa do nível!");
                 return Autodesk.Revit.UI.Result.Succeeded; ;
             }
/*
 * Listar quadros ou conjunto
 * Selecionados electrical fixture
 * Verificar se tem objeto -2001040 selecionado
 * Se só um: 
 *   Ver se é o único quadro -2001040
 *   Lista todos os quadros e selecioar qual
 *   Se tem somente um quadro selecionar ele sem lista
 */

             List<ElementId> lid = new List<ElementId>();
             // lid holds every relevant id the user selected and is later used to tell selected
             // panels from document-wide ones. lidf collects the elements to put on the circuit,
             // and lidp the candidate panels.
             List<ElementId> lidf = new List<ElementId>();
             List<ElementId> lidp = new List<ElementId>();
             foreach (ElementId id in selection.GetElementIds())
             {
                 Element el = doc.GetElement(id);
                if(el!=null)
                 {
                     if (el is FamilyInstance)
                     {
                         FamilyInstance fi = el as FamilyInstance;
                         bool br = false;
                         // For a selected family instance that is not electrical equipment, its
                         // nested electrical fixture, lighting fixture and lighting device
                         // subcomponents go onto the circuit instead of the host. br records that
                         // at least one was found.
                         if(el.Category!=null && el.Category.Id.IntegerValue != (int)BuiltInCategory.OST_ElectricalEquipment)
                         {
                             foreach (ElementId id1 in fi.GetSubComponentIds())
                             {
                                 Element fl = doc.GetElement(id1);
                                 if (fl.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures
                                     || fl.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures
                                     || fl.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingDevices
                                         )  { br = true; if (!lid.Contains(id1)) lid.Add(id1); if(!lidf.Contains(id1)) lidf.Add(id1);}
                             }
                         }
                         // When no such subcomponent was found, the element itself is taken if it
                         // is in one of those categories or is electrical equipment. Equipment can
                         // therefore sit in both lidf and lidp for now.
                         if(!br && el.Category!=null && !lidf.Contains(id))
                         {
                             if(el.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures
                                || el.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures
                                || el.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingDevices
                                || el.Category.Id.IntegerValue ==(int)BuiltInCategory.OST_ElectricalEquipment
                                 ) {lidf.Add(id); lid.Add(id);}
                         }
                         // Equipment counts as a panel only when it has the localized "Panel Name"
                         // parameter.
                         if (el.Category != null && !lidp.Contains(id) && el.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalEquipment)
                         {
                              Parameter p = el.LookupParameter(PIC.fcn_string_in_lang("Panel Name"));
                              if (p != null) lidp.Add(id);
                         }
                     }
                 }
             }
             selection.SetElementIds(new List<ElementId>());
             // A selected panel is not also a circuit member. When two panels were selected, both
             // leave lidf here; one is later chosen as the panel and the other is re-added as a
             // load.
             if (lidp.Count == 1 && lidf.Contains(lidp[0])) lidf.Remove(lidp[0]);
             if (lidp.Count == 2 )
             {
                     if (lidf.Contains(lidp[0])) lidf.Remove(lidp[0]);
                     if (lidf.Contains(lidp[1])) lidf.Remove(lidp[1]);
             }

             // The selection is used as is only for one panel plus elements, or for exactly two
             // panels and nothing else. Otherwise every panel in the document becomes a candidate.
             // The elements are dropped if any panel had been selected but kept if none was, so
             // selecting only lights lets the user pick their panel from a list.
             if (!(lidp.Count == 1 && lidf.Count > 0) && !(lidp.Count == 2 && lidf.Count == 0) )
             {
                 if (lidp.Count > 0) lidf.Clear();
                 lidp.Clear();
                 ICollection<ElementId> lids = PIC.fcn_get_all(new List<BuiltInCategory>() { BuiltInCategory.OST_ElectricalEquipment });

                 foreach (ElementId id in lids)
                 {
                     Element el = doc.GetElement(id);
                     if (el != null && el.IsValidObject && PIC.fcn_getBuiltInCategory(el) == BuiltInCategory.OST_ElectricalEquipment && !lidp.Contains(id))
                     {
                         Parameter p = el.LookupParameter(PIC.fcn_string_in_lang("Panel Name"));
                         if (p != null) lidp.Add(id);
                     }
                 }
             }
            // ele will hold the panel on which the circuit is created.
            Element ele = null;
            // Each candidate is labelled "Panel Name [Level]" followed by tabs and "#id", where
            // the id keeps labels unique as dictionary keys. Candidates without a level, or whose
            // Panel Name is not text, are left out. count starts at 10 and grows to the longest
            // label before the id, serving as the list width.
            if (lidp.Count > 1)
            {
                 List<string> ls = new List<string>(); Dictionary<string, ElementId> da = new Dictionary<string, ElementId>();
                 int count = 10;
                 foreach(ElementId ide in lidp)
                 {
                     Element e = doc.GetElement(ide);
                     if (e != null && e.IsValidObject)
                     {
                              Parameter p = e.LookupParameter(PIC.fcn_string_in_lang("Panel Name"));
                              if(p != null && p.StorageType == StorageType.String)
                              {
                                 Level l = doc.GetElement(e.LevelId) as Level;
                                 if(l!=null)
                                 {
                                     string s = p.AsString() + " [" + l.Name + "]";
                                     count = Math.Max(count, s.Length);
                                     s += "\t\t\t\t\t\t\t#" + e.Id.IntegerValue.ToString();
                                     da.Add(s,ide);
                                     if(!ls.Contains(s)) ls.Add(s);
                                 }
                              }
                     }
                }
                ls.Sort();
                 // get_list returns the chosen index, negative on cancel. With one label that
                 // label is taken without asking. With no labels, count stays 0, lidp is cleared
                 // and no panel is found.
                 if(ls.Count>1)
                 {
                    count = PIC.get_list("Circuito do Quadro:", "", ls, count, 0);
                 }
                 else count = 0;
                 if (count < 0) return Autodesk.Revit.UI.Result.Succeeded; ;
                 if (ls.Count > count)
                {
                    ele = doc.GetElement(da[ls[count]]);
                    // After the chosen panel is taken out, any remaining candidates the user did
                    // not select are dropped, so only a second selected panel can stay in lidp.
                    lidp.Remove(da[ls[count]]);
                    List<ElementId> lt = new List<ElementId>();
                    foreach(ElementId ide in lidp)
                    {
                        if(!lid.Contains(ide)) lt.Add(ide);
                    }
                    foreach(ElementId  ide in lt)
                    {
                        lidp.Remove(ide);
                    }
                 }
                 else lidp.Clear();
            }
            // A single candidate is used directly, without a list.
            if(lidp.Count==1 && ele==null)
            {
                ele = doc.GetElement(lidp[0]); lidp.RemoveAt(0);
            }
            // Leftover candidates, that is, the other of two selected panels, become circuit
            // elements fed from the chosen panel.
            while (lidp.Count > 0)
            {
                 lidf.Add(lidp[0]);
                 lidp.RemoveAt(0);
            }
            if(ele==null)
            {
                TaskDialog.Show("ProElétrica", "Nenhum Quadro encontrado.");
                return Autodesk.Revit.UI.Result.Succeeded;; 
            }
            // The panel cannot be one of its own circuit's elements.
            if (lidf.Contains(ele.Id)) lidf.Remove(ele.Id);
            DistributionSysType sty = null;
            // Reads the panel's current distribution system, if it has one. pp is kept because the
            // same parameter is written when a distribution is defined.
            Parameter pp = ele.get_Parameter(BuiltInParameter.RBS_FAMILY_CONTENT_DISTRIBUTION_TYPE);
            if(pp!=null && pp.HasValue)
            {
                DistributionSysType dsy = doc.GetElement(pp.AsElementId()) as DistributionSysType;
                if (dsy != null) sty = dsy;
            }

             // Defaults used before any stored answers: 127 V phase-to-neutral, 220 V
             // phase-to-phase, and one phase with neutral for both the circuit and the
             // distribution. An empty spa means no file is read or written.
             string spa = PIC.get_path_app(true);
             double vlf   = 127; double vll = 220;
             int    dist_f = 1; int dist_n = 1;
             int    num_f = 1; int num_n = 1;
             String st = "";
             if (spa.Length > 0)
             {
                 // DEF_CIR.DEF holds the last circuit answers in the order phases, neutral,
                 // description, the same order in which they are saved after the dialog.
                 List<string> lb = PIC.le_arq_dat(spa + "DEF_CIR.DEF");
                 if (lb != null)
                 {
                     if (lb.Count > 0) num_f = System.Convert.ToInt32(lb[0]);
                     if (lb.Count > 1) num_n = System.Convert.ToInt32(lb[1]);
                     if (lb.Count > 2) st = lb[2];
                 }
             }
             // The last entry of lvs1 is always the define or redefine option, so choosing index
             // Count-1 sets bdf. With an existing type, index 0 keeps that type.
             List<string> lvs1 = new List<string>();
             if(sty!=null)
             {
                 lvs1.Add(sty.Name); lvs1.Add("<<Redefinir Distribuição>>");
             }
             else lvs1.Add("<<Definir Distribuição>>  ");
             
             List<String> lv = get_valor(lvs1, num_f, num_n, st);
             if (lv == null || lv.Count < 5) return Autodesk.Revit.UI.Result.Succeeded;
             // A "1" in slot 4 means the remove button was pressed. The command then lists only
             // power circuits whose base equipment is this panel and removes the chosen ones
             // instead of creating a circuit.
             if (lv[4] == "1")
             { 
                 ISet<ElectricalSystem> d = (ele as Autodesk.Revit.DB.FamilyInstance).MEPModel.GetAssignedElectricalSystems();
                 lv.Clear();
                 Dictionary<string, ElectricalSystem> di = new Dictionary<string, ElectricalSystem>();
                     if (d != null)
                 {
                     foreach (ElectricalSystem electricalSystem in d)
                     {
                         if (electricalSystem.SystemType == ElectricalSystemType.PowerCircuit)
                         {
                          if (electricalSystem.BaseEquipment != null && electricalSystem.BaseEquipment.Id.Equals(ele.Id))
                               {
                                     string s = electricalSystem.Name + " - " + electricalSystem.LoadName;
                                     lv.Add(s);
                                     di.Add(s, electricalSystem);
                              }
                         }
                     }
                 }
                 if (lv.Count == 0)
                 {
                     TaskDialog.Show("ProElétrica", "Este quadro não possui Circuito.");
                 }
                 else
                 {
                     lv.Sort();
                     // Multi-select list that returns null on cancel. All chosen circuits are
                     // handled in one transaction. An exception on one circuit skips the rest of
                     // that circuit's steps and moves on to the next.
                     lv = PIC.get_list("Remover Circuito", "", lv, true);
                     if (lv != null)
                     {
                         Transaction t = new Transaction(doc); t.Start("Remove Circuit");
                         foreach (string s in lv)
                         {
                             try
                             {
                                 di[s].DisconnectPanel();
                                 di[s].RemoveFromCircuit(di[s].Elements);
                             }
                             catch (Exception)
                             {
                             }
                         }
                         t.Commit();
                     }
                 }
                 return Autodesk.Revit.UI.Result.Succeeded;
            }
            bool bdf = (System.Convert.ToInt32(lv[0])== lvs1.Count - 1);
             num_f = System.Convert.ToInt32(lv[1]);
             num_n = System.Convert.ToInt32(lv[2]);
             st    = lv[3];
             // Removing the first and last entries leaves [phases, neutral, description], the
             // order in which DEF_CIR.DEF is read back. For example, {"1","3","1","Tomadas","0"}
             // saves {"3","1","Tomadas"}.
             lv.RemoveAt(0);
             lv.RemoveAt(lv.Count - 1);
             if (spa.Length > 0)
             {
                 PIC.grava_arq_dat(spa + "DEF_CIR.DEF", lv);
             }
      // With no elements gathered, the user picks them under cnxCirSelFilter. Cancelling the pick
      // throws; the exception is caught, lrf stays null and the empty-selection message follows.
      if(lidf.Count == 0)
      {
       cnxCirSelFilter SFt = new cnxCirSelFilter();
       IList<Reference> lrf = null;
       try
       {
             lrf = selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, SFt, "Selecione os Elementos do Circuito:");
       }
        catch (Exception)
        {
            
        }
       if(lrf!=null)
       {
           foreach (Reference r in lrf)
           {
               Element el = doc.GetElement(r);
               if(el != null)
               {
                    lidf.Add(el.Id);
               }
           }
       }
      }
      if(lidf.Count==0)
      {
                TaskDialog.Show("ProElétrica", "Nenhum Objeto selecionado para incluir no Circuito.");
                return Autodesk.Revit.UI.Result.Succeeded;;
      }
      /*
        * Definir Distribuição se necessário
        */
             if (bdf)
             {
                 // DEF_DIST_SYS.DEF holds the last distribution answers in the order phases,
                 // neutral, phase-to-phase voltage, phase-to-neutral voltage. This is the order
                 // the second dialog returns and the order in which it is saved.
                 if (spa.Length > 0)
                 {
                     List<string> lb = PIC.le_arq_dat(spa + "DEF_DIST_SYS.DEF");
                     if (lb != null)
                     {
                         if (lb.Count > 0) dist_f = System.Convert.ToInt32(lb[0]);
                         if (lb.Count > 1) dist_n = System.Convert.ToInt32(lb[1]);
                         if (lb.Count > 2) vll = PIC.str_to_num(lb[2]);
                         if (lb.Count > 3) vlf = PIC.str_to_num(lb[3]);
                     }
                 }

                 // The voltage choices are the distinct positive VoltageType values in the
                 // document, formatted and sorted as text. "<<<Outra>>>" is appended last as the
                 // free-entry row the second dialog expects.
                 FilteredElementCollector fec = new FilteredElementCollector(doc);
                 ICollection<Element> ld = fec.OfClass(typeof(Autodesk.Revit.DB.Electrical.VoltageType)).ToElements();
                 List<string> lvs = new List<string>();

                 foreach (Element e in ld)
                 {
                     Autodesk.Revit.DB.Electrical.VoltageType vlt = e as Autodesk.Revit.DB.Electrical.VoltageType;
                     if (vlt != null)
                     {
                         if (vlt.ActualValue > 0)
                         {    
                              string v = PIC.num_to_str(vlt.ActualValue,false,1,0);
                              if (!lvs.Contains(v)) lvs.Add(v);
                         }
                     }
                 }
                 lvs.Sort(); lvs.Add("<<<Outra>>>");

                 // vll goes in as tff (phase-to-phase) and vlf as tfn (phase-to-neutral).
                 lv = get_valor(dist_f, dist_n, vll, vlf, lvs);
                 if (lv == null || lv.Count < 4) return Autodesk.Revit.UI.Result.Succeeded;
                 dist_f = System.Convert.ToInt32(lv[0]);
                 dist_n = System.Convert.ToInt32(lv[1]);
                 vll = PIC.str_to_num(lv[2]);
                 // vcf is the panel voltage passed on below: phase-to-neutral for one phase,
                 // phase-to-phase for two or three phases.
                 vlf = PIC.str_to_num(lv[3]); double  vcf = vlf;

                 if (spa.Length > 0)
                 {
                     PIC.grava_arq_dat(spa + "DEF_DIST_SYS.DEF", lv);
                 }

                 // sname is the readable type name. For example, 127 and 220 V with three phases
                 // and neutral give "127V/220V Trifásico (3F+N+T)".
                 string sname = PIC.num_to_str(vlf,false,1,0) + "V/" + PIC.num_to_str(vll,false,1,0) + "V ";
                 if (dist_f == 1) sname += "Monofásico (F+";
                 if (dist_f == 2) {vcf = vll; sname += "Bifásico (2F+"; }
                 if (dist_f == 3) {vcf = vll; sname += "Trifásico (3F+"; }
                 if (dist_n == 1) sname += "N+T)"; else sname += "T)";
                 String snametres = "";
                 // snametres encodes the wanted type in fixed columns: [0] S or T for phase, [2]
                 // W, D or N for configuration, [4] wire count, [6..8] phase-to-phase volts,
                 // [10..12] phase-to-neutral volts, and sname from [14]. The same example gives "T
                 // W 4 220 127 127V/220V Trifásico (3F+N+T)".
                 if (dist_f == 3 && dist_n > 0) snametres = "T W ";
                else if (dist_f == 3 )         snametres = "T D ";
                else                          snametres = "S N ";
                 // The wire count is phases plus one when there is a neutral, so one phase with
                 // neutral gives 2. The ground conductor shown in sname is not counted.
                 if (dist_n > 0) snametres += PIC.num_to_str(dist_f + 1,false,1,0);
                 else           snametres += PIC.num_to_str(dist_f, false, 1, 0);
                 string ss;
                 
                 // One phase has no phase-to-phase voltage, coded as "000". Voltages are
                 // zero-padded to three characters, and the fixed offsets hold only while each
                 // voltage text is at most three characters long.
                 if(dist_f==1) ss = "000";
                 else         ss = PIC.num_to_str(vll, false, 1, 0);
                 while(ss.Length<3) ss = "0" + ss;
                 snametres += " " + ss;
                 ss = PIC.num_to_str(vlf, false, 1, 0);
                 while (ss.Length < 3) ss = "0" + ss;
                 snametres += " " + ss + " " + sname;

                // The panel receives vcf and then the phase count through PIC.fcn_dat_elet, before
                // any distribution type is chosen.
                PIC.fcn_dat_elet(ele.Id, true, vcf, 0, "", "", -1);
                    PIC.fcn_dat_elet(ele.Id, true, dist_f, 1, "", "", -1);

                 // Types are matched or created only when the panel has the distribution parameter
                 // and the document holds at least one DistributionSysType to compare with or
                 // copy.
                 if (pp != null)
                 {

                     fec = new FilteredElementCollector(doc);
                     ld = fec.OfClass(typeof(Autodesk.Revit.DB.Electrical.DistributionSysType)).ToElements();

                     if (ld.Count > 0)
                     {

                         sty = null;
                         foreach (Element e in ld)
                         {
                             Autodesk.Revit.DB.Electrical.DistributionSysType dst = e as Autodesk.Revit.DB.Electrical.DistributionSysType;
                             if (dst != null)
                             {
                                 // A type matches when its phase, configuration, wire count and
                                 // both voltages agree. Configuration must be Wye with neutral,
                                 // Delta without, and neither for single phase. Voltages must
                                 // agree within PIC.equal_num tolerance 2, and a coded 000
                                 // requires no positive voltage. When several types match, the
                                 // last one in collector order is kept.
                                 bool b = true;
                                 if (snametres.Substring(0, 1) == "T" && dst.ElectricalPhase != ElectricalPhase.AC_ThreePhase) b = false;
                                 if (snametres.Substring(0, 1) == "S" && dst.ElectricalPhase != ElectricalPhase.AC_SinglePhase) b = false;
                                 if (snametres.Substring(0, 1) == "T" && dist_n > 0 && dst.ElectricalPhaseConfiguration != ElectricalPhaseConfiguration.Wye) b = false;
                                 if (snametres.Substring(0, 1) == "T" && dist_n <= 0 && dst.ElectricalPhaseConfiguration != ElectricalPhaseConfiguration.Delta) b = false;
                                 if (snametres.Substring(0, 1) == "S")
                                 {
                                     if (dst.ElectricalPhaseConfiguration == ElectricalPhaseConfiguration.Wye || dst.ElectricalPhaseConfiguration == ElectricalPhaseConfiguration.Delta) b = false;
                                 }
                                 if (System.Convert.ToInt32(snametres.Substring(4, 1)) != dst.NumWires) b = false;
                                 if (System.Convert.ToInt32(snametres.Substring(6, 3)) == 0 && dst.VoltageLineToLine != null && dst.VoltageLineToLine.ActualValue > 0) b = false;
                                 if (System.Convert.ToInt32(snametres.Substring(6, 3)) > 0)
                                 {
                                     if (dst.VoltageLineToLine == null || !PIC.equal_num(dst.VoltageLineToLine.ActualValue, System.Convert.ToInt32(snametres.Substring(6, 3)), 2))  b = false;
                                 }

                                 if (System.Convert.ToInt32(snametres.Substring(10, 3)) == 0 && dst.VoltageLineToGround != null && dst.VoltageLineToGround.ActualValue > 0) b = false;
                                 if (System.Convert.ToInt32(snametres.Substring(10, 3)) > 0)
                                 {
                                     if (dst.VoltageLineToGround == null || !PIC.equal_num(dst.VoltageLineToGround.ActualValue, System.Convert.ToInt32(snametres.Substring(10, 3)), 2))
                                         b = false;
                                 }

                                 if (b) sty = dst;

                             }

                         }
                         // One transaction covers creating any new types and setting the panel
                         // parameter.
                         Transaction t = new Transaction(doc);
                         t.Start("insert parameter");


                         if (sty == null)
                         {
                             // With no match, the first existing distribution type is duplicated
                             // under the name sname and reconfigured from the code.
                             Autodesk.Revit.DB.Electrical.DistributionSysType d = ld.ElementAt(0) as Autodesk.Revit.DB.Electrical.DistributionSysType;
                             d = d.Duplicate(snametres.Substring(14)) as Autodesk.Revit.DB.Electrical.DistributionSysType;

                             if (snametres.Substring(0, 1) == "T") d.ElectricalPhase = ElectricalPhase.AC_ThreePhase;
                             else d.ElectricalPhase = ElectricalPhase.AC_SinglePhase;
                             if (snametres.Substring(0, 1) != "T") d.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Undefined;
                             else if (snametres.Substring(2, 1) == "W") d.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Wye;
                             else d.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Delta;
                             d.NumWires = System.Convert.ToInt32(snametres.Substring(4, 1));
                             // lvs first lists the needed voltages, phase-to-neutral then
                             // phase-to-phase, skipping zero. It then drops any value whose
                             // formatted text already exists as a VoltageType.
                             fec = new FilteredElementCollector(doc);
                             ld = fec.OfClass(typeof(Autodesk.Revit.DB.Electrical.VoltageType)).ToElements();
                             lvs = new List<string>();
                             if (System.Convert.ToInt32(snametres.Substring(10, 3)) > 0) lvs.Add(snametres.Substring(10, 3));
                             if (System.Convert.ToInt32(snametres.Substring(6, 3)) > 0) lvs.Add(snametres.Substring(6, 3));
                             foreach (Element e in ld)
                             {
                                 Autodesk.Revit.DB.Electrical.VoltageType vlt = e as Autodesk.Revit.DB.Electrical.VoltageType;
                                 if (vlt != null)
                                 {
                                     string v = PIC.num_to_str(vlt.ActualValue,false,1,0);
                                     if (lvs.Contains(v)) lvs.Remove(v);
                                 }
                             }
                             if (lvs.Count > 0)
                             {
                                 while (lvs.Count > 0)
                                 {
                                     Autodesk.Revit.DB.Electrical.VoltageType vlt = ld.ElementAt(0) as Autodesk.Revit.DB.Electrical.VoltageType;
                                     // Each missing voltage is a copy of the first VoltageType,
                                     // named like "220V". Its minimum and maximum are 91.4% and
                                     // 104.5% of the value, rounded by Convert.ToInt32: 220 gives
                                     // 201 and 230, and 127 gives 116 and 133.
                                     vlt = vlt.Duplicate(lvs[0] + "V") as Autodesk.Revit.DB.Electrical.VoltageType;
                                     double vl = PIC.str_to_num(lvs[0]);
                                     double vl1 = System.Convert.ToInt32(PIC.str_to_num(lvs[0]) * 0.914);
                                     double vl2 = System.Convert.ToInt32(PIC.str_to_num(lvs[0]) * 1.045);
                                     vlt.SetVoltageValue(vl, vl1, vl2);
                                     lvs.RemoveAt(0);
                                 }
                             }
                             // The voltages are collected again so newly created ones are found.
                             // For each coded value, the first VoltageType within 0.1 V is
                             // assigned. A coded zero leaves phase-to-ground as copied but clears
                             // phase-to-phase.
                             fec = new FilteredElementCollector(doc);
                             ld = fec.OfClass(typeof(Autodesk.Revit.DB.Electrical.VoltageType)).ToElements();
                             Autodesk.Revit.DB.Electrical.VoltageType vs;
                             {
                                 vs = null;
                                 foreach (Element e in ld)
                                 {
                                     Autodesk.Revit.DB.Electrical.VoltageType v = e as Autodesk.Revit.DB.Electrical.VoltageType;
                                     if (v != null && PIC.equal_num(v.ActualValue, PIC.str_to_num(snametres.Substring(10, 3)), .1)) { vs = v; break; }
                                 }
                                 if (System.Convert.ToInt32(snametres.Substring(10, 3)) == 0) vs = null;
                                 if (vs != null) d.VoltageLineToGround = vs;
                                 vs = null;
                                 foreach (Element e in ld)
                                 {
                                     Autodesk.Revit.DB.Electrical.VoltageType v = e as Autodesk.Revit.DB.Electrical.VoltageType;
                                     if (v != null && PIC.equal_num(v.ActualValue, PIC.str_to_num(snametres.Substring(6, 3)), .1)) { vs = v; break; }
                                 }
                                 if (System.Convert.ToInt32(snametres.Substring(6, 3)) == 0) vs = null;
                                 if (vs != null) d.VoltageLineToLine = vs;
                                 else if(d.VoltageLineToLine!=null) d.VoltageLineToLine = null;
                                 sty = d;
                             }
                         }
                         // The panel's distribution parameter is pointed at the matched or new
                         // type.
                         if (sty != null) pp.Set(sty.Id);
                         t.Commit();
                     }
                 }
             }
             // The panel's capacity is read back from the type. Three-phase gives 3 phases, with
             // neutral only for Wye. Otherwise, a positive phase-to-phase voltage with at least
             // two wires gives 2 phases, with neutral above two wires, so "S N 3 220 127" means 2
             // phases with neutral. Anything else counts as one phase with neutral. With no type
             // at all, nothing is created and the command ends silently.
             if(sty!=null)
             {
                if(sty.ElectricalPhase.Equals(ElectricalPhase.AC_ThreePhase))
                 {
                        dist_f = 3;
                        if (sty.ElectricalPhaseConfiguration.Equals(ElectricalPhaseConfiguration.Wye)) dist_n = 1;
                        else dist_n = 0;
                 }
                 else if (sty.VoltageLineToLine != null && sty.VoltageLineToLine.ActualValue > 0 && sty.NumWires >= 2)
                 {
                        dist_f = 2;
                        if(sty.NumWires > 2) dist_n = 1;
                        else dist_n = 0;
                 }
                 else
                 { dist_f = 1; dist_n = 1; }
                 // A circuit that needs more phases, or a neutral the panel lacks, is refused
                 // before anything is created.
                 if(dist_f < num_f)
                 {
                     TaskDialog.Show("ProElétrica",
                      "Este quadro está configurado para " + dist_f.ToString()
                     + " fase(s)\ne o circuito tem " + num_f.ToString() + " fase(s).");
                     return Autodesk.Revit.UI.Result.Succeeded;
                 }
                 if(dist_n < num_n)
                 {
                     TaskDialog.Show("ProElétrica", "Este quadro não está configurado para condutor neutro.");
                     return Autodesk.Revit.UI.Result.Succeeded;
                 }

                 // The circuit voltage is phase to neutral for a one-phase circuit and phase to
                 // phase otherwise. The voltage type that is used must be set on the type.
                 double vlin = 0;
                 if(num_f>1) vlin = sty.VoltageLineToLine.ActualValue;
                 else vlin = sty.VoltageLineToGround.ActualValue;
                 // Builds the circuit on the chosen panel from the gathered element ids, the
                 // voltage, the phase and neutral counts, the level and the description.
                 ElectricalSystem elet = PIC.fcn_create_cir(doc, ele, lidf, vlin, num_f, num_n, lvl, true, st, null);
                 // When a description was given and the circuit exposes a writable localized "Load
                 // Name", it is set in its own transaction. A failing Set is ignored and the
                 // transaction still commits.
                 if(elet!=null  && st.Trim().Length>0)
                 {
                     pp = elet.LookupParameter(PIC.fcn_string_in_lang("Load Name"));
                     if(pp!=null && !pp.IsReadOnly)
                     {
                        Transaction t = new Transaction(doc);
                        t.Start("define circuit name");
                        try
                        {
                            pp.Set(st);
                        }
                         catch (Exception)
                         {
                         }
                        t.Commit();
                     }
                 }
             }
             return Autodesk.Revit.UI.Result.Succeeded; ;
        }
    }
}
