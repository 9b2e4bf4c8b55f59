/*
 * Shows one of three modal input dialogs that share one GetValorParam object, then writes the
 * user's answers either into a circuit's numeric list or into a returned list of strings. When
 * both a circuit key and circuit data are given, selection -2 edits slots 16, 20, 24, 29 to 32 and
 * the optional 38 and 39. Selection -1 edits slots 3 to 12, 19, 26 and 27 and the optional 33 to
 * 37. Any other call edits general options seeded from the remaining parameters. Each branch fills
 * the m_tit, m_tip and m_val fields, shows GetValorForm, returns null on Cancel, and only after OK
 * reads the m_val fields back. Current values are read from circuitData, while the new values are
 * written to param.ldatcir[circuitKey].
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace A
{
    partial class B
    {
        /// <summary>
        /// Returns null when the dialog is cancelled, a one-entry list from either circuit branch,
        /// and a six-entry list from the general branch. The -2 branch indexes circuitData up to
        /// slot 31 and the -1 branch up to slot 27 without length checks, so shorter lists throw.
        /// Slots 33 and above are read only behind Count guards. circuitKey must already be a key
        /// in param.ldatcir, because the write-back indexes that entry directly.
        /// </summary>
        public static List<string> A(int selection, double percentValue, int firstOption, int secondOption, int countValue, double factorValue, string circuitKey, List<double> circuitData, Revit.SDK.Samples.DALVAVAN.CS.dfParam param, string circuitName)
        {
            // Every branch fills this one object, passes it to GetValorForm and then reads its
            // m_val fields. The confirmed answers are therefore expected on this same instance
            // after ShowDialog returns.
            Revit.SDK.Samples.DALVAVAN.CS.GetValorParam values = Revit.SDK.Samples.DALVAVAN.CS.PIC.Get_l_Dat_Zerar_Variaveis();
            // These 24 entries are the choice list for field 06 in the -1 branch and for field 01
            // in the general branch. Those fields are seeded with an integer written as a string:
            // slot 9 or selection.
            List<string> numberOptions = new List<string>() { asa.auj.P(), asa.auj.p(), asa.auj.Q(), asa.auj.q(), asa.auj.R(), asa.auj.r(), asa.auj.S(), asa.auj.s(), asa.auj.T(), asa.auj.t(), asa.auj.U(), asa.auj.u(), asa.auj.V(), asa.auj.v(), asa.auj.W(), asa.auj.w(), asa.auj.X(), asa.auj.x(), asa.auj.Y(), asa.auj.y(), asa.auj.Z(), asa.auj.z(), asa.auj.aA(), asa.auj.aa() };
            // These two entries, and the six below, are the choice lists for fields 03 and 04 of
            // the general branch. Those fields are seeded with firstOption and secondOption as
            // strings.
            List<string> firstOptions = new List<string>();
            firstOptions.Add(asa.auj.acO());
            firstOptions.Add(asa.auj.aco());
            List<string> secondOptions = new List<string>();
            secondOptions.Add(asa.auj.acP());
            secondOptions.Add(asa.auj.acp());
            secondOptions.Add(asa.auj.acQ());
            secondOptions.Add(asa.auj.acq());
            secondOptions.Add(asa.auj.acR());
            secondOptions.Add(asa.auj.acr());
            List<string> result = new List<string>();
            // Both circuit branches need circuitKey and circuitData to be non-null. If either is
            // null, every selection, including -2 and -1, falls through to the general dialog in
            // the else branch.
            if (circuitKey != null && circuitData != null && selection == -2)
            {
                values.m_Titulo = asa.auj.acS() + circuitName + asa.auj.Ce();
                values.m_tip01 = asa.auj.CK();
                values.m_tit01 = asa.auj.acs();
                // In this branch fields 01, 02, 05 and 06 all use the pair 5 and 21 for m_edt_w
                // and m_w. The -1 branch uses 5 and 34 for most of its fields.
                values.m_edt_w01 = 5;
                values.m_w01 = 21;
                values.m_val01 = global::A.a.A(circuitData[16], false, 1, 2, true);
                values.m_act01 = asa.auj.Dw();
                values.m_tip02 = asa.auj.CK();
                values.m_tit02 = asa.auj.acT();
                values.m_edt_w02 = 5;
                values.m_w02 = 21;
                values.m_val02 = global::A.a.A(circuitData[20], false, 1, 2, true);
                values.m_act02 = asa.auj.Dy();
                values.m_tip03 = asa.auj.Ck();
                values.m_tit03 = asa.auj.act();
                // Slots 24 and 29 are shown through Convert.ToInt32, which rounds ties to even, so
                // 2.5 shows as 2. After OK they are written back through a.j rather than a.J.
                values.m_val03 = System.Convert.ToInt32(circuitData[24]).ToString();
                values.m_tip04 = asa.auj.Ck();
                values.m_tit04 = asa.auj.acU();
                values.m_val04 = System.Convert.ToInt32(circuitData[29]).ToString();
                // Slot 1 picks the m_act04 string: values below 3 get acu(), and any other value
                // gets acV().
                if (circuitData[1] < 3)
                {
                    values.m_act04 = asa.auj.acu();
                }
                else
                {
                    values.m_act04 = asa.auj.acV();
                }
                // m_val05 is set before the slot-1 test. Even when field 05 is not configured
                // (slot 1 other than 3), it still carries slot 30, and that text is written back
                // to slot 30 after OK.
                values.m_val05 = global::A.a.A(circuitData[30], false, 1, 2, true);
                if (circuitData[1] == 3)
                {
                    values.m_tip05 = asa.auj.CK();
                    values.m_tit05 = asa.auj.acv();
                    values.m_edt_w05 = 5;
                    values.m_w05 = 21;
                    // When slot 27 is below 2, the field shows slot 30 alone. Otherwise it joins a
                    // count, the ae() piece and slot 30. The count is slot 38 when the list is
                    // longer than 39 and slot 38 is positive, and slot 27 in all other cases.
                    // Example: slot 27 = 4 and slot 38 = 0 give a.A(4) + ae() + a.A(slot 30).
                    if (circuitData[27] < 2)
                    {
                        values.m_act05 = asa.auj.Dw();
                    }
                    else if (circuitData.Count > 39 && circuitData[38] > 0)
                    {
                        values.m_val05 = global::A.a.A(circuitData[38], false, 1, 0, true) + asa.auj.ae() + global::A.a.A(circuitData[30], false, 1, 2, true);
                    }
                    else
                    {
                        values.m_val05 = global::A.a.A(circuitData[27], false, 1, 0, true) + asa.auj.ae() + global::A.a.A(circuitData[30], false, 1, 2, true);
                    }
                    // m_dis05 is true whenever slot 29 is anything other than exactly 1. m_dis06
                    // below follows the same rule.
                    values.m_dis05 = circuitData[29] == 1 ? false : true;
                }
                values.m_tip06 = asa.auj.CK();
                values.m_tit06 = asa.auj.acW();
                values.m_edt_w06 = 5;
                values.m_w06 = 21;
                values.m_val06 = global::A.a.A(circuitData[31], false, 1, 2, true);
                // Field 06 is built the same way as field 05, with slot 39 as the count override
                // and slot 31 as the value.
                if (circuitData[27] < 2)
                {
                    values.m_act06 = asa.auj.Dw();
                }
                else if (circuitData.Count > 39 && circuitData[39] > 0)
                {
                    values.m_val06 = global::A.a.A(circuitData[39], false, 1, 0, true) + asa.auj.ae() + global::A.a.A(circuitData[31], false, 1, 2, true);
                }
                else
                {
                    values.m_val06 = global::A.a.A(circuitData[27], false, 1, 0, true) + asa.auj.ae() + global::A.a.A(circuitData[31], false, 1, 2, true);
                }
                values.m_dis06 = circuitData[29] == 1 ? false : true;
                // m_lin06 is set only when slot 1 is below 3, one of the cases in which field 05
                // was left unconfigured above.
                if (circuitData[1] < 3)
                {
                    values.m_lin06 = 5;
                }
                values.m_tit_ok = asa.auj.Bz();
                values.m_tit_cancel = asa.auj.ba();
                // ShowDialog blocks until the form closes. Cancel returns null with nothing
                // written back; any other result continues to the write-back.
                using (Revit.SDK.Samples.DALVAVAN.CS.GetValorForm form = new Revit.SDK.Samples.DALVAVAN.CS.GetValorForm(values))
                {
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return null;
                    }
                }
                // All writes go to param.ldatcir[circuitKey], not to circuitData. The tests
                // further down read slot 27 from circuitData but slot 29 from the entry written
                // just here.
                param.ldatcir[circuitKey][16] = global::A.a.J(values.m_val01);
                param.ldatcir[circuitKey][20] = global::A.a.J(values.m_val02);
                param.ldatcir[circuitKey][24] = global::A.a.j(values.m_val03);
                param.ldatcir[circuitKey][29] = global::A.a.j(values.m_val04);
                param.ldatcir[circuitKey][30] = global::A.a.J(values.m_val05);
                param.ldatcir[circuitKey][31] = global::A.a.J(values.m_val06);
                // Slot 32 receives the same field 01 value as slot 16.
                param.ldatcir[circuitKey][32] = global::A.a.J(values.m_val01);
                // When slot 27 is below 2 or the new slot 29 is 0, the overrides in slots 38 and
                // 39 are cleared. This happens only if those slots exist; a shorter list is left
                // as it is.
                if ((circuitData[27] < 2 || param.ldatcir[circuitKey][29] == 0) && param.ldatcir[circuitKey].Count > 39)
                {
                    param.ldatcir[circuitKey][38] = 0;
                    param.ldatcir[circuitKey][39] = 0;
                }
                else if (circuitData[27] >= 2 && param.ldatcir[circuitKey][29] > 0)
                {
                    // Pads the list with zeros until Count reaches 40, so slots 38 and 39 can be
                    // indexed. For example, a list of 36 entries gains four zeros.
                    while (param.ldatcir[circuitKey].Count <= 39)
                    {
                        param.ldatcir[circuitKey].Add(0);
                    }
                    // Both overrides are reset before parsing, so an override that the text no
                    // longer supplies ends up as 0.
                    param.ldatcir[circuitKey][38] = 0;
                    param.ldatcir[circuitKey][39] = 0;
                    for (int index = 0; index < 2; index++)
                    {
                        // Index 0 reads field 05 and runs only when slot 1 is 3, the case in which
                        // field 05 was configured. Index 1 always reads field 06.
                        if (index != 0 || circuitData[1] == 3)
                        {
                            string text = index == 0 ? values.m_val05 : values.m_val06;
                            // If the text contains the Cs() piece, commas are changed to periods
                            // before the scan.
                            if (text.Contains(asa.auj.Cs()))
                            {
                                text = text.Replace(',', '.');
                            }
                            // The scan undoes the count + ae() + value layout used when the field
                            // was filled. It skips leading characters that fail the a.A check and
                            // are not '.', takes the following run that passes a.A as the count,
                            // skips again, and hands the remainder to a.J as the value.
                            string digits = asa.auj.F();
                            while (text.Length > 0 && !global::A.a.A(text[0]) && text[0] != '.')
                            {
                                text = text.Substring(1);
                            }
                            while (text.Length > 0 && global::A.a.A(text[0]))
                            {
                                digits += text.Substring(0, 1);
                                text = text.Substring(1);
                            }
                            while (text.Length > 0 && !global::A.a.A(text[0]) && text[0] != '.')
                            {
                                text = text.Substring(1);
                            }
                            // A count is stored only when it is positive and differs from slot 27
                            // in circuitData. With slot 27 = 4, text giving 6 stores 6 in slot 38
                            // + index, while text giving 4 leaves that slot at 0.
                            int count = global::A.a.j(digits);
                            double value = global::A.a.J(text);
                            if (count > 0 && count != circuitData[27])
                            {
                                param.ldatcir[circuitKey][38 + index] = count;
                            }
                            // A positive value replaces what field 05 or 06 wrote to slot 30 or 31
                            // before the loop. A zero or negative value keeps that earlier write.
                            if (value > 0)
                            {
                                param.ldatcir[circuitKey][30 + index] = value;
                            }
                        }
                    }
                }
                // After OK this branch returns a single acw() entry.
                result.Add(asa.auj.acw());
            }
            else if (circuitKey != null && circuitData != null && selection == -1)
            {
                // This is the choice list for field 03: the ab() entry first, then each number in
                // param.lf_agrp passed through a.A, in order.
                List<string> groupOptions = new List<string>() { asa.auj.ab() };
                foreach (double d in param.lf_agrp)
                {
                    groupOptions.Add(global::A.a.A(d, false, 1, 2, true));
                }
                System.Convert.ToInt32(circuitData[9]);
                _ = circuitData[7];
                values.m_Titulo = asa.auj.acS() + circuitName + asa.auj.Ce();
                values.m_tip01 = asa.auj.CK();
                values.m_tit01 = asa.auj.acX();
                values.m_edt_w01 = 5;
                values.m_w01 = 34;
                values.m_val01 = global::A.a.A(circuitData[3], false, 1, 2, true);
                values.m_act01 = asa.auj.Dw();
                values.m_tip02 = asa.auj.CK();
                values.m_tit02 = asa.auj.acx();
                values.m_edt_w02 = 5;
                values.m_w02 = 34;
                // Slot 4 is shown multiplied by 100 with the bT() suffix, and after OK the field's
                // number is divided by 100. For example, slot 4 = 0.85 is passed to a.A as 85.
                // Slot 7 in field 05 works the same way.
                values.m_val02 = global::A.a.A(circuitData[4] * 100, false, 1, 2, true) + asa.auj.bT();
                values.m_act02 = asa.auj.acY();
                values.m_tip15 = asa.auj.Ck();
                values.m_tit15 = asa.auj.acy();
                // Toggle fields 13 to 17 start as d() and switch to ab() only when their paired
                // slot (33 to 37) exists and is positive.
                values.m_val15 = asa.auj.d();
                if (circuitData.Count > 35 && circuitData[35] > 0)
                {
                    values.m_val15 = asa.auj.ab();
                }
                values.m_lin15 = 2.5;
                values.m_tip03 = asa.auj.CK();
                values.m_tit03 = asa.auj.acZ();
                values.m_edt_w03 = 5;
                values.m_lst03 = groupOptions;
                values.m_w03 = 34;
                values.m_val03 = System.Convert.ToInt32(circuitData[5]).ToString();
                values.m_act03 = asa.auj.acz();
                values.m_tip04 = asa.auj.CK();
                values.m_tit04 = asa.auj.aDA();
                values.m_edt_w04 = 5;
                values.m_w04 = 34;
                // Field 04 shows slot 6 divided by slot 19. It is saved back as field 04 times
                // field 10, and field 10 also becomes slot 19. Example: slot 6 = 12 and slot 19 =
                // 3 show 4, and changing field 10 to 5 stores 20. When slot 19 is 0, double
                // division gives infinity or NaN instead of throwing.
                values.m_val04 = global::A.a.A(circuitData[6] / circuitData[19], false, 1, 2, true);
                values.m_act04 = asa.auj.Dw();
                values.m_tip13 = asa.auj.Ck();
                values.m_tit13 = asa.auj.acy();
                values.m_val13 = asa.auj.d();
                if (circuitData.Count > 33 && circuitData[33] > 0)
                {
                    values.m_val13 = asa.auj.ab();
                }
                values.m_lin13 = 4.4;
                values.m_tip05 = asa.auj.CK();
                values.m_tit05 = asa.auj.aDa();
                values.m_edt_w05 = 5;
                values.m_w05 = 34;
                values.m_val05 = global::A.a.A(circuitData[7] * 100, false, 1, 2, true) + asa.auj.bT();
                values.m_act05 = asa.auj.acY();
                values.m_lin05 = 5;
                values.m_tip06 = asa.auj.Cl();
                values.m_tit06 = asa.auj.aDB();
                values.m_lst06 = numberOptions;
                values.m_val06 = System.Convert.ToInt32(circuitData[9]).ToString();
                values.m_lin06 = 6;
                values.m_tip07 = asa.auj.Ck();
                values.m_tit07 = asa.auj.Bk();
                values.m_val07 = System.Convert.ToInt32(circuitData[12]).ToString();
                values.m_lin07 = 7;
                values.m_tip08 = asa.auj.CK();
                values.m_tit08 = asa.auj.aDb();
                values.m_edt_w08 = 5;
                values.m_w08 = 34;
                values.m_val08 = global::A.a.A(circuitData[10], false, 1, 2, true) + asa.auj.ag();
                values.m_act08 = asa.auj.aDC();
                values.m_lin08 = 8;
                values.m_tip16 = asa.auj.Ck();
                values.m_tit16 = asa.auj.acy();
                values.m_val16 = asa.auj.d();
                if (circuitData.Count > 36 && circuitData[36] > 0)
                {
                    values.m_val16 = asa.auj.ab();
                }
                values.m_lin16 = 8.3;
                values.m_tip09 = asa.auj.CK();
                values.m_tit09 = asa.auj.aDc();
                values.m_edt_w09 = 5;
                values.m_w09 = 34;
                values.m_val09 = global::A.a.A(circuitData[11], false, 1, 2, true) + asa.auj.ag();
                values.m_act09 = asa.auj.aDC();
                values.m_lin09 = 9;
                values.m_tip17 = asa.auj.Ck();
                values.m_tit17 = asa.auj.acy();
                values.m_val17 = asa.auj.d();
                if (circuitData.Count > 37 && circuitData[37] > 0)
                {
                    values.m_val17 = asa.auj.ab();
                }
                values.m_lin17 = 9.3;
                values.m_tip10 = asa.auj.CK();
                values.m_tit10 = asa.auj.aDD();
                values.m_edt_w10 = 5;
                values.m_w10 = 34;
                values.m_val10 = global::A.a.A(circuitData[19], false, 1, 2, true);
                values.m_act10 = asa.auj.Dw();
                values.m_lin10 = 10;
                values.m_tip14 = asa.auj.Ck();
                values.m_tit14 = asa.auj.acy();
                values.m_val14 = asa.auj.d();
                if (circuitData.Count > 34 && circuitData[34] > 0)
                {
                    values.m_val14 = asa.auj.ab();
                }
                values.m_lin14 = 10.2;
                values.m_tip11 = asa.auj.CK();
                values.m_tit11 = asa.auj.aDd();
                values.m_edt_w11 = 5;
                values.m_w11 = 29;
                // Slot 27 is rounded with ties to even, made positive, then raised to at least 1,
                // and the ae() piece is appended. So -2.6 shows 3, 0.4 shows 1 and 2.5 shows 2.
                values.m_val11 = System.Convert.ToInt32(System.Math.Max(1, System.Math.Abs(System.Math.Round(circuitData[27])))).ToString() + asa.auj.ae();
                values.m_act11 = asa.auj.aDE();
                values.m_lin11 = 11;
                // Field 12 appears only when slot 26 is non-negative. The same test on circuitData
                // guards its write-back, so a negative slot 26 is never changed.
                if (circuitData[26] >= 0)
                {
                    values.m_tip12 = asa.auj.Ck();
                    values.m_tit12 = asa.auj.aDe();
                    values.m_val12 = System.Convert.ToInt32(circuitData[26]).ToString();
                    values.m_lin12 = 12;
                }
                values.m_tit_ok = asa.auj.Bz();
                values.m_tit_cancel = asa.auj.ba();
                using (Revit.SDK.Samples.DALVAVAN.CS.GetValorForm form = new Revit.SDK.Samples.DALVAVAN.CS.GetValorForm(values))
                {
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return null;
                    }
                }
                param.ldatcir[circuitKey][3] = global::A.a.J(values.m_val01);
                param.ldatcir[circuitKey][4] = global::A.a.J(values.m_val02) / 100;
                param.ldatcir[circuitKey][5] = global::A.a.J(values.m_val03);
                // Slot 6 is stored as field 04 times field 10, which undoes the division used to
                // fill field 04.
                param.ldatcir[circuitKey][6] = global::A.a.J(values.m_val04) * global::A.a.J(values.m_val10);
                param.ldatcir[circuitKey][7] = global::A.a.J(values.m_val05) / 100;
                param.ldatcir[circuitKey][9] = global::A.a.J(values.m_val06);
                param.ldatcir[circuitKey][12] = global::A.a.J(values.m_val07);
                param.ldatcir[circuitKey][10] = global::A.a.J(values.m_val08);
                param.ldatcir[circuitKey][11] = global::A.a.J(values.m_val09);
                param.ldatcir[circuitKey][19] = global::A.a.J(values.m_val10);
                // The stored slot 27 is compared before it is overwritten, so the TaskDialog
                // appears only when field 11 gives a different number.
                if (param.ldatcir[circuitKey][27] != global::A.a.J(values.m_val11))
                {
                    Autodesk.Revit.UI.TaskDialog.Show(asa.auj.Bw(), asa.auj.aDF());
                }
                param.ldatcir[circuitKey][27] = global::A.a.J(values.m_val11);
                if (circuitData[26] >= 0)
                {
                    param.ldatcir[circuitKey][26] = global::A.a.J(values.m_val12);
                }
                // Each toggle writes only when its slot exists. A toggle that reads 0 through a.j
                // clears its slot. Otherwise slot 33 gets field 04, slot 34 gets field 10, and
                // slots 35, 36 and 37 copy the already stored slots 4, 10 and 11, so those three
                // must be assigned first.
                if (param.ldatcir[circuitKey].Count > 33)
                {
                    if (global::A.a.j(values.m_val13) == 0)
                    {
                        param.ldatcir[circuitKey][33] = 0;
                    }
                    else
                    {
                        param.ldatcir[circuitKey][33] = global::A.a.J(values.m_val04);
                    }
                }
                if (param.ldatcir[circuitKey].Count > 34)
                {
                    if (global::A.a.j(values.m_val14) == 0)
                    {
                        param.ldatcir[circuitKey][34] = 0;
                    }
                    else
                    {
                        param.ldatcir[circuitKey][34] = global::A.a.J(values.m_val10);
                    }
                }
                if (param.ldatcir[circuitKey].Count > 35)
                {
                    if (global::A.a.j(values.m_val15) == 0)
                    {
                        param.ldatcir[circuitKey][35] = 0;
                    }
                    else
                    {
                        param.ldatcir[circuitKey][35] = param.ldatcir[circuitKey][4];
                    }
                }
                if (param.ldatcir[circuitKey].Count > 36)
                {
                    if (global::A.a.j(values.m_val16) == 0)
                    {
                        param.ldatcir[circuitKey][36] = 0;
                    }
                    else
                    {
                        param.ldatcir[circuitKey][36] = param.ldatcir[circuitKey][10];
                    }
                }
                if (param.ldatcir[circuitKey].Count > 37)
                {
                    if (global::A.a.j(values.m_val17) == 0)
                    {
                        param.ldatcir[circuitKey][37] = 0;
                    }
                    else
                    {
                        param.ldatcir[circuitKey][37] = param.ldatcir[circuitKey][11];
                    }
                }
                result.Add(asa.auj.acw());
            }
            else
            {
                // This general dialog runs for any other selection, or whenever the key or the
                // data is null. Its fields are seeded from percentValue (with the bT() suffix),
                // firstOption, secondOption, factorValue and countValue.
                values.m_Titulo = asa.auj.aDf();
                values.m_tip01 = asa.auj.Cl();
                values.m_tit01 = asa.auj.aDG();
                values.m_lst01 = numberOptions;
                values.m_val01 = selection.ToString();
                values.m_tip02 = asa.auj.CK();
                values.m_tit02 = asa.auj.aDg();
                values.m_edt_w02 = 5;
                values.m_w02 = 51;
                values.m_val02 = global::A.a.A(percentValue, false, 1, 2, true) + asa.auj.bT();
                values.m_act02 = asa.auj.acY();
                // Toggle field 10 reflects whether the file at a.B(true) + C() exists: d() when it
                // does and ab() when it does not. After OK the file is deleted or created to match
                // the toggle.
                string text = asa.auj.ab();
                if (System.IO.File.Exists(global::A.a.B(true) + asa.auj.C()))
                {
                    text = asa.auj.d();
                }
                values.m_tip10 = asa.auj.Ck();
                values.m_tit10 = asa.auj.aDH();
                values.m_val10 = text;
                values.m_lin10 = 2.2;
                values.m_tip03 = asa.auj.Cl();
                values.m_tit03 = asa.auj.aDh();
                values.m_lst03 = firstOptions;
                values.m_val03 = firstOption.ToString();
                values.m_tip04 = asa.auj.Cl();
                values.m_tit04 = asa.auj.aDI();
                values.m_lst04 = secondOptions;
                values.m_val04 = secondOption.ToString();
                values.m_tip05 = asa.auj.CK();
                values.m_tit05 = asa.auj.aDi();
                values.m_edt_w05 = 5;
                values.m_val05 = global::A.a.A(factorValue, false, 1, 3, true);
                values.m_act05 = asa.auj.Dw();
                values.m_tip06 = asa.auj.Ck();
                values.m_tit06 = asa.auj.aDJ();
                values.m_val06 = countValue.ToString();
                // Five entries read under the aDj() key, with the listed defaults, seed fields 07,
                // 08, 09, 11 and 12 in index order. After OK the same key and the same order go to
                // a.b, so both lists must stay aligned.
                List<string> savedSettings = global::A.a.B(asa.auj.aDj(), new List<string> { asa.auj.Bq(), asa.auj.ab(), asa.auj.ab(), asa.auj.d(), asa.auj.d() });
                // Fields 07 to 09 share m_lin value 7, and fields 11 and 12 share line + 1, which
                // is 8.
                int line = 7;
                values.m_tip07 = asa.auj.Cl();
                values.m_tit07 = asa.auj.aDK();
                values.m_lst07 = new List<string> { asa.auj.aDk(), asa.auj.aDL(), asa.auj.aDl(), asa.auj.aDM() };
                values.m_val07 = savedSettings[0];
                values.m_lin07 = line;
                values.m_tip08 = asa.auj.Ck();
                values.m_tit08 = asa.auj.aDm();
                values.m_val08 = savedSettings[1];
                values.m_lin08 = line;
                values.m_tip09 = asa.auj.Ck();
                values.m_tit09 = asa.auj.aDN();
                values.m_val09 = savedSettings[2];
                values.m_lin09 = line;
                values.m_tip11 = asa.auj.Ck();
                values.m_tit11 = asa.auj.aDn();
                values.m_val11 = savedSettings[3];
                values.m_lin11 = line + 1;
                values.m_tip12 = asa.auj.Ck();
                values.m_tit12 = asa.auj.aDO();
                values.m_val12 = savedSettings[4];
                values.m_lin12 = line + 1;
                values.m_tit_ok = asa.auj.bo();
                values.m_tit_cancel = asa.auj.Ie();
                using (Revit.SDK.Samples.DALVAVAN.CS.GetValorForm form = new Revit.SDK.Samples.DALVAVAN.CS.GetValorForm(values))
                {
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return null;
                    }
                }
                // This call runs only after OK, so a cancelled dialog never reaches a.b.
                global::A.a.b(asa.auj.aDj(), new List<string> { values.m_val07, values.m_val08, values.m_val09, values.m_val11, values.m_val12 });
                // The result order is fields 01, 02, 03, 04, 06, 05. The countValue field comes
                // before the factorValue field, unlike the field numbering.
                result.Add(values.m_val01);
                result.Add(values.m_val02);
                result.Add(values.m_val03);
                result.Add(values.m_val04);
                result.Add(values.m_val06);
                result.Add(values.m_val05);
                // Only a mismatch triggers an action. ab() with the file present deletes it, and
                // d() with the file absent calls a.b with the path. Each case then checks
                // existence again and shows a TaskDialog with the path if the file's state did not
                // change.
                if (values.m_val10 == asa.auj.ab() && System.IO.File.Exists(global::A.a.B(true) + asa.auj.C()))
                {
                    System.IO.File.Delete(global::A.a.B(true) + asa.auj.C());
                    if (System.IO.File.Exists(global::A.a.B(true) + asa.auj.C()))
                    {
                        Autodesk.Revit.UI.TaskDialog.Show(asa.auj.iz(), asa.auj.aDo() + global::A.a.B(true) + asa.auj.C());
                    }
                }
                else if (values.m_val10 == asa.auj.d() && !System.IO.File.Exists(global::A.a.B(true) + asa.auj.C()))
                {
                    global::A.a.b(global::A.a.B(true) + asa.auj.C(), new List<string>() { asa.auj.ab() });
                    if (!System.IO.File.Exists(global::A.a.B(true) + asa.auj.C()))
                    {
                        Autodesk.Revit.UI.TaskDialog.Show(asa.auj.iz(), asa.auj.aDP() + global::A.a.B(true) + asa.auj.C());
                    }
                }
            }
            // Holds the single acw() entry in the circuit branches, or the six field values in the
            // general branch.
            return result;
        }
    }
}
