namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm
    {
        /// <summary>
        /// Enables or disables the controls of one parameter row, chosen by the row's kind in
        /// rowState.m_tipNN. The sign of row picks the mode. A value from 1 to 25 sets the row's
        /// controls to exactly the given value. A value from -1 to -25 also saves the input
        /// control's current state when disabling, and when enabling it puts back the saved state
        /// instead of true. Any other row, including 0 and anything past ±25, changes nothing. The
        /// one exception is int.MinValue, for which Math.Abs below throws an OverflowException. A
        /// row whose kind matches none of the five kinds compared here is also left as it is.
        /// </summary>
        private void SetRowEnabled(int row, bool enabled)
        {
            // Save phase for text rows. It runs only for a negative row and only when disabling.
            // It must come before the assignments further down, because Enabled read after them
            // would already be false and the saved value would always be false. Example: rowText01
            // is enabled, so SetRowEnabled(-1, false) stores true in m_dis01 and then disables
            // rowLabel01 and rowText01.
            if (row == -1 && rowState.m_tip01 == ParamKinds.Current.TextKind() && !enabled)
            {
                // Only the input control's state is saved, not the label's. On restore the label
                // gets the same value as the control. A second disabling call with the same
                // negative row before any enabling call reads the already disabled control and
                // overwrites the saved true with false. The later restore then leaves the row
                // disabled.
                rowState.m_dis01 = rowText01.Enabled;
            }
            if (row == -2 && rowState.m_tip02 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis02 = rowText02.Enabled;
            }
            if (row == -3 && rowState.m_tip03 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis03 = rowText03.Enabled;
            }
            if (row == -4 && rowState.m_tip04 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis04 = rowText04.Enabled;
            }
            if (row == -5 && rowState.m_tip05 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis05 = rowText05.Enabled;
            }
            if (row == -6 && rowState.m_tip06 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis06 = rowText06.Enabled;
            }
            if (row == -7 && rowState.m_tip07 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis07 = rowText07.Enabled;
            }
            if (row == -8 && rowState.m_tip08 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis08 = rowText08.Enabled;
            }
            if (row == -9 && rowState.m_tip09 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis09 = rowText09.Enabled;
            }
            if (row == -10 && rowState.m_tip10 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis10 = rowText10.Enabled;
            }
            if (row == -11 && rowState.m_tip11 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis11 = rowText11.Enabled;
            }
            if (row == -12 && rowState.m_tip12 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis12 = rowText12.Enabled;
            }
            if (row == -13 && rowState.m_tip13 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis13 = rowText13.Enabled;
            }
            if (row == -14 && rowState.m_tip14 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis14 = rowText14.Enabled;
            }
            if (row == -15 && rowState.m_tip15 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis15 = rowText15.Enabled;
            }
            if (row == -16 && rowState.m_tip16 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis16 = rowText16.Enabled;
            }
            if (row == -17 && rowState.m_tip17 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis17 = rowText17.Enabled;
            }
            if (row == -18 && rowState.m_tip18 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis18 = rowText18.Enabled;
            }
            if (row == -19 && rowState.m_tip19 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis19 = rowText19.Enabled;
            }
            if (row == -20 && rowState.m_tip20 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis20 = rowText20.Enabled;
            }
            if (row == -21 && rowState.m_tip21 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis21 = rowText21.Enabled;
            }
            if (row == -22 && rowState.m_tip22 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis22 = rowText22.Enabled;
            }
            if (row == -23 && rowState.m_tip23 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis23 = rowText23.Enabled;
            }
            if (row == -24 && rowState.m_tip24 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis24 = rowText24.Enabled;
            }
            if (row == -25 && rowState.m_tip25 == ParamKinds.Current.TextKind() && !enabled)
            {
                rowState.m_dis25 = rowText25.Enabled;
            }
            // Same save for list rows. Each row has one m_disNN shared by all kinds, so the kind
            // the row has at the moment of this call decides which control's state is stored
            // there.
            if (row == -1 && rowState.m_tip01 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis01 = rowList01.Enabled;
            }
            if (row == -2 && rowState.m_tip02 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis02 = rowList02.Enabled;
            }
            if (row == -3 && rowState.m_tip03 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis03 = rowList03.Enabled;
            }
            if (row == -4 && rowState.m_tip04 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis04 = rowList04.Enabled;
            }
            if (row == -5 && rowState.m_tip05 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis05 = rowList05.Enabled;
            }
            if (row == -6 && rowState.m_tip06 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis06 = rowList06.Enabled;
            }
            if (row == -7 && rowState.m_tip07 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis07 = rowList07.Enabled;
            }
            if (row == -8 && rowState.m_tip08 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis08 = rowList08.Enabled;
            }
            if (row == -9 && rowState.m_tip09 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis09 = rowList09.Enabled;
            }
            if (row == -10 && rowState.m_tip10 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis10 = rowList10.Enabled;
            }
            if (row == -11 && rowState.m_tip11 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis11 = rowList11.Enabled;
            }
            if (row == -12 && rowState.m_tip12 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis12 = rowList12.Enabled;
            }
            if (row == -13 && rowState.m_tip13 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis13 = rowList13.Enabled;
            }
            if (row == -14 && rowState.m_tip14 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis14 = rowList14.Enabled;
            }
            if (row == -15 && rowState.m_tip15 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis15 = rowList15.Enabled;
            }
            if (row == -16 && rowState.m_tip16 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis16 = rowList16.Enabled;
            }
            if (row == -17 && rowState.m_tip17 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis17 = rowList17.Enabled;
            }
            if (row == -18 && rowState.m_tip18 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis18 = rowList18.Enabled;
            }
            if (row == -19 && rowState.m_tip19 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis19 = rowList19.Enabled;
            }
            if (row == -20 && rowState.m_tip20 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis20 = rowList20.Enabled;
            }
            if (row == -21 && rowState.m_tip21 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis21 = rowList21.Enabled;
            }
            if (row == -22 && rowState.m_tip22 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis22 = rowList22.Enabled;
            }
            if (row == -23 && rowState.m_tip23 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis23 = rowList23.Enabled;
            }
            if (row == -24 && rowState.m_tip24 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis24 = rowList24.Enabled;
            }
            if (row == -25 && rowState.m_tip25 == ParamKinds.Current.ListKind() && !enabled)
            {
                rowState.m_dis25 = rowList25.Enabled;
            }
            // Check rows save the check control's state. Their label is never switched below, so
            // this control alone carries the row's state.
            if (row == -1 && rowState.m_tip01 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis01 = rowCheck01.Enabled;
            }
            if (row == -2 && rowState.m_tip02 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis02 = rowCheck02.Enabled;
            }
            if (row == -3 && rowState.m_tip03 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis03 = rowCheck03.Enabled;
            }
            if (row == -4 && rowState.m_tip04 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis04 = rowCheck04.Enabled;
            }
            if (row == -5 && rowState.m_tip05 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis05 = rowCheck05.Enabled;
            }
            if (row == -6 && rowState.m_tip06 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis06 = rowCheck06.Enabled;
            }
            if (row == -7 && rowState.m_tip07 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis07 = rowCheck07.Enabled;
            }
            if (row == -8 && rowState.m_tip08 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis08 = rowCheck08.Enabled;
            }
            if (row == -9 && rowState.m_tip09 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis09 = rowCheck09.Enabled;
            }
            if (row == -10 && rowState.m_tip10 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis10 = rowCheck10.Enabled;
            }
            if (row == -11 && rowState.m_tip11 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis11 = rowCheck11.Enabled;
            }
            if (row == -12 && rowState.m_tip12 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis12 = rowCheck12.Enabled;
            }
            if (row == -13 && rowState.m_tip13 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis13 = rowCheck13.Enabled;
            }
            if (row == -14 && rowState.m_tip14 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis14 = rowCheck14.Enabled;
            }
            if (row == -15 && rowState.m_tip15 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis15 = rowCheck15.Enabled;
            }
            if (row == -16 && rowState.m_tip16 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis16 = rowCheck16.Enabled;
            }
            if (row == -17 && rowState.m_tip17 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis17 = rowCheck17.Enabled;
            }
            if (row == -18 && rowState.m_tip18 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis18 = rowCheck18.Enabled;
            }
            if (row == -19 && rowState.m_tip19 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis19 = rowCheck19.Enabled;
            }
            if (row == -20 && rowState.m_tip20 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis20 = rowCheck20.Enabled;
            }
            if (row == -21 && rowState.m_tip21 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis21 = rowCheck21.Enabled;
            }
            if (row == -22 && rowState.m_tip22 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis22 = rowCheck22.Enabled;
            }
            if (row == -23 && rowState.m_tip23 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis23 = rowCheck23.Enabled;
            }
            if (row == -24 && rowState.m_tip24 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis24 = rowCheck24.Enabled;
            }
            if (row == -25 && rowState.m_tip25 == ParamKinds.Current.CheckKind() && !enabled)
            {
                rowState.m_dis25 = rowCheck25.Enabled;
            }
            // Action rows are handled like check rows: only the action control is saved here and
            // switched later, and the label is not involved.
            if (row == -1 && rowState.m_tip01 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis01 = rowAction01.Enabled;
            }
            if (row == -2 && rowState.m_tip02 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis02 = rowAction02.Enabled;
            }
            if (row == -3 && rowState.m_tip03 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis03 = rowAction03.Enabled;
            }
            if (row == -4 && rowState.m_tip04 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis04 = rowAction04.Enabled;
            }
            if (row == -5 && rowState.m_tip05 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis05 = rowAction05.Enabled;
            }
            if (row == -6 && rowState.m_tip06 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis06 = rowAction06.Enabled;
            }
            if (row == -7 && rowState.m_tip07 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis07 = rowAction07.Enabled;
            }
            if (row == -8 && rowState.m_tip08 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis08 = rowAction08.Enabled;
            }
            if (row == -9 && rowState.m_tip09 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis09 = rowAction09.Enabled;
            }
            if (row == -10 && rowState.m_tip10 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis10 = rowAction10.Enabled;
            }
            if (row == -11 && rowState.m_tip11 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis11 = rowAction11.Enabled;
            }
            if (row == -12 && rowState.m_tip12 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis12 = rowAction12.Enabled;
            }
            if (row == -13 && rowState.m_tip13 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis13 = rowAction13.Enabled;
            }
            if (row == -14 && rowState.m_tip14 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis14 = rowAction14.Enabled;
            }
            if (row == -15 && rowState.m_tip15 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis15 = rowAction15.Enabled;
            }
            if (row == -16 && rowState.m_tip16 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis16 = rowAction16.Enabled;
            }
            if (row == -17 && rowState.m_tip17 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis17 = rowAction17.Enabled;
            }
            if (row == -18 && rowState.m_tip18 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis18 = rowAction18.Enabled;
            }
            if (row == -19 && rowState.m_tip19 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis19 = rowAction19.Enabled;
            }
            if (row == -20 && rowState.m_tip20 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis20 = rowAction20.Enabled;
            }
            if (row == -21 && rowState.m_tip21 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis21 = rowAction21.Enabled;
            }
            if (row == -22 && rowState.m_tip22 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis22 = rowAction22.Enabled;
            }
            if (row == -23 && rowState.m_tip23 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis23 = rowAction23.Enabled;
            }
            if (row == -24 && rowState.m_tip24 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis24 = rowAction24.Enabled;
            }
            if (row == -25 && rowState.m_tip25 == ParamKinds.Current.ActionKind() && !enabled)
            {
                rowState.m_dis25 = rowAction25.Enabled;
            }
            // Pick rows save like text and list rows. Their label is switched together with the
            // pick control below.
            if (row == -1 && rowState.m_tip01 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis01 = rowPick01.Enabled;
            }
            if (row == -2 && rowState.m_tip02 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis02 = rowPick02.Enabled;
            }
            if (row == -3 && rowState.m_tip03 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis03 = rowPick03.Enabled;
            }
            if (row == -4 && rowState.m_tip04 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis04 = rowPick04.Enabled;
            }
            if (row == -5 && rowState.m_tip05 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis05 = rowPick05.Enabled;
            }
            if (row == -6 && rowState.m_tip06 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis06 = rowPick06.Enabled;
            }
            if (row == -7 && rowState.m_tip07 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis07 = rowPick07.Enabled;
            }
            if (row == -8 && rowState.m_tip08 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis08 = rowPick08.Enabled;
            }
            if (row == -9 && rowState.m_tip09 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis09 = rowPick09.Enabled;
            }
            if (row == -10 && rowState.m_tip10 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis10 = rowPick10.Enabled;
            }
            if (row == -11 && rowState.m_tip11 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis11 = rowPick11.Enabled;
            }
            if (row == -12 && rowState.m_tip12 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis12 = rowPick12.Enabled;
            }
            if (row == -13 && rowState.m_tip13 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis13 = rowPick13.Enabled;
            }
            if (row == -14 && rowState.m_tip14 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis14 = rowPick14.Enabled;
            }
            if (row == -15 && rowState.m_tip15 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis15 = rowPick15.Enabled;
            }
            if (row == -16 && rowState.m_tip16 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis16 = rowPick16.Enabled;
            }
            if (row == -17 && rowState.m_tip17 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis17 = rowPick17.Enabled;
            }
            if (row == -18 && rowState.m_tip18 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis18 = rowPick18.Enabled;
            }
            if (row == -19 && rowState.m_tip19 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis19 = rowPick19.Enabled;
            }
            if (row == -20 && rowState.m_tip20 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis20 = rowPick20.Enabled;
            }
            if (row == -21 && rowState.m_tip21 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis21 = rowPick21.Enabled;
            }
            if (row == -22 && rowState.m_tip22 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis22 = rowPick22.Enabled;
            }
            if (row == -23 && rowState.m_tip23 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis23 = rowPick23.Enabled;
            }
            if (row == -24 && rowState.m_tip24 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis24 = rowPick24.Enabled;
            }
            if (row == -25 && rowState.m_tip25 == ParamKinds.Current.PickKind() && !enabled)
            {
                rowState.m_dis25 = rowPick25.Enabled;
            }
            // Restore phase. For a negative row with enabled true, the requested value is replaced
            // by the one saved at the last negative disabling call. A control that was already
            // disabled before that call therefore stays disabled. Example: rowList03 is disabled,
            // SetRowEnabled(-3, false) saves false, and then SetRowEnabled(-3, true) turns enabled
            // into false, so the row stays disabled. When disabling, enabled is already false and
            // is left alone. The operator & evaluates both operands, but with two plain
            // comparisons it gives the same result as &&.
            if (row == -1 & enabled)
            {
                // The row's kind is not checked here. If m_tipNN changed since the save, the saved
                // value is applied to the controls of the new kind. If this row had no negative
                // disabling call before, whatever m_dis01 holds at this point is used.
                enabled = rowState.m_dis01;
            }
            if (row == -2 & enabled)
            {
                enabled = rowState.m_dis02;
            }
            if (row == -3 & enabled)
            {
                enabled = rowState.m_dis03;
            }
            if (row == -4 & enabled)
            {
                enabled = rowState.m_dis04;
            }
            if (row == -5 & enabled)
            {
                enabled = rowState.m_dis05;
            }
            if (row == -6 & enabled)
            {
                enabled = rowState.m_dis06;
            }
            if (row == -7 & enabled)
            {
                enabled = rowState.m_dis07;
            }
            if (row == -8 & enabled)
            {
                enabled = rowState.m_dis08;
            }
            if (row == -9 & enabled)
            {
                enabled = rowState.m_dis09;
            }
            if (row == -10 & enabled)
            {
                enabled = rowState.m_dis10;
            }
            if (row == -11 & enabled)
            {
                enabled = rowState.m_dis11;
            }
            if (row == -12 & enabled)
            {
                enabled = rowState.m_dis12;
            }
            if (row == -13 & enabled)
            {
                enabled = rowState.m_dis13;
            }
            if (row == -14 & enabled)
            {
                enabled = rowState.m_dis14;
            }
            if (row == -15 & enabled)
            {
                enabled = rowState.m_dis15;
            }
            if (row == -16 & enabled)
            {
                enabled = rowState.m_dis16;
            }
            if (row == -17 & enabled)
            {
                enabled = rowState.m_dis17;
            }
            if (row == -18 & enabled)
            {
                enabled = rowState.m_dis18;
            }
            if (row == -19 & enabled)
            {
                enabled = rowState.m_dis19;
            }
            if (row == -20 & enabled)
            {
                enabled = rowState.m_dis20;
            }
            if (row == -21 & enabled)
            {
                enabled = rowState.m_dis21;
            }
            if (row == -22 & enabled)
            {
                enabled = rowState.m_dis22;
            }
            if (row == -23 & enabled)
            {
                enabled = rowState.m_dis23;
            }
            if (row == -24 & enabled)
            {
                enabled = rowState.m_dis24;
            }
            if (row == -25 & enabled)
            {
                enabled = rowState.m_dis25;
            }
            // From here on both modes share the same code, with enabled already resolved above: -7
            // and 7 both address row 7. Example: SetRowEnabled(-12, true) with m_dis12 false
            // arrives here as row 12 with enabled false. Positive calls never read or write
            // m_disNN, so a saved state survives them and is still there for a later negative
            // enabling call.
            row = System.Math.Abs(row);
            // Text rows: the label and the text control always get the same value, so a disabled
            // text row also shows a disabled label.
            if (row == 1 && rowState.m_tip01 == ParamKinds.Current.TextKind())
            {
                rowLabel01.Enabled = enabled;
                rowText01.Enabled = enabled;
            }
            if (row == 2 && rowState.m_tip02 == ParamKinds.Current.TextKind())
            {
                rowLabel02.Enabled = enabled;
                rowText02.Enabled = enabled;
            }
            if (row == 3 && rowState.m_tip03 == ParamKinds.Current.TextKind())
            {
                rowLabel03.Enabled = enabled;
                rowText03.Enabled = enabled;
            }
            if (row == 4 && rowState.m_tip04 == ParamKinds.Current.TextKind())
            {
                rowLabel04.Enabled = enabled;
                rowText04.Enabled = enabled;
            }
            if (row == 5 && rowState.m_tip05 == ParamKinds.Current.TextKind())
            {
                rowLabel05.Enabled = enabled;
                rowText05.Enabled = enabled;
            }
            if (row == 6 && rowState.m_tip06 == ParamKinds.Current.TextKind())
            {
                rowLabel06.Enabled = enabled;
                rowText06.Enabled = enabled;
            }
            if (row == 7 && rowState.m_tip07 == ParamKinds.Current.TextKind())
            {
                rowLabel07.Enabled = enabled;
                rowText07.Enabled = enabled;
            }
            if (row == 8 && rowState.m_tip08 == ParamKinds.Current.TextKind())
            {
                rowLabel08.Enabled = enabled;
                rowText08.Enabled = enabled;
            }
            if (row == 9 && rowState.m_tip09 == ParamKinds.Current.TextKind())
            {
                rowLabel09.Enabled = enabled;
                rowText09.Enabled = enabled;
            }
            if (row == 10 && rowState.m_tip10 == ParamKinds.Current.TextKind())
            {
                rowLabel10.Enabled = enabled;
                rowText10.Enabled = enabled;
            }
            if (row == 11 && rowState.m_tip11 == ParamKinds.Current.TextKind())
            {
                rowLabel11.Enabled = enabled;
                rowText11.Enabled = enabled;
            }
            if (row == 12 && rowState.m_tip12 == ParamKinds.Current.TextKind())
            {
                rowLabel12.Enabled = enabled;
                rowText12.Enabled = enabled;
            }
            if (row == 13 && rowState.m_tip13 == ParamKinds.Current.TextKind())
            {
                rowLabel13.Enabled = enabled;
                rowText13.Enabled = enabled;
            }
            if (row == 14 && rowState.m_tip14 == ParamKinds.Current.TextKind())
            {
                rowLabel14.Enabled = enabled;
                rowText14.Enabled = enabled;
            }
            if (row == 15 && rowState.m_tip15 == ParamKinds.Current.TextKind())
            {
                rowLabel15.Enabled = enabled;
                rowText15.Enabled = enabled;
            }
            if (row == 16 && rowState.m_tip16 == ParamKinds.Current.TextKind())
            {
                rowLabel16.Enabled = enabled;
                rowText16.Enabled = enabled;
            }
            if (row == 17 && rowState.m_tip17 == ParamKinds.Current.TextKind())
            {
                rowLabel17.Enabled = enabled;
                rowText17.Enabled = enabled;
            }
            if (row == 18 && rowState.m_tip18 == ParamKinds.Current.TextKind())
            {
                rowLabel18.Enabled = enabled;
                rowText18.Enabled = enabled;
            }
            if (row == 19 && rowState.m_tip19 == ParamKinds.Current.TextKind())
            {
                rowLabel19.Enabled = enabled;
                rowText19.Enabled = enabled;
            }
            if (row == 20 && rowState.m_tip20 == ParamKinds.Current.TextKind())
            {
                rowLabel20.Enabled = enabled;
                rowText20.Enabled = enabled;
            }
            if (row == 21 && rowState.m_tip21 == ParamKinds.Current.TextKind())
            {
                rowLabel21.Enabled = enabled;
                rowText21.Enabled = enabled;
            }
            if (row == 22 && rowState.m_tip22 == ParamKinds.Current.TextKind())
            {
                rowLabel22.Enabled = enabled;
                rowText22.Enabled = enabled;
            }
            if (row == 23 && rowState.m_tip23 == ParamKinds.Current.TextKind())
            {
                rowLabel23.Enabled = enabled;
                rowText23.Enabled = enabled;
            }
            if (row == 24 && rowState.m_tip24 == ParamKinds.Current.TextKind())
            {
                rowLabel24.Enabled = enabled;
                rowText24.Enabled = enabled;
            }
            if (row == 25 && rowState.m_tip25 == ParamKinds.Current.TextKind())
            {
                rowLabel25.Enabled = enabled;
                rowText25.Enabled = enabled;
            }
            // List rows: the label and the list control are switched together, as for text rows.
            if (row == 1 && rowState.m_tip01 == ParamKinds.Current.ListKind())
            {
                rowLabel01.Enabled = enabled;
                rowList01.Enabled = enabled;
            }
            if (row == 2 && rowState.m_tip02 == ParamKinds.Current.ListKind())
            {
                rowLabel02.Enabled = enabled;
                rowList02.Enabled = enabled;
            }
            if (row == 3 && rowState.m_tip03 == ParamKinds.Current.ListKind())
            {
                rowLabel03.Enabled = enabled;
                rowList03.Enabled = enabled;
            }
            if (row == 4 && rowState.m_tip04 == ParamKinds.Current.ListKind())
            {
                rowLabel04.Enabled = enabled;
                rowList04.Enabled = enabled;
            }
            if (row == 5 && rowState.m_tip05 == ParamKinds.Current.ListKind())
            {
                rowLabel05.Enabled = enabled;
                rowList05.Enabled = enabled;
            }
            if (row == 6 && rowState.m_tip06 == ParamKinds.Current.ListKind())
            {
                rowLabel06.Enabled = enabled;
                rowList06.Enabled = enabled;
            }
            if (row == 7 && rowState.m_tip07 == ParamKinds.Current.ListKind())
            {
                rowLabel07.Enabled = enabled;
                rowList07.Enabled = enabled;
            }
            if (row == 8 && rowState.m_tip08 == ParamKinds.Current.ListKind())
            {
                rowLabel08.Enabled = enabled;
                rowList08.Enabled = enabled;
            }
            if (row == 9 && rowState.m_tip09 == ParamKinds.Current.ListKind())
            {
                rowLabel09.Enabled = enabled;
                rowList09.Enabled = enabled;
            }
            if (row == 10 && rowState.m_tip10 == ParamKinds.Current.ListKind())
            {
                rowLabel10.Enabled = enabled;
                rowList10.Enabled = enabled;
            }
            if (row == 11 && rowState.m_tip11 == ParamKinds.Current.ListKind())
            {
                rowLabel11.Enabled = enabled;
                rowList11.Enabled = enabled;
            }
            if (row == 12 && rowState.m_tip12 == ParamKinds.Current.ListKind())
            {
                rowLabel12.Enabled = enabled;
                rowList12.Enabled = enabled;
            }
            if (row == 13 && rowState.m_tip13 == ParamKinds.Current.ListKind())
            {
                rowLabel13.Enabled = enabled;
                rowList13.Enabled = enabled;
            }
            if (row == 14 && rowState.m_tip14 == ParamKinds.Current.ListKind())
            {
                rowLabel14.Enabled = enabled;
                rowList14.Enabled = enabled;
            }
            if (row == 15 && rowState.m_tip15 == ParamKinds.Current.ListKind())
            {
                rowLabel15.Enabled = enabled;
                rowList15.Enabled = enabled;
            }
            if (row == 16 && rowState.m_tip16 == ParamKinds.Current.ListKind())
            {
                rowLabel16.Enabled = enabled;
                rowList16.Enabled = enabled;
            }
            if (row == 17 && rowState.m_tip17 == ParamKinds.Current.ListKind())
            {
                rowLabel17.Enabled = enabled;
                rowList17.Enabled = enabled;
            }
            if (row == 18 && rowState.m_tip18 == ParamKinds.Current.ListKind())
            {
                rowLabel18.Enabled = enabled;
                rowList18.Enabled = enabled;
            }
            if (row == 19 && rowState.m_tip19 == ParamKinds.Current.ListKind())
            {
                rowLabel19.Enabled = enabled;
                rowList19.Enabled = enabled;
            }
            if (row == 20 && rowState.m_tip20 == ParamKinds.Current.ListKind())
            {
                rowLabel20.Enabled = enabled;
                rowList20.Enabled = enabled;
            }
            if (row == 21 && rowState.m_tip21 == ParamKinds.Current.ListKind())
            {
                rowLabel21.Enabled = enabled;
                rowList21.Enabled = enabled;
            }
            if (row == 22 && rowState.m_tip22 == ParamKinds.Current.ListKind())
            {
                rowLabel22.Enabled = enabled;
                rowList22.Enabled = enabled;
            }
            if (row == 23 && rowState.m_tip23 == ParamKinds.Current.ListKind())
            {
                rowLabel23.Enabled = enabled;
                rowList23.Enabled = enabled;
            }
            if (row == 24 && rowState.m_tip24 == ParamKinds.Current.ListKind())
            {
                rowLabel24.Enabled = enabled;
                rowList24.Enabled = enabled;
            }
            if (row == 25 && rowState.m_tip25 == ParamKinds.Current.ListKind())
            {
                rowLabel25.Enabled = enabled;
                rowList25.Enabled = enabled;
            }
            // Pick rows: the label and the pick control are switched together, as for text and
            // list rows.
            if (row == 1 && rowState.m_tip01 == ParamKinds.Current.PickKind())
            {
                rowLabel01.Enabled = enabled;
                rowPick01.Enabled = enabled;
            }
            if (row == 2 && rowState.m_tip02 == ParamKinds.Current.PickKind())
            {
                rowLabel02.Enabled = enabled;
                rowPick02.Enabled = enabled;
            }
            if (row == 3 && rowState.m_tip03 == ParamKinds.Current.PickKind())
            {
                rowLabel03.Enabled = enabled;
                rowPick03.Enabled = enabled;
            }
            if (row == 4 && rowState.m_tip04 == ParamKinds.Current.PickKind())
            {
                rowLabel04.Enabled = enabled;
                rowPick04.Enabled = enabled;
            }
            if (row == 5 && rowState.m_tip05 == ParamKinds.Current.PickKind())
            {
                rowLabel05.Enabled = enabled;
                rowPick05.Enabled = enabled;
            }
            if (row == 6 && rowState.m_tip06 == ParamKinds.Current.PickKind())
            {
                rowLabel06.Enabled = enabled;
                rowPick06.Enabled = enabled;
            }
            if (row == 7 && rowState.m_tip07 == ParamKinds.Current.PickKind())
            {
                rowLabel07.Enabled = enabled;
                rowPick07.Enabled = enabled;
            }
            if (row == 8 && rowState.m_tip08 == ParamKinds.Current.PickKind())
            {
                rowLabel08.Enabled = enabled;
                rowPick08.Enabled = enabled;
            }
            if (row == 9 && rowState.m_tip09 == ParamKinds.Current.PickKind())
            {
                rowLabel09.Enabled = enabled;
                rowPick09.Enabled = enabled;
            }
            if (row == 10 && rowState.m_tip10 == ParamKinds.Current.PickKind())
            {
                rowLabel10.Enabled = enabled;
                rowPick10.Enabled = enabled;
            }
            if (row == 11 && rowState.m_tip11 == ParamKinds.Current.PickKind())
            {
                rowLabel11.Enabled = enabled;
                rowPick11.Enabled = enabled;
            }
            if (row == 12 && rowState.m_tip12 == ParamKinds.Current.PickKind())
            {
                rowLabel12.Enabled = enabled;
                rowPick12.Enabled = enabled;
            }
            if (row == 13 && rowState.m_tip13 == ParamKinds.Current.PickKind())
            {
                rowLabel13.Enabled = enabled;
                rowPick13.Enabled = enabled;
            }
            if (row == 14 && rowState.m_tip14 == ParamKinds.Current.PickKind())
            {
                rowLabel14.Enabled = enabled;
                rowPick14.Enabled = enabled;
            }
            if (row == 15 && rowState.m_tip15 == ParamKinds.Current.PickKind())
            {
                rowLabel15.Enabled = enabled;
                rowPick15.Enabled = enabled;
            }
            if (row == 16 && rowState.m_tip16 == ParamKinds.Current.PickKind())
            {
                rowLabel16.Enabled = enabled;
                rowPick16.Enabled = enabled;
            }
            if (row == 17 && rowState.m_tip17 == ParamKinds.Current.PickKind())
            {
                rowLabel17.Enabled = enabled;
                rowPick17.Enabled = enabled;
            }
            if (row == 18 && rowState.m_tip18 == ParamKinds.Current.PickKind())
            {
                rowLabel18.Enabled = enabled;
                rowPick18.Enabled = enabled;
            }
            if (row == 19 && rowState.m_tip19 == ParamKinds.Current.PickKind())
            {
                rowLabel19.Enabled = enabled;
                rowPick19.Enabled = enabled;
            }
            if (row == 20 && rowState.m_tip20 == ParamKinds.Current.PickKind())
            {
                rowLabel20.Enabled = enabled;
                rowPick20.Enabled = enabled;
            }
            if (row == 21 && rowState.m_tip21 == ParamKinds.Current.PickKind())
            {
                rowLabel21.Enabled = enabled;
                rowPick21.Enabled = enabled;
            }
            if (row == 22 && rowState.m_tip22 == ParamKinds.Current.PickKind())
            {
                rowLabel22.Enabled = enabled;
                rowPick22.Enabled = enabled;
            }
            if (row == 23 && rowState.m_tip23 == ParamKinds.Current.PickKind())
            {
                rowLabel23.Enabled = enabled;
                rowPick23.Enabled = enabled;
            }
            if (row == 24 && rowState.m_tip24 == ParamKinds.Current.PickKind())
            {
                rowLabel24.Enabled = enabled;
                rowPick24.Enabled = enabled;
            }
            if (row == 25 && rowState.m_tip25 == ParamKinds.Current.PickKind())
            {
                rowLabel25.Enabled = enabled;
                rowPick25.Enabled = enabled;
            }
            // Check rows: only the check control is switched. For this kind rowLabelNN keeps
            // whatever state it had before the call.
            if (row == 1 && rowState.m_tip01 == ParamKinds.Current.CheckKind())
            {
                rowCheck01.Enabled = enabled;
            }
            if (row == 2 && rowState.m_tip02 == ParamKinds.Current.CheckKind())
            {
                rowCheck02.Enabled = enabled;
            }
            if (row == 3 && rowState.m_tip03 == ParamKinds.Current.CheckKind())
            {
                rowCheck03.Enabled = enabled;
            }
            if (row == 4 && rowState.m_tip04 == ParamKinds.Current.CheckKind())
            {
                rowCheck04.Enabled = enabled;
            }
            if (row == 5 && rowState.m_tip05 == ParamKinds.Current.CheckKind())
            {
                rowCheck05.Enabled = enabled;
            }
            if (row == 6 && rowState.m_tip06 == ParamKinds.Current.CheckKind())
            {
                rowCheck06.Enabled = enabled;
            }
            if (row == 7 && rowState.m_tip07 == ParamKinds.Current.CheckKind())
            {
                rowCheck07.Enabled = enabled;
            }
            if (row == 8 && rowState.m_tip08 == ParamKinds.Current.CheckKind())
            {
                rowCheck08.Enabled = enabled;
            }
            if (row == 9 && rowState.m_tip09 == ParamKinds.Current.CheckKind())
            {
                rowCheck09.Enabled = enabled;
            }
            if (row == 10 && rowState.m_tip10 == ParamKinds.Current.CheckKind())
            {
                rowCheck10.Enabled = enabled;
            }
            if (row == 11 && rowState.m_tip11 == ParamKinds.Current.CheckKind())
            {
                rowCheck11.Enabled = enabled;
            }
            if (row == 12 && rowState.m_tip12 == ParamKinds.Current.CheckKind())
            {
                rowCheck12.Enabled = enabled;
            }
            if (row == 13 && rowState.m_tip13 == ParamKinds.Current.CheckKind())
            {
                rowCheck13.Enabled = enabled;
            }
            if (row == 14 && rowState.m_tip14 == ParamKinds.Current.CheckKind())
            {
                rowCheck14.Enabled = enabled;
            }
            if (row == 15 && rowState.m_tip15 == ParamKinds.Current.CheckKind())
            {
                rowCheck15.Enabled = enabled;
            }
            if (row == 16 && rowState.m_tip16 == ParamKinds.Current.CheckKind())
            {
                rowCheck16.Enabled = enabled;
            }
            if (row == 17 && rowState.m_tip17 == ParamKinds.Current.CheckKind())
            {
                rowCheck17.Enabled = enabled;
            }
            if (row == 18 && rowState.m_tip18 == ParamKinds.Current.CheckKind())
            {
                rowCheck18.Enabled = enabled;
            }
            if (row == 19 && rowState.m_tip19 == ParamKinds.Current.CheckKind())
            {
                rowCheck19.Enabled = enabled;
            }
            if (row == 20 && rowState.m_tip20 == ParamKinds.Current.CheckKind())
            {
                rowCheck20.Enabled = enabled;
            }
            if (row == 21 && rowState.m_tip21 == ParamKinds.Current.CheckKind())
            {
                rowCheck21.Enabled = enabled;
            }
            if (row == 22 && rowState.m_tip22 == ParamKinds.Current.CheckKind())
            {
                rowCheck22.Enabled = enabled;
            }
            if (row == 23 && rowState.m_tip23 == ParamKinds.Current.CheckKind())
            {
                rowCheck23.Enabled = enabled;
            }
            if (row == 24 && rowState.m_tip24 == ParamKinds.Current.CheckKind())
            {
                rowCheck24.Enabled = enabled;
            }
            if (row == 25 && rowState.m_tip25 == ParamKinds.Current.CheckKind())
            {
                rowCheck25.Enabled = enabled;
            }
            // Action rows: only the action control is switched, and the label is left alone as for
            // check rows.
            if (row == 1 && rowState.m_tip01 == ParamKinds.Current.ActionKind())
            {
                rowAction01.Enabled = enabled;
            }
            if (row == 2 && rowState.m_tip02 == ParamKinds.Current.ActionKind())
            {
                rowAction02.Enabled = enabled;
            }
            if (row == 3 && rowState.m_tip03 == ParamKinds.Current.ActionKind())
            {
                rowAction03.Enabled = enabled;
            }
            if (row == 4 && rowState.m_tip04 == ParamKinds.Current.ActionKind())
            {
                rowAction04.Enabled = enabled;
            }
            if (row == 5 && rowState.m_tip05 == ParamKinds.Current.ActionKind())
            {
                rowAction05.Enabled = enabled;
            }
            if (row == 6 && rowState.m_tip06 == ParamKinds.Current.ActionKind())
            {
                rowAction06.Enabled = enabled;
            }
            if (row == 7 && rowState.m_tip07 == ParamKinds.Current.ActionKind())
            {
                rowAction07.Enabled = enabled;
            }
            if (row == 8 && rowState.m_tip08 == ParamKinds.Current.ActionKind())
            {
                rowAction08.Enabled = enabled;
            }
            if (row == 9 && rowState.m_tip09 == ParamKinds.Current.ActionKind())
            {
                rowAction09.Enabled = enabled;
            }
            if (row == 10 && rowState.m_tip10 == ParamKinds.Current.ActionKind())
            {
                rowAction10.Enabled = enabled;
            }
            if (row == 11 && rowState.m_tip11 == ParamKinds.Current.ActionKind())
            {
                rowAction11.Enabled = enabled;
            }
            if (row == 12 && rowState.m_tip12 == ParamKinds.Current.ActionKind())
            {
                rowAction12.Enabled = enabled;
            }
            if (row == 13 && rowState.m_tip13 == ParamKinds.Current.ActionKind())
            {
                rowAction13.Enabled = enabled;
            }
            if (row == 14 && rowState.m_tip14 == ParamKinds.Current.ActionKind())
            {
                rowAction14.Enabled = enabled;
            }
            if (row == 15 && rowState.m_tip15 == ParamKinds.Current.ActionKind())
            {
                rowAction15.Enabled = enabled;
            }
            if (row == 16 && rowState.m_tip16 == ParamKinds.Current.ActionKind())
            {
                rowAction16.Enabled = enabled;
            }
            if (row == 17 && rowState.m_tip17 == ParamKinds.Current.ActionKind())
            {
                rowAction17.Enabled = enabled;
            }
            if (row == 18 && rowState.m_tip18 == ParamKinds.Current.ActionKind())
            {
                rowAction18.Enabled = enabled;
            }
            if (row == 19 && rowState.m_tip19 == ParamKinds.Current.ActionKind())
            {
                rowAction19.Enabled = enabled;
            }
            if (row == 20 && rowState.m_tip20 == ParamKinds.Current.ActionKind())
            {
                rowAction20.Enabled = enabled;
            }
            if (row == 21 && rowState.m_tip21 == ParamKinds.Current.ActionKind())
            {
                rowAction21.Enabled = enabled;
            }
            if (row == 22 && rowState.m_tip22 == ParamKinds.Current.ActionKind())
            {
                rowAction22.Enabled = enabled;
            }
            if (row == 23 && rowState.m_tip23 == ParamKinds.Current.ActionKind())
            {
                rowAction23.Enabled = enabled;
            }
            if (row == 24 && rowState.m_tip24 == ParamKinds.Current.ActionKind())
            {
                rowAction24.Enabled = enabled;
            }
            if (row == 25 && rowState.m_tip25 == ParamKinds.Current.ActionKind())
            {
                rowAction25.Enabled = enabled;
            }
        }
    }
}
