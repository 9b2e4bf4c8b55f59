/*
 * Copies the user's input from 25 numbered slots on the form into ave.m_val01 through ave.m_val25.
 * For each slot, the value of ave.m_tipNN is compared with members of auj to pick the control to
 * read. Slot N goes with the controls whose names end in N (GetVForm_chkN, GetVForm_cbxN,
 * GetVForm_tbxN, GetVForm_lstN) and with ave's m_tipNN, m_valNN and m_multSelNN fields.
 * StoreValues checks all 25 slots six times in a fixed order: check boxes, editable combo boxes,
 * other combo boxes, text boxes, single-select lists, then multi-select lists. A step writes a
 * slot only when that slot passes its test, and a slot that passes none keeps the m_valNN it had
 * before the call.
 */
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
        /// Overwrites ave.m_val01 to ave.m_val25 in place. It takes no parameters and returns
        /// nothing, so all input comes from the form's controls and from ave's m_tipNN and
        /// m_multSelNN fields as they stand at call time. Keep the blocks in their current order.
        /// If two of the compared auj members return equal values, one slot can match several
        /// blocks, and the last matching block then decides what is stored.
        /// </summary>
        private void StoreValues()
        {
            // Check box pass. Ck, Cl, CK and CL on auj are four separate members, because C# names
            // are case-sensitive. Writing CK here instead of Ck would tie the slot to the text box
            // test. The comparison uses ==, so the outcome follows whatever equality the types of
            // m_tip01 and auj.Ck() define.
            if (ave.m_tip01 == auj.Ck())
            {
                // In WinForms, Checked also reports true when a three-state check box is in the
                // indeterminate state. Such a box therefore takes the auj.ab() branch too.
                if (GetVForm_chk1.Checked)
                {
                    ave.m_val01 = auj.ab();
                }
                else
                {
                    // Both branches assign, so a check box slot never keeps its pre-call value.
                    // Only slots whose m_tip01 differs from auj.Ck() are left untouched by this
                    // block.
                    ave.m_val01 = auj.d();
                }
            }
            // Each slot block stands alone, so different slots can use different control kinds in
            // the same call. For example, slot 1 can be a check box while slot 2 is a text box.
            if (ave.m_tip02 == auj.Ck())
            {
                if (GetVForm_chk2.Checked)
                {
                    ave.m_val02 = auj.ab();
                }
                else
                {
                    ave.m_val02 = auj.d();
                }
            }
            // GetVForm_chk3 affects only slot 3. It is not read at all when ave.m_tip03 differs
            // from auj.Ck().
            if (ave.m_tip03 == auj.Ck())
            {
                if (GetVForm_chk3.Checked)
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
                if (GetVForm_chk4.Checked)
                {
                    ave.m_val04 = auj.ab();
                }
                else
                {
                    ave.m_val04 = auj.d();
                }
            }
            // Once ave.m_tip05 matches auj.Ck(), the old ave.m_val05 is always replaced by one of
            // exactly two results, from auj.ab() or auj.d().
            if (ave.m_tip05 == auj.Ck())
            {
                if (GetVForm_chk5.Checked)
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
                if (GetVForm_chk6.Checked)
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
                if (GetVForm_chk7.Checked)
                {
                    ave.m_val07 = auj.ab();
                }
                else
                {
                    ave.m_val07 = auj.d();
                }
            }
            // The numeric suffix is the only link between a slot's fields and its controls.
            // ave.m_tip08 and ave.m_val08 go with GetVForm_chk8, and a wrong suffix would store
            // one control's state in another slot without any error.
            if (ave.m_tip08 == auj.Ck())
            {
                if (GetVForm_chk8.Checked)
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
                if (GetVForm_chk9.Checked)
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
                if (GetVForm_chk10.Checked)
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
                if (GetVForm_chk11.Checked)
                {
                    ave.m_val11 = auj.ab();
                }
                else
                {
                    ave.m_val11 = auj.d();
                }
            }
            // Adding a 26th slot means adding a block with the new suffix to each of the six
            // passes, along with the matching ave fields and form controls. A pass left out means
            // that control kind is never read for the new slot.
            if (ave.m_tip12 == auj.Ck())
            {
                if (GetVForm_chk12.Checked)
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
                if (GetVForm_chk13.Checked)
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
                if (GetVForm_chk14.Checked)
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
                if (GetVForm_chk15.Checked)
                {
                    ave.m_val15 = auj.ab();
                }
                else
                {
                    ave.m_val15 = auj.d();
                }
            }
            // auj.Ck() is called again for every slot and its result is not held between calls.
            // Each comparison uses whatever it returns at that moment.
            if (ave.m_tip16 == auj.Ck())
            {
                if (GetVForm_chk16.Checked)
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
                if (GetVForm_chk17.Checked)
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
                if (GetVForm_chk18.Checked)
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
                if (GetVForm_chk19.Checked)
                {
                    ave.m_val19 = auj.ab();
                }
                else
                {
                    ave.m_val19 = auj.d();
                }
            }
            // A check box slot can end up holding only one of two results. Code that reads
            // ave.m_val20 later cannot tell a box the user left alone from one they clicked back
            // to the same state.
            if (ave.m_tip20 == auj.Ck())
            {
                if (GetVForm_chk20.Checked)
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
                if (GetVForm_chk21.Checked)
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
                if (GetVForm_chk22.Checked)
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
                if (GetVForm_chk23.Checked)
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
                if (GetVForm_chk24.Checked)
                {
                    ave.m_val24 = auj.ab();
                }
                else
                {
                    ave.m_val24 = auj.d();
                }
            }
            // Last block of the check box pass. Any slot whose m_tipNN also equals auj.Cl() can
            // still be overwritten by the combo box passes that follow.
            if (ave.m_tip25 == auj.Ck())
            {
                if (GetVForm_chk25.Checked)
                {
                    ave.m_val25 = auj.ab();
                }
                else
                {
                    ave.m_val25 = auj.d();
                }
            }
            // Combo pass for DropDown style. In this style the user can type text that matches no
            // item, so Text is stored instead of an index. Both the tip test and the style test
            // must hold. The style is read at call time, so changing DropDownStyle at run time
            // moves the slot between this pass and the next.
            if (ave.m_tip01 == auj.Cl() && GetVForm_cbx1.DropDownStyle == ComboBoxStyle.DropDown)
            {
                // Text is stored as is, without trimming, so spaces the user typed stay in the
                // value and an empty edit box stores its empty text.
                ave.m_val01 = GetVForm_cbx1.Text;
            }
            // Each block re-reads its own m_tipNN, so the order of slots within a pass does not
            // matter; only the order of passes does.
            if (ave.m_tip02 == auj.Cl() && GetVForm_cbx2.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val02 = GetVForm_cbx2.Text;
            }
            if (ave.m_tip03 == auj.Cl() && GetVForm_cbx3.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val03 = GetVForm_cbx3.Text;
            }
            if (ave.m_tip04 == auj.Cl() && GetVForm_cbx4.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val04 = GetVForm_cbx4.Text;
            }
            if (ave.m_tip05 == auj.Cl() && GetVForm_cbx5.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val05 = GetVForm_cbx5.Text;
            }
            if (ave.m_tip06 == auj.Cl() && GetVForm_cbx6.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val06 = GetVForm_cbx6.Text;
            }
            if (ave.m_tip07 == auj.Cl() && GetVForm_cbx7.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val07 = GetVForm_cbx7.Text;
            }
            if (ave.m_tip08 == auj.Cl() && GetVForm_cbx8.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val08 = GetVForm_cbx8.Text;
            }
            if (ave.m_tip09 == auj.Cl() && GetVForm_cbx9.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val09 = GetVForm_cbx9.Text;
            }
            // For a DropDown-style GetVForm_cbx10, typed text wins over an item picked earlier,
            // because Text reflects the edit area.
            if (ave.m_tip10 == auj.Cl() && GetVForm_cbx10.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val10 = GetVForm_cbx10.Text;
            }
            if (ave.m_tip11 == auj.Cl() && GetVForm_cbx11.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val11 = GetVForm_cbx11.Text;
            }
            if (ave.m_tip12 == auj.Cl() && GetVForm_cbx12.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val12 = GetVForm_cbx12.Text;
            }
            if (ave.m_tip13 == auj.Cl() && GetVForm_cbx13.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val13 = GetVForm_cbx13.Text;
            }
            if (ave.m_tip14 == auj.Cl() && GetVForm_cbx14.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val14 = GetVForm_cbx14.Text;
            }
            if (ave.m_tip15 == auj.Cl() && GetVForm_cbx15.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val15 = GetVForm_cbx15.Text;
            }
            if (ave.m_tip16 == auj.Cl() && GetVForm_cbx16.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val16 = GetVForm_cbx16.Text;
            }
            if (ave.m_tip17 == auj.Cl() && GetVForm_cbx17.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val17 = GetVForm_cbx17.Text;
            }
            if (ave.m_tip18 == auj.Cl() && GetVForm_cbx18.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val18 = GetVForm_cbx18.Text;
            }
            if (ave.m_tip19 == auj.Cl() && GetVForm_cbx19.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val19 = GetVForm_cbx19.Text;
            }
            if (ave.m_tip20 == auj.Cl() && GetVForm_cbx20.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val20 = GetVForm_cbx20.Text;
            }
            if (ave.m_tip21 == auj.Cl() && GetVForm_cbx21.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val21 = GetVForm_cbx21.Text;
            }
            // Only ComboBoxStyle.DropDown passes this test. A box set to Simple fails it even
            // though it also has an edit area, so its slot is stored by index in the next pass.
            if (ave.m_tip22 == auj.Cl() && GetVForm_cbx22.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val22 = GetVForm_cbx22.Text;
            }
            if (ave.m_tip23 == auj.Cl() && GetVForm_cbx23.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val23 = GetVForm_cbx23.Text;
            }
            if (ave.m_tip24 == auj.Cl() && GetVForm_cbx24.DropDownStyle == ComboBoxStyle.DropDown)
            {
                ave.m_val24 = GetVForm_cbx24.Text;
            }
            if (ave.m_tip25 == auj.Cl() && GetVForm_cbx25.DropDownStyle == ComboBoxStyle.DropDown)
            {
                // At this point every DropDown combo slot holds its text. The next pass tests the
                // opposite style condition, so no combo slot is written by both passes.
                ave.m_val25 = GetVForm_cbx25.Text;
            }
            // Combo pass for any style other than DropDown, i.e. DropDownList or Simple. The value
            // stored is the zero-based position of the selection, not the item text. For example,
            // with items A, B, C and B chosen, "1" is stored. With nothing chosen SelectedIndex is
            // -1, so "-1" is stored.
            if (ave.m_tip01 == auj.Cl() && GetVForm_cbx1.DropDownStyle != ComboBoxStyle.DropDown)
            {
                // The stored digits map back to an item only through the order in which the combo
                // box was filled. The item's text is not kept.
                ave.m_val01 = GetVForm_cbx1.SelectedIndex.ToString();
            }
            if (ave.m_tip02 == auj.Cl() && GetVForm_cbx2.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val02 = GetVForm_cbx2.SelectedIndex.ToString();
            }
            if (ave.m_tip03 == auj.Cl() && GetVForm_cbx3.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val03 = GetVForm_cbx3.SelectedIndex.ToString();
            }
            if (ave.m_tip04 == auj.Cl() && GetVForm_cbx4.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val04 = GetVForm_cbx4.SelectedIndex.ToString();
            }
            if (ave.m_tip05 == auj.Cl() && GetVForm_cbx5.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val05 = GetVForm_cbx5.SelectedIndex.ToString();
            }
            if (ave.m_tip06 == auj.Cl() && GetVForm_cbx6.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val06 = GetVForm_cbx6.SelectedIndex.ToString();
            }
            if (ave.m_tip07 == auj.Cl() && GetVForm_cbx7.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val07 = GetVForm_cbx7.SelectedIndex.ToString();
            }
            if (ave.m_tip08 == auj.Cl() && GetVForm_cbx8.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val08 = GetVForm_cbx8.SelectedIndex.ToString();
            }
            if (ave.m_tip09 == auj.Cl() && GetVForm_cbx9.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val09 = GetVForm_cbx9.SelectedIndex.ToString();
            }
            if (ave.m_tip10 == auj.Cl() && GetVForm_cbx10.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val10 = GetVForm_cbx10.SelectedIndex.ToString();
            }
            if (ave.m_tip11 == auj.Cl() && GetVForm_cbx11.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val11 = GetVForm_cbx11.SelectedIndex.ToString();
            }
            if (ave.m_tip12 == auj.Cl() && GetVForm_cbx12.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val12 = GetVForm_cbx12.SelectedIndex.ToString();
            }
            // If GetVForm_cbx13 is reordered or has items inserted before this runs, the stored
            // index refers to the new position.
            if (ave.m_tip13 == auj.Cl() && GetVForm_cbx13.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val13 = GetVForm_cbx13.SelectedIndex.ToString();
            }
            if (ave.m_tip14 == auj.Cl() && GetVForm_cbx14.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val14 = GetVForm_cbx14.SelectedIndex.ToString();
            }
            if (ave.m_tip15 == auj.Cl() && GetVForm_cbx15.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val15 = GetVForm_cbx15.SelectedIndex.ToString();
            }
            if (ave.m_tip16 == auj.Cl() && GetVForm_cbx16.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val16 = GetVForm_cbx16.SelectedIndex.ToString();
            }
            if (ave.m_tip17 == auj.Cl() && GetVForm_cbx17.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val17 = GetVForm_cbx17.SelectedIndex.ToString();
            }
            if (ave.m_tip18 == auj.Cl() && GetVForm_cbx18.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val18 = GetVForm_cbx18.SelectedIndex.ToString();
            }
            if (ave.m_tip19 == auj.Cl() && GetVForm_cbx19.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val19 = GetVForm_cbx19.SelectedIndex.ToString();
            }
            if (ave.m_tip20 == auj.Cl() && GetVForm_cbx20.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val20 = GetVForm_cbx20.SelectedIndex.ToString();
            }
            if (ave.m_tip21 == auj.Cl() && GetVForm_cbx21.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val21 = GetVForm_cbx21.SelectedIndex.ToString();
            }
            if (ave.m_tip22 == auj.Cl() && GetVForm_cbx22.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val22 = GetVForm_cbx22.SelectedIndex.ToString();
            }
            if (ave.m_tip23 == auj.Cl() && GetVForm_cbx23.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val23 = GetVForm_cbx23.SelectedIndex.ToString();
            }
            if (ave.m_tip24 == auj.Cl() && GetVForm_cbx24.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val24 = GetVForm_cbx24.SelectedIndex.ToString();
            }
            // Last block of the index pass. A box without a selection leaves "-1" in ave.m_val25
            // rather than a valid position.
            if (ave.m_tip25 == auj.Cl() && GetVForm_cbx25.DropDownStyle != ComboBoxStyle.DropDown)
            {
                ave.m_val25 = GetVForm_cbx25.SelectedIndex.ToString();
            }
            // Text box pass, keyed on auj.CK() with a capital K, a different member from the
            // auj.Ck() used for check boxes. This pass runs after both combo passes, so it
            // overrides them for any slot whose tip matches both.
            if (ave.m_tip01 == auj.CK())
            {
                // The text is copied unchanged: no trimming or parsing, an empty string for a
                // blank box, and any line breaks a multiline box contains.
                ave.m_val01 = GetVForm_tbx1.Text;
            }
            if (ave.m_tip02 == auj.CK())
            {
                ave.m_val02 = GetVForm_tbx2.Text;
            }
            if (ave.m_tip03 == auj.CK())
            {
                ave.m_val03 = GetVForm_tbx3.Text;
            }
            if (ave.m_tip04 == auj.CK())
            {
                ave.m_val04 = GetVForm_tbx4.Text;
            }
            if (ave.m_tip05 == auj.CK())
            {
                ave.m_val05 = GetVForm_tbx5.Text;
            }
            if (ave.m_tip06 == auj.CK())
            {
                ave.m_val06 = GetVForm_tbx6.Text;
            }
            if (ave.m_tip07 == auj.CK())
            {
                ave.m_val07 = GetVForm_tbx7.Text;
            }
            if (ave.m_tip08 == auj.CK())
            {
                ave.m_val08 = GetVForm_tbx8.Text;
            }
            if (ave.m_tip09 == auj.CK())
            {
                ave.m_val09 = GetVForm_tbx9.Text;
            }
            // No conversion happens here, so numeric input in GetVForm_tbx10 is stored as the
            // characters the user typed.
            if (ave.m_tip10 == auj.CK())
            {
                ave.m_val10 = GetVForm_tbx10.Text;
            }
            if (ave.m_tip11 == auj.CK())
            {
                ave.m_val11 = GetVForm_tbx11.Text;
            }
            if (ave.m_tip12 == auj.CK())
            {
                ave.m_val12 = GetVForm_tbx12.Text;
            }
            if (ave.m_tip13 == auj.CK())
            {
                ave.m_val13 = GetVForm_tbx13.Text;
            }
            if (ave.m_tip14 == auj.CK())
            {
                ave.m_val14 = GetVForm_tbx14.Text;
            }
            if (ave.m_tip15 == auj.CK())
            {
                ave.m_val15 = GetVForm_tbx15.Text;
            }
            if (ave.m_tip16 == auj.CK())
            {
                ave.m_val16 = GetVForm_tbx16.Text;
            }
            if (ave.m_tip17 == auj.CK())
            {
                ave.m_val17 = GetVForm_tbx17.Text;
            }
            if (ave.m_tip18 == auj.CK())
            {
                ave.m_val18 = GetVForm_tbx18.Text;
            }
            if (ave.m_tip19 == auj.CK())
            {
                ave.m_val19 = GetVForm_tbx19.Text;
            }
            // If ave.m_tip20 equals both auj.Cl() and auj.CK(), the text box contents replace the
            // combo value stored earlier in this call.
            if (ave.m_tip20 == auj.CK())
            {
                ave.m_val20 = GetVForm_tbx20.Text;
            }
            if (ave.m_tip21 == auj.CK())
            {
                ave.m_val21 = GetVForm_tbx21.Text;
            }
            if (ave.m_tip22 == auj.CK())
            {
                ave.m_val22 = GetVForm_tbx22.Text;
            }
            if (ave.m_tip23 == auj.CK())
            {
                ave.m_val23 = GetVForm_tbx23.Text;
            }
            if (ave.m_tip24 == auj.CK())
            {
                ave.m_val24 = GetVForm_tbx24.Text;
            }
            if (ave.m_tip25 == auj.CK())
            {
                // Last block of the text box pass. The two list passes that follow are keyed on
                // auj.CL(), which differs from the combo boxes' auj.Cl() only in letter case.
                ave.m_val25 = GetVForm_tbx25.Text;
            }
            // Single-select list pass. The stored flag ave.m_multSel01, not the list box's own
            // SelectionMode, decides between this pass and the multi-select one. The value is
            // SelectedIndex as digits, or "-1" when no row is selected.
            if (ave.m_tip01 == auj.CL() && ave.m_multSel01 == false)
            {
                // Same stored form as the index combo pass: "2" means the third row.
                ave.m_val01 = GetVForm_lst1.SelectedIndex.ToString();
            }
            if (ave.m_tip02 == auj.CL() && ave.m_multSel02 == false)
            {
                ave.m_val02 = GetVForm_lst2.SelectedIndex.ToString();
            }
            if (ave.m_tip03 == auj.CL() && ave.m_multSel03 == false)
            {
                ave.m_val03 = GetVForm_lst3.SelectedIndex.ToString();
            }
            if (ave.m_tip04 == auj.CL() && ave.m_multSel04 == false)
            {
                ave.m_val04 = GetVForm_lst4.SelectedIndex.ToString();
            }
            if (ave.m_tip05 == auj.CL() && ave.m_multSel05 == false)
            {
                ave.m_val05 = GetVForm_lst5.SelectedIndex.ToString();
            }
            if (ave.m_tip06 == auj.CL() && ave.m_multSel06 == false)
            {
                ave.m_val06 = GetVForm_lst6.SelectedIndex.ToString();
            }
            if (ave.m_tip07 == auj.CL() && ave.m_multSel07 == false)
            {
                ave.m_val07 = GetVForm_lst7.SelectedIndex.ToString();
            }
            if (ave.m_tip08 == auj.CL() && ave.m_multSel08 == false)
            {
                ave.m_val08 = GetVForm_lst8.SelectedIndex.ToString();
            }
            if (ave.m_tip09 == auj.CL() && ave.m_multSel09 == false)
            {
                ave.m_val09 = GetVForm_lst9.SelectedIndex.ToString();
            }
            // This block needs m_multSel10 == false and the multi-select block needs == true.
            // Which one runs depends only on that flag at call time.
            if (ave.m_tip10 == auj.CL() && ave.m_multSel10 == false)
            {
                ave.m_val10 = GetVForm_lst10.SelectedIndex.ToString();
            }
            if (ave.m_tip11 == auj.CL() && ave.m_multSel11 == false)
            {
                ave.m_val11 = GetVForm_lst11.SelectedIndex.ToString();
            }
            if (ave.m_tip12 == auj.CL() && ave.m_multSel12 == false)
            {
                ave.m_val12 = GetVForm_lst12.SelectedIndex.ToString();
            }
            if (ave.m_tip13 == auj.CL() && ave.m_multSel13 == false)
            {
                ave.m_val13 = GetVForm_lst13.SelectedIndex.ToString();
            }
            if (ave.m_tip14 == auj.CL() && ave.m_multSel14 == false)
            {
                ave.m_val14 = GetVForm_lst14.SelectedIndex.ToString();
            }
            if (ave.m_tip15 == auj.CL() && ave.m_multSel15 == false)
            {
                ave.m_val15 = GetVForm_lst15.SelectedIndex.ToString();
            }
            if (ave.m_tip16 == auj.CL() && ave.m_multSel16 == false)
            {
                ave.m_val16 = GetVForm_lst16.SelectedIndex.ToString();
            }
            if (ave.m_tip17 == auj.CL() && ave.m_multSel17 == false)
            {
                ave.m_val17 = GetVForm_lst17.SelectedIndex.ToString();
            }
            if (ave.m_tip18 == auj.CL() && ave.m_multSel18 == false)
            {
                ave.m_val18 = GetVForm_lst18.SelectedIndex.ToString();
            }
            if (ave.m_tip19 == auj.CL() && ave.m_multSel19 == false)
            {
                ave.m_val19 = GetVForm_lst19.SelectedIndex.ToString();
            }
            // No later block can change this slot, because the multi-select block requires
            // m_multSel20 to be true and this block required it to be false.
            if (ave.m_tip20 == auj.CL() && ave.m_multSel20 == false)
            {
                ave.m_val20 = GetVForm_lst20.SelectedIndex.ToString();
            }
            if (ave.m_tip21 == auj.CL() && ave.m_multSel21 == false)
            {
                ave.m_val21 = GetVForm_lst21.SelectedIndex.ToString();
            }
            if (ave.m_tip22 == auj.CL() && ave.m_multSel22 == false)
            {
                ave.m_val22 = GetVForm_lst22.SelectedIndex.ToString();
            }
            if (ave.m_tip23 == auj.CL() && ave.m_multSel23 == false)
            {
                ave.m_val23 = GetVForm_lst23.SelectedIndex.ToString();
            }
            if (ave.m_tip24 == auj.CL() && ave.m_multSel24 == false)
            {
                ave.m_val24 = GetVForm_lst24.SelectedIndex.ToString();
            }
            if (ave.m_tip25 == auj.CL() && ave.m_multSel25 == false)
            {
                ave.m_val25 = GetVForm_lst25.SelectedIndex.ToString();
            }
            // Multi-select list pass. Starts from auj.F() and appends, for each selected row, its
            // index followed by auj.E(). Rows are visited from 0 to Items.Count - 1, so indices
            // come out in ascending order whatever order the user clicked them in.
            if (ave.m_tip01 == auj.CL() && ave.m_multSel01 == true)
            {
                // val01 is local to this block, so nothing built for one slot carries over into
                // another.
                string val01 = auj.F();
                // An empty list skips the loop, and the trimmed auj.F() alone is stored.
                for (int i = 0; i < GetVForm_lst1.Items.Count; i++)
                {
                    if (GetVForm_lst1.SelectedIndices.Contains(i) == true)
                    {
                        // Example: four rows with rows 3 and 0 selected give auj.F() + "0" +
                        // auj.E() + "3" + auj.E(), which is then trimmed.
                        val01 += i.ToString() + auj.E();
                    }
                }
                // Trim removes white space only at the two ends of the finished string. White
                // space between indices is kept.
                ave.m_val01 = val01.Trim();
            }
            // Slot 2 starts over from auj.F(), and the loop counter restarts at 0 for its own
            // list.
            if (ave.m_tip02 == auj.CL() && ave.m_multSel02 == true)
            {
                string val02 = auj.F();
                for (int i = 0; i < GetVForm_lst2.Items.Count; i++)
                {
                    if (GetVForm_lst2.SelectedIndices.Contains(i) == true)
                    {
                        val02 += i.ToString() + auj.E();
                    }
                }
                ave.m_val02 = val02.Trim();
            }
            if (ave.m_tip03 == auj.CL() && ave.m_multSel03 == true)
            {
                string val03 = auj.F();
                for (int i = 0; i < GetVForm_lst3.Items.Count; i++)
                {
                    if (GetVForm_lst3.SelectedIndices.Contains(i) == true)
                    {
                        val03 += i.ToString() + auj.E();
                    }
                }
                ave.m_val03 = val03.Trim();
            }
            if (ave.m_tip04 == auj.CL() && ave.m_multSel04 == true)
            {
                string val04 = auj.F();
                for (int i = 0; i < GetVForm_lst4.Items.Count; i++)
                {
                    if (GetVForm_lst4.SelectedIndices.Contains(i) == true)
                    {
                        val04 += i.ToString() + auj.E();
                    }
                }
                ave.m_val04 = val04.Trim();
            }
            // If GetVForm_lst5 has rows but none are selected, nothing is appended and ave.m_val05
            // ends up the same as for an empty list.
            if (ave.m_tip05 == auj.CL() && ave.m_multSel05 == true)
            {
                string val05 = auj.F();
                for (int i = 0; i < GetVForm_lst5.Items.Count; i++)
                {
                    if (GetVForm_lst5.SelectedIndices.Contains(i) == true)
                    {
                        val05 += i.ToString() + auj.E();
                    }
                }
                ave.m_val05 = val05.Trim();
            }
            if (ave.m_tip06 == auj.CL() && ave.m_multSel06 == true)
            {
                string val06 = auj.F();
                for (int i = 0; i < GetVForm_lst6.Items.Count; i++)
                {
                    if (GetVForm_lst6.SelectedIndices.Contains(i) == true)
                    {
                        val06 += i.ToString() + auj.E();
                    }
                }
                ave.m_val06 = val06.Trim();
            }
            if (ave.m_tip07 == auj.CL() && ave.m_multSel07 == true)
            {
                string val07 = auj.F();
                for (int i = 0; i < GetVForm_lst7.Items.Count; i++)
                {
                    if (GetVForm_lst7.SelectedIndices.Contains(i) == true)
                    {
                        val07 += i.ToString() + auj.E();
                    }
                }
                ave.m_val07 = val07.Trim();
            }
            if (ave.m_tip08 == auj.CL() && ave.m_multSel08 == true)
            {
                string val08 = auj.F();
                for (int i = 0; i < GetVForm_lst8.Items.Count; i++)
                {
                    if (GetVForm_lst8.SelectedIndices.Contains(i) == true)
                    {
                        val08 += i.ToString() + auj.E();
                    }
                }
                ave.m_val08 = val08.Trim();
            }
            // Example: three rows, all selected, give auj.F() + "0" + auj.E() + "1" + auj.E() +
            // "2" + auj.E(). If auj.E() ends in white space, Trim drops the last one but keeps the
            // inner ones.
            if (ave.m_tip09 == auj.CL() && ave.m_multSel09 == true)
            {
                string val09 = auj.F();
                for (int i = 0; i < GetVForm_lst9.Items.Count; i++)
                {
                    if (GetVForm_lst9.SelectedIndices.Contains(i) == true)
                    {
                        val09 += i.ToString() + auj.E();
                    }
                }
                ave.m_val09 = val09.Trim();
            }
            if (ave.m_tip10 == auj.CL() && ave.m_multSel10 == true)
            {
                string val10 = auj.F();
                for (int i = 0; i < GetVForm_lst10.Items.Count; i++)
                {
                    if (GetVForm_lst10.SelectedIndices.Contains(i) == true)
                    {
                        val10 += i.ToString() + auj.E();
                    }
                }
                ave.m_val10 = val10.Trim();
            }
            if (ave.m_tip11 == auj.CL() && ave.m_multSel11 == true)
            {
                string val11 = auj.F();
                for (int i = 0; i < GetVForm_lst11.Items.Count; i++)
                {
                    if (GetVForm_lst11.SelectedIndices.Contains(i) == true)
                    {
                        val11 += i.ToString() + auj.E();
                    }
                }
                ave.m_val11 = val11.Trim();
            }
            if (ave.m_tip12 == auj.CL() && ave.m_multSel12 == true)
            {
                string val12 = auj.F();
                for (int i = 0; i < GetVForm_lst12.Items.Count; i++)
                {
                    if (GetVForm_lst12.SelectedIndices.Contains(i) == true)
                    {
                        val12 += i.ToString() + auj.E();
                    }
                }
                ave.m_val12 = val12.Trim();
            }
            // Rows are checked by index through SelectedIndices, so two rows with identical text
            // are still recorded as separate positions.
            if (ave.m_tip13 == auj.CL() && ave.m_multSel13 == true)
            {
                string val13 = auj.F();
                for (int i = 0; i < GetVForm_lst13.Items.Count; i++)
                {
                    if (GetVForm_lst13.SelectedIndices.Contains(i) == true)
                    {
                        val13 += i.ToString() + auj.E();
                    }
                }
                ave.m_val13 = val13.Trim();
            }
            if (ave.m_tip14 == auj.CL() && ave.m_multSel14 == true)
            {
                string val14 = auj.F();
                for (int i = 0; i < GetVForm_lst14.Items.Count; i++)
                {
                    if (GetVForm_lst14.SelectedIndices.Contains(i) == true)
                    {
                        val14 += i.ToString() + auj.E();
                    }
                }
                ave.m_val14 = val14.Trim();
            }
            if (ave.m_tip15 == auj.CL() && ave.m_multSel15 == true)
            {
                string val15 = auj.F();
                for (int i = 0; i < GetVForm_lst15.Items.Count; i++)
                {
                    if (GetVForm_lst15.SelectedIndices.Contains(i) == true)
                    {
                        val15 += i.ToString() + auj.E();
                    }
                }
                ave.m_val15 = val15.Trim();
            }
            if (ave.m_tip16 == auj.CL() && ave.m_multSel16 == true)
            {
                string val16 = auj.F();
                for (int i = 0; i < GetVForm_lst16.Items.Count; i++)
                {
                    if (GetVForm_lst16.SelectedIndices.Contains(i) == true)
                    {
                        val16 += i.ToString() + auj.E();
                    }
                }
                ave.m_val16 = val16.Trim();
            }
            // Trim runs once, after the loop. Trimming each piece instead would also strip any
            // white space between indices.
            if (ave.m_tip17 == auj.CL() && ave.m_multSel17 == true)
            {
                string val17 = auj.F();
                for (int i = 0; i < GetVForm_lst17.Items.Count; i++)
                {
                    if (GetVForm_lst17.SelectedIndices.Contains(i) == true)
                    {
                        val17 += i.ToString() + auj.E();
                    }
                }
                ave.m_val17 = val17.Trim();
            }
            if (ave.m_tip18 == auj.CL() && ave.m_multSel18 == true)
            {
                string val18 = auj.F();
                for (int i = 0; i < GetVForm_lst18.Items.Count; i++)
                {
                    if (GetVForm_lst18.SelectedIndices.Contains(i) == true)
                    {
                        val18 += i.ToString() + auj.E();
                    }
                }
                ave.m_val18 = val18.Trim();
            }
            if (ave.m_tip19 == auj.CL() && ave.m_multSel19 == true)
            {
                string val19 = auj.F();
                for (int i = 0; i < GetVForm_lst19.Items.Count; i++)
                {
                    if (GetVForm_lst19.SelectedIndices.Contains(i) == true)
                    {
                        val19 += i.ToString() + auj.E();
                    }
                }
                ave.m_val19 = val19.Trim();
            }
            if (ave.m_tip20 == auj.CL() && ave.m_multSel20 == true)
            {
                string val20 = auj.F();
                for (int i = 0; i < GetVForm_lst20.Items.Count; i++)
                {
                    if (GetVForm_lst20.SelectedIndices.Contains(i) == true)
                    {
                        val20 += i.ToString() + auj.E();
                    }
                }
                ave.m_val20 = val20.Trim();
            }
            // Only the rows selected when StoreValues runs are recorded. Selections made before
            // the list was refilled are not kept.
            if (ave.m_tip21 == auj.CL() && ave.m_multSel21 == true)
            {
                string val21 = auj.F();
                for (int i = 0; i < GetVForm_lst21.Items.Count; i++)
                {
                    if (GetVForm_lst21.SelectedIndices.Contains(i) == true)
                    {
                        val21 += i.ToString() + auj.E();
                    }
                }
                ave.m_val21 = val21.Trim();
            }
            if (ave.m_tip22 == auj.CL() && ave.m_multSel22 == true)
            {
                string val22 = auj.F();
                for (int i = 0; i < GetVForm_lst22.Items.Count; i++)
                {
                    if (GetVForm_lst22.SelectedIndices.Contains(i) == true)
                    {
                        val22 += i.ToString() + auj.E();
                    }
                }
                ave.m_val22 = val22.Trim();
            }
            if (ave.m_tip23 == auj.CL() && ave.m_multSel23 == true)
            {
                string val23 = auj.F();
                for (int i = 0; i < GetVForm_lst23.Items.Count; i++)
                {
                    if (GetVForm_lst23.SelectedIndices.Contains(i) == true)
                    {
                        val23 += i.ToString() + auj.E();
                    }
                }
                ave.m_val23 = val23.Trim();
            }
            if (ave.m_tip24 == auj.CL() && ave.m_multSel24 == true)
            {
                string val24 = auj.F();
                for (int i = 0; i < GetVForm_lst24.Items.Count; i++)
                {
                    if (GetVForm_lst24.SelectedIndices.Contains(i) == true)
                    {
                        val24 += i.ToString() + auj.E();
                    }
                }
                ave.m_val24 = val24.Trim();
            }
            // Final block of the final pass, so whatever it stores is the result for ave.m_val25
            // for this call.
            if (ave.m_tip25 == auj.CL() && ave.m_multSel25 == true)
            {
                string val25 = auj.F();
                for (int i = 0; i < GetVForm_lst25.Items.Count; i++)
                {
                    if (GetVForm_lst25.SelectedIndices.Contains(i) == true)
                    {
                        val25 += i.ToString() + auj.E();
                    }
                }
                // The trimmed string fully replaces the old ave.m_val25, even when no row is
                // selected.
                ave.m_val25 = val25.Trim();
            }
        }
    }
}
