/*
 * Reads a rule text and applies it to the form's numbered controls for one panel id, idEditPainel.
 * The text is turned into a list of entries. An optional leading marker entry is removed, and
 * unless ave.m_iniciou is set, finding it stops all processing. Each remaining entry takes the
 * first branch that matches it: a snapshot into PIC_V.V.lpreSel01, a call to
 * EXIBE_DEDALHES_DEPURAÇÃO, a text-box or check-box assignment, an open command that calls
 * createControlsRecursive, a send command that sets a list, combo or check box, or a panel rule
 * that calls SetRowEnabled. Entries run in order, so a later entry can overwrite what an earlier
 * one set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm : Form
    {
        /// <summary>
        /// Applies str to the panel whose id is idEditPainel. i chooses which ave.m_lstNN list, 1
        /// to 25, the snapshot command copies. If the form also declares a member named
        /// GetVForm_lst1, this parameter hides it inside the method. Every use of GetVForm_lst1 in
        /// this body therefore reads the list box passed in, including the PT01 cases of the open
        /// and send commands.
        /// </summary>
        private void CheckBeneficio(int i, string str, int idEditPainel, ListBox GetVForm_lst1, bool adicionar)
        {
            // The top-level entries come from PIC.str_to_list, with ID_PECA_TEXTO_CHAVE_TODOS as
            // the separator. The loop below handles each entry on its own.
            List<string> lst_line         = PIC.str_to_list(str, ID_PECA_TEXTO_CHAVE_TODOS);
            // A null or empty result means there is nothing to apply, so the method returns
            // without touching any control or shared state.
            if (lst_line == null || lst_line.Count == 0)
                return;
            // Only the first entry is tested against ID_PECA_TEXTO_A. The same text appearing
            // later in the list is not treated as the marker and falls through to the other
            // branches.
            if (lst_line[0].Equals(ID_PECA_TEXTO_A))
            {
                lst_line.RemoveAt(0);//remove primeira linha com depuração
                // When ave.m_iniciou is false, finding the marker ignores the whole string, so
                // none of the following entries run. When it is true, the marker has already been
                // removed and the loop sees only the remaining entries.
                if (!ave.m_iniciou)
                    return;  //NÂO EXIBE DETALHES DEPURAÇÃO
            }

            // Branch order matters. An entry is first compared with the two exact commands, then
            // searched for the QTDE and VAR substrings, and only an entry matching none of these
            // is parsed as a rule. An entry containing both substrings is therefore handled as a
            // QTDE entry.
            foreach (string item1 in lst_line)
            {
                // Empty entries are skipped before any branch, so they never reach the rule
                // parsing.
                if (item1.Length <= 0)
                    continue;
                // An exact match on ID_PECA_TEXTO_APAGA takes a snapshot of two things: the items
                // selected in the passed list box and a copy of the ave list chosen by i.
                if (item1.Equals(ID_PECA_TEXTO_APAGA))
                {
                    // Holds the selected items in the order the ListBox reports them.
                    List<string> lstSelected = new List<string>();
                    // Stays null when i is outside 1 to 25, because no case of the chain below
                    // matches.
                    List<string> lstAdicionar = null;
                    // The foreach casts each selected item to string, so the passed list box is
                    // expected to hold string items.
                    foreach (string itemSel in GetVForm_lst1.SelectedItems)
                    {
                        lstSelected.Add(itemSel);
                    }
                    // Each case builds a new List<string> from an ave list. The snapshot then
                    // holds its own list of the same strings, and later additions to or removals
                    // from ave.m_lstNN do not change it. Example: i = 3 copies ave.m_lst03, and i
                    // = 25 copies ave.m_lst25.
                    if (i == 01)
                        lstAdicionar = new List<string>(ave.m_lst01);
                    else if (i == 02)
                        lstAdicionar = new List<string>(ave.m_lst02);
                    else if (i == 3)
                        lstAdicionar = new List<string>(ave.m_lst03);
                    else if (i == 4)
                        lstAdicionar = new List<string>(ave.m_lst04);
                    else if (i == 5)
                        lstAdicionar = new List<string>(ave.m_lst05);
                    else if (i == 6)
                        lstAdicionar = new List<string>(ave.m_lst06);
                    else if (i == 7)
                        lstAdicionar = new List<string>(ave.m_lst07);
                    else if (i == 8)
                        lstAdicionar = new List<string>(ave.m_lst08);
                    else if (i == 9)
                        lstAdicionar = new List<string>(ave.m_lst09);
                    else if (i == 10)
                        lstAdicionar = new List<string>(ave.m_lst10);
                    else if (i == 11)
                        lstAdicionar = new List<string>(ave.m_lst11);
                    else if (i == 12)
                        lstAdicionar = new List<string>(ave.m_lst12);
                    else if (i == 13)
                        lstAdicionar = new List<string>(ave.m_lst13);
                    else if (i == 14)
                        lstAdicionar = new List<string>(ave.m_lst14);
                    else if (i == 15)
                        lstAdicionar = new List<string>(ave.m_lst15);
                    else if (i == 16)
                        lstAdicionar = new List<string>(ave.m_lst16);
                    else if (i == 17)
                        lstAdicionar = new List<string>(ave.m_lst17);
                    else if (i == 18)
                        lstAdicionar = new List<string>(ave.m_lst18);
                    else if (i == 19)
                        lstAdicionar = new List<string>(ave.m_lst19);
                    else if (i == 20)
                        lstAdicionar = new List<string>(ave.m_lst20);
                    else if (i == 21)
                        lstAdicionar = new List<string>(ave.m_lst21);
                    else if (i == 22)
                        lstAdicionar = new List<string>(ave.m_lst22);
                    else if (i == 23)
                        lstAdicionar = new List<string>(ave.m_lst23);
                    else if (i == 24)
                        lstAdicionar = new List<string>(ave.m_lst24);
                    else if (i == 25)
                        lstAdicionar = new List<string>(ave.m_lst25);
                    // The stored list has two elements. The first is ID_V_PIC27 placed in front of
                    // the text PIC.list_to_str builds from the selection. The second is the text
                    // built from the copied list. Assigning a new list replaces whatever an
                    // earlier snapshot left in PIC_V.V.lpreSel01.
                    PIC_V.V.lpreSel01 = new List<string> { ID_V_PIC27 + PIC.list_to_str(lstSelected, null), PIC.list_to_str(lstAdicionar, null) };
                }
                else if (item1.Equals(ID_PECA_TEXTO_MOSTRA))
                {
                    // The entry carries no arguments; only this call is made.
                    EXIBE_DEDALHES_DEPURAÇÃO();
                }
                else if (item1.ToUpper().Contains(ID_PECA_TEXTO_QTDE))
                {
                    // A QTDE entry applies only when the value global::A.a.j returns for the whole
                    // entry equals idEditPainel. Entries addressed to other panels are ignored.
                    if (idEditPainel == global::A.a.j(item1))
                    {
                        // The tail starts 14 characters past the first ID_PECA_TEXTO_VIRG. If that
                        // separator is absent, IndexOf returns -1 and the tail starts at index 13
                        // of the entry.
                        string strQtde = item1.Substring(item1.IndexOf(ID_PECA_TEXTO_VIRG) + 14);
                        // iQtde is computed from the whole tail, before strQtde is cut at
                        // ID_PECA_TEXTO_X below. Swapping these two steps would change the text
                        // global::A.a.j receives.
                        int iQtde = global::A.a.j(strQtde);
                        // Without ID_PECA_TEXTO_X in the tail, nothing is written, even when iQtde
                        // is in range.
                        if (strQtde.IndexOf(ID_PECA_TEXTO_X) >= 0)
                        {
                            // Only the text after the first ID_PECA_TEXTO_X is kept, without
                            // trimming. Any later occurrences of that separator stay inside the
                            // value.
                            strQtde = strQtde.Substring(strQtde.IndexOf(ID_PECA_TEXTO_X) + 1);
                            // Any iQtde outside 1 to 25, including zero and negatives, leaves
                            // every text box unchanged.
                            if (iQtde >= 1 && iQtde <= 25)
                            {
                                // The number maps straight to the control suffix. Example: iQtde =
                                // 7 writes the cut text into GetVForm_tbx7, and iQtde = 25 writes
                                // it into GetVForm_tbx25.
                                if (iQtde == 1)
                                    GetVForm_tbx1.Text = strQtde;
                                else if (iQtde == 2)
                                    GetVForm_tbx2.Text = strQtde;
                                else if (iQtde == 3)
                                    GetVForm_tbx3.Text = strQtde;
                                else if (iQtde == 4)
                                    GetVForm_tbx4.Text = strQtde;
                                else if (iQtde == 5)
                                    GetVForm_tbx5.Text = strQtde;
                                else if (iQtde == 6)
                                    GetVForm_tbx6.Text = strQtde;
                                else if (iQtde == 7)
                                    GetVForm_tbx7.Text = strQtde;
                                else if (iQtde == 8)
                                    GetVForm_tbx8.Text = strQtde;
                                else if (iQtde == 9)
                                    GetVForm_tbx9.Text = strQtde;
                                else if (iQtde == 10)
                                    GetVForm_tbx10.Text = strQtde;
                                else if (iQtde == 11)
                                    GetVForm_tbx11.Text = strQtde;
                                else if (iQtde == 12)
                                    GetVForm_tbx12.Text = strQtde;
                                else if (iQtde == 13)
                                    GetVForm_tbx13.Text = strQtde;
                                else if (iQtde == 14)
                                    GetVForm_tbx14.Text = strQtde;
                                else if (iQtde == 15)
                                    GetVForm_tbx15.Text = strQtde;
                                else if (iQtde == 16)
                                    GetVForm_tbx16.Text = strQtde;
                                else if (iQtde == 17)
                                    GetVForm_tbx17.Text = strQtde;
                                else if (iQtde == 18)
                                    GetVForm_tbx18.Text = strQtde;
                                else if (iQtde == 19)
                                    GetVForm_tbx19.Text = strQtde;
                                else if (iQtde == 20)
                                    GetVForm_tbx20.Text = strQtde;
                                else if (iQtde == 21)
                                    GetVForm_tbx21.Text = strQtde;
                                else if (iQtde == 22)
                                    GetVForm_tbx22.Text = strQtde;
                                else if (iQtde == 23)
                                    GetVForm_tbx23.Text = strQtde;
                                else if (iQtde == 24)
                                    GetVForm_tbx24.Text = strQtde;
                                else if (iQtde == 25)
                                    GetVForm_tbx25.Text = strQtde;
                            }
                        }
                    }
                }
                else if (item1.ToUpper().Contains(ID_PECA_TEXTO_VAR))
                {
                    // VAR entries are filtered by panel the same way as QTDE entries: the value
                    // for the whole entry must equal idEditPainel.
                    if (idEditPainel == global::A.a.j(item1))
                    {
                        // The tail uses the same fixed offset of 14 past the first
                        // ID_PECA_TEXTO_VIRG. If the separator is missing, the tail starts at
                        // index 13.
                        string strVar = item1.Substring(item1.IndexOf(ID_PECA_TEXTO_VIRG) + 14);
                        // As with QTDE, the box number is computed from the tail before the tail
                        // is cut at ID_PECA_TEXTO_X.
                        int iVar = global::A.a.j(strVar);
                        // An entry with no ID_PECA_TEXTO_X in its tail changes no check box.
                        if (strVar.IndexOf(ID_PECA_TEXTO_X) >= 0)
                        {
                            // The text after the first ID_PECA_TEXTO_X becomes the value that
                            // decides the check state.
                            strVar = strVar.Substring(strVar.IndexOf(ID_PECA_TEXTO_X) + 1);
                            // Numbers outside 1 to 25 change no check box.
                            if (iVar >= 1 && iVar <= 25)
                            {
                                // Surrounding white space is trimmed before the comparison, so
                                // only a value equal to ID_V_PIC27 checks the box. Any other text,
                                // including an empty value, unchecks it rather than leaving it as
                                // it was.
                                bool bCheck = strVar.Trim().Equals(ID_V_PIC27);
                                // Example: iVar = 12 with a value of ID_V_PIC27 sets
                                // GetVForm_chk12.Checked to true, and the same entry with any
                                // other value sets it to false.
                                if (iVar == 1)
                                    GetVForm_chk1.Checked = bCheck;
                                else if (iVar == 2)
                                    GetVForm_chk2.Checked = bCheck;
                                else if (iVar == 3)
                                    GetVForm_chk3.Checked = bCheck;
                                else if (iVar == 4)
                                    GetVForm_chk4.Checked = bCheck;
                                else if (iVar == 5)
                                    GetVForm_chk5.Checked = bCheck;
                                else if (iVar == 6)
                                    GetVForm_chk6.Checked = bCheck;
                                else if (iVar == 7)
                                    GetVForm_chk7.Checked = bCheck;
                                else if (iVar == 8)
                                    GetVForm_chk8.Checked = bCheck;
                                else if (iVar == 9)
                                    GetVForm_chk9.Checked = bCheck;
                                else if (iVar == 10)
                                    GetVForm_chk10.Checked = bCheck;
                                else if (iVar == 11)
                                    GetVForm_chk11.Checked = bCheck;
                                else if (iVar == 12)
                                    GetVForm_chk12.Checked = bCheck;
                                else if (iVar == 13)
                                    GetVForm_chk13.Checked = bCheck;
                                else if (iVar == 14)
                                    GetVForm_chk14.Checked = bCheck;
                                else if (iVar == 15)
                                    GetVForm_chk15.Checked = bCheck;
                                else if (iVar == 16)
                                    GetVForm_chk16.Checked = bCheck;
                                else if (iVar == 17)
                                    GetVForm_chk17.Checked = bCheck;
                                else if (iVar == 18)
                                    GetVForm_chk18.Checked = bCheck;
                                else if (iVar == 19)
                                    GetVForm_chk19.Checked = bCheck;
                                else if (iVar == 20)
                                    GetVForm_chk20.Checked = bCheck;
                                else if (iVar == 21)
                                    GetVForm_chk21.Checked = bCheck;
                                else if (iVar == 22)
                                    GetVForm_chk22.Checked = bCheck;
                                else if (iVar == 23)
                                    GetVForm_chk23.Checked = bCheck;
                                else if (iVar == 24)
                                    GetVForm_chk24.Checked = bCheck;
                                else if (iVar == 25)
                                    GetVForm_chk25.Checked = bCheck;
                            }
                        }
                    }
                }
                else
                {
                    // A rule entry has one or two sides around ID_PECA_TEXTO_DB_PONTOS. lst_02[0]
                    // is the first side, and lst_02[1], when present, is the second.
                    List<string> lst_02 = PIC.str_to_list(item1, ID_PECA_TEXTO_DB_PONTOS);
                    // The first side is broken at ID_PECA_TEXTO_VIRG. lst_2[0] holds the command
                    // or condition, and the following parts are its operands.
                    List<string> lst_2 = PIC.str_to_list(lst_02[0], ID_PECA_TEXTO_VIRG);
                    // lst_20 is filled only when a second side exists and otherwise stays null,
                    // which the later branches test.
                    List<string> lst_20 = null;
                    // Send commands skip the whole filter below and go straight to their own
                    // branch. A send command's first part is longer than five characters and
                    // starts with ID_PECA_TEXTO_ENVIO.
                    if (!(lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ENVIO))
                    {
                        // A first part listing panel ids, followed by an open command in the
                        // second part, becomes that open command when idEditPainel is one of the
                        // listed ids.
                        if (lst_2.Count > 1 && lst_2[1].Length > 5 && lst_2[1].Substring(0, 1) == ID_PECA_TEXTO_ABRIR)
                        {
                            // The first part is broken at ID_PECA_TEXTO_X into candidate panel
                            // ids.
                            List<string> arrayParPainel = PIC.str_to_list(lst_2[0], ID_PECA_TEXTO_X);
                            foreach (string item2 in arrayParPainel)
                            {
                                // Parts equal to ID_PECA_TEXTO_VIRG1, or whose first character is
                                // not a digit, are skipped. Only parts that begin with a digit are
                                // converted.
                                if (item2.Equals(ID_PECA_TEXTO_VIRG1) || !(item2[0] >= '0' && item2[0] <= '9'))
                                    continue;
                                // The comparison is numeric, so a listed "07" matches panel 7 just
                                // as "7" does.
                                if (Convert.ToInt32(item2) == idEditPainel)
                                {
                                    // Moving the open command into lst_2[0] lets the open-command
                                    // test below pick this entry up. Breaking at the first match
                                    // keeps later ids in the list from repeating the swap.
                                    lst_2[0] = lst_2[1];
                                    lst_2[1] = ID_PECA_TEXTO_VIRG1;  //inverte com 2o item da lista
                                    break;
                                }
                            }
                        }
                        // An entry without a second side is kept only if lst_2[0] is now an open
                        // command. Every other one-sided entry is dropped here.
                        if (!(lst_02.Count >= 2 || (lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ABRIR)))
                        {
                            continue;
                        }
                        // When a second side exists, it is broken at ID_PECA_TEXTO_VIRG the same
                        // way as the first.
                        if (lst_02.Count > 1)
                        {
                            lst_20 = PIC.str_to_list(lst_02[1], ID_PECA_TEXTO_VIRG);
                        }
                        // Apart from open commands, each side needs at least two parts: the first
                        // side must have lst_2[1], and a second side, when present, must have
                        // lst_20[1]. Entries failing this are dropped, and this is what lets the
                        // rule branches below index [1] on both sides.
                        if (!((lst_2.Count >= 2 || (lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ABRIR)) &&
                                (lst_20 == null || lst_20.Count >= 2 || (lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ABRIR))))
                        {
                            continue;
                        }
                    }

                    // An open command is a first part longer than five characters that starts with
                    // ID_PECA_TEXTO_ABRIR. This test runs before the send test, so an entry that
                    // would pass both is handled only as an open command.
                    if (lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ABRIR)
                    {
                        // Removing the first character leaves the code that names the target row
                        // and its control.
                        string strPont = lst_2[0].Substring(1);
                        // Three code groups map to rows 1 to 25. PT01 to PT25 pass the selected
                        // index of GetVForm_lstN, and PE01 to PE25 pass the selected index of
                        // GetVForm_cbxN. ID_V_PIC26 followed by PT26 to PT49 call the overload
                        // without an index, shifted so that ID_V_PIC26 is row 1, PT26 is row 2 and
                        // PT49 is row 25. Every call also passes that row's ave.m_actNN, and an
                        // unknown code does nothing.
                        if (strPont == ID_PECA_TEXTO_PT01)
                            createControlsRecursive(01, ave.m_act01, GetVForm_lst1.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT02)
                            createControlsRecursive(02, ave.m_act02, GetVForm_lst2.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT03)
                            createControlsRecursive(03, ave.m_act03, GetVForm_lst3.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT04)
                            createControlsRecursive(04, ave.m_act04, GetVForm_lst4.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT05)
                            createControlsRecursive(05, ave.m_act05, GetVForm_lst5.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT06)
                            createControlsRecursive(06, ave.m_act06, GetVForm_lst6.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT07)
                            createControlsRecursive(07, ave.m_act07, GetVForm_lst7.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT08)
                            createControlsRecursive(08, ave.m_act08, GetVForm_lst8.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT09)
                            createControlsRecursive(09, ave.m_act09, GetVForm_lst9.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT10)
                            createControlsRecursive(10, ave.m_act10, GetVForm_lst10.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT11)
                            createControlsRecursive(11, ave.m_act11, GetVForm_lst11.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT12)
                            createControlsRecursive(12, ave.m_act12, GetVForm_lst12.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT13)
                            createControlsRecursive(13, ave.m_act13, GetVForm_lst13.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT14)
                            createControlsRecursive(14, ave.m_act14, GetVForm_lst14.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT15)
                            createControlsRecursive(15, ave.m_act15, GetVForm_lst15.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT16)
                            createControlsRecursive(16, ave.m_act16, GetVForm_lst16.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT17)
                            createControlsRecursive(17, ave.m_act17, GetVForm_lst17.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT18)
                            createControlsRecursive(18, ave.m_act18, GetVForm_lst18.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT19)
                            createControlsRecursive(19, ave.m_act19, GetVForm_lst19.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT20)
                            createControlsRecursive(20, ave.m_act20, GetVForm_lst20.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT21)
                            createControlsRecursive(21, ave.m_act21, GetVForm_lst21.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT22)
                            createControlsRecursive(22, ave.m_act22, GetVForm_lst22.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT23)
                            createControlsRecursive(23, ave.m_act23, GetVForm_lst23.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT24)
                            createControlsRecursive(24, ave.m_act24, GetVForm_lst24.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT25)
                            createControlsRecursive(25, ave.m_act25, GetVForm_lst25.SelectedIndex);

                        else if (strPont == ID_PECA_TEXTO_PE01)
                            createControlsRecursive(01, ave.m_act01, GetVForm_cbx1.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE02)
                            createControlsRecursive(02, ave.m_act02, GetVForm_cbx2.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE03)
                            createControlsRecursive(03, ave.m_act03, GetVForm_cbx3.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE04)
                            createControlsRecursive(04, ave.m_act04, GetVForm_cbx4.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE05)
                            createControlsRecursive(05, ave.m_act05, GetVForm_cbx5.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE06)
                            createControlsRecursive(06, ave.m_act06, GetVForm_cbx6.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE07)
                            createControlsRecursive(07, ave.m_act07, GetVForm_cbx7.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE08)
                            createControlsRecursive(08, ave.m_act08, GetVForm_cbx8.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE09)
                            createControlsRecursive(09, ave.m_act09, GetVForm_cbx9.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE10)
                            createControlsRecursive(10, ave.m_act10, GetVForm_cbx10.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE11)
                            createControlsRecursive(11, ave.m_act11, GetVForm_cbx11.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE12)
                            createControlsRecursive(12, ave.m_act12, GetVForm_cbx12.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE13)
                            createControlsRecursive(13, ave.m_act13, GetVForm_cbx13.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE14)
                            createControlsRecursive(14, ave.m_act14, GetVForm_cbx14.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE15)
                            createControlsRecursive(15, ave.m_act15, GetVForm_cbx15.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE16)
                            createControlsRecursive(16, ave.m_act16, GetVForm_cbx16.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE17)
                            createControlsRecursive(17, ave.m_act17, GetVForm_cbx17.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE18)
                            createControlsRecursive(18, ave.m_act18, GetVForm_cbx18.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE19)
                            createControlsRecursive(19, ave.m_act19, GetVForm_cbx19.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE20)
                            createControlsRecursive(20, ave.m_act20, GetVForm_cbx20.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE21)
                            createControlsRecursive(21, ave.m_act21, GetVForm_cbx21.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE22)
                            createControlsRecursive(22, ave.m_act22, GetVForm_cbx22.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE23)
                            createControlsRecursive(23, ave.m_act23, GetVForm_cbx23.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE24)
                            createControlsRecursive(24, ave.m_act24, GetVForm_cbx24.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE25)
                            createControlsRecursive(25, ave.m_act25, GetVForm_cbx25.SelectedIndex);

                        else if (strPont == ID_V_PIC26)
                            createControlsRecursive(01, ave.m_act01);
                        else if (strPont == ID_PECA_TEXTO_PT26)
                            createControlsRecursive(02, ave.m_act02);
                        else if (strPont == ID_PECA_TEXTO_PT27)
                            createControlsRecursive(03, ave.m_act03);
                        else if (strPont == ID_PECA_TEXTO_PT28)
                            createControlsRecursive(04, ave.m_act04);
                        else if (strPont == ID_PECA_TEXTO_PT29)
                            createControlsRecursive(05, ave.m_act05);
                        else if (strPont == ID_PECA_TEXTO_PT30)
                            createControlsRecursive(06, ave.m_act06);
                        else if (strPont == ID_PECA_TEXTO_PT31)
                            createControlsRecursive(07, ave.m_act07);
                        else if (strPont == ID_PECA_TEXTO_PT32)
                            createControlsRecursive(08, ave.m_act08);
                        else if (strPont == ID_PECA_TEXTO_PT33)
                            createControlsRecursive(09, ave.m_act09);
                        else if (strPont == ID_PECA_TEXTO_PT34)
                            createControlsRecursive(10, ave.m_act10);
                        else if (strPont == ID_PECA_TEXTO_PT35)
                            createControlsRecursive(11, ave.m_act11);
                        else if (strPont == ID_PECA_TEXTO_PT36)
                            createControlsRecursive(12, ave.m_act12);
                        else if (strPont == ID_PECA_TEXTO_PT37)
                            createControlsRecursive(13, ave.m_act13);
                        else if (strPont == ID_PECA_TEXTO_PT38)
                            createControlsRecursive(14, ave.m_act14);
                        else if (strPont == ID_PECA_TEXTO_PT39)
                            createControlsRecursive(15, ave.m_act15);
                        else if (strPont == ID_PECA_TEXTO_PT40)
                            createControlsRecursive(16, ave.m_act16);
                        else if (strPont == ID_PECA_TEXTO_PT41)
                            createControlsRecursive(17, ave.m_act17);
                        else if (strPont == ID_PECA_TEXTO_PT42)
                            createControlsRecursive(18, ave.m_act18);
                        else if (strPont == ID_PECA_TEXTO_PT43)
                            createControlsRecursive(19, ave.m_act19);
                        else if (strPont == ID_PECA_TEXTO_PT44)
                            createControlsRecursive(20, ave.m_act20);
                        else if (strPont == ID_PECA_TEXTO_PT45)
                            createControlsRecursive(21, ave.m_act21);
                        else if (strPont == ID_PECA_TEXTO_PT46)
                            createControlsRecursive(22, ave.m_act22);
                        else if (strPont == ID_PECA_TEXTO_PT47)
                            createControlsRecursive(23, ave.m_act23);
                        else if (strPont == ID_PECA_TEXTO_PT48)
                            createControlsRecursive(24, ave.m_act24);
                        else if (strPont == ID_PECA_TEXTO_PT49)
                            createControlsRecursive(25, ave.m_act25);
                    }
                    else if (lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ENVIO)
                    {
                        // A send command applies only when the entry has at least three parts and
                        // the value for its second part equals idEditPainel. The third part is the
                        // value written.
                        if (lst_2.Count >= 3 && idEditPainel == global::A.a.j(lst_2[1]))
                        {
                            // Uses the same code groups and row numbering as the open command
                            // above.
                            string strPont = lst_2[0].Substring(1);
                            // PT and PE codes set SelectedIndex on GetVForm_lstN or GetVForm_cbxN
                            // from the value for lst_2[2]. WinForms accepts only -1 or an index
                            // below the item count there, and raises SelectedIndexChanged when the
                            // index actually changes. ID_V_PIC26 and PT26 to PT49 set check boxes
                            // by comparing lst_2[2] with ID_V_PIC27 without trimming, unlike VAR
                            // entries.
                            if (strPont == ID_PECA_TEXTO_PT01)
                                GetVForm_lst1.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT02)
                                GetVForm_lst2.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT03)
                                GetVForm_lst3.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT04)
                                GetVForm_lst4.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT05)
                                GetVForm_lst5.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT06)
                                GetVForm_lst6.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT07)
                                GetVForm_lst7.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT08)
                                GetVForm_lst8.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT09)
                                GetVForm_lst9.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT10)
                                GetVForm_lst10.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT11)
                                GetVForm_lst11.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT12)
                                GetVForm_lst12.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT13)
                                GetVForm_lst13.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT14)
                                GetVForm_lst14.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT15)
                                GetVForm_lst15.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT16)
                                GetVForm_lst16.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT17)
                                GetVForm_lst17.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT18)
                                GetVForm_lst18.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT19)
                                GetVForm_lst19.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT20)
                                GetVForm_lst20.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT21)
                                GetVForm_lst21.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT22)
                                GetVForm_lst22.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT23)
                                GetVForm_lst23.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT24)
                                GetVForm_lst24.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT25)
                                GetVForm_lst25.SelectedIndex = global::A.a.j(lst_2[2]);

                            else if (strPont == ID_PECA_TEXTO_PE01)
                                GetVForm_cbx1.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE02)
                                GetVForm_cbx2.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE03)
                                GetVForm_cbx3.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE04)
                                GetVForm_cbx4.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE05)
                                GetVForm_cbx5.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE06)
                                GetVForm_cbx6.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE07)
                                GetVForm_cbx7.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE08)
                                GetVForm_cbx8.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE09)
                                GetVForm_cbx9.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE10)
                                GetVForm_cbx10.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE11)
                                GetVForm_cbx11.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE12)
                                GetVForm_cbx12.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE13)
                                GetVForm_cbx13.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE14)
                                GetVForm_cbx14.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE15)
                                GetVForm_cbx15.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE16)
                                GetVForm_cbx16.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE17)
                                GetVForm_cbx17.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE18)
                                GetVForm_cbx18.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE19)
                                GetVForm_cbx19.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE20)
                                GetVForm_cbx20.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE21)
                                GetVForm_cbx21.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE22)
                                GetVForm_cbx22.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE23)
                                GetVForm_cbx23.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE24)
                                GetVForm_cbx24.SelectedIndex = global::A.a.j(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE25)
                                GetVForm_cbx25.SelectedIndex = global::A.a.j(lst_2[2]);

                            else if (strPont == ID_V_PIC26)
                                GetVForm_chk1.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT26)
                                GetVForm_chk2.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT27)
                                GetVForm_chk3.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT28)
                                GetVForm_chk4.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT29)
                                GetVForm_chk5.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT30)
                                GetVForm_chk6.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT31)
                                GetVForm_chk7.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT32)
                                GetVForm_chk8.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT33)
                                GetVForm_chk9.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT34)
                                GetVForm_chk10.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT35)
                                GetVForm_chk11.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT36)
                                GetVForm_chk12.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT37)
                                GetVForm_chk13.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT38)
                                GetVForm_chk14.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT39)
                                GetVForm_chk15.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT40)
                                GetVForm_chk16.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT41)
                                GetVForm_chk17.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT42)
                                GetVForm_chk18.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT43)
                                GetVForm_chk19.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT44)
                                GetVForm_chk20.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT45)
                                GetVForm_chk21.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT46)
                                GetVForm_chk22.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT47)
                                GetVForm_chk23.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT48)
                                GetVForm_chk24.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT49)
                                GetVForm_chk25.Checked = lst_2[2] == ID_V_PIC27;
                        }
                    }
                    else
                    {
                        // The remaining entries are panel rules. Since they are neither open nor
                        // send commands, the filter above guaranteed that lst_2 has at least two
                        // parts and that lst_02 had two sides, so lst_20 holds what
                        // PIC.str_to_list returned for the second side. The length test keeps the
                        // two-character prefix check below in range.
                        if (lst_20 != null && lst_2[0].Length > 2)
                        {
                            // A first part starting with ID_PECA_TEXTO_DB, or with the two
                            // characters ID_PECA_TEXTO_X_PONTOS, is a condition on another
                            // control's selected index. Any other first part falls through to the
                            // panel-list check further down.
                            if (lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_DB || lst_2[0].Substring(0, 2) == ID_PECA_TEXTO_X_PONTOS)
                            {
                                // Breaking the first part at ID_PECA_TEXTO_DB yields listSN[0],
                                // the kind of test, and listSN[1], the code of the control to
                                // read.
                                List<string> listSN = PIC.str_to_list(lst_2[0], ID_PECA_TEXTO_DB);
                                // A condition with no control code, or with a code shorter than
                                // five characters, is dropped. This continue also skips the
                                // panel-list check for that entry.
                                if (listSN.Count < 2 || listSN[1].Length < 5)
                                    continue;

                                // Stays -1 when the code is unknown, so a rule naming an unknown
                                // control compares idEditPainel against -1.
                                int iPainelSelecionado = -1;
                                // PT01 to PT25 read GetVForm_lstN, and PE01 to PE25 read
                                // GetVForm_cbxN; no check-box codes are read here. Example: code
                                // PE04 with GetVForm_cbx4 on item 2 gives iPainelSelecionado = 2.
                                if (listSN[1] == ID_PECA_TEXTO_PT01)
                                    iPainelSelecionado = GetVForm_lst1.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT02)
                                    iPainelSelecionado = GetVForm_lst2.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT03)
                                    iPainelSelecionado = GetVForm_lst3.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT04)
                                    iPainelSelecionado = GetVForm_lst4.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT05)
                                    iPainelSelecionado = GetVForm_lst5.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT06)
                                    iPainelSelecionado = GetVForm_lst6.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT07)
                                    iPainelSelecionado = GetVForm_lst7.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT08)
                                    iPainelSelecionado = GetVForm_lst8.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT09)
                                    iPainelSelecionado = GetVForm_lst9.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT10)
                                    iPainelSelecionado = GetVForm_lst10.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT11)
                                    iPainelSelecionado = GetVForm_lst11.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT12)
                                    iPainelSelecionado = GetVForm_lst12.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT13)
                                    iPainelSelecionado = GetVForm_lst13.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT14)
                                    iPainelSelecionado = GetVForm_lst14.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT15)
                                    iPainelSelecionado = GetVForm_lst15.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT16)
                                    iPainelSelecionado = GetVForm_lst16.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT17)
                                    iPainelSelecionado = GetVForm_lst17.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT18)
                                    iPainelSelecionado = GetVForm_lst18.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT19)
                                    iPainelSelecionado = GetVForm_lst19.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT20)
                                    iPainelSelecionado = GetVForm_lst20.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT21)
                                    iPainelSelecionado = GetVForm_lst21.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT22)
                                    iPainelSelecionado = GetVForm_lst22.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT23)
                                    iPainelSelecionado = GetVForm_lst23.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT24)
                                    iPainelSelecionado = GetVForm_lst24.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT25)
                                    iPainelSelecionado = GetVForm_lst25.SelectedIndex;

                                else if (listSN[1] == ID_PECA_TEXTO_PE01)
                                    iPainelSelecionado = GetVForm_cbx1.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE02)
                                    iPainelSelecionado = GetVForm_cbx2.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE03)
                                    iPainelSelecionado = GetVForm_cbx3.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE04)
                                    iPainelSelecionado = GetVForm_cbx4.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE05)
                                    iPainelSelecionado = GetVForm_cbx5.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE06)
                                    iPainelSelecionado = GetVForm_cbx6.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE07)
                                    iPainelSelecionado = GetVForm_cbx7.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE08)
                                    iPainelSelecionado = GetVForm_cbx8.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE09)
                                    iPainelSelecionado = GetVForm_cbx9.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE10)
                                    iPainelSelecionado = GetVForm_cbx10.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE11)
                                    iPainelSelecionado = GetVForm_cbx11.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE12)
                                    iPainelSelecionado = GetVForm_cbx12.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE13)
                                    iPainelSelecionado = GetVForm_cbx13.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE14)
                                    iPainelSelecionado = GetVForm_cbx14.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE15)
                                    iPainelSelecionado = GetVForm_cbx15.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE16)
                                    iPainelSelecionado = GetVForm_cbx16.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE17)
                                    iPainelSelecionado = GetVForm_cbx17.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE18)
                                    iPainelSelecionado = GetVForm_cbx18.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE19)
                                    iPainelSelecionado = GetVForm_cbx19.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE20)
                                    iPainelSelecionado = GetVForm_cbx20.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE21)
                                    iPainelSelecionado = GetVForm_cbx21.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE22)
                                    iPainelSelecionado = GetVForm_cbx22.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE23)
                                    iPainelSelecionado = GetVForm_cbx23.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE24)
                                    iPainelSelecionado = GetVForm_cbx24.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE25)
                                    iPainelSelecionado = GetVForm_cbx25.SelectedIndex;

                                // && binds tighter than ||, so the action fires in two cases: the
                                // test kind is ID_PECA_TEXTO_VIRG1 and the selected index equals
                                // idEditPainel, or the test kind is ID_PECA_TEXTO_PT50 and the
                                // index differs. Example: idEditPainel 3 with GetVForm_lst5 on
                                // index 3 fires a VIRG1 rule on PT05 but not a PT50 rule.
                                if (listSN[0] == ID_PECA_TEXTO_VIRG1 && idEditPainel == iPainelSelecionado || listSN[0] == ID_PECA_TEXTO_PT50 && idEditPainel != iPainelSelecionado)
                                {
                                    // lst_02 is reused to hold the action list in lst_2[1], broken
                                    // at ID_PECA_TEXTO_X. Its earlier contents are no longer read.
                                    lst_02 = PIC.str_to_list(lst_2[1], ID_PECA_TEXTO_X);
                                    // An action needs a keyword plus at least one panel id, so a
                                    // single-part list does nothing.
                                    if (lst_02.Count > 1)
                                    {
                                        string strPainel = lst_02[0].Trim().ToUpper();  //TODOS OU LISTA PAINEIS
                                        // After the keyword is removed, only the panel ids remain
                                        // in the list.
                                        lst_02.RemoveAt(0);

                                        // Only two keywords act, compared after trimming and
                                        // upper-casing. ID_PECA_TEXTO_TODOS calls SetRowEnabled
                                        // with false for every listed id, and ID_PECA_TEXTO_PT51
                                        // calls it with true. Any other keyword is ignored.
                                        if (strPainel == ID_PECA_TEXTO_TODOS || strPainel == ID_PECA_TEXTO_PT51)
                                        {
                                            foreach (string idPanel in lst_02)
                                            {
                                                // Each listed id is converted with Convert.ToInt32,
                                                // so the ids must be integer text such as "12".
                                                SetRowEnabled(Convert.ToInt32(idPanel), strPainel == ID_PECA_TEXTO_PT51);
                                            }
                                        }
                                    }
                                }
                                // The second side carries its own test, decided by lst_20[0]
                                // alone. ID_PECA_TEXTO_DB fires when the selected index equals
                                // idEditPainel, and ID_PECA_TEXTO_X_PONTOS fires when it differs.
                                // Both sides can fire for one entry, and the first side's action
                                // runs first.
                                if (((lst_20[0] == ID_PECA_TEXTO_DB && idEditPainel == iPainelSelecionado) || (lst_20[0] == ID_PECA_TEXTO_X_PONTOS && idEditPainel != iPainelSelecionado)))
                                {
                                    // The second side's action list is read from lst_20[1] with
                                    // the same layout: a keyword, then the ids.
                                    lst_02 = PIC.str_to_list(lst_20[1], ID_PECA_TEXTO_X);
                                    if (lst_02.Count > 1)
                                    {
                                        string strPainel = lst_02[0].Trim().ToUpper();  //TODOS OU LISTA PAINEIS
                                        lst_02.RemoveAt(0);

                                        if (strPainel == ID_PECA_TEXTO_TODOS || strPainel == ID_PECA_TEXTO_PT51)
                                        {
                                            foreach (string idPanel in lst_02)
                                            {
                                                SetRowEnabled(Convert.ToInt32(idPanel), strPainel == ID_PECA_TEXTO_PT51);
                                            }
                                        }
                                    }
                                }
                                // Condition rules end here, so they never reach the panel-list
                                // check below.
                                continue;
                            }
                        }
                        // Entries whose first part is not a condition on a control are panel-list
                        // rules. Each side starts with a list of panel ids that decides whether
                        // that side's action runs.
                        if (lst_20 != null)
                        {
                            // lstTemp holds the ids of the first side and lstTemp2 those of the
                            // second, both broken at ID_PECA_TEXTO_X.
                            List<string> lstTemp = PIC.str_to_list(lst_2[0], ID_PECA_TEXTO_X);
                            List<string> lstTemp2 = PIC.str_to_list(lst_20[0], ID_PECA_TEXTO_X);
                            // Matching is by exact string. Example: idEditPainel 3 becomes "3",
                            // which matches a listed "3" but not "03" or " 3", unlike the numeric
                            // comparison used for the open command above.
                            string strPainelSelecionado = System.Convert.ToString(idEditPainel);
                            // When the first side lists this panel, its action in lst_2[1] runs
                            // with the same keyword-then-ids layout and the same true or false
                            // mapping as the condition rules.
                            if (lstTemp.Contains(strPainelSelecionado))
                            {
                                lst_02 = PIC.str_to_list(lst_2[1], ID_PECA_TEXTO_X);
                                if (lst_02.Count > 1)
                                {
                                    string strPainel = lst_02[0].Trim().ToUpper();  //TODOS OU LISTA PAINEIS
                                    lst_02.RemoveAt(0);
                                    if (strPainel == ID_PECA_TEXTO_TODOS || strPainel == ID_PECA_TEXTO_PT51)
                                    {
                                        foreach (string idPanel in lst_02)
                                        {
                                            SetRowEnabled(Convert.ToInt32(idPanel), strPainel == ID_PECA_TEXTO_PT51);
                                        }
                                    }
                                }
                            }
                            // The second side is checked independently after the first. When a
                            // panel is listed on both sides, the second action runs last, and its
                            // SetRowEnabled value stands for any id that both actions name.
                            if (lstTemp2.Contains(strPainelSelecionado))
                            {
                                lst_02 = PIC.str_to_list(lst_20[1], ID_PECA_TEXTO_X);
                                if (lst_02.Count > 1)
                                {
                                    string strPainel = lst_02[0].Trim().ToUpper();  //TODOS OU LISTA PAINEIS
                                    lst_02.RemoveAt(0);
                                    // As above, ID_PECA_TEXTO_TODOS passes false and
                                    // ID_PECA_TEXTO_PT51 passes true, and any other keyword leaves
                                    // the listed rows alone.
                                    if (strPainel == ID_PECA_TEXTO_TODOS || strPainel == ID_PECA_TEXTO_PT51)
                                    {
                                        foreach (string idPanel in lst_02)
                                        {
                                            SetRowEnabled(Convert.ToInt32(idPanel), strPainel == ID_PECA_TEXTO_PT51);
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
