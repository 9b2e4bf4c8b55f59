using System;
using System.Windows.Forms;
using System.Resources;
using System.Linq;
using asa;
using System.Drawing.Drawing2D;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm : Form
    {
        /// <summary>
        /// Copies the state of each of the 25 generated fields into ave.m_val01 to ave.m_val25,
        /// always as a string, whatever the control. The control read for field NN depends only on
        /// ave.m_tipNN. For combos it also depends on the drop-down style, and for lists on
        /// ave.m_multSelNN. So the controls shown to the user and these type values must agree. A
        /// field whose type matches none of the checks keeps whatever m_valNN already held. The
        /// passes run in a fixed order: checkboxes, editable combos, fixed combos, text boxes,
        /// single lists, multiple lists. Each block assigns outright, so if two type values were
        /// ever equal, the later pass would overwrite the earlier one.
        /// </summary>
        private void StoreValues()
        {
            // Checkbox pass. Both branches assign, so an unchecked box overwrites the field's
            // earlier value rather than leaving it alone. The same block repeats for fields 02 to
            // 25, with CheckNN paired to m_tipNN and m_valNN. Pairing the wrong control with a
            // field affects only that one field, which makes such a slip easy to miss.
            if (ave.m_tip01 == auj.Ck())
            {
                // Checked is true for both the Checked and the Indeterminate state. A three-state
                // box left in its middle state therefore stores the same value as a ticked one.
                if (Check01.Checked)
                {
                    ave.m_val01 = auj.ab();
                }
                else
                {
                    ave.m_val01 = auj.d();
                }
            }
            if (ave.m_tip02 == auj.Ck())
            {
                if (Check02.Checked)
                {
                    ave.m_val02 = auj.ab();
                }
                else
                {
                    ave.m_val02 = auj.d();
                }
            }
            if (ave.m_tip03 == auj.Ck())
            {
                if (Check03.Checked)
                {
                    ave.m_val03 = auj.ab();
                }
                else
                {
                    ave.m_val03 = auj.d();
                }
            }
            if (ave.m_tip04 == auj.Ck())
            {
                if (Check04.Checked)
                {
                    ave.m_val04 = auj.ab();
                }
                else
                {
                    ave.m_val04 = auj.d();
                }
            }
            if (ave.m_tip05 == auj.Ck())
            {
                if (Check05.Checked)
                {
                    ave.m_val05 = auj.ab();
                }
                else
                {
                    ave.m_val05 = auj.d();
                }
            }
            if (ave.m_tip06 == auj.Ck())
            {
                if (Check06.Checked)
                {
                    ave.m_val06 = auj.ab();
                }
                else
                {
                    ave.m_val06 = auj.d();
                }
            }
            if (ave.m_tip07 == auj.Ck())
            {
                if (Check07.Checked)
                {
                    ave.m_val07 = auj.ab();
                }
                else
                {
                    ave.m_val07 = auj.d();
                }
            }
            if (ave.m_tip08 == auj.Ck())
            {
                if (Check08.Checked)
                {
                    ave.m_val08 = auj.ab();
                }
                else
                {
                    ave.m_val08 = auj.d();
                }
            }
            if (ave.m_tip09 == auj.Ck())
            {
                if (Check09.Checked)
                {
                    ave.m_val09 = auj.ab();
                }
                else
                {
                    ave.m_val09 = auj.d();
                }
            }
            if (ave.m_tip10 == auj.Ck())
            {
                if (Check10.Checked)
                {
                    ave.m_val10 = auj.ab();
                }
                else
                {
                    ave.m_val10 = auj.d();
                }
            }
            if (ave.m_tip11 == auj.Ck())
            {
                if (Check11.Checked)
                {
                    ave.m_val11 = auj.ab();
                }
                else
                {
                    ave.m_val11 = auj.d();
                }
            }
            if (ave.m_tip12 == auj.Ck())
            {
                if (Check12.Checked)
                {
                    ave.m_val12 = auj.ab();
                }
                else
                {
                    ave.m_val12 = auj.d();
                }
            }
            if (ave.m_tip13 == auj.Ck())
            {
                if (Check13.Checked)
                {
                    ave.m_val13 = auj.ab();
                }
                else
                {
                    ave.m_val13 = auj.d();
                }
            }
            if (ave.m_tip14 == auj.Ck())
            {
                if (Check14.Checked)
                {
                    ave.m_val14 = auj.ab();
                }
                else
                {
                    ave.m_val14 = auj.d();
                }
            }
            if (ave.m_tip15 == auj.Ck())
            {
                if (Check15.Checked)
                {
                    ave.m_val15 = auj.ab();
                }
                else
                {
                    ave.m_val15 = auj.d();
                }
            }
            if (ave.m_tip16 == auj.Ck())
            {
                if (Check16.Checked)
                {
                    ave.m_val16 = auj.ab();
                }
                else
                {
                    ave.m_val16 = auj.d();
                }
            }
            if (ave.m_tip17 == auj.Ck())
            {
                if (Check17.Checked)
                {
                    ave.m_val17 = auj.ab();
                }
                else
                {
                    ave.m_val17 = auj.d();
                }
            }
            if (ave.m_tip18 == auj.Ck())
            {
                if (Check18.Checked)
                {
                    ave.m_val18 = auj.ab();
                }
                else
                {
                    ave.m_val18 = auj.d();
                }
            }
            if (ave.m_tip19 == auj.Ck())
            {
                if (Check19.Checked)
                {
                    ave.m_val19 = auj.ab();
                }
                else
                {
                    ave.m_val19 = auj.d();
                }
            }
            if (ave.m_tip20 == auj.Ck())
            {
                if (Check20.Checked)
                {
                    ave.m_val20 = auj.ab();
                }
                else
                {
                    ave.m_val20 = auj.d();
                }
            }
            if (ave.m_tip21 == auj.Ck())
            {
                if (Check21.Checked)
                {
                    ave.m_val21 = auj.ab();
                }
                else
                {
                    ave.m_val21 = auj.d();
                }
            }
            if (ave.m_tip22 == auj.Ck())
            {
                if (Check22.Checked)
                {
                    ave.m_val22 = auj.ab();
                }
                else
                {
                    ave.m_val22 = auj.d();
                }
            }
            if (ave.m_tip23 == auj.Ck())
            {
                if (Check23.Checked)
                {
                    ave.m_val23 = auj.ab();
                }
                else
                {
                    ave.m_val23 = auj.d();
                }
            }
            if (ave.m_tip24 == auj.Ck())
            {
                if (Check24.Checked)
                {
                    ave.m_val24 = auj.ab();
                }
                else
                {
                    ave.m_val24 = auj.d();
                }
            }
            if (ave.m_tip25 == auj.Ck())
            {
                if (Check25.Checked)
                {
                    ave.m_val25 = auj.ab();
                }
                else
                {
                    ave.m_val25 = auj.d();
                }
            }
            // Editable combo pass. With ComboBoxStyle.DropDown the user can type a value that is
            // not in the list, so the visible Text is stored rather than an index. A typed entry
            // and a picked entry are saved in the same way, as text.
            if (ave.m_tip01 == auj.Cl() && Combo01.DropDownStyle == ComboBoxStyle.DropDown)
            {
                // Text is read even when it is empty, so clearing the box stores an empty string
                // instead of keeping the earlier answer.
                ave.m_val01 = Combo01.Text;
            }
            if (ave.m_tip02 == auj.Cl() && Combo02.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val02 = Combo02.Text;
            }
            if (ave.m_tip03 == auj.Cl() && Combo03.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val03 = Combo03.Text;
            }
            if (ave.m_tip04 == auj.Cl() && Combo04.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val04 = Combo04.Text;
            }
            if (ave.m_tip05 == auj.Cl() && Combo05.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val05 = Combo05.Text;
            }
            if (ave.m_tip06 == auj.Cl() && Combo06.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val06 = Combo06.Text;
            }
            if (ave.m_tip07 == auj.Cl() && Combo07.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val07 = Combo07.Text;
            }
            if (ave.m_tip08 == auj.Cl() && Combo08.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val08 = Combo08.Text;
            }
            if (ave.m_tip09 == auj.Cl() && Combo09.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val09 = Combo09.Text;
            }
            if (ave.m_tip10 == auj.Cl() && Combo10.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val10 = Combo10.Text;
            }
            if (ave.m_tip11 == auj.Cl() && Combo11.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val11 = Combo11.Text;
            }
            if (ave.m_tip12 == auj.Cl() && Combo12.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val12 = Combo12.Text;
            }
            if (ave.m_tip13 == auj.Cl() && Combo13.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val13 = Combo13.Text;
            }
            if (ave.m_tip14 == auj.Cl() && Combo14.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val14 = Combo14.Text;
            }
            if (ave.m_tip15 == auj.Cl() && Combo15.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val15 = Combo15.Text;
            }
            if (ave.m_tip16 == auj.Cl() && Combo16.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val16 = Combo16.Text;
            }
            if (ave.m_tip17 == auj.Cl() && Combo17.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val17 = Combo17.Text;
            }
            if (ave.m_tip18 == auj.Cl() && Combo18.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val18 = Combo18.Text;
            }
            if (ave.m_tip19 == auj.Cl() && Combo19.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val19 = Combo19.Text;
            }
            if (ave.m_tip20 == auj.Cl() && Combo20.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val20 = Combo20.Text;
            }
            if (ave.m_tip21 == auj.Cl() && Combo21.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val21 = Combo21.Text;
            }
            if (ave.m_tip22 == auj.Cl() && Combo22.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val22 = Combo22.Text;
            }
            if (ave.m_tip23 == auj.Cl() && Combo23.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val23 = Combo23.Text;
            }
            if (ave.m_tip24 == auj.Cl() && Combo24.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val24 = Combo24.Text;
            }
            if (ave.m_tip25 == auj.Cl() && Combo25.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val25 = Combo25.Text;
            }
            // Fixed combo pass. The test is the exact complement of the editable pass above, so
            // each combo field is handled by exactly one of the two passes. Every style other than
            // DropDown stores the position instead of the text, not only DropDownList. The reader
            // of m_valNN therefore has to map the number back using the same item order the combo
            // was filled with; reordering the items changes what a saved number means.
            if (ave.m_tip01 == auj.Cl() && Combo01.DropDownStyle != ComboBoxStyle.DropDown)
            {
                // SelectedIndex is -1 when nothing is chosen, so an untouched combo stores "-1".
                // Choosing the third entry stores "2".
                ave.m_val01 = Combo01.SelectedIndex.ToString();
            }
            if (ave.m_tip02 == auj.Cl() && Combo02.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val02 = Combo02.SelectedIndex.ToString();
            }
            if (ave.m_tip03 == auj.Cl() && Combo03.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val03 = Combo03.SelectedIndex.ToString();
            }
            if (ave.m_tip04 == auj.Cl() && Combo04.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val04 = Combo04.SelectedIndex.ToString();
            }
            if (ave.m_tip05 == auj.Cl() && Combo05.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val05 = Combo05.SelectedIndex.ToString();
            }
            if (ave.m_tip06 == auj.Cl() && Combo06.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val06 = Combo06.SelectedIndex.ToString();
            }
            if (ave.m_tip07 == auj.Cl() && Combo07.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val07 = Combo07.SelectedIndex.ToString();
            }
            if (ave.m_tip08 == auj.Cl() && Combo08.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val08 = Combo08.SelectedIndex.ToString();
            }
            if (ave.m_tip09 == auj.Cl() && Combo09.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val09 = Combo09.SelectedIndex.ToString();
            }
            if (ave.m_tip10 == auj.Cl() && Combo10.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val10 = Combo10.SelectedIndex.ToString();
            }
            if (ave.m_tip11 == auj.Cl() && Combo11.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val11 = Combo11.SelectedIndex.ToString();
            }
            if (ave.m_tip12 == auj.Cl() && Combo12.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val12 = Combo12.SelectedIndex.ToString();
            }
            if (ave.m_tip13 == auj.Cl() && Combo13.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val13 = Combo13.SelectedIndex.ToString();
            }
            if (ave.m_tip14 == auj.Cl() && Combo14.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val14 = Combo14.SelectedIndex.ToString();
            }
            if (ave.m_tip15 == auj.Cl() && Combo15.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val15 = Combo15.SelectedIndex.ToString();
            }
            if (ave.m_tip16 == auj.Cl() && Combo16.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val16 = Combo16.SelectedIndex.ToString();
            }
            if (ave.m_tip17 == auj.Cl() && Combo17.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val17 = Combo17.SelectedIndex.ToString();
            }
            if (ave.m_tip18 == auj.Cl() && Combo18.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val18 = Combo18.SelectedIndex.ToString();
            }
            if (ave.m_tip19 == auj.Cl() && Combo19.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val19 = Combo19.SelectedIndex.ToString();
            }
            if (ave.m_tip20 == auj.Cl() && Combo20.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val20 = Combo20.SelectedIndex.ToString();
            }
            if (ave.m_tip21 == auj.Cl() && Combo21.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val21 = Combo21.SelectedIndex.ToString();
            }
            if (ave.m_tip22 == auj.Cl() && Combo22.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val22 = Combo22.SelectedIndex.ToString();
            }
            if (ave.m_tip23 == auj.Cl() && Combo23.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val23 = Combo23.SelectedIndex.ToString();
            }
            if (ave.m_tip24 == auj.Cl() && Combo24.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val24 = Combo24.SelectedIndex.ToString();
            }
            if (ave.m_tip25 == auj.Cl() && Combo25.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val25 = Combo25.SelectedIndex.ToString();
            }
            // Text box pass. The raw Text is stored with no trimming or checking, so leading or
            // trailing spaces and empty input reach m_valNN unchanged.
            if (ave.m_tip01 == auj.CK())
            {
                ave.m_val01 = textBox01.Text;
            }
            if (ave.m_tip02 == auj.CK())
            {
                ave.m_val02 = textBox02.Text;
            }
            if (ave.m_tip03 == auj.CK())
            {
                ave.m_val03 = textBox03.Text;
            }
            if (ave.m_tip04 == auj.CK())
            {
                ave.m_val04 = textBox04.Text;
            }
            if (ave.m_tip05 == auj.CK())
            {
                ave.m_val05 = textBox05.Text;
            }
            if (ave.m_tip06 == auj.CK())
            {
                ave.m_val06 = textBox06.Text;
            }
            if (ave.m_tip07 == auj.CK())
            {
                ave.m_val07 = textBox07.Text;
            }
            if (ave.m_tip08 == auj.CK())
            {
                ave.m_val08 = textBox08.Text;
            }
            if (ave.m_tip09 == auj.CK())
            {
                ave.m_val09 = textBox09.Text;
            }
            if (ave.m_tip10 == auj.CK())
            {
                ave.m_val10 = textBox10.Text;
            }
            if (ave.m_tip11 == auj.CK())
            {
                ave.m_val11 = textBox11.Text;
            }
            if (ave.m_tip12 == auj.CK())
            {
                ave.m_val12 = textBox12.Text;
            }
            if (ave.m_tip13 == auj.CK())
            {
                ave.m_val13 = textBox13.Text;
            }
            if (ave.m_tip14 == auj.CK())
            {
                ave.m_val14 = textBox14.Text;
            }
            if (ave.m_tip15 == auj.CK())
            {
                ave.m_val15 = textBox15.Text;
            }
            if (ave.m_tip16 == auj.CK())
            {
                ave.m_val16 = textBox16.Text;
            }
            if (ave.m_tip17 == auj.CK())
            {
                ave.m_val17 = textBox17.Text;
            }
            if (ave.m_tip18 == auj.CK())
            {
                ave.m_val18 = textBox18.Text;
            }
            if (ave.m_tip19 == auj.CK())
            {
                ave.m_val19 = textBox19.Text;
            }
            if (ave.m_tip20 == auj.CK())
            {
                ave.m_val20 = textBox20.Text;
            }
            if (ave.m_tip21 == auj.CK())
            {
                ave.m_val21 = textBox21.Text;
            }
            if (ave.m_tip22 == auj.CK())
            {
                ave.m_val22 = textBox22.Text;
            }
            if (ave.m_tip23 == auj.CK())
            {
                ave.m_val23 = textBox23.Text;
            }
            if (ave.m_tip24 == auj.CK())
            {
                ave.m_val24 = textBox24.Text;
            }
            if (ave.m_tip25 == auj.CK())
            {
                ave.m_val25 = textBox25.Text;
            }
            // Single-selection list pass. The branch is chosen by ave.m_multSelNN, not by the list
            // box's own SelectionMode. The flag and the control's mode therefore have to be set
            // together when the form is built, or the stored format will not match what the user
            // could pick.
            if (ave.m_tip01 == auj.CL() && ave.m_multSel01 == false)
            {
                // As with fixed combos, this stores the zero-based position, or "-1" when no row
                // is selected. Picking the fourth row stores "3".
                ave.m_val01 = listBox01.SelectedIndex.ToString();
            }
            if (ave.m_tip02 == auj.CL() && ave.m_multSel02 == false)
            {
                ave.m_val02 = listBox02.SelectedIndex.ToString();
            }
            if (ave.m_tip03 == auj.CL() && ave.m_multSel03 == false)
            {
                ave.m_val03 = listBox03.SelectedIndex.ToString();
            }
            if (ave.m_tip04 == auj.CL() && ave.m_multSel04 == false)
            {
                ave.m_val04 = listBox04.SelectedIndex.ToString();
            }
            if (ave.m_tip05 == auj.CL() && ave.m_multSel05 == false)
            {
                ave.m_val05 = listBox05.SelectedIndex.ToString();
            }
            if (ave.m_tip06 == auj.CL() && ave.m_multSel06 == false)
            {
                ave.m_val06 = listBox06.SelectedIndex.ToString();
            }
            if (ave.m_tip07 == auj.CL() && ave.m_multSel07 == false)
            {
                ave.m_val07 = listBox07.SelectedIndex.ToString();
            }
            if (ave.m_tip08 == auj.CL() && ave.m_multSel08 == false)
            {
                ave.m_val08 = listBox08.SelectedIndex.ToString();
            }
            if (ave.m_tip09 == auj.CL() && ave.m_multSel09 == false)
            {
                ave.m_val09 = listBox09.SelectedIndex.ToString();
            }
            if (ave.m_tip10 == auj.CL() && ave.m_multSel10 == false)
            {
                ave.m_val10 = listBox10.SelectedIndex.ToString();
            }
            if (ave.m_tip11 == auj.CL() && ave.m_multSel11 == false)
            {
                ave.m_val11 = listBox11.SelectedIndex.ToString();
            }
            if (ave.m_tip12 == auj.CL() && ave.m_multSel12 == false)
            {
                ave.m_val12 = listBox12.SelectedIndex.ToString();
            }
            if (ave.m_tip13 == auj.CL() && ave.m_multSel13 == false)
            {
                ave.m_val13 = listBox13.SelectedIndex.ToString();
            }
            if (ave.m_tip14 == auj.CL() && ave.m_multSel14 == false)
            {
                ave.m_val14 = listBox14.SelectedIndex.ToString();
            }
            if (ave.m_tip15 == auj.CL() && ave.m_multSel15 == false)
            {
                ave.m_val15 = listBox15.SelectedIndex.ToString();
            }
            if (ave.m_tip16 == auj.CL() && ave.m_multSel16 == false)
            {
                ave.m_val16 = listBox16.SelectedIndex.ToString();
            }
            if (ave.m_tip17 == auj.CL() && ave.m_multSel17 == false)
            {
                ave.m_val17 = listBox17.SelectedIndex.ToString();
            }
            if (ave.m_tip18 == auj.CL() && ave.m_multSel18 == false)
            {
                ave.m_val18 = listBox18.SelectedIndex.ToString();
            }
            if (ave.m_tip19 == auj.CL() && ave.m_multSel19 == false)
            {
                ave.m_val19 = listBox19.SelectedIndex.ToString();
            }
            if (ave.m_tip20 == auj.CL() && ave.m_multSel20 == false)
            {
                ave.m_val20 = listBox20.SelectedIndex.ToString();
            }
            if (ave.m_tip21 == auj.CL() && ave.m_multSel21 == false)
            {
                ave.m_val21 = listBox21.SelectedIndex.ToString();
            }
            if (ave.m_tip22 == auj.CL() && ave.m_multSel22 == false)
            {
                ave.m_val22 = listBox22.SelectedIndex.ToString();
            }
            if (ave.m_tip23 == auj.CL() && ave.m_multSel23 == false)
            {
                ave.m_val23 = listBox23.SelectedIndex.ToString();
            }
            if (ave.m_tip24 == auj.CL() && ave.m_multSel24 == false)
            {
                ave.m_val24 = listBox24.SelectedIndex.ToString();
            }
            if (ave.m_tip25 == auj.CL() && ave.m_multSel25 == false)
            {
                ave.m_val25 = listBox25.SelectedIndex.ToString();
            }
            // Multiple-selection list pass. The stored value starts with auj.F(), adds each
            // selected zero-based index followed by auj.E(), and is then trimmed. Whatever reads
            // this m_valNN has to split it with the same separator to recover the indices.
            if (ave.m_tip01 == auj.CL() && ave.m_multSel01 == true)
            {
                string val01 = auj.F();
                // Walking positions 0 to Count-1 and testing each one for membership puts the
                // indices in ascending order, whatever order the user clicked them in. Clicking
                // row 5, then row 0, then row 2 still writes 0, then 2, then 5.
                for (int i = 0; i < listBox01.Items.Count; i++)
                {
                    if (listBox01.SelectedIndices.Contains(i) == true)
                    {
                        // Every index is followed by auj.E(), including the last one. The Trim
                        // below removes only white space at both ends of the whole string; it
                        // removes nothing else.
                        val01 += i.ToString() + auj.E();
                    }
                }
                // If nothing is selected the loop adds nothing, so the stored value is auj.F()
                // trimmed. Readers of m_val01 must accept that value as "no selection".
                ave.m_val01 = val01.Trim();
            }
            if (ave.m_tip02 == auj.CL() && ave.m_multSel02 == true)
            {
                string val02 = auj.F();
                for (int i = 0; i < listBox02.Items.Count; i++)
                {
                    if (listBox02.SelectedIndices.Contains(i) == true)
                    {
                        val02 += i.ToString() + auj.E();
                    }
                }
                ave.m_val02 = val02.Trim();
            }
            if (ave.m_tip03 == auj.CL() && ave.m_multSel03 == true)
            {
                string val03 = auj.F();
                for (int i = 0; i < listBox03.Items.Count; i++)
                {
                    if (listBox03.SelectedIndices.Contains(i) == true)
                    {
                        val03 += i.ToString() + auj.E();
                    }
                }
                ave.m_val03 = val03.Trim();
            }
            if (ave.m_tip04 == auj.CL() && ave.m_multSel04 == true)
            {
                string val04 = auj.F();
                for (int i = 0; i < listBox04.Items.Count; i++)
                {
                    if (listBox04.SelectedIndices.Contains(i) == true)
                    {
                        val04 += i.ToString() + auj.E();
                    }
                }
                ave.m_val04 = val04.Trim();
            }
            if (ave.m_tip05 == auj.CL() && ave.m_multSel05 == true)
            {
                string val05 = auj.F();
                for (int i = 0; i < listBox05.Items.Count; i++)
                {
                    if (listBox05.SelectedIndices.Contains(i) == true)
                    {
                        val05 += i.ToString() + auj.E();
                    }
                }
                ave.m_val05 = val05.Trim();
            }
            if (ave.m_tip06 == auj.CL() && ave.m_multSel06 == true)
            {
                string val06 = auj.F();
                for (int i = 0; i < listBox06.Items.Count; i++)
                {
                    if (listBox06.SelectedIndices.Contains(i) == true)
                    {
                        val06 += i.ToString() + auj.E();
                    }
                }
                ave.m_val06 = val06.Trim();
            }
            if (ave.m_tip07 == auj.CL() && ave.m_multSel07 == true)
            {
                string val07 = auj.F();
                for (int i = 0; i < listBox07.Items.Count; i++)
                {
                    if (listBox07.SelectedIndices.Contains(i) == true)
                    {
                        val07 += i.ToString() + auj.E();
                    }
                }
                ave.m_val07 = val07.Trim();
            }
            if (ave.m_tip08 == auj.CL() && ave.m_multSel08 == true)
            {
                string val08 = auj.F();
                for (int i = 0; i < listBox08.Items.Count; i++)
                {
                    if (listBox08.SelectedIndices.Contains(i) == true)
                    {
                        val08 += i.ToString() + auj.E();
                    }
                }
                ave.m_val08 = val08.Trim();
            }
            if (ave.m_tip09 == auj.CL() && ave.m_multSel09 == true)
            {
                string val09 = auj.F();
                for (int i = 0; i < listBox09.Items.Count; i++)
                {
                    if (listBox09.SelectedIndices.Contains(i) == true)
                    {
                        val09 += i.ToString() + auj.E();
                    }
                }
                ave.m_val09 = val09.Trim();
            }
            if (ave.m_tip10 == auj.CL() && ave.m_multSel10 == true)
            {
                string val10 = auj.F();
                for (int i = 0; i < listBox10.Items.Count; i++)
                {
                    if (listBox10.SelectedIndices.Contains(i) == true)
                    {
                        val10 += i.ToString() + auj.E();
                    }
                }
                ave.m_val10 = val10.Trim();
            }
            if (ave.m_tip11 == auj.CL() && ave.m_multSel11 == true)
            {
                string val11 = auj.F();
                for (int i = 0; i < listBox11.Items.Count; i++)
                {
                    if (listBox11.SelectedIndices.Contains(i) == true)
                    {
                        val11 += i.ToString() + auj.E();
                    }
                }
                ave.m_val11 = val11.Trim();
            }
            if (ave.m_tip12 == auj.CL() && ave.m_multSel12 == true)
            {
                string val12 = auj.F();
                for (int i = 0; i < listBox12.Items.Count; i++)
                {
                    if (listBox12.SelectedIndices.Contains(i) == true)
                    {
                        val12 += i.ToString() + auj.E();
                    }
                }
                ave.m_val12 = val12.Trim();
            }
            if (ave.m_tip13 == auj.CL() && ave.m_multSel13 == true)
            {
                string val13 = auj.F();
                for (int i = 0; i < listBox13.Items.Count; i++)
                {
                    if (listBox13.SelectedIndices.Contains(i) == true)
                    {
                        val13 += i.ToString() + auj.E();
                    }
                }
                ave.m_val13 = val13.Trim();
            }
            if (ave.m_tip14 == auj.CL() && ave.m_multSel14 == true)
            {
                string val14 = auj.F();
                for (int i = 0; i < listBox14.Items.Count; i++)
                {
                    if (listBox14.SelectedIndices.Contains(i) == true)
                    {
                        val14 += i.ToString() + auj.E();
                    }
                }
                ave.m_val14 = val14.Trim();
            }
            if (ave.m_tip15 == auj.CL() && ave.m_multSel15 == true)
            {
                string val15 = auj.F();
                for (int i = 0; i < listBox15.Items.Count; i++)
                {
                    if (listBox15.SelectedIndices.Contains(i) == true)
                    {
                        val15 += i.ToString() + auj.E();
                    }
                }
                ave.m_val15 = val15.Trim();
            }
            if (ave.m_tip16 == auj.CL() && ave.m_multSel16 == true)
            {
                string val16 = auj.F();
                for (int i = 0; i < listBox16.Items.Count; i++)
                {
                    if (listBox16.SelectedIndices.Contains(i) == true)
                    {
                        val16 += i.ToString() + auj.E();
                    }
                }
                ave.m_val16 = val16.Trim();
            }
            if (ave.m_tip17 == auj.CL() && ave.m_multSel17 == true)
            {
                string val17 = auj.F();
                for (int i = 0; i < listBox17.Items.Count; i++)
                {
                    if (listBox17.SelectedIndices.Contains(i) == true)
                    {
                        val17 += i.ToString() + auj.E();
                    }
                }
                ave.m_val17 = val17.Trim();
            }
            if (ave.m_tip18 == auj.CL() && ave.m_multSel18 == true)
            {
                string val18 = auj.F();
                for (int i = 0; i < listBox18.Items.Count; i++)
                {
                    if (listBox18.SelectedIndices.Contains(i) == true)
                    {
                        val18 += i.ToString() + auj.E();
                    }
                }
                ave.m_val18 = val18.Trim();
            }
            if (ave.m_tip19 == auj.CL() && ave.m_multSel19 == true)
            {
                string val19 = auj.F();
                for (int i = 0; i < listBox19.Items.Count; i++)
                {
                    if (listBox19.SelectedIndices.Contains(i) == true)
                    {
                        val19 += i.ToString() + auj.E();
                    }
                }
                ave.m_val19 = val19.Trim();
            }
            if (ave.m_tip20 == auj.CL() && ave.m_multSel20 == true)
            {
                string val20 = auj.F();
                for (int i = 0; i < listBox20.Items.Count; i++)
                {
                    if (listBox20.SelectedIndices.Contains(i) == true)
                    {
                        val20 += i.ToString() + auj.E();
                    }
                }
                ave.m_val20 = val20.Trim();
            }
            if (ave.m_tip21 == auj.CL() && ave.m_multSel21 == true)
            {
                string val21 = auj.F();
                for (int i = 0; i < listBox21.Items.Count; i++)
                {
                    if (listBox21.SelectedIndices.Contains(i) == true)
                    {
                        val21 += i.ToString() + auj.E();
                    }
                }
                ave.m_val21 = val21.Trim();
            }
            if (ave.m_tip22 == auj.CL() && ave.m_multSel22 == true)
            {
                string val22 = auj.F();
                for (int i = 0; i < listBox22.Items.Count; i++)
                {
                    if (listBox22.SelectedIndices.Contains(i) == true)
                    {
                        val22 += i.ToString() + auj.E();
                    }
                }
                ave.m_val22 = val22.Trim();
            }
            if (ave.m_tip23 == auj.CL() && ave.m_multSel23 == true)
            {
                string val23 = auj.F();
                for (int i = 0; i < listBox23.Items.Count; i++)
                {
                    if (listBox23.SelectedIndices.Contains(i) == true)
                    {
                        val23 += i.ToString() + auj.E();
                    }
                }
                ave.m_val23 = val23.Trim();
            }
            if (ave.m_tip24 == auj.CL() && ave.m_multSel24 == true)
            {
                string val24 = auj.F();
                for (int i = 0; i < listBox24.Items.Count; i++)
                {
                    if (listBox24.SelectedIndices.Contains(i) == true)
                    {
                        val24 += i.ToString() + auj.E();
                    }
                }
                ave.m_val24 = val24.Trim();
            }
            // Field 25 is the last handled anywhere in this method. A further field would need its
            // own block in each of the six passes, plus matching m_tip, m_val and m_multSel
            // members on ave.
            if (ave.m_tip25 == auj.CL() && ave.m_multSel25 == true)
            {
                string val25 = auj.F();
                for (int i = 0; i < listBox25.Items.Count; i++)
                {
                    if (listBox25.SelectedIndices.Contains(i) == true)
                    {
                        val25 += i.ToString() + auj.E();
                    }
                }
                ave.m_val25 = val25.Trim();
            }
        }
    }
}
