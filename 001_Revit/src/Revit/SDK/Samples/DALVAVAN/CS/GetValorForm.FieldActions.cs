/*
 * Turns edits in 25 numbered text boxes into scripted updates. Each box handler passes its field
 * number, that field's m_actNN script and the box to ApplyFieldActions, which splits the script on
 * "<XReplaceBy>" and runs the steps in order against the box text. A step can set or cap the text,
 * append a suffix, set GetVForm_chk4.Enabled from two other boxes, call StoreValues, copy an entry
 * of the field's m_lstNN list into another numbered box, or rewrite the text as a decimal or
 * integer within a bound. State shared through ave is m_LastValEdt, the last text seen for each
 * field so that unchanged text is skipped, and m_iniciou, which holds back scripts that begin with
 * "|". A second set of handlers passes the same number and script to createControlsRecursive
 * instead.
 */
namespace Revit.SDK.Samples.DALVAVAN.CS {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class GetValorForm : Form {
        // Methods
        private void ApplyFieldActions(int fieldIndex, string actions, TextBox box) {
            // Nothing runs again while the text still equals the last value stored for this field.
            // Index 0 is never skipped.
            if (fieldIndex > 0 && (this.ave.m_LastValEdt != null) && (fieldIndex < this.ave.m_LastValEdt.Count) && box.Text.Equals(this.ave.m_LastValEdt[fieldIndex])) {
                // Returning here skips the store at the end as well, so the slot for this field
                // keeps the text it already holds.
                return;
            }

            // Split the script into steps using the "<XReplaceBy>" marker. A null or empty result
            // means there is nothing to apply.
            List<string> steps = PIC.str_to_list(actions, "<XReplaceBy>");
            if ((steps == null) || (steps.Count == 0)) {
                return;
            }
            // A leading "|" step is dropped and defers the rest of the list: the remaining steps
            // run only once m_iniciou is set.
            if (steps[0].Equals("|")) {
                // The marker is taken off before the gate check, so it is never run as a step of
                // its own.
                steps.RemoveAt(0);
                // Until m_iniciou is set, this return comes before m_LastValEdt is created or
                // padded, so nothing is cached for the field.
                if (!this.ave.m_iniciou) {
                    return;
                }
            }
            // The list is created only once a script with steps gets past the gate above. Earlier
            // returns leave it null, and the check at the top allows for that.
            if (this.ave.m_LastValEdt == null) {
                this.ave.m_LastValEdt = new List<string>();
            }
            // Pad the list so that m_LastValEdt[fieldIndex] is valid. The handlers pass 1 to 25,
            // so a list of at least 26 entries results and slot 0 goes unused by them.
            while (this.ave.m_LastValEdt.Count <= fieldIndex) {
                // A padded slot holds "". When an earlier call for a higher field number created
                // it, an empty box for this field matches it at the top and is skipped.
                this.ave.m_LastValEdt.Add("");
            }
            // Steps run in list order, and each reads box.Text as earlier steps left it. For
            // example, "MOD:10" followed by "RESULT: m" turns "12" into the formatted 10 with " m"
            // appended.
            foreach (string step in steps) {
                // The prefix test is case-insensitive. The length must exceed 11, so a bare
                // "VALORLISTA:" with nothing after it is not taken here and falls through to the
                // later branches.
                if ((step.Length > 11) && step.Substring(0, 11).ToUpper().Equals("VALORLISTA:")) {
                    this.ave.m_LastValEdt[fieldIndex] = step.Substring(11);
                    box.Text = step.Substring(11);
                }
                else if ((step.Length > 4) && step.Substring(0, 4).ToUpper().Equals("MOD:")) {
                    // Caps the field at the limit given after "MOD:". For example, "MOD:10" with
                    // "12.5" in the box writes the formatted 10. A blank box is left alone.
                    double limit = PIC.str_to_num(step.Substring(4));
                    // The comparison below uses the untrimmed box text, but the blank test trims
                    // it, so a box holding only spaces is never capped.
                    double current = PIC.str_to_num(box.Text);
                    if ((box.Text.Trim() != "") && (current > limit)) {
                        string limitText = PIC.num_to_str(limit, false, 1d, 8, true);
                        // The limit is stored before the box is written. If that assignment
                        // re-enters this method through the box's change handler, the check at the
                        // top sees equal text and returns, so the step does not run twice.
                        this.ave.m_LastValEdt[fieldIndex] = limitText;
                        box.Text = limitText;
                    }
                }
                else if ((step.Length > 7) && step.Substring(0, 7).ToUpper().Equals("RESULT:")) {
                    // The suffix is stored before the box is written, for the same reason.
                    // Otherwise a re-entrant call would append it again, e.g. "5" becoming "5 m m"
                    // for "RESULT: m".
                    this.ave.m_LastValEdt[fieldIndex] = box.Text + step.Substring(7);
                    box.Text = box.Text + step.Substring(7);
                }
                else if (step.Equals("<<És árvore?>>")) {
                    // Both counts come from the second and third boxes, whichever field's script
                    // holds this step, and the checkbox is set again every time the step runs.
                    int firstCount = global::A.a.j(GetVForm_tbx2.Text);
                    int secondCount = global::A.a.j(GetVForm_tbx3.Text);
                    // awa is enabled only when both avr and avv hold counts greater than 1.
                    GetVForm_chk4.Enabled = (firstCount > 1) && (secondCount > 1);
                }
                else if (step.Equals("<<Texto em branco?>>")) {
                    // StoreValues sees the box text as earlier steps left it. Any steps after this
                    // one still run once it returns.
                    this.StoreValues();
                }
                else if ((step.Length >= 20) && step.Substring(0, 17).ToUpper().Equals("D-<<LISTACIDADES:")) {
                    // The box text is read as an index into this field's list. A null or empty
                    // list, or an index outside 0..Count-1, copies nothing.
                    int listIndex = global::A.a.j(box.Text.Trim());
                    // The prefix test is case-insensitive, and the length of at least 20 makes
                    // sure the three-character code read at position 17 below is present.
                    List<string> list = null;
                    // Field N uses m_lstNN. Any index outside 1 to 25 leaves the list null, and
                    // the step does nothing.
                    if (fieldIndex == 1) {
                        // At most one of these conditions can hold, so the chain works as a lookup
                        // from field number to list. A new field number needs its own case here
                        // and its own code in the target chain below.
                        list = this.ave.m_lst01;
                    }
                    if (fieldIndex == 2) {
                        list = this.ave.m_lst02;
                    }
                    if (fieldIndex == 3) {
                        list = this.ave.m_lst03;
                    }
                    if (fieldIndex == 4) {
                        list = this.ave.m_lst04;
                    }
                    if (fieldIndex == 5) {
                        list = this.ave.m_lst05;
                    }
                    if (fieldIndex == 6) {
                        list = this.ave.m_lst06;
                    }
                    if (fieldIndex == 7) {
                        list = this.ave.m_lst07;
                    }
                    if (fieldIndex == 8) {
                        list = this.ave.m_lst08;
                    }
                    if (fieldIndex == 9) {
                        list = this.ave.m_lst09;
                    }
                    if (fieldIndex == 10) {
                        list = this.ave.m_lst10;
                    }
                    if (fieldIndex == 11) {
                        list = this.ave.m_lst11;
                    }
                    if (fieldIndex == 12) {
                        list = this.ave.m_lst12;
                    }
                    if (fieldIndex == 13) {
                        list = this.ave.m_lst13;
                    }
                    if (fieldIndex == 14) {
                        list = this.ave.m_lst14;
                    }
                    if (fieldIndex == 15) {
                        list = this.ave.m_lst15;
                    }
                    if (fieldIndex == 16) {
                        list = this.ave.m_lst16;
                    }
                    if (fieldIndex == 17) {
                        list = this.ave.m_lst17;
                    }
                    if (fieldIndex == 18) {
                        list = this.ave.m_lst18;
                    }
                    if (fieldIndex == 19) {
                        list = this.ave.m_lst19;
                    }
                    if (fieldIndex == 20) {
                        list = this.ave.m_lst20;
                    }
                    if (fieldIndex == 21) {
                        list = this.ave.m_lst21;
                    }
                    if (fieldIndex == 22) {
                        list = this.ave.m_lst22;
                    }
                    if (fieldIndex == 23) {
                        list = this.ave.m_lst23;
                    }
                    if (fieldIndex == 24) {
                        list = this.ave.m_lst24;
                    }
                    if (fieldIndex == 25) {
                        list = this.ave.m_lst25;
                    }
                    // The three characters after the 17-character prefix pick the target box:
                    // "1>>" to "9>>" for one digit, "10>" to "25>" for two. For example,
                    // "D-<<LISTACIDADES:7>>" with an index of 2 copies list[2] into GetVForm_tbx7.
                    // Any other code copies nothing.
                    if (((list != null) && (list.Count > 0)) && ((listIndex >= 0) && (listIndex < list.Count))) {
                        if (step.Substring(17, 3).Equals("1>>")) {
                            GetVForm_tbx1.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("2>>")) {
                            GetVForm_tbx2.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("3>>")) {
                            GetVForm_tbx3.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("4>>")) {
                            GetVForm_tbx4.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("5>>")) {
                            GetVForm_tbx5.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("6>>")) {
                            GetVForm_tbx6.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("7>>")) {
                            GetVForm_tbx7.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("8>>")) {
                            GetVForm_tbx8.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("9>>")) {
                            GetVForm_tbx9.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("10>")) {
                            GetVForm_tbx10.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("11>")) {
                            GetVForm_tbx11.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("12>")) {
                            GetVForm_tbx12.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("13>")) {
                            GetVForm_tbx13.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("14>")) {
                            GetVForm_tbx14.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("15>")) {
                            GetVForm_tbx15.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("16>")) {
                            GetVForm_tbx16.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("17>")) {
                            GetVForm_tbx17.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("18>")) {
                            GetVForm_tbx18.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("19>")) {
                            GetVForm_tbx19.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("20>")) {
                            GetVForm_tbx20.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("21>")) {
                            GetVForm_tbx21.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("22>")) {
                            GetVForm_tbx22.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("23>")) {
                            GetVForm_tbx23.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("24>")) {
                            GetVForm_tbx24.Text = list[listIndex];
                        }
                        if (step.Substring(17, 3).Equals("25>")) {
                            GetVForm_tbx25.Text = list[listIndex];
                        }
                    }
                }
                else if ((step.Length > 0) && (box.Text.Trim().Length > 0)) {
                    // Any exception raised while the text is read or rewritten below goes to the
                    // catch, which writes a fixed replacement chosen by the step.
                    try {
                        // The branch condition needs non-blank trimmed text, so the Substring on
                        // the last character below always has at least one character to read.
                        string text = box.Text.Trim();
                        // Only the last character is normalised here. Either decimal separator
                        // ("." or Cs()) becomes ".", and anything else becomes "".
                        string lastChar = text.Substring(text.Length - 1);
                        // The local separator from Cs() counts as a decimal point here, so "12,"
                        // and "12." are treated alike when Cs() returns ",".
                        if (lastChar == asa.auj.Cs()) {
                            lastChar = ".";
                        }
                        if (lastChar != ".") {
                            lastChar = "";
                        }
                        // All five decimal rules share the early returns below, so text in the
                        // middle of being typed is left untouched for each of them.
                        if (step == "<<Mais>>" || step == "<<+Mais>>" || step == "<<+Zero>>" || step == "<<-Zero>>" || step == "<<Menos>>") {
                            // Text such as "12." (a whole number followed only by the separator)
                            // is left as typed, so the separator is not lost before the fraction
                            // digits are entered.
                            if ((lastChar == ".") && (text.Length > 1)) {
                                if (text.Substring(0, text.Length - 1) == global::A.a.j(text.Substring(0, text.Length - 1)).ToString()) {
                                    // This return ends the whole method. Later steps do not run,
                                    // and the store at the end is skipped.
                                    return;
                                }
                            }
                            // Decimal text ending in '0', such as "1.50" or "2.0", is left as
                            // typed. Reformatting it here would drop the zero before the next
                            // digit is entered.
                            if (text.Contains(".") || text.Contains(asa.auj.Cs())) {
                                if (text[text.Length - 1] == '0') {
                                    // As above, this return skips the remaining steps and leaves
                                    // the cached text for the field unchanged.
                                    return;
                                }
                            }
                            // The number is parsed from the trimmed text, so surrounding spaces
                            // are gone once the box is rewritten.
                            double number = PIC.str_to_num(text);
                            // "<<+Mais>>" forces a positive value: 0 or -2 becomes 0.1. "<<Mais>>"
                            // only reformats the parsed number.
                            if (step == "<<+Mais>>") {
                                if (number <= 0) {
                                    number = 0.1;
                                }
                            }
                            else if (step == "<<+Zero>>") {
                                // "<<+Zero>>" forces a negative value: 0 or 3 becomes -0.1, while
                                // -2 stays -2.
                                if (number >= 0) {
                                    number = -0.1;
                                }
                            }
                            else if (step == "<<-Zero>>") {
                                // Clamp at 0 from below, e.g. -3 becomes 0 and 4.5 stays 4.5.
                                number = Math.Max(0, number);
                            }
                            else if (step == "<<Menos>>") {
                                // Clamp at 0 from above, e.g. 4.5 becomes 0 and -3 stays -3.
                                number = Math.Min(0, number);
                            }
                            // The box is rewritten even when the rule leaves the number as it is.
                            // For "<<Mais>>" this is the only effect, the same formatting call the
                            // MOD step uses.
                            box.Text = PIC.num_to_str(number, false, 1d, 8, true);
                        }
                        else if (step == "<<+>>" || step == asa.auj.DZ() || step == asa.auj.Dz() || step == "<<-Inteiro>>" || step == "<<-Zero+1>>") {
                            // The integer rules rewrite the text from the parsed integer. "<<+>>"
                            // gives at least 1, "<<-Inteiro>>" at least 0, "<<-Zero+1>>" at most 0
                            // and DZ() at most -1. Dz() keeps the parsed value and only rewrites
                            // it.
                            int integer = global::A.a.j(text);
                            // Only one bound applies per step, and the matching order does not
                            // matter because the step strings compared here differ from one
                            // another.
                            if (step == "<<+>>") {
                                // For example, 0 or -5 becomes 1.
                                integer = Math.Max(1, integer);
                            }
                            else if (step == "<<-Inteiro>>") {
                                // For example, -4 becomes 0 and 6 stays 6.
                                integer = Math.Max(0, integer);
                            }
                            else if (step == "<<-Zero+1>>") {
                                // For example, 3 becomes 0 and -2 stays -2.
                                integer = Math.Min(0, integer);
                            }
                            else if (step == asa.auj.DZ()) {
                                // For example, 0 or 7 becomes -1.
                                integer = Math.Min(-1, integer);
                            }
                            // The box gets the integer's ToString form even when the rule leaves
                            // the value unchanged, so what remains is exactly what
                            // integer.ToString() produced.
                            box.Text = integer.ToString();
                        }
                    }
                    catch (Exception) {
                        // The replacement depends on the step: ab() for "<<+Mais>>" and "<<+>>",
                        // the two rules that raise a value to a positive minimum; dB() for
                        // "<<+Zero>>" and DZ(), which force a negative value; d() for every other
                        // step that reaches here.
                        if (step == "<<+Mais>>" || step == "<<+>>") {
                            box.Text = asa.auj.ab();
                        }
                        else if (step == "<<+Zero>>" || step == asa.auj.DZ()) {
                            box.Text = asa.auj.dB();
                        }
                        else {
                            box.Text = asa.auj.d();
                        }
                    }
                }
            }
            // The final text is stored so that a later change with the same text returns at the
            // top without re-applying the steps.
            this.ave.m_LastValEdt[fieldIndex] = box.Text;
        }

        /// <summary>
        /// Each FieldNNAction handler only passes its field number and m_actNN script to
        /// createControlsRecursive. The number and script must stay paired in the same way as in
        /// the box handlers below.
        /// </summary>
        private void Field01Action(object sender, EventArgs e) {
            createControlsRecursive(1, this.ave.m_act01);
        }

        private void Field02Action(object sender, EventArgs e) {
            createControlsRecursive(2, this.ave.m_act02);
        }

        private void Field03Action(object sender, EventArgs e) {
            createControlsRecursive(3, this.ave.m_act03);
        }

        private void Field04Action(object sender, EventArgs e) {
            createControlsRecursive(4, this.ave.m_act04);
        }

        private void Field05Action(object sender, EventArgs e) {
            createControlsRecursive(5, this.ave.m_act05);
        }

        private void Field06Action(object sender, EventArgs e) {
            createControlsRecursive(6, this.ave.m_act06);
        }

        private void Field07Action(object sender, EventArgs e) {
            createControlsRecursive(7, this.ave.m_act07);
        }

        private void Field08Action(object sender, EventArgs e) {
            createControlsRecursive(8, this.ave.m_act08);
        }

        private void Field09Action(object sender, EventArgs e) {
            createControlsRecursive(9, this.ave.m_act09);
        }

        private void Field10Action(object sender, EventArgs e) {
            createControlsRecursive(10, this.ave.m_act10);
        }

        private void Field11Action(object sender, EventArgs e) {
            createControlsRecursive(11, this.ave.m_act11);
        }

        private void Field12Action(object sender, EventArgs e) {
            createControlsRecursive(12, this.ave.m_act12);
        }

        private void Field13Action(object sender, EventArgs e) {
            createControlsRecursive(13, this.ave.m_act13);
        }

        private void Field14Action(object sender, EventArgs e) {
            createControlsRecursive(14, this.ave.m_act14);
        }

        private void Field15Action(object sender, EventArgs e) {
            createControlsRecursive(15, this.ave.m_act15);
        }

        private void Field16Action(object sender, EventArgs e) {
            createControlsRecursive(16, this.ave.m_act16);
        }

        private void Field17Action(object sender, EventArgs e) {
            createControlsRecursive(17, this.ave.m_act17);
        }

        private void Field18Action(object sender, EventArgs e) {
            createControlsRecursive(18, this.ave.m_act18);
        }

        private void Field19Action(object sender, EventArgs e) {
            createControlsRecursive(19, this.ave.m_act19);
        }

        private void Field20Action(object sender, EventArgs e) {
            createControlsRecursive(20, this.ave.m_act20);
        }

        private void Field21Action(object sender, EventArgs e) {
            createControlsRecursive(21, this.ave.m_act21);
        }

        private void Field22Action(object sender, EventArgs e) {
            createControlsRecursive(22, this.ave.m_act22);
        }

        private void Field23Action(object sender, EventArgs e) {
            createControlsRecursive(23, this.ave.m_act23);
        }

        private void Field24Action(object sender, EventArgs e) {
            createControlsRecursive(24, this.ave.m_act24);
        }

        /// <summary>
        /// Field 25 is the highest number handled here, and it matches the upper end of the m_lstNN
        /// lookup and of the target codes in ApplyFieldActions.
        /// </summary>
        private void Field25Action(object sender, EventArgs e) {
            createControlsRecursive(25, this.ave.m_act25);
        }

        /// <summary>
        /// Each box handler passes its field number, that field's m_actNN script and its own box.
        /// The number has to agree with m_lstNN and with the box that the list-copy step uses for
        /// the same number; field 20 is bbc and field 21 is azy.
        /// </summary>
        private void Field01BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(1, this.ave.m_act01, GetVForm_tbx1);
        }

        private void Field02BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(2, this.ave.m_act02, GetVForm_tbx2);
        }

        private void Field03BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(3, this.ave.m_act03, GetVForm_tbx3);
        }

        private void Field04BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(4, this.ave.m_act04, GetVForm_tbx4);
        }

        private void Field05BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(5, this.ave.m_act05, GetVForm_tbx5);
        }

        private void Field06BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(6, this.ave.m_act06, GetVForm_tbx6);
        }

        private void Field07BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(7, this.ave.m_act07, GetVForm_tbx7);
        }

        private void Field08BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(8, this.ave.m_act08, GetVForm_tbx8);
        }

        private void Field09BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(9, this.ave.m_act09, GetVForm_tbx9);
        }

        private void Field10BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(10, this.ave.m_act10, GetVForm_tbx10);
        }

        private void Field11BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(11, this.ave.m_act11, GetVForm_tbx11);
        }

        private void Field12BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(12, this.ave.m_act12, GetVForm_tbx12);
        }

        private void Field13BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(13, this.ave.m_act13, GetVForm_tbx13);
        }

        private void Field14BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(14, this.ave.m_act14, GetVForm_tbx14);
        }

        private void Field15BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(15, this.ave.m_act15, GetVForm_tbx15);
        }

        private void Field16BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(16, this.ave.m_act16, GetVForm_tbx16);
        }

        private void Field17BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(17, this.ave.m_act17, GetVForm_tbx17);
        }

        private void Field18BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(18, this.ave.m_act18, GetVForm_tbx18);
        }

        private void Field19BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(19, this.ave.m_act19, GetVForm_tbx19);
        }

        /// <summary>
        /// Field 20 passes m_act20 and GetVForm_tbx20, so a list-copy step aimed at this box uses
        /// the code "20&gt;" and a field-20 source reads m_lst20.
        /// </summary>
        private void Field20BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(20, this.ave.m_act20, GetVForm_tbx20);
        }

        /// <summary>
        /// Field 21 passes m_act21 and GetVForm_tbx21, and it pairs in the same way with m_lst21
        /// and the code "21&gt;".
        /// </summary>
        private void Field21BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(21, this.ave.m_act21, GetVForm_tbx21);
        }

        private void Field22BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(22, this.ave.m_act22, GetVForm_tbx22);
        }

        private void Field23BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(23, this.ave.m_act23, GetVForm_tbx23);
        }

        private void Field24BoxAction(object sender, EventArgs e) {
            ApplyFieldActions(24, this.ave.m_act24, GetVForm_tbx24);
        }

        private void Field25BoxAction(object sender, EventArgs e) {
            // Every box handler shares the single m_LastValEdt list and tells the fields apart
            // only by the number it passes, so two handlers that passed the same number would
            // overwrite each other's cached text.
            ApplyFieldActions(25, this.ave.m_act25, GetVForm_tbx25);
        }
    }
}
