/*
 * Revit external command with two modes. In one mode it records which light switches control which
 * light fixtures. In the other it follows conduit paths from a chosen panel to each element of the
 * panel's circuits and writes wire labels onto every conduit or cable tray on those paths. Execute
 * checks PIC.licenca_ok first; when that check fails it only shows get_valor or a message.
 * Switch-to-fixture links are kept in shared parameters: XDATA_SL1 on the switch and
 * XDATA_II<switch id> on the fixture. Wire labels are "<index> <wires>" entries in XDATA_S, and
 * the index comes from XDATA_I on the routed element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction around the command, so each
    /// Transaction seen in Execute is started and committed by the command itself. Regeneration is
    /// manual, and journaling records the command data.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class Wayfia_PE : IExternalCommand
    {
        //get da chave para acesso ao extend
        public bool get_valor(string sSeed)
        {
            // The object from PIC.Get_l_Dat_Zerar_Variaveis is filled row by row and handed to
            // GetValorForm below. Each numbered group is one row. m_tipNN gives the row kind:
            // "TXT" rows carry only a caption (m_titNN) and a width (m_wNN). "EDT" rows add an
            // edit-box width (m_edt_wNN), an initial value (m_valNN) and an action string
            // (m_actNN).
            GetValorParam h = PIC.Get_l_Dat_Zerar_Variaveis();

            h.m_tip01 = "TXT";
            h.m_tit01 = "Este módulo NÃO faz parte da integração do Pro-Elétrica em CAD com o Revit.";
            h.m_w01 = 70;

            h.m_tip02 = "TXT";
            h.m_tit02 = "É necessária uma assinatura para utilização deste Módulo exclusivo do Revit.";
            h.m_w02 = 70;

            h.m_tip03 = "TXT";
            // The key passed in as sSeed appears twice in the dialog: here as plain caption text,
            // and again as the prefilled value of the edit row that follows.
            h.m_tit03 = "Chave: " + sSeed;
            h.m_w03 = 70;

            // This edit row holds the key as its initial value, and its action string is
            // "set_fix=>" followed by the same key. The value and the action therefore always
            // carry identical text, whatever sSeed is.
            h.m_tip04 = "EDT";
            h.m_tit04 = "Chave:";
            h.m_edt_w04 = 45;
            h.m_w04 = 51;
            h.m_val04 = sSeed;
            h.m_act04 = "set_fix=>" + sSeed;

            h.m_tip05 = "TXT";
            h.m_tit05 = "Informe a Chave acima ao efetuar a Assinatura";
            h.m_w05 = 70;

            h.m_tip06 = "TXT";
            h.m_tit06 = "Teste gratuito de 7 dias, através de e-mail com a chave acima para:";
            h.m_w06 = 70;

            // Row seven follows the same edit-row pattern as row four. The same contact text is
            // used as caption, initial value and the "set_fix=>" action.
            h.m_tip07 = "EDT";
            h.m_tit07 = "assinatura@loja.example";
            h.m_edt_w07 = 25;
            h.m_w07 = 51;
            h.m_val07 = "assinatura@loja.example";
            h.m_act07 = "set_fix=>assinatura@loja.example";

            // m_Titulo is the window title, and m_tit_ok and m_tit_cancel label the two buttons.
            // get_valor itself only tells DialogResult.Cancel apart from every other dialog
            // result.
            h.m_Titulo = "Assinatura do Módulo exclusivo do Revit";
            h.m_tit_ok = "Acessar Site";
            h.m_tit_cancel = "Sair";

            // The using block disposes the form before get_valor returns, whichever branch is
            // taken.
            using (GetValorForm f = new GetValorForm(h))
            {
                // ShowDialog blocks until the form closes. Only DialogResult.Cancel yields false.
                // OK, or any other result the form may set, falls through to true, and Execute
                // then opens the subscription page.
                if (f.ShowDialog() == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Every exit of Execute returns Result.Succeeded: a failed license, a cancelled menu, a
        /// cancelled panel list and a finished run alike. Revit is never told of a failure through
        /// message. All feedback to the user goes through TaskDialog, and transactions committed
        /// before an early return stay in the model.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // doc is the model that every lookup and transaction below works on. The same document
            // is reached again through V.Doc for selection.
            Document doc = commandData.Application.ActiveUIDocument.Document;

            // The active UI document, the Revit application and the UI application are stored on V
            // before any PIC call in this method runs. The Selection object used for picking is
            // then taken from V.Doc.
            V.Doc = commandData.Application.ActiveUIDocument;
            V.App = commandData.Application.Application;
            V.UiApp = commandData.Application;

            Selection sel = V.Doc.Selection;

            // The active view matters only in the routing mode. There PIC.get_view_level gives the
            // level that chooses which panel is preselected in the list.
            Autodesk.Revit.DB.View view = doc.ActiveView;

            // Without a license nothing in the model is changed. A V.sseed_g of exactly 40
            // characters is shown as the key in get_valor; when that returns true, the
            // subscription page is opened through Process.Start. Any other length only shows a
            // "module not enabled" message. Both branches return Succeeded.
            if (!PIC.licenca_ok())
            {
                if (V.sseed_g.Length == 40)
                {
                    if (get_valor(V.sseed_g))
                    {
                        System.Diagnostics.Process.Start("https://loja.example/assinatura-trial-7-dias");
                    }
                }
                else
                {
                    TaskDialog.Show("ProElétrica", "Módulo não habilitado.");
                }
                return Result.Succeeded;
            }

            //elementos a selecionar
            string stit = "Traçado da Fiação";
            // The menu entries map by position to option values: defining the wiring route is 1
            // and assigning switches is 2. Any result of PIC.get_option below 1 is treated as a
            // cancel and ends the command.
            List<string> lst = new List<string>();
            lst.Add("Definir Traçado da fiação");
            lst.Add("Atribuir Interruptores");
            int iOption = PIC.get_option(stit, lst);

            if (iOption < 1)
            {
                return Result.Succeeded;
            }

            // Switch assignment runs as a loop. Each pass shows the instruction, runs a multi-pick
            // limited by iluSelFilter, and links every picked fixture to every picked switch. When
            // the pick throws, as Revit does when the user presses ESC, bPickEnd is set and the
            // loop ends. The user can therefore assign several groups in a row and leaves with
            // ESC.
            if (iOption == 2)
            {
                iluSelFilter iluSelFltr = new iluSelFilter();

                IList<Reference> lPickedRef = null;
                bool bPickEnd = false;
                while (!bPickEnd)
                {
                    // trans_pick is started before the pick and committed after it, whether the
                    // pick succeeded or threw. Nothing is written to the model between Start and
                    // Commit. The parameter writes below happen after this commit, through
                    // PIC.fcn_parameter_add.
                    Transaction trans_pick = new Transaction(doc);
                    TaskDialog.Show("ProElétrica", "Selecione as luminárias e os respectivos interruptores.");
                    trans_pick.Start("atribuir interruptores");
                    try
                    {
                        // The prompt builds in the localized "Finish" caption from
                        // PIC.fcn_string_in_lang. Finishing returns the picked references, while
                        // ESC throws into the catch and ends the loop.
                        lPickedRef = sel.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, iluSelFltr, "Selecionar Luminária(s) e Interruptor(es) [<ESC> para Cancelar ou <" + PIC.fcn_string_in_lang("Finish") + "> para atribuir]:");
                    }
                    catch (Exception)
                    {
                        bPickEnd = true;
                    }
                    trans_pick.Commit();

                    // bPickEnd is checked as well as null because lPickedRef is not reset between
                    // passes. After a throwing pick it still holds the previous pass's references,
                    // which must not be written again.
                    if (!bPickEnd && lPickedRef != null)
                    {
                        //processamento da seleção
                        resBuf rb = new resBuf();

                        //separação por luminárias e por interruptores
                        List<ElementId> lLuminarias = new List<ElementId>();
                        List<ElementId> lInterruptores = new List<ElementId>();
                        // Only elements with RBS_ELEC_APPARENT_LOAD and a string
                        // RBS_ELECTRICAL_DATA containing both " VA" and "-" are classified. The
                        // text after the first "-" goes to PIC.str_to_num with a space separator.
                        // A result above zero puts the element among fixtures, and zero or less
                        // among switches. For example, data ending in "-60 VA" marks a fixture and
                        // "-0 VA" a switch. All other picked elements are ignored.
                        foreach (Reference rf in lPickedRef)
                        {
                            Element elem = doc.GetElement(rf);
                            if (elem != null)
                            {
                                //valida que o elemento é luminária
                                Parameter pr_1 = elem.get_Parameter(BuiltInParameter.RBS_ELEC_APPARENT_LOAD);
                                if (pr_1 != null)
                                {
                                    pr_1 = elem.get_Parameter(BuiltInParameter.RBS_ELECTRICAL_DATA);
                                    if (pr_1 != null)
                                    {
                                        if (pr_1.StorageType == StorageType.String && pr_1.HasValue && pr_1.AsString().Contains(" VA") && pr_1.AsString().Contains("-"))
                                        {
                                            //luminária com carga > 0
                                            if (PIC.str_to_num(pr_1.AsString().Substring(pr_1.AsString().IndexOf("-") + 1), " ") > 0)
                                            {
                                                lLuminarias.Add(elem.Id);
                                            }
                                            else
                                            {
                                                //luminária com carga = 0
                                                lInterruptores.Add(elem.Id);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Both groups must be non-empty before anything is written. If either is
                        // empty, a message names the missing kind and the loop returns to picking.
                        if (lLuminarias.Count == 0)
                        {
                            TaskDialog.Show("ProElétrica", "Nenhuma luminária nos objetos selecionados.");
                        }
                        else if (lInterruptores.Count == 0)
                        {
                            TaskDialog.Show("ProElétrica", "Nenhum interruptor nos objetos selecionados.");
                        }
                        else
                        {
                            // Every fixture is paired with every switch from the same pick. With 2
                            // fixtures and 3 switches, six pairs are written: each switch's
                            // XDATA_SL1 gains both fixture ids, and each fixture gets three
                            // XDATA_II parameters, one per switch.
                            foreach (ElementId idu_lu in lLuminarias)
                            {
                                Element elem_lu = doc.GetElement(idu_lu);
                                if (elem_lu != null)
                                {
                                    foreach (ElementId idu_int in lInterruptores)
                                    {
                                        Element elem_int = doc.GetElement(idu_int);

                                        // The switch's current XDATA_SL1 is read back as a list
                                        // split on spaces. The fixture id is appended only if it
                                        // is not already there, and the list is then rejoined
                                        // below. For example, "101 102" plus fixture 103 becomes
                                        // "101 102 103", while picking 102 again leaves "101 102".
                                        // An empty or absent parameter starts a new list.
                                        List<string> lImei1 = null;
                                        Parameter pr_15000 = elem_int.LookupParameter("XDATA_SL1");
                                        if (pr_15000 != null && pr_15000.HasValue && pr_15000.StorageType == StorageType.String && pr_15000.AsString().Trim().Length > 0)
                                        {
                                            lImei1 = PIC.str_to_list(pr_15000.AsString().Trim(), " ");
                                        }
                                        if (lImei1 == null)
                                        {
                                            lImei1 = new List<string>();
                                        }
                                        if (!lImei1.Contains(elem_lu.Id.IntegerValue.ToString()))
                                        {
                                            lImei1.Add(elem_lu.Id.IntegerValue.ToString());
                                        }
                                        // Each non-blank piece is trimmed and prefixed by a single
                                        // space, so blank pieces disappear. TrimStart below then
                                        // removes only the leading space, leaving single-space
                                        // separators.
                                        string imei = "";
                                        foreach (string s_imei in lImei1)
                                        {
                                            if (s_imei.Trim().Length > 0)
                                            {
                                                imei += " " + s_imei.Trim();
                                            }
                                        }

                                        // One resBuf instance is reused for both writes, so its
                                        // fields are set right before each call. v_type 3 goes
                                        // with the string field v3_s for the switch list, and
                                        // v_type 1 with the integer field v1_i for the fixture's
                                        // link.
                                        rb.v_type = 3;
                                        rb.v3_s = imei.TrimStart();
                                        PIC.fcn_parameter_add(elem_int.Id, "XDATA_SL1", rb, true);

                                        //referência na luminária ao interruptor que a comanda XDATA_IIxxxxxxx
                                        rb.v_type = 1;
                                        rb.v1_i = elem_int.Id.IntegerValue;
                                        // The parameter name carries the switch id. Switch 4521,
                                        // for example, gives "XDATA_II4521" holding 4521, so a
                                        // fixture controlled by several switches carries one such
                                        // parameter per switch.
                                        PIC.fcn_parameter_add(elem_lu.Id, "XDATA_II" + elem_int.Id.IntegerValue.ToString(), rb, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (iOption == 1)
            {
                // The routing mode starts from every electrical circuit that PIC.fcn_get_all
                // returns for OST_ElectricalCircuit. The circuits are grouped below by the panel
                // they are fed from.
                List<BuiltInCategory> loBIC = new List<BuiltInCategory>();
                loBIC.Add(BuiltInCategory.OST_ElectricalCircuit);
                ICollection<ElementId> sel_ids = PIC.fcn_get_all(loBIC);

                List<string> l_str = new List<string>();
                //lstr = quadro [piso]
                Dictionary<string, List<ElectricalSystem>> dic_list_str_to_sys = new Dictionary<string, List<ElectricalSystem>>();
                // imax_str first tracks the width of the longest panel label, starting at 10, for
                // the list dialog. After the dialog the same variable holds the index the user
                // picked.
                int imax_str = 10;
                Level lvl_ref = PIC.get_view_level(view);
                string lvl_ref_nome_com_id = "";

                foreach (ElementId elemId in sel_ids)
                {
                    Element elem = doc.GetElement(elemId);
                    if (elem != null && elem.IsValidObject && PIC.fcn_getBuiltInCategory(elem) == BuiltInCategory.OST_ElectricalCircuit)
                    {
                        ElectricalSystem elSys = elem as ElectricalSystem;
                        // A circuit counts only when it has base equipment with a string value in
                        // the localized "Panel Name" parameter and a level. Circuits failing any
                        // of these checks are left out of the list.
                        if (elSys != null && elSys.BaseEquipment != null)
                        {
                            Element elBase = doc.GetElement(elSys.BaseEquipment.Id);
                            if (elBase != null)
                            {
                                Parameter pa_panel = elBase.LookupParameter(PIC.fcn_string_in_lang("Panel Name"));
                                if (pa_panel != null && pa_panel.HasValue && pa_panel.StorageType == StorageType.String)
                                {
                                    Level lvl = doc.GetElement(elBase.LevelId) as Level;
                                    if (lvl != null)
                                    {
                                        // The label is "<panel name> [<level name>]", and the
                                        // width is measured before the tab run and "#<panel id>"
                                        // are appended. The id therefore does not widen the list
                                        // but keeps one key per panel element, so two panels with
                                        // the same name and level stay separate. "P1 [L1]" is 7
                                        // characters, so the width stays 10.
                                        string s_u = pa_panel.AsString() + " [" + lvl.Name + "]";
                                        imax_str = Math.Max(imax_str, s_u.Length);
                                        s_u = s_u + "\t\t\t\t\t\t\t#" + elBase.Id.IntegerValue;

                                        // A match with the active view's level, when it has one,
                                        // preselects that panel in the list.
                                        if (lvl_ref != null && lvl_ref.Id == lvl.Id)
                                        {
                                            // When several panels sit on the view's level, the
                                            // last one reached in sel_ids becomes the preselected
                                            // entry.
                                            lvl_ref_nome_com_id = s_u;
                                        }

                                        // A circuit is added to its panel's list by taking the
                                        // existing list out of the dictionary, adding to it and
                                        // putting it back under the same key. Each label ends with
                                        // all its circuits, and l_str keeps labels in first-seen
                                        // order for the list dialog.
                                        List<ElectricalSystem> lelSys = null;
                                        if (dic_list_str_to_sys.ContainsKey(s_u))
                                        {
                                            lelSys = dic_list_str_to_sys[s_u];
                                            dic_list_str_to_sys.Remove(s_u);
                                        }
                                        else
                                        {
                                            lelSys = new List<ElectricalSystem>();
                                        }
                                        lelSys.Add(elSys);
                                        dic_list_str_to_sys.Add(s_u, lelSys);

                                        if (!l_str.Contains(s_u))
                                        {
                                            l_str.Add(s_u);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // An empty l_str means no circuit passed the panel and level checks, so the
                // command stops after a message.
                if (l_str.Count == 0)
                {
                    TaskDialog.Show("ProElétrica", "Nenhum Quadro com circuitos encontrado.");
                    return Result.Succeeded;
                }

                List<ElectricalSystem> g_lelSys = null;

                int iSel = 0;
                // iSel defaults to 0, so the first label is preselected unless a panel on the
                // view's level was found.
                if (lvl_ref_nome_com_id != "" && l_str.Contains(lvl_ref_nome_com_id))
                {
                    iSel = l_str.IndexOf(lvl_ref_nome_com_id);
                }
                // The result of PIC.get_list is used as an index into l_str. Anything below 0 or
                // at or past Count counts as a cancel and ends the command without changes.
                imax_str = PIC.get_list("Caminhamento da Fiação de:", "", l_str, imax_str, iSel);
                if (imax_str < 0 || imax_str >= l_str.Count)
                {
                    return Result.Succeeded;
                }
                iSel = imax_str;

                g_lelSys = dic_list_str_to_sys[l_str[iSel]];

                if (g_lelSys != null)
                {
                    // loTubo collects every valid element of every circuit of the chosen panel,
                    // and these are the targets the paths are traced to. dic_list_lum_em_str and
                    // dic_list_circ_em_str are both keyed by circuit name: one gives the circuit's
                    // elements, the other the circuit itself. elBase is the panel, taken from the
                    // first circuit, since every circuit under one label shares that panel.
                    List<ElementId> loTubo = new List<ElementId>();
                    Element elBase = null;
                    Dictionary<string, List<ElementId>> dic_list_lum_em_str = new Dictionary<string, List<ElementId>>();
                    Dictionary<string, ElectricalSystem> dic_list_circ_em_str = new Dictionary<string, ElectricalSystem>();
                    for (int k = 0; k < g_lelSys.Count; k++)
                    {
                        if (elBase == null)
                        {
                            elBase = doc.GetElement(g_lelSys[k].BaseEquipment.Id);
                        }

                        string sLum = g_lelSys[k].Name;
                        List<ElementId> lLum = new List<ElementId>();
                        if (g_lelSys[k] != null)
                        {
                            foreach (Element elemCircuit in g_lelSys[k].Elements)
                            {
                                Element elem = doc.GetElement(elemCircuit.Id);
                                if (elem != null && elem.IsValidObject)
                                {
                                    loTubo.Add(elem.Id);

                                    lLum.Add(elem.Id);
                                }
                            }
                            // Only circuits with at least one valid element get an entry in the
                            // two name-keyed dictionaries. These entries are later searched to
                            // find which circuit a routed element belongs to.
                            if (lLum.Count > 0)
                            {
                                dic_list_lum_em_str.Add(sLum, lLum);
                                dic_list_circ_em_str.Add(sLum, g_lelSys[k]);
                            }
                        }
                    }

                    // The panel must have a connector by at least one of the two
                    // PIC.get_lconectores calls. When both return null, a message is shown and
                    // loTubo is emptied. That skips the whole routing block, and the "no valid
                    // element" message at the end is shown as well.
                    if (PIC.get_lconectores(elBase, false, true) == null && PIC.get_lconectores(elBase, false) == null)
                    {
                        TaskDialog.Show("ProElétrica", "Quadro sem conector para ligação de Eletroduto.");
                        loTubo.Clear();
                    }

                    if (loTubo.Count > 0)
                    {
                        //interruptores que comandam cada luminária
                        Dictionary<ElementId, List<ElementId>> dic_lum_to_int = new Dictionary<ElementId, List<ElementId>>();
                        //luminárias comandadas por cada interruptor
                        Dictionary<ElementId, List<ElementId>> dic_int_to_lum = new Dictionary<ElementId, List<ElementId>>();
                        // The circuit elements are split into fixtures and switches with the same
                        // electrical-data rule as in switch assignment: the value after "-" above
                        // zero marks a fixture, otherwise a switch. Elements without that data are
                        // in neither list but can still receive feed labels.
                        List<ElementId> lLuminarias = new List<ElementId>();
                        List<ElementId> lInterruptores = new List<ElementId>();

                        //separação por luminárias e por interruptores
                        foreach (ElementId idu in loTubo)
                        {
                            Element elem = doc.GetElement(idu);
                            if (elem != null)
                            {
                                Parameter pr_1 = elem.get_Parameter(BuiltInParameter.RBS_ELEC_APPARENT_LOAD);
                                if (pr_1 != null)
                                {
                                    pr_1 = elem.get_Parameter(BuiltInParameter.RBS_ELECTRICAL_DATA);
                                    if (pr_1 != null && pr_1.StorageType == StorageType.String && pr_1.HasValue && pr_1.AsString().Contains(" VA") && pr_1.AsString().Contains("-"))
                                    {
                                        //luminária com carga > 0
                                        if (PIC.str_to_num(pr_1.AsString().Substring(pr_1.AsString().IndexOf("-") + 1), " ") > 0)
                                        {
                                            lLuminarias.Add(idu);
                                        }
                                        else
                                        {
                                            lInterruptores.Add(idu);
                                        }
                                    }
                                }
                            }
                        }

                        //1 = definir atribuições agora, 2 = não definir
                        int iDefinir = -1;
                        // iDefinir is shared by the switch loop and the fixture loop: -1 means not
                        // asked yet, 1 means assign now, 2 means skip. The question is asked at
                        // most once per run. Answering No breaks out of this loop, and the fixture
                        // loop then stops before reading its first fixture, so those fixtures'
                        // existing links are not merged either.
                        foreach (ElementId idu_int in lInterruptores)
                        {
                            Element elem_int = doc.GetElement(idu_int);
                            if (elem_int != null)
                            {
                                // A switch with existing links from PIC.get_luminarias_comandadas
                                // fills dic_int_to_lum directly and dic_lum_to_int inverted.
                                // Duplicate switches per fixture are avoided. For example,
                                // S1→{L1,L2} and S2→{L2} give L1→{S1} and L2→{S1,S2}. The switch
                                // then skips the assignment prompt through continue.
                                List<ElementId> lLumCmd = PIC.get_luminarias_comandadas(idu_int);
                                if (lLumCmd != null && lLumCmd.Count > 0)
                                {
                                    dic_int_to_lum.Add(idu_int, lLumCmd);
                                    foreach (ElementId idu_lu in lLumCmd)
                                    {
                                        List<ElementId> lInt = null;
                                        if (dic_lum_to_int.ContainsKey(idu_lu))
                                        {
                                            lInt = new List<ElementId>(dic_lum_to_int[idu_lu]);
                                            dic_lum_to_int.Remove(idu_lu);
                                        }
                                        if (lInt == null)
                                        {
                                            lInt = new List<ElementId>();
                                        }
                                        if (!lInt.Contains(idu_int))
                                        {
                                            lInt.Add(idu_int);
                                        }
                                        dic_lum_to_int.Add(idu_lu, lInt);
                                    }
                                    continue;
                                }

                                if (iDefinir < 0)
                                {
                                    if (TaskDialog.Show("ProElétrica", "Interruptor sem atribuição à Luminária(s).\nDefinir agora?", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes)
                                    {
                                        iDefinir = 1;
                                    }
                                    else
                                    {
                                        iDefinir = 2;
                                    }
                                }
                                if (iDefinir == 2)
                                {
                                    break;
                                }

                                //indica o interruptor e seleciona as luminárias que ele comanda
                                lumSelFilter lumSelFltr = new lumSelFilter();
                                // For an unlinked switch, a leader note created by
                                // PIC.fcn_ins_leader is placed to guide the pick. Its text point
                                // lies 1000 mm from the switch at an angle of π/4 in the XY plane.
                                // On every path below the note is deleted before trans_lum is
                                // committed.
                                IList<Reference> lPickedLum = null;
                                List<XYZ> lPts = new List<XYZ>();
                                lPts.Add(PIC.get_pt_from_location(elem_int.Location));
                                XYZ ptTexto = PIC.polar_plano_XY(lPts[0], Math.PI / 4, PIC.mm_to_unit_int(1000));
                                Element elLeader = PIC.fcn_ins_leader(doc, "Luminária(s) deste Interruptor", ptTexto, lPts, 4, 255, 0, 0, false, false, "", "");
                                bool bUmaSo = false;
                                // The multi-pick runs first. ESC there throws, sets bUmaSo and
                                // falls back to a single pick of one fixture. If that throws too,
                                // the catch deletes the note and lPickedLum stays an empty list,
                                // not null. The write below then still runs and sets the switch's
                                // XDATA_SL1 to an empty string.
                                Transaction trans_lum = new Transaction(doc);
                                trans_lum.Start("atribuir interruptores");
                                try
                                {
                                    lPickedLum = sel.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, lumSelFltr, "Selecionar Luminária(s) [<ESC> para só uma luminária ou <" + PIC.fcn_string_in_lang("Finish") + "> para finalizar]:");
                                    doc.Delete(elLeader.Id);
                                    elLeader = null;
                                }
                                catch (Exception)
                                {
                                    bUmaSo = true;
                                }
                                if (bUmaSo)
                                {
                                    try
                                    {
                                        lPickedLum = new List<Reference>();
                                        Reference rfLum = sel.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, lumSelFltr, "Selecionar a Luminária do interruptor:");
                                        if (rfLum != null)
                                        {
                                            lPickedLum.Add(rfLum);
                                        }
                                        doc.Delete(elLeader.Id);
                                        elLeader = null;
                                    }
                                    catch (Exception)
                                    {
                                        if (elLeader != null)
                                        {
                                            doc.Delete(elLeader.Id);
                                        }
                                        elLeader = null;
                                    }
                                }
                                // This final check deletes the note when the multi-pick failed but
                                // the single pick never ran the delete. It also covers any other
                                // path that left elLeader set, so no marker survives the
                                // transaction.
                                if (elLeader != null)
                                {
                                    doc.Delete(elLeader.Id);
                                }
                                trans_lum.Commit();

                                if (lPickedLum != null)
                                {
                                    // Here the switch's XDATA_SL1 is replaced by exactly the
                                    // picked fixtures instead of being merged. Each picked fixture
                                    // also gets XDATA_II<switch id>. Picking 310 and 311 for
                                    // switch 77, for example, gives "310 311" on the switch and
                                    // XDATA_II77 = 77 on both fixtures.
                                    resBuf rb = new resBuf();
                                    string sLums = "";
                                    foreach (Reference rf in lPickedLum)
                                    {
                                        Element elem_lu = doc.GetElement(rf);
                                        if (elem_lu != null)
                                        {
                                            rb.v_type = 1;
                                            rb.v1_i = idu_int.IntegerValue;
                                            PIC.fcn_parameter_add(elem_lu.Id, "XDATA_II" + idu_int.IntegerValue.ToString(), rb, true);
                                            sLums += " " + elem_lu.Id.IntegerValue.ToString();
                                        }
                                    }
                                    rb.v_type = 3;
                                    rb.v3_s = sLums.TrimStart();
                                    PIC.fcn_parameter_add(elem_int.Id, "XDATA_SL1", rb, true);
                                }
                            }
                        }

                        // The fixture loop mirrors the switch loop from the other side. Existing
                        // controlling switches from PIC.get_interruptores_comandando are merged
                        // into both maps without duplicates. Otherwise the same one-time question
                        // leads to picking the switches for that fixture.
                        foreach (ElementId idu_lu in lLuminarias)
                        {
                            if (iDefinir == 2)
                            {
                                break;
                            }
                            Element elem_lu = doc.GetElement(idu_lu);
                            if (elem_lu != null)
                            {
                                // The merge takes the fixture's current switch list out of
                                // dic_lum_to_int, adds missing switches and puts it back. It then
                                // adds the fixture to each switch's list in dic_int_to_lum the
                                // same way, so both maps stay the inverse of each other.
                                List<ElementId> lIntCmd = PIC.get_interruptores_comandando(idu_lu);
                                if (lIntCmd != null && lIntCmd.Count > 0)
                                {
                                    List<ElementId> lAux = null;
                                    if (dic_lum_to_int.ContainsKey(idu_lu))
                                    {
                                        lAux = new List<ElementId>(dic_lum_to_int[idu_lu]);
                                        dic_lum_to_int.Remove(idu_lu);
                                    }
                                    if (lAux == null)
                                    {
                                        lAux = new List<ElementId>();
                                    }
                                    foreach (ElementId idu_int in lIntCmd)
                                    {
                                        if (!lAux.Contains(idu_int))
                                        {
                                            lAux.Add(idu_int);
                                        }
                                    }
                                    dic_lum_to_int.Add(idu_lu, lAux);

                                    foreach (ElementId idu_int in lIntCmd)
                                    {
                                        lAux = null;
                                        if (dic_int_to_lum.ContainsKey(idu_int))
                                        {
                                            lAux = new List<ElementId>(dic_int_to_lum[idu_int]);
                                            dic_int_to_lum.Remove(idu_int);
                                        }
                                        if (lAux == null)
                                        {
                                            lAux = new List<ElementId>();
                                        }
                                        if (!lAux.Contains(idu_lu))
                                        {
                                            lAux.Add(idu_lu);
                                        }
                                        dic_int_to_lum.Add(idu_int, lAux);
                                    }
                                    continue;
                                }

                                if (iDefinir < 0)
                                {
                                    if (TaskDialog.Show("ProElétrica", "Luminária sem ligação com Interruptor(es).\nDefinir agora?", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes)
                                    {
                                        iDefinir = 1;
                                    }
                                    else
                                    {
                                        iDefinir = 2;
                                    }
                                }
                                if (iDefinir == 2)
                                {
                                    break;
                                }

                                //indica a luminária e seleciona os interruptores que a comandam
                                intSelFilter intSelFltr = new intSelFilter();
                                // The leader note and pick sequence work as in the switch loop:
                                // multi-pick first, ESC falls back to one single pick, and the
                                // note is deleted on every path before trans_int is committed.
                                IList<Reference> lPickedInt = null;
                                List<XYZ> lPts = new List<XYZ>();
                                lPts.Add(PIC.get_pt_from_location(elem_lu.Location));
                                XYZ ptTexto = PIC.polar_plano_XY(lPts[0], Math.PI / 4, PIC.mm_to_unit_int(1000));
                                Element elLeader = PIC.fcn_ins_leader(doc, "Interruptor(es) desta Luminária", ptTexto, lPts, 4, 255, 0, 0, false, false, "", "");
                                bool bUmSo = false;
                                Transaction trans_int = new Transaction(doc);
                                trans_int.Start("atribuir interruptores");
                                try
                                {
                                    lPickedInt = sel.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, intSelFltr, "Selecionar Interruptor(es) [<ESC> para só um Interruptor ou <" + PIC.fcn_string_in_lang("Finish") + "> para finalizar]:");
                                    doc.Delete(elLeader.Id);
                                    elLeader = null;
                                }
                                catch (Exception)
                                {
                                    bUmSo = true;
                                }
                                if (bUmSo)
                                {
                                    try
                                    {
                                        lPickedInt = new List<Reference>();
                                        Reference rfInt = sel.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, intSelFltr, "Selecionar o Interruptor da Luminária:");
                                        if (rfInt != null)
                                        {
                                            lPickedInt.Add(rfInt);
                                        }
                                        doc.Delete(elLeader.Id);
                                        elLeader = null;
                                    }
                                    catch (Exception)
                                    {
                                        if (elLeader != null)
                                        {
                                            doc.Delete(elLeader.Id);
                                        }
                                        elLeader = null;
                                    }
                                }
                                if (elLeader != null)
                                {
                                    doc.Delete(elLeader.Id);
                                }
                                trans_int.Commit();

                                // Unlike the switch loop, each picked switch's XDATA_SL1 is merged
                                // here: the existing list is read, this fixture's id is added if
                                // absent, and the list is rejoined. Each switch's id also goes
                                // onto the fixture as XDATA_II<switch id>.
                                if (lPickedInt != null)
                                {
                                    resBuf rb = new resBuf();
                                    foreach (Reference rf in lPickedInt)
                                    {
                                        Element elem_int = doc.GetElement(rf);
                                        if (elem_int != null)
                                        {
                                            List<string> lImei1 = null;
                                            Parameter pr_15000 = elem_int.LookupParameter("XDATA_SL1");
                                            if (pr_15000 != null && pr_15000.HasValue && pr_15000.StorageType == StorageType.String && pr_15000.AsString().Trim().Length > 0)
                                            {
                                                lImei1 = PIC.str_to_list(pr_15000.AsString().Trim(), " ");
                                            }
                                            if (lImei1 == null)
                                            {
                                                lImei1 = new List<string>();
                                            }
                                            if (!lImei1.Contains(idu_lu.IntegerValue.ToString()))
                                            {
                                                lImei1.Add(idu_lu.IntegerValue.ToString());
                                            }
                                            string imei = "";
                                            foreach (string s_imei in lImei1)
                                            {
                                                if (s_imei.Trim().Length > 0)
                                                {
                                                    imei += " " + s_imei.Trim();
                                                }
                                            }

                                            rb.v_type = 3;
                                            rb.v3_s = imei.TrimStart();
                                            PIC.fcn_parameter_add(elem_int.Id, "XDATA_SL1", rb, true);

                                            //referência na luminária ao interruptor que a comanda XDATA_IIxxxxxxx
                                            rb.v_type = 1;
                                            rb.v1_i = elem_int.Id.IntegerValue;
                                            PIC.fcn_parameter_add(idu_lu, "XDATA_II" + elem_int.Id.IntegerValue.ToString(), rb, true);
                                        }
                                    }
                                }
                            }
                        }

                        // The code reads the result of PIC.get_way_tub as a map from each reached
                        // element to the list of ids along its path from the panel. The Conduit
                        // and CableTray entries in that list later receive labels. Elements of
                        // loTubo missing from the keys have no path and are reported below. A null
                        // or empty map skips to the "no conduit route" message.
                        Dictionary<ElementId, List<ElementId>> dic_way_and_tub_a = PIC.get_way_tub(elBase.Id, loTubo, false);

                        if (dic_way_and_tub_a != null && dic_way_and_tub_a.Count > 0)
                        {
                            // b_first is true only for the first PIC.assinala_sem_caminhamento
                            // call of the whole run and false for every later one. lTubParAuxliar
                            // remembers the reported pairs. SequenceEqual on two-item lists is
                            // order-sensitive, so both (A,B) and (B,A) are checked and each
                            // unordered pair is reported once.
                            bool b_first = true;
                            List<List<ElementId>> lTubParAuxliar = new List<List<ElementId>>();
                            foreach (ElementId iduTubo in loTubo)
                            {
                                if (!dic_way_and_tub_a.ContainsKey(iduTubo))
                                {
                                    List<ElementId> lTubPr = new List<ElementId>();
                                    lTubPr.Add(elBase.Id);
                                    lTubPr.Add(iduTubo);
                                    List<ElementId> lTubPr_new = new List<ElementId>(lTubPr);
                                    lTubPr_new.Reverse();
                                    if (!(lTubParAuxliar.Any(p => p.SequenceEqual(lTubPr)) || lTubParAuxliar.Any(p => p.SequenceEqual(lTubPr_new))))
                                    {
                                        PIC.assinala_sem_caminhamento(elBase.Id, iduTubo, b_first, true);
                                        b_first = false;
                                        lTubParAuxliar.Add(lTubPr);
                                    }
                                }
                            }

                            // l_indizes collects every distinct integer XDATA_I value in the
                            // document before renumbering. The cleanup below uses it to tell which
                            // index prefixes in XDATA_S still belong to some element.
                            List<int> l_indizes = new List<int>();
                            {
                                ElementParameterFilter pfiSA = new ElementParameterFilter(new SharedParameterApplicableRule("XDATA_I"));
                                ICollection<ElementId> celementI = null;
                                celementI = new FilteredElementCollector(doc).WherePasses(pfiSA).ToElementIds();
                                if (celementI != null && celementI.Count > 0)
                                {
                                    foreach (ElementId idu in celementI)
                                    {
                                        Element elem = doc.GetElement(idu);
                                        if (elem != null && elem.IsValidObject)
                                        {
                                            Parameter prm = elem.LookupParameter("XDATA_I");
                                            if (prm != null && prm.HasValue && prm.StorageType == StorageType.Integer)
                                            {
                                                if (!l_indizes.Contains(prm.AsInteger()))
                                                {
                                                    l_indizes.Add(prm.AsInteger());
                                                }
                                            }
                                        }
                                    }
                                }

                                // One transaction cleans XDATA_S on every conduit that
                                // PIC.eh_eletroduto accepts. First it drops blank entries and
                                // entries whose leading number, read by PIC.str_to_num, is not in
                                // l_indizes. Entries without a space survive this step. Then it
                                // drops entries whose prefix is the current index of any element
                                // routed from this panel, since those are rebuilt below.
                                pfiSA = new ElementParameterFilter(new SharedParameterApplicableRule("XDATA_S"));
                                celementI = null;
                                celementI = new FilteredElementCollector(doc).WherePasses(pfiSA).ToElementIds();
                                if (celementI != null && celementI.Count > 0)
                                {
                                    //elimina de referência na fiação do eletroduto quando não achou para o índice xdata de tubo, neste caso não foi achado o trecho
                                    Transaction trans_i = new Transaction(doc);
                                    trans_i.Start("deleta ref.da fia dos eletrodutos");
                                    foreach (ElementId idu in celementI)
                                    {
                                        Element elem = doc.GetElement(idu);
                                        if (elem != null && elem.IsValidObject && PIC.eh_eletroduto(elem))
                                        {
                                            Parameter prm = elem.LookupParameter("XDATA_S");
                                            if (prm != null && prm.HasValue && prm.StorageType == StorageType.String)
                                            {
                                                string sfia = prm.AsString();
                                                List<string> lfia = PIC.str_to_list(sfia, "##sep_str##");
                                                {
                                                    if (lfia != null)
                                                    {
                                                        //se xdata_i não foi achado, tem que desfazer as referências da fiação
                                                        for (int i_f = lfia.Count - 1; i_f >= 0; i_f--)
                                                        {
                                                            if (lfia[i_f].Trim().Equals("") || (lfia[i_f].Trim().Contains(" ") && !l_indizes.Contains(Convert.ToInt32(PIC.str_to_num(lfia[i_f].Trim(), " ")))))
                                                            {
                                                                lfia.RemoveAt(i_f);
                                                            }
                                                        }

                                                        if (lfia.Count > 0)
                                                        {
                                                            // The prefix match uses the routed element's XDATA_I
                                                            // formatted by PIC.num_to_str plus a trailing space,
                                                            // compared ordinally. For example, with "3
                                                            // FNT##sep_str##8 R" and a routed element holding 8,
                                                            // only "3 FNT" remains. Matching indices are
                                                            // collected first and removed from the back, so
                                                            // earlier positions stay valid.
                                                            for (int i = 0; i < dic_way_and_tub_a.Count; i++)
                                                            {
                                                                Element el_i = doc.GetElement(dic_way_and_tub_a.ElementAt(i).Key);
                                                                if (el_i != null && el_i.IsValidObject)
                                                                {
                                                                    Parameter prm_i = el_i.LookupParameter("XDATA_I");
                                                                    if (prm_i != null && prm_i.HasValue && prm_i.StorageType == StorageType.Integer)
                                                                    {
                                                                        string str_i = PIC.num_to_str(prm_i.AsInteger(), false, 1, 0) + " ";
                                                                        List<int> l_d = new List<int>();
                                                                        for (int j = 0; j < lfia.Count; j++)
                                                                        {
                                                                            if (lfia[j].Trim().Equals("") || lfia[j].StartsWith(str_i, StringComparison.Ordinal))
                                                                            {
                                                                                l_d.Add(j);
                                                                            }
                                                                        }
                                                                        if (l_d.Count > 0)
                                                                        {
                                                                            for (int j = l_d.Count - 1; j >= 0; j--)
                                                                            {
                                                                                lfia.RemoveAt(l_d[j]);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // The entries are rejoined with "##sep_str##"
                                                        // between them and none after the last. An empty
                                                        // list writes an empty string rather than leaving
                                                        // the old value.
                                                        sfia = "";
                                                        if (lfia.Count > 0)
                                                        {
                                                            for (int j = 0; j < lfia.Count; j++)
                                                            {
                                                                sfia += lfia[j];
                                                                if (j < lfia.Count - 1)
                                                                {
                                                                    sfia += "##sep_str##";
                                                                }
                                                            }
                                                        }
                                                        prm.Set(sfia);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    trans_i.Commit();
                                }

                                // nova indexação de eletrodutos
                                for (int i = 0; i < dic_way_and_tub_a.Count; i++)
                                {
                                    resBuf rXdata = new resBuf();
                                    rXdata.v_type = 1;
                                    rXdata.v1_i = -1;
                                    PIC.fcn_parameter_add(dic_way_and_tub_a.ElementAt(i).Key, "XDATA_I", rXdata, true);
                                }
                            }

                            // d_l maps each newly assigned index to its element. The label merge
                            // later uses it to turn an XDATA_S entry's leading number back into an
                            // element and check its circuit.
                            Dictionary<int, ElementId> d_l = new Dictionary<int, ElementId>();
                            {
                                // The scan finds the smallest and largest XDATA_I of 1 or more
                                // still held anywhere in the document. Both stay -1 when no such
                                // value exists.
                                int i_indice_tub_max = -1, i_indice_tub_min = -1;
                                {
                                    ElementParameterFilter pfiSA = new ElementParameterFilter(new SharedParameterApplicableRule("XDATA_I"));
                                    ICollection<ElementId> celementI = null;
                                    celementI = new FilteredElementCollector(doc).WherePasses(pfiSA).ToElementIds();
                                    if (celementI != null && celementI.Count > 0)
                                    {
                                        foreach (ElementId idu in celementI)
                                        {
                                            Element elem = doc.GetElement(idu);
                                            if (elem != null && elem.IsValidObject)
                                            {
                                                Parameter prm = elem.LookupParameter("XDATA_I");
                                                if (prm != null && prm.HasValue && prm.StorageType == StorageType.Integer)
                                                {
                                                    int j = prm.AsInteger();
                                                    if (j >= 1)
                                                    {
                                                        if (i_indice_tub_min < 0 || j < i_indice_tub_min)
                                                        {
                                                            i_indice_tub_min = j;
                                                        }
                                                        if (i_indice_tub_max < 0 || j > i_indice_tub_max)
                                                        {
                                                            i_indice_tub_max = j;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // New indices start at 1 unless 1 is already taken (min ≤ 1), in
                                // which case they start after the largest. For existing values
                                // 3..5, the assignment runs 1, 2, then jumps to 6. For existing
                                // 1..4 it starts at 5. With none present, max + 1 is 0, so the
                                // start is corrected to 1.
                                int ind = 1;
                                if (i_indice_tub_min <= ind)
                                {
                                    ind = i_indice_tub_max + 1;
                                }
                                if (ind < 1)
                                {
                                    ind = 1;
                                }
                                // Every element of loTubo receives a fresh XDATA_I in list order,
                                // including elements with no path. The check after the increment
                                // jumps past the block of indices between min and max the first
                                // time the counter enters it.
                                for (int i = 0; i < loTubo.Count; i++)
                                {
                                    resBuf rXdata = new resBuf();
                                    rXdata.v_type = 1;
                                    rXdata.v1_i = ind;
                                    d_l.Add(ind, loTubo[i]);
                                    PIC.fcn_parameter_add(loTubo[i], "XDATA_I", rXdata, true);
                                    ind++;
                                    if (ind >= i_indice_tub_min && ((i_indice_tub_max >= ind)))
                                    {
                                        ind = i_indice_tub_max + 1;
                                    }
                                }
                            }
                            // fim da indexação

                            int i_numwires = 0;
                            // i_numwires is derived from the panel's distribution system type. It
                            // starts from NumWires, is forced to 3 for three-phase, and is clamped
                            // to 1..3. For example, NumWires 4 gives 3, and single-phase with
                            // NumWires 0 gives 1.
                            Parameter pa_nw = elBase.get_Parameter(BuiltInParameter.RBS_FAMILY_CONTENT_DISTRIBUTION_SYSTEM);
                            if (pa_nw != null && pa_nw.HasValue && pa_nw.StorageType == StorageType.ElementId)
                            {
                                DistributionSysType dt = doc.GetElement(pa_nw.AsElementId()) as DistributionSysType;
                                if (dt != null)
                                {
                                    if (dt.NumWires > 0)
                                        i_numwires = dt.NumWires;
                                    if (dt.ElectricalPhase == ElectricalPhase.ThreePhase)
                                        i_numwires = 3;
                                    if (i_numwires > 3)
                                        i_numwires = 3;
                                    if (i_numwires < 1)
                                        i_numwires = 1;
                                }
                            }

                            // loDontWay holds switches already handled as part of a switch group,
                            // so the main loop skips them as starting points. loProcessElement
                            // records every conduit or cable tray whose XDATA_S was written, for
                            // the reordering pass at the end.
                            List<ElementId> loDontWay = new List<ElementId>();
                            List<ElementId> loProcessElement = new List<ElementId>();
                            // Walks the reached elements by position with ElementAt. Only elements
                            // of loTubo not yet in loDontWay are processed. lConduiteBase is the
                            // element's path from the panel and serves as the default path for the
                            // first label.
                            for (int i_w = 0; i_w < dic_way_and_tub_a.Count; i_w++)
                            {
                                if ((loTubo.Contains(dic_way_and_tub_a.ElementAt(i_w).Key)) && (!loDontWay.Contains(dic_way_and_tub_a.ElementAt(i_w).Key)))
                                {
                                    Element elem_lum = doc.GetElement(dic_way_and_tub_a.ElementAt(i_w).Key);
                                    List<ElementId> lConduiteBase = dic_way_and_tub_a[dic_way_and_tub_a.ElementAt(i_w).Key];
                                    ElectricalSystem elem_sis = null;
                                    // The element's circuit is the first name-keyed entry whose
                                    // element list contains it. When none matches, a message is
                                    // shown and the element gets no labels.
                                    for (int j = 0; j < dic_list_lum_em_str.Count; j++)
                                    {
                                        //luminária pertence ao circuito elétrico em foco?
                                        if (dic_list_lum_em_str.ElementAt(j).Value.Contains(elem_lum.Id))
                                        {
                                            elem_sis = dic_list_circ_em_str[dic_list_lum_em_str.ElementAt(j).Key];
                                            break;
                                        }
                                    }

                                    if (elem_sis == null)
                                    {
                                        TaskDialog.Show("ProElétrica", "Circuito do objeto não encontrado.");
                                    }
                                    else
                                    {
                                        // Conductor counts start from the circuit: N is neutrals,
                                        // F is hot conductors and T is grounds. R is the return
                                        // mode used when merging labels: 0 keeps an existing
                                        // entry, 1 appends unless already present, and 2 always
                                        // appends.
                                        int N = elem_sis.NeutralConductorsNumber;
                                        int F = elem_sis.HotConductorsNumber;
                                        int T = elem_sis.GroundConductorsNumber;
                                        int R = 0; //retorno
                                        bool b_isInt = false;
                                        bool b_isSin = false;

                                        // "N° de Fases" on the element overrides F only when it
                                        // holds 1 or 2. "Circuito com Neutro" on the circuit
                                        // overrides N only when it holds 0 or 1. Any other value
                                        // leaves the circuit's counts as they were.
                                        Parameter pa_1 = elem_lum.LookupParameter("N° de Fases");
                                        if (pa_1 != null && pa_1.HasValue && pa_1.StorageType == StorageType.Integer)
                                        {
                                            if (pa_1.AsInteger() > 0 && pa_1.AsInteger() < 3)
                                            {
                                                F = pa_1.AsInteger();
                                            }
                                        }
                                        pa_1 = elem_sis.LookupParameter("Circuito com Neutro");
                                        if (pa_1 != null && pa_1.HasValue && pa_1.StorageType == StorageType.Integer)
                                        {
                                            if (pa_1.AsInteger() == 0 || pa_1.AsInteger() == 1)
                                                N = pa_1.AsInteger();
                                        }

                                        // A multi-phase element with a neutral loses the neutral
                                        // (N = 0) when it has no value for
                                        // RBS_ELEC_NUMBER_OF_POLES. It also loses it when its
                                        // distribution system name contains "F+T" but not "+N".
                                        // Single-phase elements keep N.
                                        if (F > 1 && N > 0)
                                        {
                                            pa_1 = elem_lum.get_Parameter(BuiltInParameter.RBS_ELEC_NUMBER_OF_POLES);
                                            if (pa_1 == null || !pa_1.HasValue)
                                            {
                                                N = 0;
                                            }
                                            else
                                            {
                                                pa_nw = elem_lum.get_Parameter(BuiltInParameter.RBS_FAMILY_CONTENT_DISTRIBUTION_SYSTEM);
                                                if (pa_nw != null && pa_nw.HasValue && pa_nw.StorageType == StorageType.ElementId)
                                                {
                                                    DistributionSysType dt = doc.GetElement(pa_nw.AsElementId()) as DistributionSysType;
                                                    if (dt != null)
                                                    {
                                                        if (dt.Name != null && dt.Name.Contains("F+T") && !dt.Name.Contains("+N"))
                                                        {
                                                            N = 0;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // b_isInt and b_isSin come from the classification above.
                                        // An element that is neither keeps the plain conductor
                                        // label built from F, N and T.
                                        b_isInt = lInterruptores.Contains(elem_lum.Id);
                                        b_isSin = lLuminarias.Contains(elem_lum.Id);

                                        // iIndTub is the element's freshly assigned XDATA_I. It
                                        // stays -1 if the parameter is missing or not an integer,
                                        // and then no label is written for this element.
                                        int iIndTub = -1;
                                        Parameter pa = elem_lum.LookupParameter("XDATA_I");
                                        if (pa != null && pa.HasValue && pa.StorageType == StorageType.Integer)
                                        {
                                            iIndTub = pa.AsInteger();
                                        }

                                        // iFor counts the paths labelled for one element.
                                        // Iteration 0 labels the path from the panel. A fixture or
                                        // plain element stops at iteration 1. A switch continues,
                                        // with iteration n labelling lloLum[n-1], until iFor
                                        // exceeds lloLum's count.
                                        int iFor = 0;
                                        List<List<ElementId>> lloLum = null;
                                        Dictionary<string, string> d_il = new Dictionary<string, string>();
                                        for (; iFor >= 0; iFor++)
                                        {
                                            //interruptor tem que passar 2 iterações, na primeira trecho atá o interruptor e na segunda o retorno até a luminária, nas demais ignorar.
                                            if (iFor == 1 && !b_isInt)
                                            {
                                                break;
                                            }

                                            string str_fio = "";
                                            List<ElementId> loElemento = null;
                                            // The base label is built as count-and-letter pairs,
                                            // with the count shown only above 1. F=2, N=1, T=1
                                            // gives "2FNT", and F=1, N=0, T=1 gives "FT". A switch
                                            // then takes just "F", with R = 1 when a neutral
                                            // exists. A fixture takes "NT" with R = 1, or "FT"
                                            // with R = 0 when N is 0.
                                            if (iFor == 0)
                                            {
                                                if (F > 0)
                                                {
                                                    if (F > 1)
                                                    {
                                                        str_fio = Convert.ToString(F);
                                                    }
                                                    str_fio += "F";
                                                }
                                                if (N > 0)
                                                {
                                                    if (N > 1)
                                                    {
                                                        str_fio += Convert.ToString(N);
                                                    }
                                                    str_fio += "N";
                                                }
                                                if (T > 0)
                                                {
                                                    if (T > 1)
                                                    {
                                                        str_fio += Convert.ToString(T);
                                                    }
                                                    str_fio += "T";
                                                }
                                                if (b_isInt)
                                                {
                                                    str_fio = "F";
                                                    if (N > 0)
                                                    {
                                                        R = 1;
                                                    }
                                                }
                                                else if (b_isSin)
                                                {
                                                    str_fio = "NT";
                                                    R = 1;
                                                    if (N == 0)
                                                    {
                                                        str_fio = "FT";
                                                        R = 0;
                                                    }
                                                }
                                                // Unless a switch group below replaces it, the first
                                                // label goes on the element's own path from the
                                                // panel.
                                                loElemento = lConduiteBase;
                                            }

                                            //aqui deverá ficar só a primeira ligação a partir do interruptor
                                            if (iFor == 0 & b_isInt)
                                            {
                                                // A switch with known fixtures gets return paths.
                                                // Its fixtures come from dic_int_to_lum, which holds
                                                // both the existing links and the links merged
                                                // during the fixture loop.
                                                List<ElementId> loPathLum = null;
                                                if (dic_int_to_lum.ContainsKey(elem_lum.Id))
                                                {
                                                    loPathLum = dic_int_to_lum[elem_lum.Id];
                                                }

                                                if (loPathLum != null && loPathLum.Count > 0)
                                                {
                                                    //percorre luminárias do circuito para localizar o intertupor
                                                    ElementId iduAux = elem_lum.Id;
                                                    // When the switch is a nested family instance, its
                                                    // parent component is used as the start of the path
                                                    // search and of the recorded routes.
                                                    if (elem_lum as FamilyInstance != null)
                                                    {
                                                        Element elAux = ((FamilyInstance)elem_lum).SuperComponent;
                                                        if (elAux != null)
                                                        {
                                                            iduAux = elAux.Id;
                                                        }
                                                    }
                                                    // Paths are traced from the switch, or its parent,
                                                    // to each fixture it controls. Fixtures with no path
                                                    // are reported once per pair with the same
                                                    // lTubParAuxliar check as for the panel.
                                                    Dictionary<ElementId, List<ElementId>> dic_way_and_tub = PIC.get_way_tub(iduAux, loPathLum, false);

                                                    foreach (ElementId iduPathLum in loPathLum)
                                                    {
                                                        if (!(dic_way_and_tub != null && dic_way_and_tub.ContainsKey(iduPathLum)))
                                                        {
                                                            List<ElementId> lTubPr = new List<ElementId>();
                                                            lTubPr.Add(iduAux);
                                                            lTubPr.Add(iduPathLum);
                                                            List<ElementId> lTubPr_new = new List<ElementId>(lTubPr);
                                                            lTubPr_new.Reverse();
                                                            if (!(lTubParAuxliar.Any(p => p.SequenceEqual(lTubPr)) || lTubParAuxliar.Any(p => p.SequenceEqual(lTubPr_new))))
                                                            {
                                                                PIC.assinala_sem_caminhamento(iduAux, iduPathLum, b_first, true);
                                                                b_first = false;
                                                                lTubParAuxliar.Add(lTubPr);
                                                            }
                                                        }
                                                    }

                                                    if (dic_way_and_tub != null && dic_way_and_tub.Count > 0)
                                                    {
                                                        //retorno do interruptor a cada luminária comandada
                                                        for (int i_l = 0; i_l < dic_way_and_tub.Count; i_l++)
                                                        {
                                                            // Each reached fixture gets a "1R" entry in d_il,
                                                            // which means R = 1 and wire "R". Both key forms
                                                            // that PIC.elementid_to_str makes for the pair are
                                                            // cleared first and only the true form is added. The
                                                            // route goes into lloLum with the switch placed at
                                                            // its front.
                                                            ElementId idux_0 = dic_way_and_tub.ElementAt(i_l).Key;
                                                            string sindu = PIC.elementid_to_str(idux_0, dic_way_and_tub.ElementAt(i_l).Value[0], false);
                                                            if (d_il.ContainsKey(sindu))
                                                            {
                                                                d_il.Remove(sindu);
                                                            }
                                                            sindu = PIC.elementid_to_str(idux_0, dic_way_and_tub.ElementAt(i_l).Value[0], true);
                                                            if (d_il.ContainsKey(sindu))
                                                            {
                                                                d_il.Remove(sindu);
                                                            }
                                                            d_il.Add(sindu, "1R");

                                                            // Reversing, adding and reversing again puts iduAux
                                                            // at the front of a copy of the path: a path [c1,
                                                            // c2, L] becomes [iduAux, c1, c2, L].
                                                            List<ElementId> lelid = new List<ElementId>(dic_way_and_tub.ElementAt(i_l).Value);
                                                            lelid.Reverse();
                                                            lelid.Add(iduAux);
                                                            lelid.Reverse();
                                                            if (lloLum == null)
                                                            {
                                                                lloLum = new List<List<ElementId>>();
                                                            }
                                                            lloLum.Add(lelid);
                                                        }

                                                        //tratar os dados da ligação das luminárias que o mesmo interruptor está ligado
                                                        if (dic_lum_to_int.ContainsKey(loPathLum[0]))
                                                        {
                                                            // The other switches of the first controlled fixture
                                                            // form a switch group. Every occurrence of this
                                                            // switch is removed from that list first. The list
                                                            // is the one stored in dic_lum_to_int, so the
                                                            // removal also changes the map.
                                                            List<ElementId> lIntLum = dic_lum_to_int[loPathLum[0]];
                                                            while (lIntLum.Count > 0 && lIntLum.Contains(elem_lum.Id))
                                                            {
                                                                lIntLum.Remove(elem_lum.Id);
                                                            }
                                                            if (lIntLum.Count > 0)
                                                            {
                                                                // Paths are traced from this switch to the other
                                                                // group members. b_todos turns false if any member
                                                                // has no path, and each such pair is reported once.
                                                                dic_way_and_tub = PIC.get_way_tub(elem_lum.Id, lIntLum, false);
                                                                bool b_todos = true;
                                                                foreach (ElementId iduIntLum in lIntLum)
                                                                {
                                                                    if (dic_way_and_tub == null || !dic_way_and_tub.ContainsKey(iduIntLum))
                                                                    {
                                                                        b_todos = false;
                                                                        List<ElementId> lTubPr = new List<ElementId>();
                                                                        lTubPr.Add(elem_lum.Id);
                                                                        lTubPr.Add(iduIntLum);
                                                                        List<ElementId> lTubPr_new = new List<ElementId>(lTubPr);
                                                                        lTubPr_new.Reverse();
                                                                        if (!(lTubParAuxliar.Any(p => p.SequenceEqual(lTubPr)) || lTubParAuxliar.Any(p => p.SequenceEqual(lTubPr_new))))
                                                                        {
                                                                            PIC.assinala_sem_caminhamento(elem_lum.Id, iduIntLum, b_first, true);
                                                                            b_first = false;
                                                                            lTubParAuxliar.Add(lTubPr);
                                                                        }
                                                                    }
                                                                }

                                                                if (dic_way_and_tub != null && dic_way_and_tub.Count > 0)
                                                                {
                                                                    List<ElementId> loTubBase = new List<ElementId>();
                                                                    List<ElementId> loElInt = new List<ElementId>();

                                                                    List<ElementId> loTubComum = new List<ElementId>();
                                                                    // PIC.get_tip_interruptor sorts the group: "P"
                                                                    // members go to loElInt, "I" members to loTubComum,
                                                                    // and any other result to loTubBase. The switch
                                                                    // itself is sorted the same way as the members
                                                                    // reached by a path.
                                                                    string tip_i = PIC.get_tip_interruptor(elem_lum.Id);
                                                                    if (tip_i == "P")
                                                                    {
                                                                        //interruptor que comanda luminária
                                                                        loElInt.Add(elem_lum.Id);
                                                                    }
                                                                    else if (tip_i == "I")
                                                                    {
                                                                        //interruptor intermediário
                                                                        loTubComum.Add(elem_lum.Id);
                                                                    }
                                                                    else
                                                                    {
                                                                        loTubBase.Add(elem_lum.Id);
                                                                    }

                                                                    for (int i_u = 0; i_u < dic_way_and_tub.Count; i_u++)
                                                                    {
                                                                        tip_i = PIC.get_tip_interruptor(dic_way_and_tub.ElementAt(i_u).Key);
                                                                        if (tip_i == "P")
                                                                        {
                                                                            //interruptor que comanda luminária
                                                                            loElInt.Add(dic_way_and_tub.ElementAt(i_u).Key);
                                                                        }
                                                                        else if (tip_i == "I")
                                                                        {
                                                                            //interruptor intermediário
                                                                            loTubComum.Add(dic_way_and_tub.ElementAt(i_u).Key);
                                                                        }
                                                                        else
                                                                        {
                                                                            loTubBase.Add(dic_way_and_tub.ElementAt(i_u).Key);
                                                                        }
                                                                    }

                                                                    while (loElInt.Count < 2 && loTubBase.Count > 0)
                                                                    {
                                                                        loElInt.Add(loTubBase[loTubBase.Count - 1]);
                                                                        loTubBase.RemoveAt(loTubBase.Count - 1);
                                                                    }

                                                                    while (b_todos && loElInt.Count < 2 && loTubComum.Count > 0)
                                                                    {
                                                                        loElInt.Add(loTubComum[loTubComum.Count - 1]);
                                                                        loTubComum.RemoveAt(loTubComum.Count - 1);
                                                                    }

                                                                    while (loElInt.Count > 2)
                                                                    {
                                                                        loTubComum.Add(loElInt[loElInt.Count - 1]);
                                                                        loElInt.RemoveAt(loElInt.Count - 1);
                                                                    }

                                                                    // Exactly two ends make a group. Both ends and all
                                                                    // intermediates go into loDontWay so the main loop
                                                                    // does not start from them again. lloLum is cleared,
                                                                    // which drops the "1R" routes gathered above in
                                                                    // favour of the group routes.
                                                                    if (loElInt.Count == 2)
                                                                    {
                                                                        //interruptor tem que passar 2 iterações, na primeira trecho ~até o interruptor e na segunda o retorno até a luminária, nas demais ignorar.
                                                                        foreach (ElementId idu_i in loElInt)
                                                                        {
                                                                            if (!loDontWay.Contains(idu_i))
                                                                            {
                                                                                loDontWay.Add(idu_i);
                                                                            }
                                                                        }

                                                                        foreach (ElementId idu_i in loTubComum)
                                                                        {
                                                                            if (!loDontWay.Contains(idu_i))
                                                                            {
                                                                                loDontWay.Add(idu_i);
                                                                            }
                                                                        }

                                                                        if (lloLum == null)
                                                                        {
                                                                            lloLum = new List<List<ElementId>>();
                                                                        }
                                                                        else
                                                                        {
                                                                            lloLum.Clear();
                                                                        }

                                                                        List<ElementId> laux_x = new List<ElementId>();

                                                                        // laux_x is the path between the two ends. When one
                                                                        // end is this switch, it comes from the paths
                                                                        // already traced. Otherwise a direct search between
                                                                        // the ends is made, and if that finds nothing the
                                                                        // pair is reported and laux_x stays empty.
                                                                        if (dic_way_and_tub.ContainsKey(loElInt[0]) && (loElInt[1] == elem_lum.Id))
                                                                        {
                                                                            laux_x = dic_way_and_tub[loElInt[0]];
                                                                        }
                                                                        else if (dic_way_and_tub.ContainsKey(loElInt[1]) && (loElInt[0] == elem_lum.Id))
                                                                        {
                                                                            laux_x = dic_way_and_tub[loElInt[1]];
                                                                        }
                                                                        else
                                                                        {
                                                                            //no trecho anterior já foi analisado os caminhos entre interruptores ligados à lum, mas se não achado então procura-se caminho direto entre interruptgores
                                                                            List<ElementId> lausx = new List<ElementId>();
                                                                            lausx.Add(loElInt[1]);
                                                                            Dictionary<ElementId, List<ElementId>> dic_wt_a = PIC.get_way_tub(loElInt[0], lausx, false);
                                                                            if (dic_wt_a != null && dic_wt_a.Count > 0 && dic_wt_a.ContainsKey(loElInt[1]))
                                                                            {
                                                                                laux_x = dic_wt_a[loElInt[1]];
                                                                            }
                                                                            else
                                                                            {
                                                                                List<ElementId> lTubPr = new List<ElementId>();
                                                                                lTubPr.Add(loElInt[0]);
                                                                                lTubPr.Add(loElInt[1]);
                                                                                List<ElementId> lTubPr_new = new List<ElementId>(lTubPr);
                                                                                lTubPr_new.Reverse();
                                                                                if (!(lTubParAuxliar.Any(p => p.SequenceEqual(lTubPr)) || lTubParAuxliar.Any(p => p.SequenceEqual(lTubPr_new))))
                                                                                {
                                                                                    PIC.assinala_sem_caminhamento(loElInt[0], loElInt[1], b_first, true);
                                                                                    b_first = false;
                                                                                    lTubParAuxliar.Add(lTubPr);
                                                                                }
                                                                            }
                                                                        }

                                                                        // The group routes need a path of more than one
                                                                        // element between the ends. Otherwise only the feed
                                                                        // label of iteration 0 is written.
                                                                        if (laux_x.Count > 1)
                                                                        {
                                                                            List<ElementId> lelid = null;
                                                                            //comprimento dos eletrodutos do quadro até cada interruptor
                                                                            double comp_lig_0 = 0;
                                                                            double comp_lig_1 = 0;
                                                                            for (int k = 0; k < 2; k++)
                                                                            {
                                                                                if (dic_way_and_tub_a.ContainsKey(loElInt[k]))
                                                                                {
                                                                                    lelid = dic_way_and_tub_a[loElInt[k]];
                                                                                    foreach (ElementId id_tb in lelid)
                                                                                    {
                                                                                        double dLength = PIC.get_cmp_m_eletroduto(id_tb);
                                                                                        if (dLength > 0)
                                                                                        {
                                                                                            if (k == 0)
                                                                                            {
                                                                                                comp_lig_0 += dLength;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                comp_lig_1 += dLength;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }

                                                                            ElementId idu_a = null;
                                                                            ElementId idu_b = null;
                                                                            // idu_a is the end with the shorter total conduit
                                                                            // length from the panel, with lengths from
                                                                            // PIC.get_cmp_m_eletroduto. loElInt[0] wins only
                                                                            // when its length is positive and smaller than the
                                                                            // other's. Lengths 12.5 and 20 pick loElInt[0],
                                                                            // while 0 and 8, or 20 and 12.5, pick loElInt[1].
                                                                            if (comp_lig_0 > 0 && comp_lig_0 < comp_lig_1)
                                                                            {
                                                                                idu_a = loElInt[0];
                                                                                idu_b = loElInt[1];
                                                                            }
                                                                            else
                                                                            {
                                                                                idu_a = loElInt[1];
                                                                                idu_b = loElInt[0];
                                                                            }
                                                                            // When idu_a has no path from the panel, the
                                                                            // element's own path is kept.
                                                                            lelid = dic_way_and_tub_a.ContainsKey(idu_a) ? dic_way_and_tub_a[idu_a] : null;
                                                                            if (lelid != null)
                                                                            {
                                                                                loElemento = lelid;
                                                                            }

                                                                            // The end-to-end path is turned round when it ends
                                                                            // at idu_a. It then tends to start at idu_a, and
                                                                            // when it does not, idu_a is put in front below.
                                                                            if (laux_x[laux_x.Count - 1] == idu_a)
                                                                            {
                                                                                laux_x.Reverse();
                                                                            }

                                                                            // The route between the two ends is labelled "1RR",
                                                                            // meaning R = 1 and two return wires "RR", and
                                                                            // becomes the first group route in lloLum.
                                                                            string sindu = PIC.elementid_to_str(idu_a, idu_b, false);
                                                                            if (d_il.ContainsKey(sindu))
                                                                            {
                                                                                d_il.Remove(sindu);
                                                                            }
                                                                            sindu = PIC.elementid_to_str(idu_a, idu_b, true);
                                                                            if (d_il.ContainsKey(sindu))
                                                                            {
                                                                                d_il.Remove(sindu);
                                                                            }
                                                                            d_il.Add(sindu, "1RR");

                                                                            lelid = new List<ElementId>(laux_x);
                                                                            if (lelid[0] != idu_a)
                                                                            {
                                                                                lelid.Reverse();
                                                                                lelid.Add(idu_a);
                                                                                lelid.Reverse();
                                                                            }
                                                                            lloLum.Add(lelid);

                                                                            //pontos de consumo que não comandam luminárias e que estão baseados também em outros interruptores mas, dos quais as luminárias não faziam parte do conjunto anterior
                                                                            Dictionary<ElementId, List<ElementId>> dic_way_and_tub_b = PIC.get_way_tub(idu_b, loPathLum, false);
                                                                            // The routes from the far end idu_b to the
                                                                            // controlled fixtures are labelled "1r" and start
                                                                            // with idu_b. The lower-case letter is turned into
                                                                            // upper case by the reordering pass at the end.
                                                                            if (dic_way_and_tub_b != null && dic_way_and_tub_b.Count > 0)
                                                                            {
                                                                                for (int fk = 0; fk < dic_way_and_tub_b.Count; fk++)
                                                                                {
                                                                                    ElementId idux_0 = dic_way_and_tub_b.ElementAt(fk).Key;
                                                                                    sindu = PIC.elementid_to_str(idux_0, dic_way_and_tub_b.ElementAt(fk).Value[0], false);
                                                                                    if (d_il.ContainsKey(sindu))
                                                                                    {
                                                                                        d_il.Remove(sindu);
                                                                                    }
                                                                                    sindu = PIC.elementid_to_str(idux_0, dic_way_and_tub_b.ElementAt(fk).Value[0], true);
                                                                                    if (d_il.ContainsKey(sindu))
                                                                                    {
                                                                                        d_il.Remove(sindu);
                                                                                    }
                                                                                    d_il.Add(sindu, "1r");

                                                                                    lelid = new List<ElementId>(dic_way_and_tub_b.ElementAt(fk).Value);
                                                                                    if (lelid[0] != idu_b)
                                                                                    {
                                                                                        lelid.Reverse();
                                                                                        lelid.Add(idu_b);
                                                                                        lelid.Reverse();
                                                                                    }
                                                                                    lloLum.Add(lelid);
                                                                                }
                                                                            }

                                                                            // Each intermediate switch's path is reversed and
                                                                            // cut at the first element that also lies on the
                                                                            // end-to-end path, so only the branch to that path
                                                                            // is kept. A branch of more than one element is
                                                                            // labelled "1RRRR", meaning R = 1 and four return
                                                                            // wires.
                                                                            for (int k = 0; k < loTubComum.Count; k++)
                                                                            {
                                                                                List<ElementId> loxTubo = new List<ElementId>();
                                                                                if (dic_way_and_tub.ContainsKey(loTubComum[k]))
                                                                                {
                                                                                    loxTubo = dic_way_and_tub[loTubComum[k]];
                                                                                }
                                                                                else
                                                                                {
                                                                                    List<ElementId> lausx = new List<ElementId>();
                                                                                    lausx.Add(loTubComum[k]);
                                                                                    Dictionary<ElementId, List<ElementId>> dic_wt_a = PIC.get_way_tub(idu_a, lausx, false);
                                                                                    if (dic_wt_a != null && dic_wt_a.Count > 0 && dic_wt_a.ContainsKey(loTubComum[k]))
                                                                                    {
                                                                                        loxTubo = dic_wt_a[loTubComum[k]];
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        List<ElementId> lTubPr = new List<ElementId>();
                                                                                        lTubPr.Add(loTubComum[k]);
                                                                                        lTubPr.Add(idu_a);
                                                                                        List<ElementId> lTubPr_new = new List<ElementId>(lTubPr);
                                                                                        lTubPr_new.Reverse();
                                                                                        if (!(lTubParAuxliar.Any(p => p.SequenceEqual(lTubPr)) || lTubParAuxliar.Any(p => p.SequenceEqual(lTubPr_new))))
                                                                                        {
                                                                                            PIC.assinala_sem_caminhamento(loTubComum[k], idu_a, b_first, true);
                                                                                            b_first = false;
                                                                                            lTubParAuxliar.Add(lTubPr);
                                                                                        }
                                                                                    }
                                                                                }

                                                                                if (loxTubo.Count > 1)
                                                                                {
                                                                                    loxTubo.Reverse();
                                                                                    lelid = new List<ElementId>();
                                                                                    foreach (ElementId xid in loxTubo)
                                                                                    {
                                                                                        lelid.Add(xid);
                                                                                        if (laux_x.Contains(xid))
                                                                                        {
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                    if (lelid.Count > 1)
                                                                                    {
                                                                                        sindu = PIC.elementid_to_str(lelid[0], lelid[lelid.Count - 1], false);
                                                                                        if (d_il.ContainsKey(sindu))
                                                                                        {
                                                                                            d_il.Remove(sindu);
                                                                                        }
                                                                                        sindu = PIC.elementid_to_str(lelid[0], lelid[lelid.Count - 1], true);
                                                                                        if (d_il.ContainsKey(sindu))
                                                                                        {
                                                                                            d_il.Remove(sindu);
                                                                                        }
                                                                                        d_il.Add(sindu, "1RRRR");
                                                                                        lloLum.Add(lelid);
                                                                                    }
                                                                                    //fim dos dados dobre o int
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

                                            // From iteration 1 on, each group or fixture route in
                                            // lloLum is labelled in turn, with the default label
                                            // "R" and R = 1. The loop ends once iFor passes the
                                            // number of routes.
                                            if (iFor > 0)
                                            {
                                                if (lloLum == null || iFor > lloLum.Count)
                                                {
                                                    break;
                                                }
                                                loElemento = lloLum[iFor - 1];
                                                str_fio = "R";
                                                R = 1;
                                            }

                                            // A label is written only when it is non-empty, the
                                            // element has an index and there is a path.
                                            if (str_fio.Length > 0 && iIndTub > -1 && loElemento != null && loElemento.Count > 0)
                                            {
                                                // For a route with an entry in d_il under either key
                                                // form, the entry overrides the default: the first
                                                // character becomes R and the rest becomes the
                                                // wires. "1RRRR" gives R = 1 and "RRRR".
                                                if (iFor > 0 && lloLum != null)
                                                {
                                                    if (d_il.ContainsKey(PIC.elementid_to_str(lloLum[iFor - 1][0], lloLum[iFor - 1][lloLum[iFor - 1].Count - 1], false)) || d_il.ContainsKey(PIC.elementid_to_str(lloLum[iFor - 1][0], lloLum[iFor - 1][lloLum[iFor - 1].Count - 1], true)))
                                                    {
                                                        if (d_il.ContainsKey(PIC.elementid_to_str(lloLum[iFor - 1][0], lloLum[iFor - 1][lloLum[iFor - 1].Count - 1], false)))
                                                        {
                                                            str_fio = d_il[PIC.elementid_to_str(lloLum[iFor - 1][0], lloLum[iFor - 1][lloLum[iFor - 1].Count - 1], false)];
                                                        }
                                                        else if (d_il.ContainsKey(PIC.elementid_to_str(lloLum[iFor - 1][0], lloLum[iFor - 1][lloLum[iFor - 1].Count - 1], true)))
                                                        {
                                                            str_fio = d_il[PIC.elementid_to_str(lloLum[iFor - 1][0], lloLum[iFor - 1][lloLum[iFor - 1].Count - 1], true)];
                                                        }
                                                        R = Convert.ToInt32(str_fio.Substring(0, 1));
                                                        str_fio = str_fio.Substring(1);
                                                    }
                                                }

                                                // s_fio keeps the bare wire text, while str_fio is
                                                // rebuilt for each conduit as "<iIndTub> <wires>".
                                                string s_fio = str_fio; //fios

                                                foreach (ElementId iduEledut in loElemento)
                                                {
                                                    Element elem_eletroduto = doc.GetElement(iduEledut);
                                                    if (elem_eletroduto != null)
                                                    {
                                                        // Only elements whose runtime type is exactly
                                                        // Conduit or CableTray are labelled. Fittings,
                                                        // fixtures and switches on the path are passed over.
                                                        if (elem_eletroduto.GetType() == typeof(Conduit) || elem_eletroduto.GetType() == typeof(CableTray))
                                                        {
                                                            //XDATA_I = indice
                                                            str_fio = Convert.ToString(iIndTub) + " " + s_fio;

                                                            #region "xdata_str_fio"
                                                            List<string> lloCircEletroduto = null;
                                                            Parameter pr = elem_eletroduto.LookupParameter("XDATA_S");
                                                            if (pr != null && pr.HasValue && pr.StorageType == StorageType.String)
                                                            {
                                                                lloCircEletroduto = PIC.str_to_list(pr.AsString(), "##sep_str##");
                                                            }
                                                            if (lloCircEletroduto == null)
                                                            {
                                                                lloCircEletroduto = new List<string>();
                                                            }
                                                            bool b_ja = false;
                                                            string s_bk;
                                                            // Existing entries whose index maps through d_l to
                                                            // an element of the same circuit are merged
                                                            // according to R. With R = 1, entry "7 FNT" and wire
                                                            // "R" become "7 FNTR", which replaces the old entry
                                                            // under index 7. When the wire is already present,
                                                            // or R is 0, nothing new is added. Entries of other
                                                            // circuits are left untouched.
                                                            for (int i = lloCircEletroduto.Count - 1; i >= 0; i--)
                                                            {
                                                                s_bk = lloCircEletroduto[i].Trim();
                                                                if (s_bk.Length == 0)
                                                                {
                                                                    lloCircEletroduto.RemoveAt(i);
                                                                }
                                                                else if (s_bk.Contains(" ") && (d_l.ContainsKey(Convert.ToInt32(PIC.str_to_num(s_bk, " ")))))
                                                                {
                                                                    ElementId idu = d_l[Convert.ToInt32(PIC.str_to_num(s_bk, " "))];
                                                                    Element e = doc.GetElement(idu);
                                                                    if (e != null && e.IsValidObject && elem_sis.Elements.Contains(e))
                                                                    {
                                                                        if (R == 0)
                                                                        {
                                                                            b_ja = true;
                                                                        }
                                                                        else if (R == 1)
                                                                        {
                                                                            if (!s_bk.Substring(s_bk.IndexOf(" ") + 1).Contains(s_fio))
                                                                            {
                                                                                str_fio = s_bk + s_fio;
                                                                                lloCircEletroduto.RemoveAt(i);
                                                                            }
                                                                            else
                                                                            {
                                                                                b_ja = true;
                                                                            }
                                                                        }
                                                                        else if (R == 2)
                                                                        {
                                                                            str_fio = s_bk + s_fio;
                                                                            lloCircEletroduto.RemoveAt(i);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // The entry is appended when no same-circuit entry
                                                            // absorbed or blocked it. A merged entry is appended
                                                            // in place of the one removed above.
                                                            if (!b_ja)
                                                            {
                                                                lloCircEletroduto.Add(str_fio);
                                                            }
                                                            s_bk = "";
                                                            if (lloCircEletroduto.Count > 0)
                                                            {
                                                                for (int i = 0; i < lloCircEletroduto.Count; i++)
                                                                {
                                                                    s_bk += lloCircEletroduto[i];
                                                                    if (i < lloCircEletroduto.Count - 1)
                                                                    {
                                                                        s_bk += "##sep_str##";
                                                                    }
                                                                }
                                                            }
                                                            if (!loProcessElement.Contains(elem_eletroduto.Id))
                                                            {
                                                                loProcessElement.Add(elem_eletroduto.Id);
                                                            }
                                                            // An existing string parameter is set in its own
                                                            // transaction. Otherwise PIC.fcn_parameter_add
                                                            // creates or fills XDATA_S with the joined text.
                                                            if (pr != null && pr.HasValue && pr.StorageType == StorageType.String)
                                                            {
                                                                Transaction trans_ = new Transaction(doc);
                                                                trans_.Start("define fiação nos eletrodutos");
                                                                pr.Set(s_bk);      //xdata
                                                                trans_.Commit();
                                                            }
                                                            else
                                                            {
                                                                resBuf rXdata = new resBuf();
                                                                rXdata.v_type = 3;
                                                                rXdata.v3_s = s_bk;
                                                                PIC.fcn_parameter_add(elem_eletroduto.Id, "XDATA_S", rXdata, true);
                                                            }
                                                            #endregion
                                                            //fim da referência aos eletrodutos
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            //acerto da fiação nos eletrodutos desordenados
                            foreach (ElementId iduProcess in loProcessElement)
                            {
                                // The final pass rewrites every conduit or cable tray labelled in
                                // this run, normalizing the letters of each entry that has an
                                // index prefix.
                                Element elem_eletroduto = doc.GetElement(iduProcess);
                                if (elem_eletroduto != null)
                                {
                                    if (elem_eletroduto.GetType() == typeof(Conduit) || elem_eletroduto.GetType() == typeof(CableTray))
                                    {
                                        List<string> lloCircEletroduto = null;
                                        Parameter pr = elem_eletroduto.LookupParameter("XDATA_S");
                                        if (pr != null && pr.HasValue && pr.StorageType == StorageType.String)
                                        {
                                            lloCircEletroduto = PIC.str_to_list(pr.AsString(), "##sep_str##");
                                        }
                                        if (lloCircEletroduto != null)
                                        {
                                            string s_bk = "";
                                            for (int i = lloCircEletroduto.Count - 1; i >= 0; i--)
                                            {
                                                s_bk = lloCircEletroduto[i].Trim();
                                                if (s_bk.Length == 0)
                                                {
                                                    lloCircEletroduto.RemoveAt(i);
                                                }
                                                else if (s_bk.Contains(" "))
                                                {
                                                    // The wire text is upper-cased and read as optional
                                                    // count digits followed by one letter, with the
                                                    // counts summed per letter. "FNTR" counts F, N, T
                                                    // and R once each, and "2FNTRR" gives F = 2, R = 2
                                                    // and N, T once each. A missing count or a count
                                                    // below 1 counts as 1.
                                                    string s_fase = s_bk.Substring(s_bk.IndexOf(" ")).Trim().ToUpper();
                                                    Dictionary<string, int> d_reordena = new Dictionary<string, int>();
                                                    while (s_fase.Length > 0)
                                                    {
                                                        string s_num = "";
                                                        while (s_fase.Length > 0 && (s_fase[0] >= '0' && s_fase[0] <= '9'))
                                                        {
                                                            s_num += s_fase[0].ToString();
                                                            s_fase = s_fase.Substring(1);
                                                        }
                                                        int k = 1;
                                                        if (s_num.Length > 0)
                                                        {
                                                            k = Convert.ToInt32(s_num);
                                                        }
                                                        if (k < 1)
                                                        {
                                                            k = 1;
                                                        }
                                                        if (s_fase.Length > 0)
                                                        {
                                                            if (d_reordena.ContainsKey(s_fase.Substring(0, 1)))
                                                            {
                                                                k += d_reordena[s_fase.Substring(0, 1)];
                                                                d_reordena.Remove(s_fase.Substring(0, 1));
                                                            }
                                                            d_reordena.Add(s_fase.Substring(0, 1), k);
                                                        }
                                                        s_fase = s_fase.Substring(1);
                                                    }

                                                    // Letters are written back in the order N, F, R, T,
                                                    // each with its count when above 1. "7 FNTR" becomes
                                                    // "7 NFRT", and "5 2FNTRR" becomes "5 N2F2RT". Other
                                                    // letters follow afterwards.
                                                    s_fase = "";
                                                    List<string> ls_fases = new List<string>();
                                                    ls_fases.Add("N");
                                                    ls_fases.Add("F");
                                                    ls_fases.Add("R");
                                                    ls_fases.Add("T");
                                                    for (int j = 0; j < ls_fases.Count; j++)
                                                    {
                                                        if (d_reordena.ContainsKey(ls_fases[j]))
                                                        {
                                                            if (d_reordena[ls_fases[j]] > 1)
                                                            {
                                                                s_fase += Convert.ToString(d_reordena[ls_fases[j]]);
                                                            }
                                                            s_fase += ls_fases[j];
                                                            d_reordena.Remove(ls_fases[j]);
                                                        }
                                                    }
                                                    for (int j = 0; j < d_reordena.Count; j++)
                                                    {
                                                        if (d_reordena.ElementAt(j).Value > 1)
                                                        {
                                                            s_fase += Convert.ToString(d_reordena.ElementAt(j).Value);
                                                        }
                                                        s_fase += d_reordena.ElementAt(j).Key;
                                                        d_reordena.Remove(d_reordena.ElementAt(j).Key);
                                                    }
                                                    // The entry keeps its original index prefix and its
                                                    // space; only the wire text after it is replaced.
                                                    lloCircEletroduto[i] = s_bk.Substring(0, s_bk.IndexOf(" ") + 1) + s_fase;
                                                }
                                            }
                                            s_bk = "";
                                            if (lloCircEletroduto.Count > 0)
                                            {
                                                for (int i = 0; i < lloCircEletroduto.Count; i++)
                                                {
                                                    s_bk += lloCircEletroduto[i];
                                                    if (i < lloCircEletroduto.Count - 1)
                                                    {
                                                        s_bk += "##sep_str##";
                                                    }
                                                }
                                            }

                                            // The rejoined text is written back in a transaction
                                            // for each element, even when the reordering changed
                                            // nothing.
                                            Transaction trans_ = new Transaction(doc);
                                            trans_.Start("define fiação nos eletrodutos");
                                            pr.Set(s_bk);      //xdata
                                            trans_.Commit();
                                        }
                                    }
                                }
                            }
                            //mensagem de traçado definido
                            TaskDialog.Show("ProElétrica", "Traçado Definido, para visualizar o resultado execute a Indicação da Fiação.");
                        }
                        else
                        {
                            // The panel reached no element of its circuits through conduits. The
                            // element indices and the labels in XDATA_S are left as they were.
                            TaskDialog.Show("ProElétrica", "Nenhum caminhamento de Eletrodutos neste quadro\n\nSe os Eletrodutos estão inseridos, verifique as ligações com o quadro e com os pontos de consumo.");
                        }
                    }
                    else
                    {
                        // This message is shown when the chosen panel has no valid circuit
                        // elements, and also after the connector message above.
                        TaskDialog.Show("ProElétrica", "Nenhum Elemento válido encontrado nos circuitos deste quadro.");
                    }
                }
            }

            // Both modes and all their inner exits reach this return. Every change made along the
            // way has already been committed in its own transaction.
            return Result.Succeeded;
        }
    }
}
