using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm : Form
    {
        /// <summary>
        /// Applies one rule text to the form for panel idEditPainel. The text is split into lines,
        /// and each line is acted on in order, so a later line that sets the same box, checkbox or
        /// list overrides an earlier one. i only picks which ave.m_lstNN list the clear line
        /// copies. listBox01 is read only by that clear line, so it must be non-null whenever the
        /// text can contain one.
        /// </summary>
        private void CheckBeneficio(int i, string str, int idEditPainel, ListBox listBox01, bool adicionar)
        {
            // A null or empty split ends the call with no change to the form.
            List<string> lst_line         = Util.GetStringList(str, ID_PECA_TEXTO_CHAVE_TODOS);
            if (lst_line == null || lst_line.Count == 0)
                return;
            // The ID_PECA_TEXTO_A marker is recognised only as the first line, and it is then
            // always dropped. While ave.m_iniciou is false the whole text is ignored, not just
            // that one line.
            if (lst_line[0].Equals(ID_PECA_TEXTO_A))
            {
                lst_line.RemoveAt(0);//remove primeira linha com depuração
                if (!ave.m_iniciou)
                    return;  //NÂO EXIBE DETALHES DEPURAÇÃO
            }

            // Branch order matters: the exact clear and show markers are tested first, then the
            // quantity marker, then the option marker, and last the generic rule forms. A line
            // containing both the quantity and the option markers is handled only as a quantity
            // line.
            foreach (string item1 in lst_line)
            {
                // Empty lines are skipped before any branch indexes into them.
                if (item1.Length <= 0)
                    continue;
                // This is a case-sensitive Equals, so the line must be exactly the marker, with no
                // spaces around it.
                if (item1.Equals(ID_PECA_TEXTO_APAGA))
                {
                    // The foreach casts each selected item to string, so the list box must hold
                    // string items or an InvalidCastException is thrown.
                    List<string> lstSelected = new List<string>();
                    List<string> lstAdicionar = null;
                    foreach (string itemSel in listBox01.SelectedItems)
                    {
                        lstSelected.Add(itemSel);
                    }
                    // Only groups 1 to 25 are mapped; for any other i, lstAdicionar stays null.
                    // The List constructor throws ArgumentNullException if the chosen ave list is
                    // null.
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
                    // lpreSel01 is replaced, not appended to, so only the last clear line
                    // processed is kept. Entry 0 is ID_V_PIC27 followed by the joined selected
                    // items; entry 1 is the joined group list.
                    PIC_V.V.lpreSel01 = new List<string> { ID_V_PIC27 + Util.ConcatenateStringList(lstSelected, null), Util.ConcatenateStringList(lstAdicionar, null) };
                }
                else if (item1.Equals(ID_PECA_TEXTO_MOSTRA))
                {
                    // This is also an exact, case-sensitive match, and ave.m_iniciou is not
                    // checked here.
                    EXIBE_DEDALHES_DEPURAÇÃO();
                }
                else if (item1.ToUpper().Contains(ID_PECA_TEXTO_QTDE))
                {
                    // Util.GetInt over the whole line gives the panel number the rule is for.
                    // Lines for any other panel are ignored.
                    if (idEditPainel == Util.GetInt(item1))
                    {
                        // The value starts 14 characters past where ID_PECA_TEXTO_VIRG begins:
                        // with the separator at index 4, the slice starts at index 18. If the
                        // separator is missing, IndexOf returns -1 and the slice starts at 13. A
                        // line shorter than the start index makes Substring throw
                        // ArgumentOutOfRangeException.
                        string strQtde = item1.Substring(item1.IndexOf(ID_PECA_TEXTO_VIRG) + 14);
                        // iQtde must be read before strQtde is reassigned below, because
                        // afterwards only the value part is left.
                        int iQtde = Util.GetInt(strQtde);
                        // Without ID_PECA_TEXTO_X the line does nothing, even when the box number
                        // is valid.
                        if (strQtde.IndexOf(ID_PECA_TEXTO_X) >= 0)
                        {
                            // The value is everything from one character past where
                            // ID_PECA_TEXTO_X starts. It goes into the text box as written,
                            // without trimming or parsing.
                            strQtde = strQtde.Substring(strQtde.IndexOf(ID_PECA_TEXTO_X) + 1);
                            // Box numbers outside 1 to 25 are ignored without any message.
                            if (iQtde >= 1 && iQtde <= 25)
                            {
                                if (iQtde == 1)
                                    textBox_qtde_01.Text = strQtde;
                                else if (iQtde == 2)
                                    textBox_qtde_02.Text = strQtde;
                                else if (iQtde == 3)
                                    textBox_qtde_03.Text = strQtde;
                                else if (iQtde == 4)
                                    textBox_qtde_04.Text = strQtde;
                                else if (iQtde == 5)
                                    textBox_qtde_05.Text = strQtde;
                                else if (iQtde == 6)
                                    textBox_qtde_06.Text = strQtde;
                                else if (iQtde == 7)
                                    textBox_qtde_07.Text = strQtde;
                                else if (iQtde == 8)
                                    textBox_qtde_08.Text = strQtde;
                                else if (iQtde == 9)
                                    textBox_qtde_09.Text = strQtde;
                                else if (iQtde == 10)
                                    textBox_qtde_10.Text = strQtde;
                                else if (iQtde == 11)
                                    textBox_qtde_11.Text = strQtde;
                                else if (iQtde == 12)
                                    textBox_qtde_12.Text = strQtde;
                                else if (iQtde == 13)
                                    textBox_qtde_13.Text = strQtde;
                                else if (iQtde == 14)
                                    textBox_qtde_14.Text = strQtde;
                                else if (iQtde == 15)
                                    textBox_qtde_15.Text = strQtde;
                                else if (iQtde == 16)
                                    textBox_qtde_16.Text = strQtde;
                                else if (iQtde == 17)
                                    textBox_qtde_17.Text = strQtde;
                                else if (iQtde == 18)
                                    textBox_qtde_18.Text = strQtde;
                                else if (iQtde == 19)
                                    textBox_qtde_19.Text = strQtde;
                                else if (iQtde == 20)
                                    textBox_qtde_20.Text = strQtde;
                                else if (iQtde == 21)
                                    textBox_qtde_21.Text = strQtde;
                                else if (iQtde == 22)
                                    textBox_qtde_22.Text = strQtde;
                                else if (iQtde == 23)
                                    textBox_qtde_23.Text = strQtde;
                                else if (iQtde == 24)
                                    textBox_qtde_24.Text = strQtde;
                                else if (iQtde == 25)
                                    textBox_qtde_25.Text = strQtde;
                            }
                        }
                    }
                }
                else if (item1.ToUpper().Contains(ID_PECA_TEXTO_VAR))
                {
                    // This uses the same targeting rule as the quantity line: only lines whose
                    // panel number equals idEditPainel are applied.
                    if (idEditPainel == Util.GetInt(item1))
                    {
                        // The same offset applies as for the quantity line: 14 characters past the
                        // ID_PECA_TEXTO_VIRG position, or 13 when the separator is absent.
                        // Substring throws when the line is too short.
                        string strVar = item1.Substring(item1.IndexOf(ID_PECA_TEXTO_VIRG) + 14);
                        // The checkbox number is read before strVar is cut down to the flag text.
                        int iVar = Util.GetInt(strVar);
                        if (strVar.IndexOf(ID_PECA_TEXTO_X) >= 0)
                        {
                            strVar = strVar.Substring(strVar.IndexOf(ID_PECA_TEXTO_X) + 1);
                            if (iVar >= 1 && iVar <= 25)
                            {
                                // The flag is trimmed and compared exactly with ID_V_PIC27. Any
                                // other text, including a different letter case, unchecks the box,
                                // so an option line always sets its checkbox one way or the other.
                                // Changing Checked raises CheckedChanged, so any handler on that
                                // checkbox runs inside this loop.
                                bool bCheck = strVar.Trim().Equals(ID_V_PIC27);
                                if (iVar == 1)
                                    checkVar01.Checked = bCheck;
                                else if (iVar == 2)
                                    checkVar02.Checked = bCheck;
                                else if (iVar == 3)
                                    checkVar03.Checked = bCheck;
                                else if (iVar == 4)
                                    checkVar04.Checked = bCheck;
                                else if (iVar == 5)
                                    checkVar05.Checked = bCheck;
                                else if (iVar == 6)
                                    checkVar06.Checked = bCheck;
                                else if (iVar == 7)
                                    checkVar07.Checked = bCheck;
                                else if (iVar == 8)
                                    checkVar08.Checked = bCheck;
                                else if (iVar == 9)
                                    checkVar09.Checked = bCheck;
                                else if (iVar == 10)
                                    checkVar10.Checked = bCheck;
                                else if (iVar == 11)
                                    checkVar11.Checked = bCheck;
                                else if (iVar == 12)
                                    checkVar12.Checked = bCheck;
                                else if (iVar == 13)
                                    checkVar13.Checked = bCheck;
                                else if (iVar == 14)
                                    checkVar14.Checked = bCheck;
                                else if (iVar == 15)
                                    checkVar15.Checked = bCheck;
                                else if (iVar == 16)
                                    checkVar16.Checked = bCheck;
                                else if (iVar == 17)
                                    checkVar17.Checked = bCheck;
                                else if (iVar == 18)
                                    checkVar18.Checked = bCheck;
                                else if (iVar == 19)
                                    checkVar19.Checked = bCheck;
                                else if (iVar == 20)
                                    checkVar20.Checked = bCheck;
                                else if (iVar == 21)
                                    checkVar21.Checked = bCheck;
                                else if (iVar == 22)
                                    checkVar22.Checked = bCheck;
                                else if (iVar == 23)
                                    checkVar23.Checked = bCheck;
                                else if (iVar == 24)
                                    checkVar24.Checked = bCheck;
                                else if (iVar == 25)
                                    checkVar25.Checked = bCheck;
                            }
                        }
                    }
                }
                else
                {
                    // This handles the generic rule line. lst_02 holds the halves around
                    // ID_PECA_TEXTO_DB_PONTOS, and lst_2 holds the ID_PECA_TEXTO_VIRG fields of
                    // the first half. Both are indexed at [0] with no count check, so each split
                    // must return at least one entry.
                    List<string> lst_02 = Util.GetStringList(item1, ID_PECA_TEXTO_DB_PONTOS);
                    List<string> lst_2 = Util.GetStringList(lst_02[0], ID_PECA_TEXTO_VIRG);
                    List<string> lst_20 = null;
                    // If the first field is longer than 5 characters and starts with
                    // ID_PECA_TEXTO_ENVIO, the line skips every check in this block and goes
                    // straight to the ENVIO branch below.
                    if (!(lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ENVIO))
                    {
                        // When the second field is an ID_PECA_TEXTO_ABRIR reference, the first
                        // field is read as an ID_PECA_TEXTO_X separated list of the panels that
                        // reference applies to.
                        if (lst_2.Count > 1 && lst_2[1].Length > 5 && lst_2[1].Substring(0, 1) == ID_PECA_TEXTO_ABRIR)
                        {
                            List<string> arrayParPainel = Util.GetStringList(lst_2[0], ID_PECA_TEXTO_X);
                            foreach (string item2 in arrayParPainel)
                            {
                                // Entries equal to ID_PECA_TEXTO_VIRG1, or not starting with a
                                // digit, are skipped. Entries must be non-empty for item2[0] to
                                // exist. An entry that starts with a digit but is not a whole
                                // integer makes Convert.ToInt32 throw FormatException.
                                if (item2.Equals(ID_PECA_TEXTO_VIRG1) || !(item2[0] >= '0' && item2[0] <= '9'))
                                    continue;
                                if (Convert.ToInt32(item2) == idEditPainel)
                                {
                                    // On the first matching panel, the reference moves into the
                                    // first field so the ABRIR branch below runs it.
                                    // ID_PECA_TEXTO_VIRG1 fills the second slot, so the field
                                    // count stays the same. If no listed panel matches, the fields
                                    // stay as they were.
                                    lst_2[0] = lst_2[1];
                                    lst_2[1] = ID_PECA_TEXTO_VIRG1;  //inverte com 2o item da lista
                                    break;
                                }
                            }
                        }
                        // Apart from ABRIR references, a line must have a second half after
                        // ID_PECA_TEXTO_DB_PONTOS; otherwise it is dropped.
                        if (!(lst_02.Count >= 2 || (lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ABRIR)))
                        {
                            continue;
                        }
                        // lst_20 stays null when there is no second half, and the branches below
                        // test for that.
                        if (lst_02.Count > 1)
                        {
                            lst_20 = Util.GetStringList(lst_02[1], ID_PECA_TEXTO_VIRG);
                        }
                        // Each half must have at least two ID_PECA_TEXTO_VIRG fields unless the
                        // first field is an ABRIR reference. Lines that fail are dropped silently.
                        // This check is what lets the branches below read [1] of both halves
                        // without a count check.
                        if (!((lst_2.Count >= 2 || (lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ABRIR)) &&
                                (lst_20 == null || lst_20.Count >= 2 || (lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ABRIR))))
                        {
                            continue;
                        }
                    }

                    // An ABRIR reference runs a group's rule text, ave.m_actNN. For
                    // ID_PECA_TEXTO_PTnn with nn from 01 to 25, the call uses listBoxnn's
                    // selection. ID_PECA_TEXTO_PEnn uses the same group and text but the selection
                    // of listBox(nn+25), so PE05 reads listBox30. ID_V_PIC26 and
                    // ID_PECA_TEXTO_PT26 to PT49 call the two-argument overload for group nn-24,
                    // so PT30 is group 6 and ID_V_PIC26 is group 1. A key that matches none of
                    // these does nothing.
                    if (lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ABRIR)
                    {
                        // Drops the one-character prefix so the key can be compared with the ID
                        // constants.
                        string strPont = lst_2[0].Substring(1);
                        if (strPont == ID_PECA_TEXTO_PT01)
                            CheckBeneficio(01, ave.m_act01, listBox1.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT02)
                            CheckBeneficio(02, ave.m_act02, listBox2.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT03)
                            CheckBeneficio(03, ave.m_act03, listBox3.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT04)
                            CheckBeneficio(04, ave.m_act04, listBox4.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT05)
                            CheckBeneficio(05, ave.m_act05, listBox5.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT06)
                            CheckBeneficio(06, ave.m_act06, listBox6.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT07)
                            CheckBeneficio(07, ave.m_act07, listBox7.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT08)
                            CheckBeneficio(08, ave.m_act08, listBox8.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT09)
                            CheckBeneficio(09, ave.m_act09, listBox9.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT10)
                            CheckBeneficio(10, ave.m_act10, listBox10.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT11)
                            CheckBeneficio(11, ave.m_act11, listBox11.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT12)
                            CheckBeneficio(12, ave.m_act12, listBox12.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT13)
                            CheckBeneficio(13, ave.m_act13, listBox13.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT14)
                            CheckBeneficio(14, ave.m_act14, listBox14.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT15)
                            CheckBeneficio(15, ave.m_act15, listBox15.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT16)
                            CheckBeneficio(16, ave.m_act16, listBox16.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT17)
                            CheckBeneficio(17, ave.m_act17, listBox17.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT18)
                            CheckBeneficio(18, ave.m_act18, listBox18.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT19)
                            CheckBeneficio(19, ave.m_act19, listBox19.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT20)
                            CheckBeneficio(20, ave.m_act20, listBox20.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT21)
                            CheckBeneficio(21, ave.m_act21, listBox21.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT22)
                            CheckBeneficio(22, ave.m_act22, listBox22.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT23)
                            CheckBeneficio(23, ave.m_act23, listBox23.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT24)
                            CheckBeneficio(24, ave.m_act24, listBox24.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PT25)
                            CheckBeneficio(25, ave.m_act25, listBox25.SelectedIndex);

                        else if (strPont == ID_PECA_TEXTO_PE01)
                            CheckBeneficio(01, ave.m_act01, listBox26.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE02)
                            CheckBeneficio(02, ave.m_act02, listBox27.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE03)
                            CheckBeneficio(03, ave.m_act03, listBox28.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE04)
                            CheckBeneficio(04, ave.m_act04, listBox29.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE05)
                            CheckBeneficio(05, ave.m_act05, listBox30.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE06)
                            CheckBeneficio(06, ave.m_act06, listBox31.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE07)
                            CheckBeneficio(07, ave.m_act07, listBox32.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE08)
                            CheckBeneficio(08, ave.m_act08, listBox33.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE09)
                            CheckBeneficio(09, ave.m_act09, listBox34.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE10)
                            CheckBeneficio(10, ave.m_act10, listBox35.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE11)
                            CheckBeneficio(11, ave.m_act11, listBox36.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE12)
                            CheckBeneficio(12, ave.m_act12, listBox37.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE13)
                            CheckBeneficio(13, ave.m_act13, listBox38.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE14)
                            CheckBeneficio(14, ave.m_act14, listBox39.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE15)
                            CheckBeneficio(15, ave.m_act15, listBox40.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE16)
                            CheckBeneficio(16, ave.m_act16, listBox41.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE17)
                            CheckBeneficio(17, ave.m_act17, listBox42.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE18)
                            CheckBeneficio(18, ave.m_act18, listBox43.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE19)
                            CheckBeneficio(19, ave.m_act19, listBox44.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE20)
                            CheckBeneficio(20, ave.m_act20, listBox45.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE21)
                            CheckBeneficio(21, ave.m_act21, listBox46.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE22)
                            CheckBeneficio(22, ave.m_act22, listBox47.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE23)
                            CheckBeneficio(23, ave.m_act23, listBox48.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE24)
                            CheckBeneficio(24, ave.m_act24, listBox49.SelectedIndex);
                        else if (strPont == ID_PECA_TEXTO_PE25)
                            CheckBeneficio(25, ave.m_act25, listBox50.SelectedIndex);

                        else if (strPont == ID_V_PIC26)
                            CheckBeneficio(01, ave.m_act01);
                        else if (strPont == ID_PECA_TEXTO_PT26)
                            CheckBeneficio(02, ave.m_act02);
                        else if (strPont == ID_PECA_TEXTO_PT27)
                            CheckBeneficio(03, ave.m_act03);
                        else if (strPont == ID_PECA_TEXTO_PT28)
                            CheckBeneficio(04, ave.m_act04);
                        else if (strPont == ID_PECA_TEXTO_PT29)
                            CheckBeneficio(05, ave.m_act05);
                        else if (strPont == ID_PECA_TEXTO_PT30)
                            CheckBeneficio(06, ave.m_act06);
                        else if (strPont == ID_PECA_TEXTO_PT31)
                            CheckBeneficio(07, ave.m_act07);
                        else if (strPont == ID_PECA_TEXTO_PT32)
                            CheckBeneficio(08, ave.m_act08);
                        else if (strPont == ID_PECA_TEXTO_PT33)
                            CheckBeneficio(09, ave.m_act09);
                        else if (strPont == ID_PECA_TEXTO_PT34)
                            CheckBeneficio(10, ave.m_act10);
                        else if (strPont == ID_PECA_TEXTO_PT35)
                            CheckBeneficio(11, ave.m_act11);
                        else if (strPont == ID_PECA_TEXTO_PT36)
                            CheckBeneficio(12, ave.m_act12);
                        else if (strPont == ID_PECA_TEXTO_PT37)
                            CheckBeneficio(13, ave.m_act13);
                        else if (strPont == ID_PECA_TEXTO_PT38)
                            CheckBeneficio(14, ave.m_act14);
                        else if (strPont == ID_PECA_TEXTO_PT39)
                            CheckBeneficio(15, ave.m_act15);
                        else if (strPont == ID_PECA_TEXTO_PT40)
                            CheckBeneficio(16, ave.m_act16);
                        else if (strPont == ID_PECA_TEXTO_PT41)
                            CheckBeneficio(17, ave.m_act17);
                        else if (strPont == ID_PECA_TEXTO_PT42)
                            CheckBeneficio(18, ave.m_act18);
                        else if (strPont == ID_PECA_TEXTO_PT43)
                            CheckBeneficio(19, ave.m_act19);
                        else if (strPont == ID_PECA_TEXTO_PT44)
                            CheckBeneficio(20, ave.m_act20);
                        else if (strPont == ID_PECA_TEXTO_PT45)
                            CheckBeneficio(21, ave.m_act21);
                        else if (strPont == ID_PECA_TEXTO_PT46)
                            CheckBeneficio(22, ave.m_act22);
                        else if (strPont == ID_PECA_TEXTO_PT47)
                            CheckBeneficio(23, ave.m_act23);
                        else if (strPont == ID_PECA_TEXTO_PT48)
                            CheckBeneficio(24, ave.m_act24);
                        else if (strPont == ID_PECA_TEXTO_PT49)
                            CheckBeneficio(25, ave.m_act25);
                    }
                    else if (lst_2[0].Length > 5 && lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_ENVIO)
                    {
                        // This branch sets a control directly. It needs at least three fields: the
                        // key, the target panel number and the value. Only a line whose second
                        // field equals idEditPainel is applied.
                        if (lst_2.Count >= 3 && idEditPainel == Util.GetInt(lst_2[1]))
                        {
                            // The key map is the same as in the ABRIR branch: PT01 to PT25 select
                            // in listBox1 to listBox25, PE01 to PE25 in listBox26 to listBox50,
                            // and ID_V_PIC26 with PT26 to PT49 set checkVar01 to checkVar25. A
                            // list value must lie between -1 and the item count minus one, or
                            // SelectedIndex throws ArgumentOutOfRangeException; -1 clears the
                            // selection. A changed index raises SelectedIndexChanged, and its
                            // handlers run before the next rule line. The checkbox value is
                            // compared without Trim here, unlike in the option line above.
                            string strPont = lst_2[0].Substring(1);
                            if (strPont == ID_PECA_TEXTO_PT01)
                                listBox1.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT02)
                                listBox2.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT03)
                                listBox3.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT04)
                                listBox4.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT05)
                                listBox5.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT06)
                                listBox6.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT07)
                                listBox7.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT08)
                                listBox8.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT09)
                                listBox9.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT10)
                                listBox10.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT11)
                                listBox11.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT12)
                                listBox12.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT13)
                                listBox13.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT14)
                                listBox14.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT15)
                                listBox15.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT16)
                                listBox16.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT17)
                                listBox17.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT18)
                                listBox18.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT19)
                                listBox19.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT20)
                                listBox20.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT21)
                                listBox21.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT22)
                                listBox22.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT23)
                                listBox23.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT24)
                                listBox24.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PT25)
                                listBox25.SelectedIndex = Util.GetInt(lst_2[2]);

                            else if (strPont == ID_PECA_TEXTO_PE01)
                                listBox26.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE02)
                                listBox27.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE03)
                                listBox28.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE04)
                                listBox29.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE05)
                                listBox30.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE06)
                                listBox31.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE07)
                                listBox32.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE08)
                                listBox33.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE09)
                                listBox34.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE10)
                                listBox35.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE11)
                                listBox36.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE12)
                                listBox37.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE13)
                                listBox38.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE14)
                                listBox39.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE15)
                                listBox40.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE16)
                                listBox41.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE17)
                                listBox42.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE18)
                                listBox43.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE19)
                                listBox44.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE20)
                                listBox45.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE21)
                                listBox46.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE22)
                                listBox47.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE23)
                                listBox48.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE24)
                                listBox49.SelectedIndex = Util.GetInt(lst_2[2]);
                            else if (strPont == ID_PECA_TEXTO_PE25)
                                listBox50.SelectedIndex = Util.GetInt(lst_2[2]);

                            else if (strPont == ID_V_PIC26)
                                checkVar01.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT26)
                                checkVar02.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT27)
                                checkVar03.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT28)
                                checkVar04.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT29)
                                checkVar05.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT30)
                                checkVar06.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT31)
                                checkVar07.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT32)
                                checkVar08.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT33)
                                checkVar09.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT34)
                                checkVar10.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT35)
                                checkVar11.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT36)
                                checkVar12.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT37)
                                checkVar13.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT38)
                                checkVar14.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT39)
                                checkVar15.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT40)
                                checkVar16.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT41)
                                checkVar17.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT42)
                                checkVar18.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT43)
                                checkVar19.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT44)
                                checkVar20.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT45)
                                checkVar21.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT46)
                                checkVar22.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT47)
                                checkVar23.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT48)
                                checkVar24.Checked = lst_2[2] == ID_V_PIC27;
                            else if (strPont == ID_PECA_TEXTO_PT49)
                                checkVar25.Checked = lst_2[2] == ID_V_PIC27;
                        }
                    }
                    else
                    {
                        // This is the line that is neither ABRIR nor ENVIO. It needs a second half
                        // and a first field longer than 2 characters.
                        if (lst_20 != null && lst_2[0].Length > 2)
                        {
                            // This is the conditional form: the first field starts with
                            // ID_PECA_TEXTO_DB or ID_PECA_TEXTO_X_PONTOS. After the split on
                            // ID_PECA_TEXTO_DB, listSN[0] picks the test and listSN[1] names the
                            // list box whose selection is tested. A name shorter than 5 characters
                            // drops the line.
                            if (lst_2[0].Substring(0, 1) == ID_PECA_TEXTO_DB || lst_2[0].Substring(0, 2) == ID_PECA_TEXTO_X_PONTOS)
                            {
                                List<string> listSN = Util.GetStringList(lst_2[0], ID_PECA_TEXTO_DB);
                                if (listSN.Count < 2 || listSN[1].Length < 5)
                                    continue;

                                // -1 stays when the name matches no list box, which acts like
                                // 'nothing selected'. The ID_PECA_TEXTO_VIRG1 test then holds only
                                // for idEditPainel -1, and the ID_PECA_TEXTO_PT50 test holds for
                                // every other panel. For example, with idEditPainel 3 and an
                                // unknown name, a PT50 test fires.
                                int iPainelSelecionado = -1;
                                if (listSN[1] == ID_PECA_TEXTO_PT01)
                                    iPainelSelecionado = listBox1.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT02)
                                    iPainelSelecionado = listBox2.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT03)
                                    iPainelSelecionado = listBox3.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT04)
                                    iPainelSelecionado = listBox4.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT05)
                                    iPainelSelecionado = listBox5.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT06)
                                    iPainelSelecionado = listBox6.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT07)
                                    iPainelSelecionado = listBox7.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT08)
                                    iPainelSelecionado = listBox8.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT09)
                                    iPainelSelecionado = listBox9.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT10)
                                    iPainelSelecionado = listBox10.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT11)
                                    iPainelSelecionado = listBox11.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT12)
                                    iPainelSelecionado = listBox12.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT13)
                                    iPainelSelecionado = listBox13.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT14)
                                    iPainelSelecionado = listBox14.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT15)
                                    iPainelSelecionado = listBox15.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT16)
                                    iPainelSelecionado = listBox16.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT17)
                                    iPainelSelecionado = listBox17.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT18)
                                    iPainelSelecionado = listBox18.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT19)
                                    iPainelSelecionado = listBox19.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT20)
                                    iPainelSelecionado = listBox20.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT21)
                                    iPainelSelecionado = listBox21.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT22)
                                    iPainelSelecionado = listBox22.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT23)
                                    iPainelSelecionado = listBox23.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT24)
                                    iPainelSelecionado = listBox24.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PT25)
                                    iPainelSelecionado = listBox25.SelectedIndex;

                                else if (listSN[1] == ID_PECA_TEXTO_PE01)
                                    iPainelSelecionado = listBox26.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE02)
                                    iPainelSelecionado = listBox27.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE03)
                                    iPainelSelecionado = listBox28.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE04)
                                    iPainelSelecionado = listBox29.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE05)
                                    iPainelSelecionado = listBox30.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE06)
                                    iPainelSelecionado = listBox31.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE07)
                                    iPainelSelecionado = listBox32.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE08)
                                    iPainelSelecionado = listBox33.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE09)
                                    iPainelSelecionado = listBox34.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE10)
                                    iPainelSelecionado = listBox35.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE11)
                                    iPainelSelecionado = listBox36.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE12)
                                    iPainelSelecionado = listBox37.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE13)
                                    iPainelSelecionado = listBox38.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE14)
                                    iPainelSelecionado = listBox39.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE15)
                                    iPainelSelecionado = listBox40.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE16)
                                    iPainelSelecionado = listBox41.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE17)
                                    iPainelSelecionado = listBox42.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE18)
                                    iPainelSelecionado = listBox43.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE19)
                                    iPainelSelecionado = listBox44.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE20)
                                    iPainelSelecionado = listBox45.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE21)
                                    iPainelSelecionado = listBox46.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE22)
                                    iPainelSelecionado = listBox47.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE23)
                                    iPainelSelecionado = listBox48.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE24)
                                    iPainelSelecionado = listBox49.SelectedIndex;
                                else if (listSN[1] == ID_PECA_TEXTO_PE25)
                                    iPainelSelecionado = listBox50.SelectedIndex;

                                // && binds tighter than ||, so this reads (VIRG1 and the panel
                                // equals that list's selection) or (PT50 and the panel differs
                                // from it).
                                if (listSN[0] == ID_PECA_TEXTO_VIRG1 && idEditPainel == iPainelSelecionado || listSN[0] == ID_PECA_TEXTO_PT50 && idEditPainel != iPainelSelecionado)
                                {
                                    // The second field of the first half holds a mode followed by
                                    // panel ids, split on ID_PECA_TEXTO_X. With fewer than two
                                    // entries, nothing runs.
                                    lst_02 = Util.GetStringList(lst_2[1], ID_PECA_TEXTO_X);
                                    if (lst_02.Count > 1)
                                    {
                                        // Only the modes ID_PECA_TEXTO_TODOS and
                                        // ID_PECA_TEXTO_PT51 act. Both run the listed panels, and
                                        // the flag passed is true only for PT51. Any other mode
                                        // ignores the list.
                                        string strPainel = lst_02[0].Trim().ToUpper();  //TODOS OU LISTA PAINEIS
                                        lst_02.RemoveAt(0);

                                        if (strPainel == ID_PECA_TEXTO_TODOS || strPainel == ID_PECA_TEXTO_PT51)
                                        {
                                            foreach (string idPanel in lst_02)
                                            {
                                                // Ids are parsed with Convert.ToInt32, which allows
                                                // surrounding spaces. It throws FormatException on
                                                // other text and OverflowException beyond the int
                                                // range, and the exception leaves this method.
                                                // Panels run in list order.
                                                CheckBeneficio(Convert.ToInt32(idPanel), strPainel == ID_PECA_TEXTO_PT51);
                                            }
                                        }
                                    }
                                }
                                // The second half is tested on its own against the same selection:
                                // ID_PECA_TEXTO_DB for equal and ID_PECA_TEXTO_X_PONTOS for
                                // different. Both halves can fire for one line, with the first
                                // half first.
                                if (((lst_20[0] == ID_PECA_TEXTO_DB && idEditPainel == iPainelSelecionado) || (lst_20[0] == ID_PECA_TEXTO_X_PONTOS && idEditPainel != iPainelSelecionado)))
                                {
                                    lst_02 = Util.GetStringList(lst_20[1], ID_PECA_TEXTO_X);
                                    if (lst_02.Count > 1)
                                    {
                                        string strPainel = lst_02[0].Trim().ToUpper();  //TODOS OU LISTA PAINEIS
                                        lst_02.RemoveAt(0);

                                        if (strPainel == ID_PECA_TEXTO_TODOS || strPainel == ID_PECA_TEXTO_PT51)
                                        {
                                            foreach (string idPanel in lst_02)
                                            {
                                                CheckBeneficio(Convert.ToInt32(idPanel), strPainel == ID_PECA_TEXTO_PT51);
                                            }
                                        }
                                    }
                                }
                                // A conditional line never falls through to the plain panel-list
                                // form below, even when neither test held.
                                continue;
                            }
                        }
                        // This is the plain form: the first field of each half is a list of panel
                        // numbers split on ID_PECA_TEXTO_X. A half's second field is run when
                        // idEditPainel is in that list.
                        if (lst_20 != null)
                        {
                            List<string> lstTemp = Util.GetStringList(lst_2[0], ID_PECA_TEXTO_X);
                            List<string> lstTemp2 = Util.GetStringList(lst_20[0], ID_PECA_TEXTO_X);
                            // Entries are compared as text with the decimal form of idEditPainel,
                            // so for panel 3 the entry must be "3"; "03" does not match.
                            string strPainelSelecionado = System.Convert.ToString(idEditPainel);
                            if (lstTemp.Contains(strPainelSelecionado))
                            {
                                lst_02 = Util.GetStringList(lst_2[1], ID_PECA_TEXTO_X);
                                if (lst_02.Count > 1)
                                {
                                    string strPainel = lst_02[0].Trim().ToUpper();  //TODOS OU LISTA PAINEIS
                                    lst_02.RemoveAt(0);
                                    if (strPainel == ID_PECA_TEXTO_TODOS || strPainel == ID_PECA_TEXTO_PT51)
                                    {
                                        foreach (string idPanel in lst_02)
                                        {
                                            CheckBeneficio(Convert.ToInt32(idPanel), strPainel == ID_PECA_TEXTO_PT51);
                                        }
                                    }
                                }
                            }
                            // This is checked separately from the first half, so a panel listed in
                            // both halves runs both actions, first half first.
                            if (lstTemp2.Contains(strPainelSelecionado))
                            {
                                lst_02 = Util.GetStringList(lst_20[1], ID_PECA_TEXTO_X);
                                if (lst_02.Count > 1)
                                {
                                    string strPainel = lst_02[0].Trim().ToUpper();  //TODOS OU LISTA PAINEIS
                                    lst_02.RemoveAt(0);
                                    if (strPainel == ID_PECA_TEXTO_TODOS || strPainel == ID_PECA_TEXTO_PT51)
                                    {
                                        foreach (string idPanel in lst_02)
                                        {
                                            CheckBeneficio(Convert.ToInt32(idPanel), strPainel == ID_PECA_TEXTO_PT51);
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
