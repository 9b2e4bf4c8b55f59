/*
 * Copies 25 numbered value slots held on ave into this form's 25 numbered control groups.
 * CriaTemplate first snapshots the slot values into ave.m_LastValEdt. It then makes five passes
 * over slots 1 to 25: text boxes, check boxes, list boxes, a prefix-stripping pass over combo
 * boxes, and combo box selection. A pass touches a slot only when its m_tipNN equals the result of
 * one asa.auj member. The prefix pass rewrites m_valNN before the combo selection pass reads it,
 * so that order must hold. Last it sets ave.m_iniciou and may store this form in PIC_V.V.Form01.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm : Form
    {

        //CriaTemplate
        private void CriaTemplate()
        {
            // A fresh list replaces whatever m_LastValEdt held before, so each call records only
            // the values present at this moment. It is built before any pass runs. That matters
            // because the combo prefix pass further down reassigns some m_valNN fields, and the
            // snapshot must keep the values exactly as they were on entry to CriaTemplate.
            ave.m_LastValEdt = new List<string>();

            // Element 0 holds the result of asa.auj.F(), which shifts every slot by one. After the
            // loop, m_LastValEdt[k] holds m_valk for k from 1 to 25, and the list has 26 entries.
            // Code that reads the snapshot by slot number must use the slot number itself as the
            // index, not the slot number minus one.
            ave.m_LastValEdt.Add(asa.auj.F());

            // Each of the 25 iterations matches exactly one of the branches below, so the loop
            // appends m_val01 through m_val25 in ascending order, one per iteration. Adding a slot
            // 26 needs both a larger bound here and a new branch. Raising only the bound adds
            // iterations that append nothing, and adding only a branch leaves it unreachable.
            for (Int32 i = 1; i <= 25; i++)
            {
                // The branches are independent ifs, not an else-if chain, so all 25 comparisons
                // run on every iteration: 625 tests in all, with exactly one true each time. The
                // order of the appended values comes from the loop counter, not from the order in
                // which the branches are written.
                if (i == 1)
                {
                    // Values are appended as they stand, with no null or empty check, so a null
                    // m_val01 becomes a null entry at index 1. Strings are immutable, so a later
                    // reassignment of ave.m_val01 does not change this entry. For example, a value
                    // of "-2" stays "-2" here even after the prefix pass below turns the field
                    // into "2".
                    ave.m_LastValEdt.Add(ave.m_val01);
                }
                if (i == 2)
                {
                    ave.m_LastValEdt.Add(ave.m_val02);
                }
                if (i == 3)
                {
                    ave.m_LastValEdt.Add(ave.m_val03);
                }
                if (i == 4)
                {
                    ave.m_LastValEdt.Add(ave.m_val04);
                }
                if (i == 5)
                {
                    ave.m_LastValEdt.Add(ave.m_val05);
                }
                if (i == 6)
                {
                    ave.m_LastValEdt.Add(ave.m_val06);
                }
                if (i == 7)
                {
                    ave.m_LastValEdt.Add(ave.m_val07);
                }
                if (i == 8)
                {
                    ave.m_LastValEdt.Add(ave.m_val08);
                }
                if (i == 9)
                {
                    ave.m_LastValEdt.Add(ave.m_val09);
                }
                if (i == 10)
                {
                    // The loop counter only picks a branch. The fields m_val01 to m_val25 are
                    // reached by name on ave, so nothing here indexes them by i, and each branch
                    // must name its own field.
                    ave.m_LastValEdt.Add(ave.m_val10);
                }
                if (i == 11)
                {
                    ave.m_LastValEdt.Add(ave.m_val11);
                }
                if (i == 12)
                {
                    ave.m_LastValEdt.Add(ave.m_val12);
                }
                if (i == 13)
                {
                    ave.m_LastValEdt.Add(ave.m_val13);
                }
                if (i == 14)
                {
                    ave.m_LastValEdt.Add(ave.m_val14);
                }
                if (i == 15)
                {
                    ave.m_LastValEdt.Add(ave.m_val15);
                }
                if (i == 16)
                {
                    ave.m_LastValEdt.Add(ave.m_val16);
                }
                if (i == 17)
                {
                    ave.m_LastValEdt.Add(ave.m_val17);
                }
                if (i == 18)
                {
                    ave.m_LastValEdt.Add(ave.m_val18);
                }
                if (i == 19)
                {
                    ave.m_LastValEdt.Add(ave.m_val19);
                }
                if (i == 20)
                {
                    ave.m_LastValEdt.Add(ave.m_val20);
                }
                if (i == 21)
                {
                    ave.m_LastValEdt.Add(ave.m_val21);
                }
                if (i == 22)
                {
                    ave.m_LastValEdt.Add(ave.m_val22);
                }
                if (i == 23)
                {
                    ave.m_LastValEdt.Add(ave.m_val23);
                }
                if (i == 24)
                {
                    ave.m_LastValEdt.Add(ave.m_val24);
                }
                if (i == 25)
                {
                    // The last branch. After i reaches 25 the loop ends, and every slot from 1 to
                    // 25 has exactly one entry in the snapshot.
                    ave.m_LastValEdt.Add(ave.m_val25);
                }
            }


            // Text box pass. For each slot whose m_tipNN equals asa.auj.CK(), the slot's value
            // goes into GetVForm_tbxNN. asa.auj.CK() is called anew for each of the 25 comparisons
            // rather than once before the pass. A slot that does not match CK() is skipped
            // entirely, and its text box keeps its earlier text.
            if (ave.m_tip01 == asa.auj.CK())
            {
                // Only a non-empty value overwrites the box, so an empty m_val01 leaves the text
                // the box already had, such as designer text. Length is read without a null test.
                // A slot that matches CK() must therefore hold a non-null m_val01 here, or a
                // NullReferenceException stops CriaTemplate before the later passes run and before
                // m_iniciou is set.
                if (ave.m_val01.Length > 0)
                {
                    // In WinForms, assigning Text raises the box's TextChanged event when the text
                    // actually changes. Any handler on GetVForm_tbx1 therefore runs now, before
                    // the check boxes, lists and combo boxes have been filled by the later passes.
                    GetVForm_tbx1.Text = ave.m_val01;
                }
            }
            // Each slot's block is independent of the others, so any subset of the 25 slots can
            // match CK(). Whether slot 1 matched has no effect on how slot 2 is handled.
            if (ave.m_tip02 == asa.auj.CK())
            {
                if (ave.m_val02.Length > 0)
                {
                    GetVForm_tbx2.Text = ave.m_val02;
                }
            }
            if (ave.m_tip03 == asa.auj.CK())
            {
                if (ave.m_val03.Length > 0)
                {
                    GetVForm_tbx3.Text = ave.m_val03;
                }
            }
            if (ave.m_tip04 == asa.auj.CK())
            {
                if (ave.m_val04.Length > 0)
                {
                    GetVForm_tbx4.Text = ave.m_val04;
                }
            }
            if (ave.m_tip05 == asa.auj.CK())
            {
                if (ave.m_val05.Length > 0)
                {
                    GetVForm_tbx5.Text = ave.m_val05;
                }
            }
            if (ave.m_tip06 == asa.auj.CK())
            {
                if (ave.m_val06.Length > 0)
                {
                    GetVForm_tbx6.Text = ave.m_val06;
                }
            }
            if (ave.m_tip07 == asa.auj.CK())
            {
                if (ave.m_val07.Length > 0)
                {
                    GetVForm_tbx7.Text = ave.m_val07;
                }
            }
            if (ave.m_tip08 == asa.auj.CK())
            {
                if (ave.m_val08.Length > 0)
                {
                    GetVForm_tbx8.Text = ave.m_val08;
                }
            }
            if (ave.m_tip09 == asa.auj.CK())
            {
                if (ave.m_val09.Length > 0)
                {
                    GetVForm_tbx9.Text = ave.m_val09;
                }
            }
            // Slot names pair a zero-padded field suffix with an unpadded control suffix: m_tip10
            // and m_val10 go with GetVForm_tbx10, just as m_tip01 went with GetVForm_tbx1. When a
            // block is copied to add or edit a slot, the field names and the control name must be
            // changed together.
            if (ave.m_tip10 == asa.auj.CK())
            {
                if (ave.m_val10.Length > 0)
                {
                    GetVForm_tbx10.Text = ave.m_val10;
                }
            }
            if (ave.m_tip11 == asa.auj.CK())
            {
                if (ave.m_val11.Length > 0)
                {
                    GetVForm_tbx11.Text = ave.m_val11;
                }
            }
            if (ave.m_tip12 == asa.auj.CK())
            {
                if (ave.m_val12.Length > 0)
                {
                    GetVForm_tbx12.Text = ave.m_val12;
                }
            }
            if (ave.m_tip13 == asa.auj.CK())
            {
                if (ave.m_val13.Length > 0)
                {
                    GetVForm_tbx13.Text = ave.m_val13;
                }
            }
            if (ave.m_tip14 == asa.auj.CK())
            {
                if (ave.m_val14.Length > 0)
                {
                    GetVForm_tbx14.Text = ave.m_val14;
                }
            }
            if (ave.m_tip15 == asa.auj.CK())
            {
                if (ave.m_val15.Length > 0)
                {
                    // Worked case: if m_tip15 equals CK() and m_val15 is "12.5", GetVForm_tbx15
                    // shows "12.5" unchanged. This pass does no parsing or trimming, unlike the
                    // list and combo passes, which convert the value to an integer index.
                    GetVForm_tbx15.Text = ave.m_val15;
                }
            }
            if (ave.m_tip16 == asa.auj.CK())
            {
                if (ave.m_val16.Length > 0)
                {
                    GetVForm_tbx16.Text = ave.m_val16;
                }
            }
            if (ave.m_tip17 == asa.auj.CK())
            {
                if (ave.m_val17.Length > 0)
                {
                    GetVForm_tbx17.Text = ave.m_val17;
                }
            }
            if (ave.m_tip18 == asa.auj.CK())
            {
                if (ave.m_val18.Length > 0)
                {
                    GetVForm_tbx18.Text = ave.m_val18;
                }
            }
            if (ave.m_tip19 == asa.auj.CK())
            {
                if (ave.m_val19.Length > 0)
                {
                    GetVForm_tbx19.Text = ave.m_val19;
                }
            }
            if (ave.m_tip20 == asa.auj.CK())
            {
                if (ave.m_val20.Length > 0)
                {
                    GetVForm_tbx20.Text = ave.m_val20;
                }
            }
            if (ave.m_tip21 == asa.auj.CK())
            {
                if (ave.m_val21.Length > 0)
                {
                    GetVForm_tbx21.Text = ave.m_val21;
                }
            }
            if (ave.m_tip22 == asa.auj.CK())
            {
                if (ave.m_val22.Length > 0)
                {
                    GetVForm_tbx22.Text = ave.m_val22;
                }
            }
            if (ave.m_tip23 == asa.auj.CK())
            {
                if (ave.m_val23.Length > 0)
                {
                    GetVForm_tbx23.Text = ave.m_val23;
                }
            }
            if (ave.m_tip24 == asa.auj.CK())
            {
                if (ave.m_val24.Length > 0)
                {
                    GetVForm_tbx24.Text = ave.m_val24;
                }
            }

            if (ave.m_tip25 == asa.auj.CK())
            {
                if (ave.m_val25.Length > 0)
                {
                    // Slot 25 ends the text box pass. Nothing in this pass clears a box whose slot
                    // does not match, or whose value is empty.
                    GetVForm_tbx25.Text = ave.m_val25;
                }
            }





            // Check box pass. It compares with asa.auj.Ck(), a different member from the CK() used
            // by the text box pass. The two names differ only in the case of the last letter, so
            // take care to keep the right one when editing either pass.
            if (ave.m_tip01 == asa.auj.Ck())
            {
                // An empty m_val01 skips the block, so the box keeps its current Checked state
                // instead of being cleared to false. Length is again read without a null test, so
                // a matching slot needs a non-null value.
                if (ave.m_val01.Length > 0)
                {
                    // Only the first character decides the state. Traces: "1" gives true, and so
                    // do "10" and "1abc". "0", "true", "2" and " 1" (with a leading space) all
                    // give false.
                    Boolean bb = false;
                    if (ave.m_val01[0] == '1')
                    {
                        bb = true;
                    }
                    // Checked is assigned even when the result is false, so a non-empty value that
                    // does not start with '1' actively clears a box that was checked beforehand.
                    // In WinForms, a change of Checked raises CheckedChanged.
                    GetVForm_chk1.Checked = bb;
                }
            }
            if (ave.m_tip02 == asa.auj.Ck())
            {
                if (ave.m_val02.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val02[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk2.Checked = bb;
                }
            }
            if (ave.m_tip03 == asa.auj.Ck())
            {
                if (ave.m_val03.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val03[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk3.Checked = bb;
                }
            }
            if (ave.m_tip04 == asa.auj.Ck())
            {
                if (ave.m_val04.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val04[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk4.Checked = bb;
                }
            }
            if (ave.m_tip05 == asa.auj.Ck())
            {
                if (ave.m_val05.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val05[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk5.Checked = bb;
                }
            }
            if (ave.m_tip06 == asa.auj.Ck())
            {
                if (ave.m_val06.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val06[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk6.Checked = bb;
                }
            }
            if (ave.m_tip07 == asa.auj.Ck())
            {
                if (ave.m_val07.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val07[0] == '1')
                    {
                        bb = true;
                    }
                    // In every slot of this pass, bb is declared inside its own block. Each of the
                    // 25 blocks therefore starts with a fresh false flag, and no state carries
                    // over from slot 6 to slot 7.
                    GetVForm_chk7.Checked = bb;
                }
            }
            if (ave.m_tip08 == asa.auj.Ck())
            {
                if (ave.m_val08.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val08[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk8.Checked = bb;
                }
            }
            if (ave.m_tip09 == asa.auj.Ck())
            {
                if (ave.m_val09.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val09[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk9.Checked = bb;
                }
            }
            if (ave.m_tip10 == asa.auj.Ck())
            {
                if (ave.m_val10.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val10[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk10.Checked = bb;
                }
            }
            if (ave.m_tip11 == asa.auj.Ck())
            {
                if (ave.m_val11.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val11[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk11.Checked = bb;
                }
            }
            if (ave.m_tip12 == asa.auj.Ck())
            {
                if (ave.m_val12.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val12[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk12.Checked = bb;
                }
            }
            if (ave.m_tip13 == asa.auj.Ck())
            {
                if (ave.m_val13.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val13[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk13.Checked = bb;
                }
            }
            if (ave.m_tip14 == asa.auj.Ck())
            {
                if (ave.m_val14.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val14[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk14.Checked = bb;
                }
            }
            if (ave.m_tip15 == asa.auj.Ck())
            {
                if (ave.m_val15.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val15[0] == '1')
                    {
                        bb = true;
                    }
                    // Worked case: if m_tip15 matches Ck() and m_val15 is "1", GetVForm_chk15 ends
                    // checked. If m_val15 is "01", the first character is '0', so the box ends
                    // unchecked even though the number the string spells is 1.
                    GetVForm_chk15.Checked = bb;
                }
            }
            if (ave.m_tip16 == asa.auj.Ck())
            {
                if (ave.m_val16.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val16[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk16.Checked = bb;
                }
            }
            if (ave.m_tip17 == asa.auj.Ck())
            {
                if (ave.m_val17.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val17[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk17.Checked = bb;
                }
            }
            if (ave.m_tip18 == asa.auj.Ck())
            {
                if (ave.m_val18.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val18[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk18.Checked = bb;
                }
            }
            if (ave.m_tip19 == asa.auj.Ck())
            {
                if (ave.m_val19.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val19[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk19.Checked = bb;
                }
            }
            if (ave.m_tip20 == asa.auj.Ck())
            {
                if (ave.m_val20.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val20[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk20.Checked = bb;
                }
            }
            if (ave.m_tip21 == asa.auj.Ck())
            {
                if (ave.m_val21.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val21[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk21.Checked = bb;
                }
            }
            if (ave.m_tip22 == asa.auj.Ck())
            {
                if (ave.m_val22.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val22[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk22.Checked = bb;
                }
            }
            if (ave.m_tip23 == asa.auj.Ck())
            {
                if (ave.m_val23.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val23[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk23.Checked = bb;
                }
            }
            if (ave.m_tip24 == asa.auj.Ck())
            {
                if (ave.m_val24.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val24[0] == '1')
                    {
                        bb = true;
                    }
                    GetVForm_chk24.Checked = bb;
                }
            }

            if (ave.m_tip25 == asa.auj.Ck())
            {
                if (ave.m_val25.Length > 0)
                {
                    Boolean bb = false;
                    if (ave.m_val25[0] == '1')
                    {
                        bb = true;
                    }
                    // Slot 25 ends the check box pass. Boxes of non-matching or empty slots keep
                    // their state.
                    GetVForm_chk25.Checked = bb;
                }
            }








            // List box pass for slots whose m_tipNN equals asa.auj.CL(). Here CL() with an
            // upper-case L drives the GetVForm_lstNN controls. The two combo passes further down
            // use Cl() with a lower-case l for GetVForm_cbxNN.
            if (ave.m_tip01 == asa.auj.CL())
            {
                // Both guards must pass before anything happens. A null m_lst01, or one with no
                // items, leaves GetVForm_lst1 untouched, including its current selection. m_val01
                // itself is not null-checked in this pass, and its Length is read below whenever
                // m_multSel01 is false.
                if (ave.m_lst01 != null)
                {
                    if (ave.m_lst01.Count > 0)
                    {
                        // The four-argument overload of ajustar_datos_en_combo_listas receives the
                        // control, the slot's list, the slot number 1 and the raw m_val01. The
                        // combo pass further down calls a three-argument overload without the
                        // value. The call comes before SelectedIndex is set, so whatever it does
                        // to the control is already in place when the index is applied.
                        ajustar_datos_en_combo_listas(GetVForm_lst1, ave.m_lst01, 1, ave.m_val01);

                        // Only single-selection slots get an index from m_val01. When m_multSel01
                        // is true, this method sets no selection itself and leaves the control as
                        // the call above left it.
                        if (ave.m_multSel01 == false)
                        {
                            // The index defaults to 0, so an empty m_val01 selects the first entry
                            // instead of leaving the list without a selection.
                            Int32 iidd = 0;
                            if (ave.m_val01.Length > 0)
                            {
                                // Convert.ToInt32 parses with the current culture and integer
                                // number rules. "2", " 2 " and "+2" all give 2, and "-1" gives -1.
                                // "2.5", "abc" or a number beyond the Int32 range throw
                                // FormatException or OverflowException, which leaves CriaTemplate
                                // at this point with m_iniciou not set.
                                iidd = Convert.ToInt32(ave.m_val01);
                            }
                            // Out-of-range indexes fall back to the first entry instead of raising
                            // an error. With m_lst01 holding 3 items: "2" selects index 2, "3" and
                            // "-1" both become 0, and "0" stays 0.
                            if (iidd < 0 || iidd >= ave.m_lst01.Count)
                            {
                                iidd = 0;
                            }
                            // The range test uses m_lst01.Count, not the control's own item count,
                            // so by now the control must hold at least as many items as m_lst01.
                            // The WinForms list controls throw ArgumentOutOfRangeException when
                            // SelectedIndex is at or beyond their item count. A change of index
                            // raises SelectedIndexChanged.
                            GetVForm_lst1.SelectedIndex = iidd;
                        }
                    }
                }
            }
            // Each list slot ties together four members: m_tip02, m_lst02, m_multSel02 and
            // m_val02, plus the control GetVForm_lst2 and the literal slot number 2. All of them
            // must change together when a slot is renumbered or copied.
            if (ave.m_tip02 == asa.auj.CL())
            {
                if (ave.m_lst02 != null)
                {
                    if (ave.m_lst02.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst2, ave.m_lst02, 2, ave.m_val02);

                        if (ave.m_multSel02 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val02.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val02);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst02.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst2.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip03 == asa.auj.CL())
            {
                if (ave.m_lst03 != null)
                {
                    if (ave.m_lst03.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst3, ave.m_lst03, 3, ave.m_val03);
                        // From slot 3 on there is no blank line between the call and the selection
                        // block, but the logic is the same as in slots 1 and 2. Any change to one
                        // slot's handling has to be repeated in all 25 blocks of this pass.
                        if (ave.m_multSel03 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val03.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val03);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst03.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst3.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip04 == asa.auj.CL())
            {
                if (ave.m_lst04 != null)
                {
                    if (ave.m_lst04.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst4, ave.m_lst04, 4, ave.m_val04);
                        if (ave.m_multSel04 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val04.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val04);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst04.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst4.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip05 == asa.auj.CL())
            {
                if (ave.m_lst05 != null)
                {
                    if (ave.m_lst05.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst5, ave.m_lst05, 5, ave.m_val05);
                        if (ave.m_multSel05 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val05.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val05);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst05.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst5.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip06 == asa.auj.CL())
            {
                if (ave.m_lst06 != null)
                {
                    if (ave.m_lst06.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst6, ave.m_lst06, 6, ave.m_val06);
                        if (ave.m_multSel06 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val06.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val06);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst06.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst6.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip07 == asa.auj.CL())
            {
                if (ave.m_lst07 != null)
                {
                    if (ave.m_lst07.Count > 0)
                    {
                        // Worked case: m_lst07 with 5 items, m_multSel07 false and m_val07 "4"
                        // selects the fifth entry. With m_val07 "5", the test 5 >= 5 is true, so
                        // the index falls back to 0.
                        ajustar_datos_en_combo_listas(GetVForm_lst7, ave.m_lst07, 7, ave.m_val07);
                        if (ave.m_multSel07 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val07.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val07);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst07.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst7.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip08 == asa.auj.CL())
            {
                if (ave.m_lst08 != null)
                {
                    if (ave.m_lst08.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst8, ave.m_lst08, 8, ave.m_val08);
                        if (ave.m_multSel08 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val08.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val08);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst08.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst8.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip09 == asa.auj.CL())
            {
                if (ave.m_lst09 != null)
                {
                    if (ave.m_lst09.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst9, ave.m_lst09, 9, ave.m_val09);
                        if (ave.m_multSel09 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val09.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val09);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst09.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst9.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip10 == asa.auj.CL())
            {
                if (ave.m_lst10 != null)
                {
                    if (ave.m_lst10.Count > 0)
                    {
                        // The slot number passed to the helper here is the plain integer 10,
                        // matching the control suffix, while the fields keep their two-digit form
                        // m_lst10 and m_multSel10.
                        ajustar_datos_en_combo_listas(GetVForm_lst10, ave.m_lst10, 10, ave.m_val10);
                        if (ave.m_multSel10 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val10.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val10);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst10.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst10.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip11 == asa.auj.CL())
            {
                if (ave.m_lst11 != null)
                {
                    if (ave.m_lst11.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst11, ave.m_lst11, 11, ave.m_val11);
                        if (ave.m_multSel11 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val11.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val11);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst11.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst11.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip12 == asa.auj.CL())
            {
                if (ave.m_lst12 != null)
                {
                    if (ave.m_lst12.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst12, ave.m_lst12, 12, ave.m_val12);
                        if (ave.m_multSel12 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val12.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val12);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst12.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst12.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip13 == asa.auj.CL())
            {
                if (ave.m_lst13 != null)
                {
                    if (ave.m_lst13.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst13, ave.m_lst13, 13, ave.m_val13);
                        if (ave.m_multSel13 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val13.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val13);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst13.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst13.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip14 == asa.auj.CL())
            {
                if (ave.m_lst14 != null)
                {
                    if (ave.m_lst14.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst14, ave.m_lst14, 14, ave.m_val14);
                        if (ave.m_multSel14 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val14.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val14);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst14.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst14.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip15 == asa.auj.CL())
            {
                if (ave.m_lst15 != null)
                {
                    if (ave.m_lst15.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst15, ave.m_lst15, 15, ave.m_val15);
                        // When m_multSel15 is true, m_val15 reaches only the helper call above and
                        // is never parsed here. A non-numeric m_val15 therefore does not reach
                        // Convert.ToInt32 in this pass.
                        if (ave.m_multSel15 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val15.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val15);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst15.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst15.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip16 == asa.auj.CL())
            {
                if (ave.m_lst16 != null)
                {
                    if (ave.m_lst16.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst16, ave.m_lst16, 16, ave.m_val16);
                        if (ave.m_multSel16 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val16.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val16);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst16.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst16.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip17 == asa.auj.CL())
            {
                if (ave.m_lst17 != null)
                {
                    if (ave.m_lst17.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst17, ave.m_lst17, 17, ave.m_val17);
                        if (ave.m_multSel17 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val17.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val17);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst17.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst17.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip18 == asa.auj.CL())
            {
                if (ave.m_lst18 != null)
                {
                    if (ave.m_lst18.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst18, ave.m_lst18, 18, ave.m_val18);
                        // Trace with m_multSel18 false, m_lst18 of 10 items and m_val18 "09":
                        // Convert.ToInt32 gives 9, which is below 10, so the tenth entry is
                        // selected. Leading zeros are accepted by the parse.
                        if (ave.m_multSel18 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val18.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val18);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst18.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst18.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip19 == asa.auj.CL())
            {
                if (ave.m_lst19 != null)
                {
                    if (ave.m_lst19.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst19, ave.m_lst19, 19, ave.m_val19);
                        if (ave.m_multSel19 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val19.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val19);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst19.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst19.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip20 == asa.auj.CL())
            {
                if (ave.m_lst20 != null)
                {
                    if (ave.m_lst20.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst20, ave.m_lst20, 20, ave.m_val20);
                        if (ave.m_multSel20 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val20.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val20);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst20.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst20.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip21 == asa.auj.CL())
            {
                if (ave.m_lst21 != null)
                {
                    if (ave.m_lst21.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst21, ave.m_lst21, 21, ave.m_val21);
                        if (ave.m_multSel21 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val21.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val21);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst21.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst21.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip22 == asa.auj.CL())
            {
                if (ave.m_lst22 != null)
                {
                    if (ave.m_lst22.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst22, ave.m_lst22, 22, ave.m_val22);
                        if (ave.m_multSel22 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val22.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val22);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst22.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst22.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip23 == asa.auj.CL())
            {
                if (ave.m_lst23 != null)
                {
                    if (ave.m_lst23.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst23, ave.m_lst23, 23, ave.m_val23);
                        if (ave.m_multSel23 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val23.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val23);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst23.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst23.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip24 == asa.auj.CL())
            {
                if (ave.m_lst24 != null)
                {
                    if (ave.m_lst24.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst24, ave.m_lst24, 24, ave.m_val24);
                        if (ave.m_multSel24 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val24.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val24);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst24.Count)
                            {
                                iidd = 0;
                            }
                            GetVForm_lst24.SelectedIndex = iidd;
                        }
                    }
                }
            }
            if (ave.m_tip25 == asa.auj.CL())
            {
                if (ave.m_lst25 != null)
                {
                    if (ave.m_lst25.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_lst25, ave.m_lst25, 25, ave.m_val25);
                        // The last list slot. The prefix pass runs after this one, so list values
                        // here are always seen in raw form. For example, "-3" parses to -3 and the
                        // index falls back to 0.
                        if (ave.m_multSel25 == false)
                        {
                            Int32 iidd = 0;
                            if (ave.m_val25.Length > 0)
                            {
                                iidd = Convert.ToInt32(ave.m_val25);
                            }
                            if (iidd < 0 || iidd >= ave.m_lst25.Count)
                            {
                                iidd = 0;
                            }
                            // Slot 25 ends the list pass. Lists whose slot did not match, or whose
                            // m_lstNN is null or empty, keep their earlier items and selection.
                            GetVForm_lst25.SelectedIndex = iidd;
                        }
                    }
                }
            }






            // Prefix pass for combo boxes whose m_tipNN equals asa.auj.Cl(). A value starting with
            // '-' switches the combo to an editable DropDown and loses the '-'. This pass must
            // stay ahead of the combo selection pass, which parses the rewritten value.
            if (ave.m_tip01 == asa.auj.Cl())
            {
                // This pass checks m_val01 for null, and a null value simply skips the slot here.
                // The selection pass below still reads its Length without such a check whenever
                // m_lst01 has items.
                if (ave.m_val01 != null)
                {
                    // The length test requires at least two characters, so a lone "-" is neither
                    // stripped nor used to change the style. It reaches the selection pass
                    // unchanged, where Convert.ToInt32("-") throws FormatException if m_lst01 has
                    // items.
                    if (ave.m_val01.Length > 1)
                    {
                        if (ave.m_val01[0] == '-')
                        {
                            // ComboBoxStyle.DropDown lets the user type into the box as well as
                            // pick from its list. Slots without the prefix keep the style the
                            // control already has, because nothing here sets DropDownList back.
                            GetVForm_cbx1.DropDownStyle = ComboBoxStyle.DropDown;
                            // Substring(1) drops exactly one character, and the result is written
                            // back to ave rather than kept in a local. Both the selection pass
                            // below and any later reader of ave.m_val01 see the stripped form.
                            // Trace: "-2" becomes "2", and "--2" becomes "-2", which the selection
                            // pass parses as -2 and resets to 0.
                            ave.m_val01 = ave.m_val01.Substring(1);                            
                        }
                    }
                }
            }
            if (ave.m_tip02 == asa.auj.Cl())
            {
                if (ave.m_val02 != null)
                {
                    if (ave.m_val02.Length > 1)
                    {
                        if (ave.m_val02[0] == '-')
                        {
                            GetVForm_cbx2.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val02 = ave.m_val02.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip03 == asa.auj.Cl())
            {
                if (ave.m_val03 != null)
                {
                    if (ave.m_val03.Length > 1)
                    {
                        if (ave.m_val03[0] == '-')
                        {
                            GetVForm_cbx3.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val03 = ave.m_val03.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip04 == asa.auj.Cl())
            {
                if (ave.m_val04 != null)
                {
                    if (ave.m_val04.Length > 1)
                    {
                        if (ave.m_val04[0] == '-')
                        {
                            GetVForm_cbx4.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val04 = ave.m_val04.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip05 == asa.auj.Cl())
            {
                if (ave.m_val05 != null)
                {
                    if (ave.m_val05.Length > 1)
                    {
                        if (ave.m_val05[0] == '-')
                        {
                            GetVForm_cbx5.DropDownStyle = ComboBoxStyle.DropDown;
                            // If CriaTemplate runs again with the same ave, m_val05 is already
                            // stripped and does not reach this line. GetVForm_cbx5 on a new form
                            // instance then keeps its designer style, while on this same instance
                            // it keeps the DropDown set earlier.
                            ave.m_val05 = ave.m_val05.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip06 == asa.auj.Cl())
            {
                if (ave.m_val06 != null)
                {
                    if (ave.m_val06.Length > 1)
                    {
                        if (ave.m_val06[0] == '-')
                        {
                            GetVForm_cbx6.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val06 = ave.m_val06.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip07 == asa.auj.Cl())
            {
                if (ave.m_val07 != null)
                {
                    if (ave.m_val07.Length > 1)
                    {
                        if (ave.m_val07[0] == '-')
                        {
                            GetVForm_cbx7.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val07 = ave.m_val07.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip08 == asa.auj.Cl())
            {
                if (ave.m_val08 != null)
                {
                    if (ave.m_val08.Length > 1)
                    {
                        if (ave.m_val08[0] == '-')
                        {
                            GetVForm_cbx8.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val08 = ave.m_val08.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip09 == asa.auj.Cl())
            {
                if (ave.m_val09 != null)
                {
                    if (ave.m_val09.Length > 1)
                    {
                        if (ave.m_val09[0] == '-')
                        {
                            GetVForm_cbx9.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val09 = ave.m_val09.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip10 == asa.auj.Cl())
            {
                if (ave.m_val10 != null)
                {
                    if (ave.m_val10.Length > 1)
                    {
                        if (ave.m_val10[0] == '-')
                        {
                            GetVForm_cbx10.DropDownStyle = ComboBoxStyle.DropDown;
                            // Trace for slot 10: m_val10 "-0" has length 2 and starts with '-'.
                            // GetVForm_cbx10 becomes editable and m_val10 becomes "0", which later
                            // selects the first entry.
                            ave.m_val10 = ave.m_val10.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip11 == asa.auj.Cl())
            {
                if (ave.m_val11 != null)
                {
                    if (ave.m_val11.Length > 1)
                    {
                        if (ave.m_val11[0] == '-')
                        {
                            GetVForm_cbx11.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val11 = ave.m_val11.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip12 == asa.auj.Cl())
            {
                if (ave.m_val12 != null)
                {
                    if (ave.m_val12.Length > 1)
                    {
                        if (ave.m_val12[0] == '-')
                        {
                            GetVForm_cbx12.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val12 = ave.m_val12.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip13 == asa.auj.Cl())
            {
                if (ave.m_val13 != null)
                {
                    if (ave.m_val13.Length > 1)
                    {
                        if (ave.m_val13[0] == '-')
                        {
                            GetVForm_cbx13.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val13 = ave.m_val13.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip14 == asa.auj.Cl())
            {
                if (ave.m_val14 != null)
                {
                    if (ave.m_val14.Length > 1)
                    {
                        if (ave.m_val14[0] == '-')
                        {
                            GetVForm_cbx14.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val14 = ave.m_val14.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip15 == asa.auj.Cl())
            {
                if (ave.m_val15 != null)
                {
                    if (ave.m_val15.Length > 1)
                    {
                        if (ave.m_val15[0] == '-')
                        {
                            GetVForm_cbx15.DropDownStyle = ComboBoxStyle.DropDown;
                            // Only the first character is tested. "3-" and " -3" (with a leading
                            // space) do not start with '-', so they keep the current style and
                            // pass on unchanged. The selection pass then parses " -3" as -3, which
                            // falls back to 0, and fails to parse "3-" with FormatException.
                            ave.m_val15 = ave.m_val15.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip16 == asa.auj.Cl())
            {
                if (ave.m_val16 != null)
                {
                    if (ave.m_val16.Length > 1)
                    {
                        if (ave.m_val16[0] == '-')
                        {
                            GetVForm_cbx16.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val16 = ave.m_val16.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip17 == asa.auj.Cl())
            {
                if (ave.m_val17 != null)
                {
                    if (ave.m_val17.Length > 1)
                    {
                        if (ave.m_val17[0] == '-')
                        {
                            GetVForm_cbx17.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val17 = ave.m_val17.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip18 == asa.auj.Cl())
            {
                if (ave.m_val18 != null)
                {
                    if (ave.m_val18.Length > 1)
                    {
                        if (ave.m_val18[0] == '-')
                        {
                            GetVForm_cbx18.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val18 = ave.m_val18.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip19 == asa.auj.Cl())
            {
                if (ave.m_val19 != null)
                {
                    if (ave.m_val19.Length > 1)
                    {
                        if (ave.m_val19[0] == '-')
                        {
                            GetVForm_cbx19.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val19 = ave.m_val19.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip20 == asa.auj.Cl())
            {
                if (ave.m_val20 != null)
                {
                    if (ave.m_val20.Length > 1)
                    {
                        if (ave.m_val20[0] == '-')
                        {
                            GetVForm_cbx20.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val20 = ave.m_val20.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip21 == asa.auj.Cl())
            {
                if (ave.m_val21 != null)
                {
                    if (ave.m_val21.Length > 1)
                    {
                        if (ave.m_val21[0] == '-')
                        {
                            GetVForm_cbx21.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val21 = ave.m_val21.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip22 == asa.auj.Cl())
            {
                if (ave.m_val22 != null)
                {
                    if (ave.m_val22.Length > 1)
                    {
                        if (ave.m_val22[0] == '-')
                        {
                            GetVForm_cbx22.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val22 = ave.m_val22.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip23 == asa.auj.Cl())
            {
                if (ave.m_val23 != null)
                {
                    if (ave.m_val23.Length > 1)
                    {
                        if (ave.m_val23[0] == '-')
                        {
                            GetVForm_cbx23.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val23 = ave.m_val23.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip24 == asa.auj.Cl())
            {
                if (ave.m_val24 != null)
                {
                    if (ave.m_val24.Length > 1)
                    {
                        if (ave.m_val24[0] == '-')
                        {
                            GetVForm_cbx24.DropDownStyle = ComboBoxStyle.DropDown;
                            ave.m_val24 = ave.m_val24.Substring(1);
                        }
                    }
                }
            }
            if (ave.m_tip25 == asa.auj.Cl())
            {
                if (ave.m_val25 != null)
                {
                    if (ave.m_val25.Length > 1)
                    {
                        if (ave.m_val25[0] == '-')
                        {
                            GetVForm_cbx25.DropDownStyle = ComboBoxStyle.DropDown;
                            // Last prefix slot. From here on, each m_valNN that matched Cl() and
                            // started with '-' at a length over 1 holds its value without that
                            // first character.
                            ave.m_val25 = ave.m_val25.Substring(1);
                        }
                    }
                }
            }






            // Combo selection pass, again keyed on asa.auj.Cl(). It relies on the prefix pass
            // above having already removed a leading '-'. A value stored as "-2" therefore selects
            // index 2 here instead of being read as -2.
            if (ave.m_tip01 == asa.auj.Cl()) // combobox
            {
                // As in the list pass, a null or empty m_lst01 skips the slot completely.
                // GetVForm_cbx1 keeps its earlier items and selection, and m_val01 is never
                // parsed.
                if (ave.m_lst01 != null)
                {
                    if (ave.m_lst01.Count > 0)
                    {
                        // The three-argument overload of the helper is used here, with no m_val01
                        // argument. It is called before the index is applied, so whatever it
                        // changes on GetVForm_cbx1 is in place when SelectedIndex is set.
                        ajustar_datos_en_combo_listas(GetVForm_cbx1, ave.m_lst01, 1);
                        // There is no multi-selection flag for combo boxes. Every matching slot
                        // with a non-empty list gets a SelectedIndex, which defaults to 0 when
                        // m_val01 is empty.
                        Int32 iidd = 0;
                        if (ave.m_val01.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val01);
                        }
                        // Same clamp as in the list pass. With m_lst01 of 4 items, "3" selects 3,
                        // while "4" and "-1" select 0. A value of -1 can only arrive here as "--1"
                        // before stripping, because a single leading '-' has already been removed,
                        // turning "-1" into "1".
                        if (iidd < 0 || iidd >= ave.m_lst01.Count)
                        {
                            iidd = 0;
                        }
                        // In a DropDown combo, selecting an index also sets the editable text to
                        // that item's text. A slot switched to DropDown above therefore opens
                        // showing the chosen entry rather than the raw slot value.
                        GetVForm_cbx1.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip02 == asa.auj.Cl())
            {
                if (ave.m_lst02 != null)
                {
                    if (ave.m_lst02.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx2, ave.m_lst02, 2);
                        Int32 iidd = 0;
                        if (ave.m_val02.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val02);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst02.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx2.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip03 == asa.auj.Cl())
            {
                if (ave.m_lst03 != null)
                {
                    if (ave.m_lst03.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx3, ave.m_lst03, 3);
                        Int32 iidd = 0;
                        if (ave.m_val03.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val03);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst03.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx3.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip04 == asa.auj.Cl())
            {
                if (ave.m_lst04 != null)
                {
                    if (ave.m_lst04.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx4, ave.m_lst04, 4);
                        Int32 iidd = 0;
                        if (ave.m_val04.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val04);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst04.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx4.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip05 == asa.auj.Cl())
            {
                if (ave.m_lst05 != null)
                {
                    if (ave.m_lst05.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx5, ave.m_lst05, 5);
                        Int32 iidd = 0;
                        if (ave.m_val05.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val05);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst05.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx5.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip06 == asa.auj.Cl())
            {
                if (ave.m_lst06 != null)
                {
                    if (ave.m_lst06.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx6, ave.m_lst06, 6);
                        Int32 iidd = 0;
                        if (ave.m_val06.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val06);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst06.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx6.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip07 == asa.auj.Cl())
            {
                if (ave.m_lst07 != null)
                {
                    if (ave.m_lst07.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx7, ave.m_lst07, 7);
                        Int32 iidd = 0;
                        if (ave.m_val07.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val07);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst07.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx7.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip08 == asa.auj.Cl())
            {
                if (ave.m_lst08 != null)
                {
                    if (ave.m_lst08.Count > 0)
                    {
                        // Worked case: m_tip08 matches Cl(), m_val08 was "-1" and m_lst08 has 2
                        // items. The prefix pass made GetVForm_cbx8 editable and set m_val08 to
                        // "1". Here iidd is 1, which is below Count 2, so the second entry is
                        // selected.
                        ajustar_datos_en_combo_listas(GetVForm_cbx8, ave.m_lst08, 8);
                        Int32 iidd = 0;
                        if (ave.m_val08.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val08);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst08.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx8.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip09 == asa.auj.Cl())
            {
                if (ave.m_lst09 != null)
                {
                    if (ave.m_lst09.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx9, ave.m_lst09, 9);
                        Int32 iidd = 0;
                        if (ave.m_val09.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val09);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst09.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx9.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip10 == asa.auj.Cl())
            {
                if (ave.m_lst10 != null)
                {
                    if (ave.m_lst10.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx10, ave.m_lst10, 10);
                        Int32 iidd = 0;
                        if (ave.m_val10.Length > 0)
                        {
                            // Trace: m_val10 "+3" is not stripped, because it starts with '+'.
                            // Convert.ToInt32 accepts the sign and gives 3, which selects index 3
                            // when m_lst10 has more than 3 items and falls back to 0 otherwise.
                            iidd = Convert.ToInt32(ave.m_val10);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst10.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx10.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip11 == asa.auj.Cl())
            {
                if (ave.m_lst11 != null)
                {
                    if (ave.m_lst11.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx11, ave.m_lst11, 11);
                        Int32 iidd = 0;
                        if (ave.m_val11.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val11);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst11.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx11.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip12 == asa.auj.Cl())
            {
                if (ave.m_lst12 != null)
                {
                    if (ave.m_lst12.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx12, ave.m_lst12, 12);
                        Int32 iidd = 0;
                        if (ave.m_val12.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val12);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst12.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx12.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip13 == asa.auj.Cl())
            {
                if (ave.m_lst13 != null)
                {
                    if (ave.m_lst13.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx13, ave.m_lst13, 13);
                        Int32 iidd = 0;
                        if (ave.m_val13.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val13);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst13.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx13.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip14 == asa.auj.Cl())
            {
                if (ave.m_lst14 != null)
                {
                    if (ave.m_lst14.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx14, ave.m_lst14, 14);
                        Int32 iidd = 0;
                        if (ave.m_val14.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val14);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst14.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx14.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip15 == asa.auj.Cl())
            {
                if (ave.m_lst15 != null)
                {
                    if (ave.m_lst15.Count > 0)
                    {
                        // The stripping rewrote ave.m_val15 before this point, so m_LastValEdt[15]
                        // and ave.m_val15 can now differ. The snapshot keeps the leading '-',
                        // while the field and the selected index reflect the stripped number.
                        ajustar_datos_en_combo_listas(GetVForm_cbx15, ave.m_lst15, 15);
                        Int32 iidd = 0;
                        if (ave.m_val15.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val15);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst15.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx15.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip16 == asa.auj.Cl())
            {
                if (ave.m_lst16 != null)
                {
                    if (ave.m_lst16.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx16, ave.m_lst16, 16);
                        Int32 iidd = 0;
                        if (ave.m_val16.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val16);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst16.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx16.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip17 == asa.auj.Cl())
            {
                if (ave.m_lst17 != null)
                {
                    if (ave.m_lst17.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx17, ave.m_lst17, 17);
                        Int32 iidd = 0;
                        if (ave.m_val17.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val17);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst17.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx17.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip18 == asa.auj.Cl())
            {
                if (ave.m_lst18 != null)
                {
                    if (ave.m_lst18.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx18, ave.m_lst18, 18);
                        Int32 iidd = 0;
                        if (ave.m_val18.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val18);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst18.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx18.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip19 == asa.auj.Cl())
            {
                if (ave.m_lst19 != null)
                {
                    if (ave.m_lst19.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx19, ave.m_lst19, 19);
                        Int32 iidd = 0;
                        if (ave.m_val19.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val19);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst19.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx19.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip20 == asa.auj.Cl())
            {
                if (ave.m_lst20 != null)
                {
                    if (ave.m_lst20.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx20, ave.m_lst20, 20);
                        Int32 iidd = 0;
                        if (ave.m_val20.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val20);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst20.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx20.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip21 == asa.auj.Cl())
            {
                if (ave.m_lst21 != null)
                {
                    if (ave.m_lst21.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx21, ave.m_lst21, 21);
                        Int32 iidd = 0;
                        if (ave.m_val21.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val21);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst21.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx21.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip22 == asa.auj.Cl())
            {
                if (ave.m_lst22 != null)
                {
                    if (ave.m_lst22.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx22, ave.m_lst22, 22);
                        Int32 iidd = 0;
                        if (ave.m_val22.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val22);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst22.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx22.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip23 == asa.auj.Cl())
            {
                if (ave.m_lst23 != null)
                {
                    if (ave.m_lst23.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx23, ave.m_lst23, 23);
                        Int32 iidd = 0;
                        if (ave.m_val23.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val23);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst23.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx23.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip24 == asa.auj.Cl())
            {
                if (ave.m_lst24 != null)
                {
                    if (ave.m_lst24.Count > 0)
                    {
                        ajustar_datos_en_combo_listas(GetVForm_cbx24, ave.m_lst24, 24);
                        Int32 iidd = 0;
                        if (ave.m_val24.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val24);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst24.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx24.SelectedIndex = iidd;
                    }
                }
            }
            if (ave.m_tip25 == asa.auj.Cl())
            {
                if (ave.m_lst25 != null)
                {
                    if (ave.m_lst25.Count > 0)
                    {
                        // The last slot of the last control pass. Once it finishes, all five
                        // passes have visited slots 1 to 25 in ascending order.
                        ajustar_datos_en_combo_listas(GetVForm_cbx25, ave.m_lst25, 25);
                        Int32 iidd = 0;
                        if (ave.m_val25.Length > 0)
                        {
                            iidd = Convert.ToInt32(ave.m_val25);
                        }
                        if (iidd < 0 || iidd >= ave.m_lst25.Count)
                        {
                            iidd = 0;
                        }
                        GetVForm_cbx25.SelectedIndex = iidd;
                    }
                }
            }
            // Set only after every pass completed. An exception in any pass, such as a null value,
            // an unparsable index or an index past the control's items, leaves m_iniciou as it
            // was. If the flag was false on entry, event handlers fired by the control assignments
            // above ran while it was still false.
            ave.m_iniciou = true;
            // When m_actOk does not equal asa.auj.CM() (modal callers leave it null), PIC_V.V.Form01
            // keeps whatever it held before.
            if (asa.auj.CM().Equals(ave.m_actOk))
            {
                // The form is stored only after m_iniciou is set and all controls are filled, so
                // any reader of PIC_V.V.Form01 after this point finds them already populated.
                PIC_V.V.Form01 = this;
            }
        }




    }//finaclass
}//fimnamespaceName
