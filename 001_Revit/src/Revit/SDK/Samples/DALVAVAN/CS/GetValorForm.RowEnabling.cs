/*
 * Turns one numbered row of GetValorForm on or off, where each of the 25 rows has controls picked
 * by its ave.m_tipNN value. A positive row number sets that row's controls straight to the
 * requested state. A negative row number adds a save-and-restore step. When disabling, the current
 * Enabled state of the row's main control is first copied into ave.m_disNN; when enabling, that
 * stored value replaces the requested true. Both modes then make the row number positive and run
 * the same setting blocks, so the ave fields carry state from a negative disabling call to a later
 * negative enabling call.
 */
namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm
    {
        /// <summary>
        /// Expects row in 1..25 or -1..-25. Any other value, including 0, matches no block and
        /// changes nothing. For int.MinValue no save or restore block matches, and Math.Abs then
        /// throws an OverflowException before any control is touched. The method returns nothing.
        /// Its effects are the Enabled properties of the row's controls and, for a negative row,
        /// one ave.m_disNN field.
        /// </summary>
        private void SetRowEnabled(int row, bool enabled)
        {
            // Save step, CK group. For a negative row being disabled whose ave.m_tipNN equals
            // asa.auj.CK(), it copies GetVForm_tbxN.Enabled into ave.m_disNN. This must run before
            // the setting blocks further down. Once they have set the control to false, reading it
            // here would give false every time. Only the main control is read. The label's state
            // is never stored, so a restore gives the label the control's saved value.
            if (row == -1 && ave.m_tip01 == asa.auj.CK() && !enabled)
            {
                ave.m_dis01 = GetVForm_tbx1.Enabled;
            }
            if (row == -2 && ave.m_tip02 == asa.auj.CK() && !enabled)
            {
                ave.m_dis02 = GetVForm_tbx2.Enabled;
            }
            if (row == -3 && ave.m_tip03 == asa.auj.CK() && !enabled)
            {
                ave.m_dis03 = GetVForm_tbx3.Enabled;
            }
            if (row == -4 && ave.m_tip04 == asa.auj.CK() && !enabled)
            {
                ave.m_dis04 = GetVForm_tbx4.Enabled;
            }
            if (row == -5 && ave.m_tip05 == asa.auj.CK() && !enabled)
            {
                ave.m_dis05 = GetVForm_tbx5.Enabled;
            }
            // Example: ave.m_tip06 equals asa.auj.CK() and GetVForm_tbx6 is enabled.
            // SetRowEnabled(-6, false) stores true in ave.m_dis06 here. Further down, the same
            // call disables GetVForm_lbl6 and GetVForm_tbx6.
            if (row == -6 && ave.m_tip06 == asa.auj.CK() && !enabled)
            {
                ave.m_dis06 = GetVForm_tbx6.Enabled;
            }
            if (row == -7 && ave.m_tip07 == asa.auj.CK() && !enabled)
            {
                ave.m_dis07 = GetVForm_tbx7.Enabled;
            }
            if (row == -8 && ave.m_tip08 == asa.auj.CK() && !enabled)
            {
                ave.m_dis08 = GetVForm_tbx8.Enabled;
            }
            if (row == -9 && ave.m_tip09 == asa.auj.CK() && !enabled)
            {
                ave.m_dis09 = GetVForm_tbx9.Enabled;
            }
            if (row == -10 && ave.m_tip10 == asa.auj.CK() && !enabled)
            {
                ave.m_dis10 = GetVForm_tbx10.Enabled;
            }
            if (row == -11 && ave.m_tip11 == asa.auj.CK() && !enabled)
            {
                ave.m_dis11 = GetVForm_tbx11.Enabled;
            }
            if (row == -12 && ave.m_tip12 == asa.auj.CK() && !enabled)
            {
                ave.m_dis12 = GetVForm_tbx12.Enabled;
            }
            // Example: SetRowEnabled(-13, false) with ave.m_tip13 equal to asa.auj.CK(). Only this
            // check passes in the group, because the other 24 compare against a different row
            // number. If ave.m_tip13 equals none of the five values tested, none of the save
            // groups writes ave.m_dis13 and it keeps its earlier contents.
            if (row == -13 && ave.m_tip13 == asa.auj.CK() && !enabled)
            {
                ave.m_dis13 = GetVForm_tbx13.Enabled;
            }
            if (row == -14 && ave.m_tip14 == asa.auj.CK() && !enabled)
            {
                ave.m_dis14 = GetVForm_tbx14.Enabled;
            }
            if (row == -15 && ave.m_tip15 == asa.auj.CK() && !enabled)
            {
                ave.m_dis15 = GetVForm_tbx15.Enabled;
            }
            if (row == -16 && ave.m_tip16 == asa.auj.CK() && !enabled)
            {
                ave.m_dis16 = GetVForm_tbx16.Enabled;
            }
            if (row == -17 && ave.m_tip17 == asa.auj.CK() && !enabled)
            {
                ave.m_dis17 = GetVForm_tbx17.Enabled;
            }
            if (row == -18 && ave.m_tip18 == asa.auj.CK() && !enabled)
            {
                ave.m_dis18 = GetVForm_tbx18.Enabled;
            }
            if (row == -19 && ave.m_tip19 == asa.auj.CK() && !enabled)
            {
                ave.m_dis19 = GetVForm_tbx19.Enabled;
            }
            // Every check in the save groups requires a negative row, so positive calls skip them
            // all. SetRowEnabled(20, false) disables row 20 without touching ave.m_dis20. A later
            // SetRowEnabled(-20, true) then restores whatever ave.m_dis20 held before that
            // positive call.
            if (row == -20 && ave.m_tip20 == asa.auj.CK() && !enabled)
            {
                ave.m_dis20 = GetVForm_tbx20.Enabled;
            }
            if (row == -21 && ave.m_tip21 == asa.auj.CK() && !enabled)
            {
                ave.m_dis21 = GetVForm_tbx21.Enabled;
            }
            if (row == -22 && ave.m_tip22 == asa.auj.CK() && !enabled)
            {
                ave.m_dis22 = GetVForm_tbx22.Enabled;
            }
            if (row == -23 && ave.m_tip23 == asa.auj.CK() && !enabled)
            {
                ave.m_dis23 = GetVForm_tbx23.Enabled;
            }
            if (row == -24 && ave.m_tip24 == asa.auj.CK() && !enabled)
            {
                ave.m_dis24 = GetVForm_tbx24.Enabled;
            }
            // Row -25 is the lowest row handled. A value such as -26 fails every check here and in
            // the restore blocks. After Math.Abs it becomes 26, which no setting block tests for
            // either, so the call has no effect.
            if (row == -25 && ave.m_tip25 == asa.auj.CK() && !enabled)
            {
                ave.m_dis25 = GetVForm_tbx25.Enabled;
            }
            // Save step, CL group. It works like the CK group, but the state copied into
            // ave.m_disNN comes from GetVForm_lstN. All five save groups write into the same
            // ave.m_disNN for a given row. Which control is read depends only on ave.m_tipNN at
            // the time of the disabling call.
            if (row == -1 && ave.m_tip01 == asa.auj.CL() && !enabled)
            {
                ave.m_dis01 = GetVForm_lst1.Enabled;
            }
            if (row == -2 && ave.m_tip02 == asa.auj.CL() && !enabled)
            {
                ave.m_dis02 = GetVForm_lst2.Enabled;
            }
            if (row == -3 && ave.m_tip03 == asa.auj.CL() && !enabled)
            {
                ave.m_dis03 = GetVForm_lst3.Enabled;
            }
            if (row == -4 && ave.m_tip04 == asa.auj.CL() && !enabled)
            {
                ave.m_dis04 = GetVForm_lst4.Enabled;
            }
            if (row == -5 && ave.m_tip05 == asa.auj.CL() && !enabled)
            {
                ave.m_dis05 = GetVForm_lst5.Enabled;
            }
            if (row == -6 && ave.m_tip06 == asa.auj.CL() && !enabled)
            {
                ave.m_dis06 = GetVForm_lst6.Enabled;
            }
            if (row == -7 && ave.m_tip07 == asa.auj.CL() && !enabled)
            {
                ave.m_dis07 = GetVForm_lst7.Enabled;
            }
            if (row == -8 && ave.m_tip08 == asa.auj.CL() && !enabled)
            {
                ave.m_dis08 = GetVForm_lst8.Enabled;
            }
            if (row == -9 && ave.m_tip09 == asa.auj.CL() && !enabled)
            {
                ave.m_dis09 = GetVForm_lst9.Enabled;
            }
            if (row == -10 && ave.m_tip10 == asa.auj.CL() && !enabled)
            {
                ave.m_dis10 = GetVForm_lst10.Enabled;
            }
            if (row == -11 && ave.m_tip11 == asa.auj.CL() && !enabled)
            {
                ave.m_dis11 = GetVForm_lst11.Enabled;
            }
            if (row == -12 && ave.m_tip12 == asa.auj.CL() && !enabled)
            {
                ave.m_dis12 = GetVForm_lst12.Enabled;
            }
            // Example: ave.m_tip13 equals asa.auj.CL() and GetVForm_lst13 is disabled.
            // SetRowEnabled(-13, false) stores false in ave.m_dis13. The row was already off, so a
            // later negative enable keeps it off.
            if (row == -13 && ave.m_tip13 == asa.auj.CL() && !enabled)
            {
                ave.m_dis13 = GetVForm_lst13.Enabled;
            }
            if (row == -14 && ave.m_tip14 == asa.auj.CL() && !enabled)
            {
                ave.m_dis14 = GetVForm_lst14.Enabled;
            }
            if (row == -15 && ave.m_tip15 == asa.auj.CL() && !enabled)
            {
                ave.m_dis15 = GetVForm_lst15.Enabled;
            }
            if (row == -16 && ave.m_tip16 == asa.auj.CL() && !enabled)
            {
                ave.m_dis16 = GetVForm_lst16.Enabled;
            }
            if (row == -17 && ave.m_tip17 == asa.auj.CL() && !enabled)
            {
                ave.m_dis17 = GetVForm_lst17.Enabled;
            }
            if (row == -18 && ave.m_tip18 == asa.auj.CL() && !enabled)
            {
                ave.m_dis18 = GetVForm_lst18.Enabled;
            }
            if (row == -19 && ave.m_tip19 == asa.auj.CL() && !enabled)
            {
                ave.m_dis19 = GetVForm_lst19.Enabled;
            }
            // The restore step does not recheck ave.m_tipNN. If ave.m_tip20 changes between the
            // disabling and the enabling call, the value saved from GetVForm_lst20 is applied to
            // whichever controls match the new ave.m_tip20 value.
            if (row == -20 && ave.m_tip20 == asa.auj.CL() && !enabled)
            {
                ave.m_dis20 = GetVForm_lst20.Enabled;
            }
            if (row == -21 && ave.m_tip21 == asa.auj.CL() && !enabled)
            {
                ave.m_dis21 = GetVForm_lst21.Enabled;
            }
            if (row == -22 && ave.m_tip22 == asa.auj.CL() && !enabled)
            {
                ave.m_dis22 = GetVForm_lst22.Enabled;
            }
            if (row == -23 && ave.m_tip23 == asa.auj.CL() && !enabled)
            {
                ave.m_dis23 = GetVForm_lst23.Enabled;
            }
            if (row == -24 && ave.m_tip24 == asa.auj.CL() && !enabled)
            {
                ave.m_dis24 = GetVForm_lst24.Enabled;
            }
            if (row == -25 && ave.m_tip25 == asa.auj.CL() && !enabled)
            {
                ave.m_dis25 = GetVForm_lst25.Enabled;
            }
            // Save step, Ck group. It copies GetVForm_chkN.Enabled into ave.m_disNN. For this kind
            // the setting step later changes only GetVForm_chkN and no label. The saved and the
            // restored value therefore concern that single control.
            if (row == -1 && ave.m_tip01 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis01 = GetVForm_chk1.Enabled;
            }
            if (row == -2 && ave.m_tip02 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis02 = GetVForm_chk2.Enabled;
            }
            if (row == -3 && ave.m_tip03 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis03 = GetVForm_chk3.Enabled;
            }
            if (row == -4 && ave.m_tip04 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis04 = GetVForm_chk4.Enabled;
            }
            if (row == -5 && ave.m_tip05 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis05 = GetVForm_chk5.Enabled;
            }
            if (row == -6 && ave.m_tip06 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis06 = GetVForm_chk6.Enabled;
            }
            if (row == -7 && ave.m_tip07 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis07 = GetVForm_chk7.Enabled;
            }
            if (row == -8 && ave.m_tip08 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis08 = GetVForm_chk8.Enabled;
            }
            if (row == -9 && ave.m_tip09 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis09 = GetVForm_chk9.Enabled;
            }
            if (row == -10 && ave.m_tip10 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis10 = GetVForm_chk10.Enabled;
            }
            if (row == -11 && ave.m_tip11 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis11 = GetVForm_chk11.Enabled;
            }
            if (row == -12 && ave.m_tip12 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis12 = GetVForm_chk12.Enabled;
            }
            // Example: SetRowEnabled(-13, false) with ave.m_tip13 equal to asa.auj.Ck() and
            // GetVForm_chk13 enabled stores true here. The call then disables GetVForm_chk13
            // further down. A later SetRowEnabled(-13, true) reads true back and enables the
            // control again.
            if (row == -13 && ave.m_tip13 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis13 = GetVForm_chk13.Enabled;
            }
            if (row == -14 && ave.m_tip14 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis14 = GetVForm_chk14.Enabled;
            }
            if (row == -15 && ave.m_tip15 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis15 = GetVForm_chk15.Enabled;
            }
            if (row == -16 && ave.m_tip16 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis16 = GetVForm_chk16.Enabled;
            }
            if (row == -17 && ave.m_tip17 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis17 = GetVForm_chk17.Enabled;
            }
            if (row == -18 && ave.m_tip18 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis18 = GetVForm_chk18.Enabled;
            }
            if (row == -19 && ave.m_tip19 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis19 = GetVForm_chk19.Enabled;
            }
            // The guard's requirement that enabled be false keeps a negative enabling call from
            // overwriting the saved value. SetRowEnabled(-20, true) skips this block and, after
            // the restore step, reads ave.m_dis20 unchanged.
            if (row == -20 && ave.m_tip20 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis20 = GetVForm_chk20.Enabled;
            }
            if (row == -21 && ave.m_tip21 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis21 = GetVForm_chk21.Enabled;
            }
            if (row == -22 && ave.m_tip22 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis22 = GetVForm_chk22.Enabled;
            }
            if (row == -23 && ave.m_tip23 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis23 = GetVForm_chk23.Enabled;
            }
            if (row == -24 && ave.m_tip24 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis24 = GetVForm_chk24.Enabled;
            }
            if (row == -25 && ave.m_tip25 == asa.auj.Ck() && !enabled)
            {
                ave.m_dis25 = GetVForm_chk25.Enabled;
            }
            // Save step, Cq group. It copies GetVForm_btnN.Enabled into ave.m_disNN. As with the
            // Ck kind, the setting step for this kind touches only GetVForm_btnN and no label.
            if (row == -1 && ave.m_tip01 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis01 = GetVForm_btn1.Enabled;
            }
            if (row == -2 && ave.m_tip02 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis02 = GetVForm_btn2.Enabled;
            }
            if (row == -3 && ave.m_tip03 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis03 = GetVForm_btn3.Enabled;
            }
            if (row == -4 && ave.m_tip04 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis04 = GetVForm_btn4.Enabled;
            }
            if (row == -5 && ave.m_tip05 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis05 = GetVForm_btn5.Enabled;
            }
            if (row == -6 && ave.m_tip06 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis06 = GetVForm_btn6.Enabled;
            }
            if (row == -7 && ave.m_tip07 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis07 = GetVForm_btn7.Enabled;
            }
            if (row == -8 && ave.m_tip08 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis08 = GetVForm_btn8.Enabled;
            }
            if (row == -9 && ave.m_tip09 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis09 = GetVForm_btn9.Enabled;
            }
            if (row == -10 && ave.m_tip10 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis10 = GetVForm_btn10.Enabled;
            }
            if (row == -11 && ave.m_tip11 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis11 = GetVForm_btn11.Enabled;
            }
            if (row == -12 && ave.m_tip12 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis12 = GetVForm_btn12.Enabled;
            }
            // Example of a repeated disable: ave.m_tip13 equals asa.auj.Cq() and
            // SetRowEnabled(-13, false) is called twice. The first call stores true. The second
            // stores false, because the first call already disabled GetVForm_btn13. A following
            // SetRowEnabled(-13, true) then restores false, and the button stays disabled.
            if (row == -13 && ave.m_tip13 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis13 = GetVForm_btn13.Enabled;
            }
            if (row == -14 && ave.m_tip14 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis14 = GetVForm_btn14.Enabled;
            }
            if (row == -15 && ave.m_tip15 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis15 = GetVForm_btn15.Enabled;
            }
            if (row == -16 && ave.m_tip16 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis16 = GetVForm_btn16.Enabled;
            }
            if (row == -17 && ave.m_tip17 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis17 = GetVForm_btn17.Enabled;
            }
            if (row == -18 && ave.m_tip18 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis18 = GetVForm_btn18.Enabled;
            }
            if (row == -19 && ave.m_tip19 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis19 = GetVForm_btn19.Enabled;
            }
            // For a negative disabling call, the save step only reads controls and writes
            // ave.m_disNN. No control's Enabled property changes until the setting blocks after
            // Math.Abs.
            if (row == -20 && ave.m_tip20 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis20 = GetVForm_btn20.Enabled;
            }
            if (row == -21 && ave.m_tip21 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis21 = GetVForm_btn21.Enabled;
            }
            if (row == -22 && ave.m_tip22 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis22 = GetVForm_btn22.Enabled;
            }
            if (row == -23 && ave.m_tip23 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis23 = GetVForm_btn23.Enabled;
            }
            if (row == -24 && ave.m_tip24 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis24 = GetVForm_btn24.Enabled;
            }
            if (row == -25 && ave.m_tip25 == asa.auj.Cq() && !enabled)
            {
                ave.m_dis25 = GetVForm_btn25.Enabled;
            }
            // Save step, Cl group, the last one. It copies GetVForm_cbxN.Enabled into ave.m_disNN.
            // For this kind, the setting step later changes GetVForm_lblN together with
            // GetVForm_cbxN.
            if (row == -1 && ave.m_tip01 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis01 = GetVForm_cbx1.Enabled;
            }
            if (row == -2 && ave.m_tip02 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis02 = GetVForm_cbx2.Enabled;
            }
            if (row == -3 && ave.m_tip03 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis03 = GetVForm_cbx3.Enabled;
            }
            if (row == -4 && ave.m_tip04 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis04 = GetVForm_cbx4.Enabled;
            }
            if (row == -5 && ave.m_tip05 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis05 = GetVForm_cbx5.Enabled;
            }
            if (row == -6 && ave.m_tip06 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis06 = GetVForm_cbx6.Enabled;
            }
            if (row == -7 && ave.m_tip07 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis07 = GetVForm_cbx7.Enabled;
            }
            if (row == -8 && ave.m_tip08 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis08 = GetVForm_cbx8.Enabled;
            }
            if (row == -9 && ave.m_tip09 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis09 = GetVForm_cbx9.Enabled;
            }
            if (row == -10 && ave.m_tip10 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis10 = GetVForm_cbx10.Enabled;
            }
            if (row == -11 && ave.m_tip11 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis11 = GetVForm_cbx11.Enabled;
            }
            if (row == -12 && ave.m_tip12 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis12 = GetVForm_cbx12.Enabled;
            }
            // Example: ave.m_tip13 equals asa.auj.Cl() and GetVForm_cbx13 is enabled.
            // SetRowEnabled(-13, false) stores true in ave.m_dis13. The call then disables both
            // GetVForm_lbl13 and GetVForm_cbx13.
            if (row == -13 && ave.m_tip13 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis13 = GetVForm_cbx13.Enabled;
            }
            if (row == -14 && ave.m_tip14 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis14 = GetVForm_cbx14.Enabled;
            }
            if (row == -15 && ave.m_tip15 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis15 = GetVForm_cbx15.Enabled;
            }
            if (row == -16 && ave.m_tip16 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis16 = GetVForm_cbx16.Enabled;
            }
            if (row == -17 && ave.m_tip17 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis17 = GetVForm_cbx17.Enabled;
            }
            if (row == -18 && ave.m_tip18 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis18 = GetVForm_cbx18.Enabled;
            }
            if (row == -19 && ave.m_tip19 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis19 = GetVForm_cbx19.Enabled;
            }
            if (row == -20 && ave.m_tip20 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis20 = GetVForm_cbx20.Enabled;
            }
            if (row == -21 && ave.m_tip21 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis21 = GetVForm_cbx21.Enabled;
            }
            if (row == -22 && ave.m_tip22 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis22 = GetVForm_cbx22.Enabled;
            }
            if (row == -23 && ave.m_tip23 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis23 = GetVForm_cbx23.Enabled;
            }
            if (row == -24 && ave.m_tip24 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis24 = GetVForm_cbx24.Enabled;
            }
            // After this block, all save checks have run. For a negative disable, ave.m_disNN now
            // holds the previous state of the row's main control if ave.m_tipNN matched one of the
            // five tested values. Otherwise it is left as it was.
            if (row == -25 && ave.m_tip25 == asa.auj.Cl() && !enabled)
            {
                ave.m_dis25 = GetVForm_cbx25.Enabled;
            }
            // Restore step. It runs only for a negative row with enabled true and replaces enabled
            // with ave.m_disNN. A row whose main control was off before the earlier negative
            // disable therefore stays off. With two bool operands, & evaluates both sides and
            // gives the same result as &&. A negative disabling call has enabled false and skips
            // every block here, so save and restore never both run in one call.
            if (row == -1 & enabled)
            {
                enabled = ave.m_dis01;
            }
            if (row == -2 & enabled)
            {
                enabled = ave.m_dis02;
            }
            if (row == -3 & enabled)
            {
                enabled = ave.m_dis03;
            }
            if (row == -4 & enabled)
            {
                enabled = ave.m_dis04;
            }
            if (row == -5 & enabled)
            {
                enabled = ave.m_dis05;
            }
            if (row == -6 & enabled)
            {
                enabled = ave.m_dis06;
            }
            if (row == -7 & enabled)
            {
                enabled = ave.m_dis07;
            }
            if (row == -8 & enabled)
            {
                enabled = ave.m_dis08;
            }
            if (row == -9 & enabled)
            {
                enabled = ave.m_dis09;
            }
            if (row == -10 & enabled)
            {
                enabled = ave.m_dis10;
            }
            if (row == -11 & enabled)
            {
                enabled = ave.m_dis11;
            }
            if (row == -12 & enabled)
            {
                enabled = ave.m_dis12;
            }
            // Example: ave.m_dis13 holds true from an earlier SetRowEnabled(-13, false).
            // SetRowEnabled(-13, true) keeps enabled true here and switches row 13 back on. If
            // ave.m_dis13 held false, enabled would become false, and row 13 would be set disabled
            // even though the caller asked for true.
            if (row == -13 & enabled)
            {
                enabled = ave.m_dis13;
            }
            if (row == -14 & enabled)
            {
                enabled = ave.m_dis14;
            }
            if (row == -15 & enabled)
            {
                enabled = ave.m_dis15;
            }
            if (row == -16 & enabled)
            {
                enabled = ave.m_dis16;
            }
            if (row == -17 & enabled)
            {
                enabled = ave.m_dis17;
            }
            if (row == -18 & enabled)
            {
                enabled = ave.m_dis18;
            }
            if (row == -19 & enabled)
            {
                enabled = ave.m_dis19;
            }
            // The restore step replaces enabled whatever ave.m_tip20 holds. If no negative
            // disabling call has ever stored a value for row 20, the row receives whatever
            // ave.m_dis20 currently contains.
            if (row == -20 & enabled)
            {
                enabled = ave.m_dis20;
            }
            if (row == -21 & enabled)
            {
                enabled = ave.m_dis21;
            }
            if (row == -22 & enabled)
            {
                enabled = ave.m_dis22;
            }
            if (row == -23 & enabled)
            {
                enabled = ave.m_dis23;
            }
            if (row == -24 & enabled)
            {
                enabled = ave.m_dis24;
            }
            // Last restore check. From here on, enabled is the final state for the row. It is
            // either the caller's value or, for a negative enable, the value saved earlier.
            if (row == -25 & enabled)
            {
                enabled = ave.m_dis25;
            }
            // Folds both modes together, so -7 and 7 go through the same setting blocks below.
            // Values outside 1..25 after this, including 0, match none of those blocks.
            row = System.Math.Abs(row);
            // Setting step, CK group. For a row whose ave.m_tipNN equals asa.auj.CK(),
            // GetVForm_lblN and GetVForm_tbxN receive the same state, so the label follows its
            // control.
            if (row == 1 && ave.m_tip01 == asa.auj.CK())
            {
                GetVForm_lbl1.Enabled = enabled;
                GetVForm_tbx1.Enabled = enabled;
            }
            if (row == 2 && ave.m_tip02 == asa.auj.CK())
            {
                GetVForm_lbl2.Enabled = enabled;
                GetVForm_tbx2.Enabled = enabled;
            }
            if (row == 3 && ave.m_tip03 == asa.auj.CK())
            {
                GetVForm_lbl3.Enabled = enabled;
                GetVForm_tbx3.Enabled = enabled;
            }
            if (row == 4 && ave.m_tip04 == asa.auj.CK())
            {
                GetVForm_lbl4.Enabled = enabled;
                GetVForm_tbx4.Enabled = enabled;
            }
            if (row == 5 && ave.m_tip05 == asa.auj.CK())
            {
                GetVForm_lbl5.Enabled = enabled;
                GetVForm_tbx5.Enabled = enabled;
            }
            if (row == 6 && ave.m_tip06 == asa.auj.CK())
            {
                GetVForm_lbl6.Enabled = enabled;
                GetVForm_tbx6.Enabled = enabled;
            }
            if (row == 7 && ave.m_tip07 == asa.auj.CK())
            {
                GetVForm_lbl7.Enabled = enabled;
                GetVForm_tbx7.Enabled = enabled;
            }
            if (row == 8 && ave.m_tip08 == asa.auj.CK())
            {
                GetVForm_lbl8.Enabled = enabled;
                GetVForm_tbx8.Enabled = enabled;
            }
            if (row == 9 && ave.m_tip09 == asa.auj.CK())
            {
                GetVForm_lbl9.Enabled = enabled;
                GetVForm_tbx9.Enabled = enabled;
            }
            // Example: SetRowEnabled(10, true) with ave.m_tip10 equal to asa.auj.CK() enables
            // GetVForm_lbl10 and GetVForm_tbx10 directly. It never reads ave.m_dis10, because the
            // restore step only runs for negative rows.
            if (row == 10 && ave.m_tip10 == asa.auj.CK())
            {
                GetVForm_lbl10.Enabled = enabled;
                GetVForm_tbx10.Enabled = enabled;
            }
            if (row == 11 && ave.m_tip11 == asa.auj.CK())
            {
                GetVForm_lbl11.Enabled = enabled;
                GetVForm_tbx11.Enabled = enabled;
            }
            if (row == 12 && ave.m_tip12 == asa.auj.CK())
            {
                GetVForm_lbl12.Enabled = enabled;
                GetVForm_tbx12.Enabled = enabled;
            }
            if (row == 13 && ave.m_tip13 == asa.auj.CK())
            {
                GetVForm_lbl13.Enabled = enabled;
                GetVForm_tbx13.Enabled = enabled;
            }
            if (row == 14 && ave.m_tip14 == asa.auj.CK())
            {
                GetVForm_lbl14.Enabled = enabled;
                GetVForm_tbx14.Enabled = enabled;
            }
            if (row == 15 && ave.m_tip15 == asa.auj.CK())
            {
                GetVForm_lbl15.Enabled = enabled;
                GetVForm_tbx15.Enabled = enabled;
            }
            if (row == 16 && ave.m_tip16 == asa.auj.CK())
            {
                GetVForm_lbl16.Enabled = enabled;
                GetVForm_tbx16.Enabled = enabled;
            }
            if (row == 17 && ave.m_tip17 == asa.auj.CK())
            {
                GetVForm_lbl17.Enabled = enabled;
                GetVForm_tbx17.Enabled = enabled;
            }
            if (row == 18 && ave.m_tip18 == asa.auj.CK())
            {
                GetVForm_lbl18.Enabled = enabled;
                GetVForm_tbx18.Enabled = enabled;
            }
            if (row == 19 && ave.m_tip19 == asa.auj.CK())
            {
                GetVForm_lbl19.Enabled = enabled;
                GetVForm_tbx19.Enabled = enabled;
            }
            // Example: SetRowEnabled(-20, false) reaches this block with row now 20 and enabled
            // false. It disables GetVForm_lbl20 and GetVForm_tbx20 after the save step has stored
            // GetVForm_tbx20's earlier state.
            if (row == 20 && ave.m_tip20 == asa.auj.CK())
            {
                GetVForm_lbl20.Enabled = enabled;
                GetVForm_tbx20.Enabled = enabled;
            }
            if (row == 21 && ave.m_tip21 == asa.auj.CK())
            {
                GetVForm_lbl21.Enabled = enabled;
                GetVForm_tbx21.Enabled = enabled;
            }
            if (row == 22 && ave.m_tip22 == asa.auj.CK())
            {
                GetVForm_lbl22.Enabled = enabled;
                GetVForm_tbx22.Enabled = enabled;
            }
            if (row == 23 && ave.m_tip23 == asa.auj.CK())
            {
                GetVForm_lbl23.Enabled = enabled;
                GetVForm_tbx23.Enabled = enabled;
            }
            if (row == 24 && ave.m_tip24 == asa.auj.CK())
            {
                GetVForm_lbl24.Enabled = enabled;
                GetVForm_tbx24.Enabled = enabled;
            }
            // Last CK check. Rows whose ave.m_tipNN has another value are handled by the groups
            // that follow.
            if (row == 25 && ave.m_tip25 == asa.auj.CK())
            {
                GetVForm_lbl25.Enabled = enabled;
                GetVForm_tbx25.Enabled = enabled;
            }
            // Setting step, CL group. For a row whose ave.m_tipNN equals asa.auj.CL(),
            // GetVForm_lblN and GetVForm_lstN receive the same state.
            if (row == 1 && ave.m_tip01 == asa.auj.CL())
            {
                GetVForm_lbl1.Enabled = enabled;
                GetVForm_lst1.Enabled = enabled;
            }
            if (row == 2 && ave.m_tip02 == asa.auj.CL())
            {
                GetVForm_lbl2.Enabled = enabled;
                GetVForm_lst2.Enabled = enabled;
            }
            if (row == 3 && ave.m_tip03 == asa.auj.CL())
            {
                GetVForm_lbl3.Enabled = enabled;
                GetVForm_lst3.Enabled = enabled;
            }
            if (row == 4 && ave.m_tip04 == asa.auj.CL())
            {
                GetVForm_lbl4.Enabled = enabled;
                GetVForm_lst4.Enabled = enabled;
            }
            if (row == 5 && ave.m_tip05 == asa.auj.CL())
            {
                GetVForm_lbl5.Enabled = enabled;
                GetVForm_lst5.Enabled = enabled;
            }
            if (row == 6 && ave.m_tip06 == asa.auj.CL())
            {
                GetVForm_lbl6.Enabled = enabled;
                GetVForm_lst6.Enabled = enabled;
            }
            if (row == 7 && ave.m_tip07 == asa.auj.CL())
            {
                GetVForm_lbl7.Enabled = enabled;
                GetVForm_lst7.Enabled = enabled;
            }
            if (row == 8 && ave.m_tip08 == asa.auj.CL())
            {
                GetVForm_lbl8.Enabled = enabled;
                GetVForm_lst8.Enabled = enabled;
            }
            if (row == 9 && ave.m_tip09 == asa.auj.CL())
            {
                GetVForm_lbl9.Enabled = enabled;
                GetVForm_lst9.Enabled = enabled;
            }
            // Example: after SetRowEnabled(-10, false) saved true from GetVForm_lst10,
            // SetRowEnabled(-10, true) reaches this block with enabled true. It enables
            // GetVForm_lbl10 and GetVForm_lst10 together, so the label ends in the saved state of
            // the list control.
            if (row == 10 && ave.m_tip10 == asa.auj.CL())
            {
                GetVForm_lbl10.Enabled = enabled;
                GetVForm_lst10.Enabled = enabled;
            }
            if (row == 11 && ave.m_tip11 == asa.auj.CL())
            {
                GetVForm_lbl11.Enabled = enabled;
                GetVForm_lst11.Enabled = enabled;
            }
            if (row == 12 && ave.m_tip12 == asa.auj.CL())
            {
                GetVForm_lbl12.Enabled = enabled;
                GetVForm_lst12.Enabled = enabled;
            }
            if (row == 13 && ave.m_tip13 == asa.auj.CL())
            {
                GetVForm_lbl13.Enabled = enabled;
                GetVForm_lst13.Enabled = enabled;
            }
            if (row == 14 && ave.m_tip14 == asa.auj.CL())
            {
                GetVForm_lbl14.Enabled = enabled;
                GetVForm_lst14.Enabled = enabled;
            }
            if (row == 15 && ave.m_tip15 == asa.auj.CL())
            {
                GetVForm_lbl15.Enabled = enabled;
                GetVForm_lst15.Enabled = enabled;
            }
            if (row == 16 && ave.m_tip16 == asa.auj.CL())
            {
                GetVForm_lbl16.Enabled = enabled;
                GetVForm_lst16.Enabled = enabled;
            }
            if (row == 17 && ave.m_tip17 == asa.auj.CL())
            {
                GetVForm_lbl17.Enabled = enabled;
                GetVForm_lst17.Enabled = enabled;
            }
            if (row == 18 && ave.m_tip18 == asa.auj.CL())
            {
                GetVForm_lbl18.Enabled = enabled;
                GetVForm_lst18.Enabled = enabled;
            }
            if (row == 19 && ave.m_tip19 == asa.auj.CL())
            {
                GetVForm_lbl19.Enabled = enabled;
                GetVForm_lst19.Enabled = enabled;
            }
            if (row == 20 && ave.m_tip20 == asa.auj.CL())
            {
                GetVForm_lbl20.Enabled = enabled;
                GetVForm_lst20.Enabled = enabled;
            }
            if (row == 21 && ave.m_tip21 == asa.auj.CL())
            {
                GetVForm_lbl21.Enabled = enabled;
                GetVForm_lst21.Enabled = enabled;
            }
            if (row == 22 && ave.m_tip22 == asa.auj.CL())
            {
                GetVForm_lbl22.Enabled = enabled;
                GetVForm_lst22.Enabled = enabled;
            }
            if (row == 23 && ave.m_tip23 == asa.auj.CL())
            {
                GetVForm_lbl23.Enabled = enabled;
                GetVForm_lst23.Enabled = enabled;
            }
            if (row == 24 && ave.m_tip24 == asa.auj.CL())
            {
                GetVForm_lbl24.Enabled = enabled;
                GetVForm_lst24.Enabled = enabled;
            }
            if (row == 25 && ave.m_tip25 == asa.auj.CL())
            {
                GetVForm_lbl25.Enabled = enabled;
                GetVForm_lst25.Enabled = enabled;
            }
            // Setting step, Cl group. For a row whose ave.m_tipNN equals asa.auj.Cl(),
            // GetVForm_lblN and GetVForm_cbxN receive the same state. In the save step this group
            // runs last, but in the setting step it runs third. Only the type match decides which
            // block fires.
            if (row == 1 && ave.m_tip01 == asa.auj.Cl())
            {
                GetVForm_lbl1.Enabled = enabled;
                GetVForm_cbx1.Enabled = enabled;
            }
            if (row == 2 && ave.m_tip02 == asa.auj.Cl())
            {
                GetVForm_lbl2.Enabled = enabled;
                GetVForm_cbx2.Enabled = enabled;
            }
            if (row == 3 && ave.m_tip03 == asa.auj.Cl())
            {
                GetVForm_lbl3.Enabled = enabled;
                GetVForm_cbx3.Enabled = enabled;
            }
            if (row == 4 && ave.m_tip04 == asa.auj.Cl())
            {
                GetVForm_lbl4.Enabled = enabled;
                GetVForm_cbx4.Enabled = enabled;
            }
            if (row == 5 && ave.m_tip05 == asa.auj.Cl())
            {
                GetVForm_lbl5.Enabled = enabled;
                GetVForm_cbx5.Enabled = enabled;
            }
            if (row == 6 && ave.m_tip06 == asa.auj.Cl())
            {
                GetVForm_lbl6.Enabled = enabled;
                GetVForm_cbx6.Enabled = enabled;
            }
            if (row == 7 && ave.m_tip07 == asa.auj.Cl())
            {
                GetVForm_lbl7.Enabled = enabled;
                GetVForm_cbx7.Enabled = enabled;
            }
            if (row == 8 && ave.m_tip08 == asa.auj.Cl())
            {
                GetVForm_lbl8.Enabled = enabled;
                GetVForm_cbx8.Enabled = enabled;
            }
            if (row == 9 && ave.m_tip09 == asa.auj.Cl())
            {
                GetVForm_lbl9.Enabled = enabled;
                GetVForm_cbx9.Enabled = enabled;
            }
            // Example: SetRowEnabled(10, false) with ave.m_tip10 equal to asa.auj.Cl() disables
            // GetVForm_lbl10 and GetVForm_cbx10. It leaves ave.m_dis10 untouched, because the row
            // was positive.
            if (row == 10 && ave.m_tip10 == asa.auj.Cl())
            {
                GetVForm_lbl10.Enabled = enabled;
                GetVForm_cbx10.Enabled = enabled;
            }
            if (row == 11 && ave.m_tip11 == asa.auj.Cl())
            {
                GetVForm_lbl11.Enabled = enabled;
                GetVForm_cbx11.Enabled = enabled;
            }
            if (row == 12 && ave.m_tip12 == asa.auj.Cl())
            {
                GetVForm_lbl12.Enabled = enabled;
                GetVForm_cbx12.Enabled = enabled;
            }
            if (row == 13 && ave.m_tip13 == asa.auj.Cl())
            {
                GetVForm_lbl13.Enabled = enabled;
                GetVForm_cbx13.Enabled = enabled;
            }
            if (row == 14 && ave.m_tip14 == asa.auj.Cl())
            {
                GetVForm_lbl14.Enabled = enabled;
                GetVForm_cbx14.Enabled = enabled;
            }
            if (row == 15 && ave.m_tip15 == asa.auj.Cl())
            {
                GetVForm_lbl15.Enabled = enabled;
                GetVForm_cbx15.Enabled = enabled;
            }
            if (row == 16 && ave.m_tip16 == asa.auj.Cl())
            {
                GetVForm_lbl16.Enabled = enabled;
                GetVForm_cbx16.Enabled = enabled;
            }
            if (row == 17 && ave.m_tip17 == asa.auj.Cl())
            {
                GetVForm_lbl17.Enabled = enabled;
                GetVForm_cbx17.Enabled = enabled;
            }
            if (row == 18 && ave.m_tip18 == asa.auj.Cl())
            {
                GetVForm_lbl18.Enabled = enabled;
                GetVForm_cbx18.Enabled = enabled;
            }
            if (row == 19 && ave.m_tip19 == asa.auj.Cl())
            {
                GetVForm_lbl19.Enabled = enabled;
                GetVForm_cbx19.Enabled = enabled;
            }
            if (row == 20 && ave.m_tip20 == asa.auj.Cl())
            {
                GetVForm_lbl20.Enabled = enabled;
                GetVForm_cbx20.Enabled = enabled;
            }
            if (row == 21 && ave.m_tip21 == asa.auj.Cl())
            {
                GetVForm_lbl21.Enabled = enabled;
                GetVForm_cbx21.Enabled = enabled;
            }
            if (row == 22 && ave.m_tip22 == asa.auj.Cl())
            {
                GetVForm_lbl22.Enabled = enabled;
                GetVForm_cbx22.Enabled = enabled;
            }
            if (row == 23 && ave.m_tip23 == asa.auj.Cl())
            {
                GetVForm_lbl23.Enabled = enabled;
                GetVForm_cbx23.Enabled = enabled;
            }
            if (row == 24 && ave.m_tip24 == asa.auj.Cl())
            {
                GetVForm_lbl24.Enabled = enabled;
                GetVForm_cbx24.Enabled = enabled;
            }
            if (row == 25 && ave.m_tip25 == asa.auj.Cl())
            {
                GetVForm_lbl25.Enabled = enabled;
                GetVForm_cbx25.Enabled = enabled;
            }
            // Setting step, Ck group. Only GetVForm_chkN changes; GetVForm_lblN keeps whatever
            // Enabled state it already had. Code that expects the label to follow would need to
            // set it separately.
            if (row == 1 && ave.m_tip01 == asa.auj.Ck())
            {
                GetVForm_chk1.Enabled = enabled;
            }
            if (row == 2 && ave.m_tip02 == asa.auj.Ck())
            {
                GetVForm_chk2.Enabled = enabled;
            }
            if (row == 3 && ave.m_tip03 == asa.auj.Ck())
            {
                GetVForm_chk3.Enabled = enabled;
            }
            if (row == 4 && ave.m_tip04 == asa.auj.Ck())
            {
                GetVForm_chk4.Enabled = enabled;
            }
            if (row == 5 && ave.m_tip05 == asa.auj.Ck())
            {
                GetVForm_chk5.Enabled = enabled;
            }
            if (row == 6 && ave.m_tip06 == asa.auj.Ck())
            {
                GetVForm_chk6.Enabled = enabled;
            }
            if (row == 7 && ave.m_tip07 == asa.auj.Ck())
            {
                GetVForm_chk7.Enabled = enabled;
            }
            if (row == 8 && ave.m_tip08 == asa.auj.Ck())
            {
                GetVForm_chk8.Enabled = enabled;
            }
            if (row == 9 && ave.m_tip09 == asa.auj.Ck())
            {
                GetVForm_chk9.Enabled = enabled;
            }
            if (row == 10 && ave.m_tip10 == asa.auj.Ck())
            {
                GetVForm_chk10.Enabled = enabled;
            }
            if (row == 11 && ave.m_tip11 == asa.auj.Ck())
            {
                GetVForm_chk11.Enabled = enabled;
            }
            if (row == 12 && ave.m_tip12 == asa.auj.Ck())
            {
                GetVForm_chk12.Enabled = enabled;
            }
            if (row == 13 && ave.m_tip13 == asa.auj.Ck())
            {
                // Example: SetRowEnabled(-13, true) after ave.m_dis13 stored false. Enabled
                // reaches this block as false, and GetVForm_chk13 stays disabled.
                GetVForm_chk13.Enabled = enabled;
            }
            if (row == 14 && ave.m_tip14 == asa.auj.Ck())
            {
                GetVForm_chk14.Enabled = enabled;
            }
            if (row == 15 && ave.m_tip15 == asa.auj.Ck())
            {
                GetVForm_chk15.Enabled = enabled;
            }
            if (row == 16 && ave.m_tip16 == asa.auj.Ck())
            {
                GetVForm_chk16.Enabled = enabled;
            }
            if (row == 17 && ave.m_tip17 == asa.auj.Ck())
            {
                GetVForm_chk17.Enabled = enabled;
            }
            if (row == 18 && ave.m_tip18 == asa.auj.Ck())
            {
                GetVForm_chk18.Enabled = enabled;
            }
            if (row == 19 && ave.m_tip19 == asa.auj.Ck())
            {
                GetVForm_chk19.Enabled = enabled;
            }
            if (row == 20 && ave.m_tip20 == asa.auj.Ck())
            {
                GetVForm_chk20.Enabled = enabled;
            }
            if (row == 21 && ave.m_tip21 == asa.auj.Ck())
            {
                GetVForm_chk21.Enabled = enabled;
            }
            if (row == 22 && ave.m_tip22 == asa.auj.Ck())
            {
                GetVForm_chk22.Enabled = enabled;
            }
            if (row == 23 && ave.m_tip23 == asa.auj.Ck())
            {
                GetVForm_chk23.Enabled = enabled;
            }
            if (row == 24 && ave.m_tip24 == asa.auj.Ck())
            {
                GetVForm_chk24.Enabled = enabled;
            }
            if (row == 25 && ave.m_tip25 == asa.auj.Ck())
            {
                GetVForm_chk25.Enabled = enabled;
            }
            // Setting step, Cq group. Only GetVForm_btnN changes; no label is touched, the same as
            // for the Ck kind.
            if (row == 1 && ave.m_tip01 == asa.auj.Cq())
            {
                GetVForm_btn1.Enabled = enabled;
            }
            if (row == 2 && ave.m_tip02 == asa.auj.Cq())
            {
                GetVForm_btn2.Enabled = enabled;
            }
            if (row == 3 && ave.m_tip03 == asa.auj.Cq())
            {
                GetVForm_btn3.Enabled = enabled;
            }
            if (row == 4 && ave.m_tip04 == asa.auj.Cq())
            {
                GetVForm_btn4.Enabled = enabled;
            }
            if (row == 5 && ave.m_tip05 == asa.auj.Cq())
            {
                GetVForm_btn5.Enabled = enabled;
            }
            if (row == 6 && ave.m_tip06 == asa.auj.Cq())
            {
                GetVForm_btn6.Enabled = enabled;
            }
            if (row == 7 && ave.m_tip07 == asa.auj.Cq())
            {
                GetVForm_btn7.Enabled = enabled;
            }
            if (row == 8 && ave.m_tip08 == asa.auj.Cq())
            {
                GetVForm_btn8.Enabled = enabled;
            }
            if (row == 9 && ave.m_tip09 == asa.auj.Cq())
            {
                GetVForm_btn9.Enabled = enabled;
            }
            if (row == 10 && ave.m_tip10 == asa.auj.Cq())
            {
                GetVForm_btn10.Enabled = enabled;
            }
            if (row == 11 && ave.m_tip11 == asa.auj.Cq())
            {
                GetVForm_btn11.Enabled = enabled;
            }
            if (row == 12 && ave.m_tip12 == asa.auj.Cq())
            {
                GetVForm_btn12.Enabled = enabled;
            }
            if (row == 13 && ave.m_tip13 == asa.auj.Cq())
            {
                // Example: SetRowEnabled(13, true) with ave.m_tip13 equal to asa.auj.Cq() enables
                // GetVForm_btn13. It ignores any value saved in ave.m_dis13.
                GetVForm_btn13.Enabled = enabled;
            }
            if (row == 14 && ave.m_tip14 == asa.auj.Cq())
            {
                GetVForm_btn14.Enabled = enabled;
            }
            if (row == 15 && ave.m_tip15 == asa.auj.Cq())
            {
                GetVForm_btn15.Enabled = enabled;
            }
            if (row == 16 && ave.m_tip16 == asa.auj.Cq())
            {
                GetVForm_btn16.Enabled = enabled;
            }
            if (row == 17 && ave.m_tip17 == asa.auj.Cq())
            {
                GetVForm_btn17.Enabled = enabled;
            }
            if (row == 18 && ave.m_tip18 == asa.auj.Cq())
            {
                GetVForm_btn18.Enabled = enabled;
            }
            if (row == 19 && ave.m_tip19 == asa.auj.Cq())
            {
                GetVForm_btn19.Enabled = enabled;
            }
            if (row == 20 && ave.m_tip20 == asa.auj.Cq())
            {
                GetVForm_btn20.Enabled = enabled;
            }
            if (row == 21 && ave.m_tip21 == asa.auj.Cq())
            {
                GetVForm_btn21.Enabled = enabled;
            }
            if (row == 22 && ave.m_tip22 == asa.auj.Cq())
            {
                GetVForm_btn22.Enabled = enabled;
            }
            if (row == 23 && ave.m_tip23 == asa.auj.Cq())
            {
                GetVForm_btn23.Enabled = enabled;
            }
            if (row == 24 && ave.m_tip24 == asa.auj.Cq())
            {
                GetVForm_btn24.Enabled = enabled;
            }
            // Last check in the method. If a row's ave.m_tipNN equals none of the five tested
            // values, no save and no setting block matches it. The call then changes no control
            // and no ave.m_disNN field; a negative enable still replaces enabled, but nothing uses
            // it.
            if (row == 25 && ave.m_tip25 == asa.auj.Cq())
            {
                GetVForm_btn25.Enabled = enabled;
            }
        }
    }
}
