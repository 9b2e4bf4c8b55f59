/*
 * Lays out a dialog of up to 25 input slots at run time, each slot backed by six numbered designer
 * controls: label, combo box, text box, check box, button and list box. change_layout_get_valor
 * first stores row geometry read from the designer in shared lists on ave, then disables and hides
 * every slot control, fixes tab order and wires each control to its numbered handler. It then
 * walks the slots, compares each ave.m_tipNN with seven values from asa.auj, sends matching slots
 * to the chg_lay_field_* helpers and keeps the largest width and height they return. Last, it
 * sizes the window, places OK and Cancel, and stretches m_lbl_aux behind the content.
 */
using Autodesk.Revit.Creation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime;


namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm : Form
    {
        /// <summary>
        /// resizing the form.
        /// Ajusta o layout do form de get_valor.
        /// </summary>
        /// 
        public void change_layout_get_valor()
        {
            //altura e largura da janela (exceto a barra de titulo e a faixa com ok e cancel).
            System.Drawing.Size sizeForm = new Size(10, 10);
            //tamanho retornado por cada campo.
            System.Drawing.Size sizeField = new Size(10, 10);

            // v_spc is counted in the same units as a title length, not in pixels. Every later use
            // adds it to a length or scales it, then passes the result through len_to_width: the
            // OK and Cancel widths add v_spc * 2 = 6, the client height adds len_to_width(3), and
            // the gap under the buttons uses v_spc * 0.5 = 1.5. Changing this one value therefore
            // moves all three together, so the button row and the window height stay in
            // proportion.
            ave.v_spc = 3;
            // v_tot_lin sizes the four shared lists and bounds the copy and slot loops, and it has
            // to stay at 25. The controls, handlers and type tests below are written out by hand
            // for slots 1 to 25. v_lh also gets exactly 26 entries from written-out Adds, so a
            // larger value would make the v_lhm copy loop read past its end and throw
            // ArgumentOutOfRangeException. A smaller value would end the slot loop before the
            // later hard-coded slots are reached.
            ave.v_tot_lin = 25;

            // n_lft is the designer position of the first label, so it follows whatever left
            // margin is set there. It seeds every v_lw entry, and it is added once more to the
            // content width when ClientSize is set, which gives a right margin equal to the left
            // one. The next statement reads v_y_delta from the designer the same way. Example:
            // lbl1 at X = 12, Y = 12 and lbl2 at Y = 40 store 12 as the margin and 28 as the row
            // pitch, so moving either label in the designer changes the pitch.
            int n_lft = GetVForm_lbl1.Location.X;

            //delta top no eixo y, espaço entre as linhas de exibição (quando as linhas tem tamanhos iguais).
            ave.v_y_delta = GetVForm_lbl2.Location.Y - GetVForm_lbl1.Location.Y;

            //construindo a lista de largura
            ave.v_lw = new List<int>();
            // This first entry fills index 0, and the loop below adds one entry per slot, so v_lw
            // ends with 26 entries and slot n (1 to 25) reads its value at v_lw[n]. v_lh, v_lhm
            // and v_lhchg use the same one-based layout. Unlike those three lists, index 0 here
            // holds a real value, n_lft, and not a -1 marker, so code that scans v_lw from index 0
            // does not meet a sentinel.
            ave.v_lw.Add(n_lft);

            // Runs v_tot_lin times, i = 0 to 24, adding one entry per slot. The counter is not
            // used inside the body, so every entry is the same n_lft: before any slot is laid out,
            // all 25 rows report the first label's left edge.
            for (int i = 0; i < ave.v_tot_lin; i++)
            {
                // List<int> stores each int by value, so changing one v_lw entry later never
                // changes n_lft or any other entry.
                ave.v_lw.Add(n_lft);
            }

            //construindo a lista de altura
            ave.v_lh = new List<int>();
            //o i 0 fica na posição 0 da lista.
            ave.v_lh.Add(-1);

            // Each v_lh entry is the vertical centre of that slot's button as placed in the
            // designer: its top plus half its height. Dividing by 2F makes the sum a float, and
            // Convert.ToInt32(float) rounds to the nearest integer with ties going to the even
            // neighbour. Example: btn1 at Y = 20 with Height = 23 gives 31.5, stored as 32, and at
            // Y = 21 it gives 32.5, which is also stored as 32.
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn1.Location.Y + GetVForm_btn1.Height / 2F));
            // Entries are appended in slot order after the -1 at index 0, so the button number and
            // the list index agree: this statement fills v_lh[2]. Reordering these statements
            // would give a slot another slot's centre line, with no error raised.
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn2.Location.Y + GetVForm_btn2.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn3.Location.Y + GetVForm_btn3.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn4.Location.Y + GetVForm_btn4.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn5.Location.Y + GetVForm_btn5.Height / 2F));
            // The centre for slot 6 comes from btn6 whatever type slot 6 has. Every row's centre
            // line is fixed by the designer's button column, even for rows that will show a label,
            // text box, combo box or list.
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn6.Location.Y + GetVForm_btn6.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn7.Location.Y + GetVForm_btn7.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn8.Location.Y + GetVForm_btn8.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn9.Location.Y + GetVForm_btn9.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn10.Location.Y + GetVForm_btn10.Height / 2F));
            // Only button locations feed v_lh. The label, combo box, text box, check box and list
            // of the same slot are not measured here, so moving those controls in the designer
            // leaves these stored centres unchanged.
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn11.Location.Y + GetVForm_btn11.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn12.Location.Y + GetVForm_btn12.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn13.Location.Y + GetVForm_btn13.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn14.Location.Y + GetVForm_btn14.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn15.Location.Y + GetVForm_btn15.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn16.Location.Y + GetVForm_btn16.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn17.Location.Y + GetVForm_btn17.Height / 2F));
            // Because Convert.ToInt32 rounds each value separately, two buttons whose centres
            // differ by less than one pixel can store the same integer. The stored centres follow
            // the designer order only as far as the button tops and heights do.
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn18.Location.Y + GetVForm_btn18.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn19.Location.Y + GetVForm_btn19.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn20.Location.Y + GetVForm_btn20.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn21.Location.Y + GetVForm_btn21.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn22.Location.Y + GetVForm_btn22.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn23.Location.Y + GetVForm_btn23.Height / 2F));
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn24.Location.Y + GetVForm_btn24.Height / 2F));
            // After this statement v_lh holds exactly 26 entries, index 0 plus slots 1 to 25,
            // whatever v_tot_lin says, because these Adds are written out one by one and not
            // looped. The copy loop below depends on that count equalling v_tot_lin + 1.
            ave.v_lh.Add(Convert.ToInt32(GetVForm_btn25.Location.Y + GetVForm_btn25.Height / 2F));

            //lista das alturas com os valores iniciais.
            ave.v_lhm = new List<int>();

            // Runs for i = 0 to v_tot_lin inclusive, 26 passes, because index 0 is copied too:
            // that keeps v_lhm on the same one-based indexing as v_lh, with -1 at index 0. The
            // bound is <= here but < in the v_lw and v_lhchg loops, because those two add their
            // index-0 entry before their loop starts.
            for (int i = 0; i <= ave.v_tot_lin; i++)
            {
                // v_lhm is a separate List and each int is copied by value. It therefore keeps
                // these starting centre lines even if v_lh entries are overwritten later, and code
                // that needs a row's original centre can read it here without measuring the
                // buttons again.
                ave.v_lhm.Add(ave.v_lh[i]);
            }

            //Zera todas as flags.
            ave.v_lhchg = new List<int>();
            // A new List replaces whatever a previous call left in v_lhchg, so every call starts
            // with all flags cleared. Index 0 gets -1, the same unused marker as in v_lh, and the
            // 25 slots start at 0.
            ave.v_lhchg.Add(-1); //flag no 0 não usada
            for (int i = 0; i < ave.v_tot_lin; i++)
            {
                // Adds v_tot_lin zeros, which brings the list to 26 entries, so v_lhchg[n] lines
                // up with v_lh[n], v_lhm[n] and v_lw[n] for every slot n from 1 to 25.
                ave.v_lhchg.Add(0);
            }

            //desativando tudo (label, combobox, textbox, check box, button e lista).
            GetVForm_lbl1.Enabled = false; GetVForm_cbx1.Enabled = false; GetVForm_tbx1.Enabled = false; GetVForm_chk1.Enabled = false; GetVForm_btn1.Enabled = false; GetVForm_lst1.Enabled = false;
            // All six controls of every slot start disabled. This method never sets Enabled back
            // to true on any of them, so a slot whose type matches none of the seven tests in the
            // loop below is still disabled when the method returns. Re-enabling a slot is left to
            // the code that receives its controls.
            GetVForm_lbl2.Enabled = false; GetVForm_cbx2.Enabled = false; GetVForm_tbx2.Enabled = false; GetVForm_chk2.Enabled = false; GetVForm_btn2.Enabled = false; GetVForm_lst2.Enabled = false;
            GetVForm_lbl3.Enabled = false; GetVForm_cbx3.Enabled = false; GetVForm_tbx3.Enabled = false; GetVForm_chk3.Enabled = false; GetVForm_btn3.Enabled = false; GetVForm_lst3.Enabled = false;
            GetVForm_lbl4.Enabled = false; GetVForm_cbx4.Enabled = false; GetVForm_tbx4.Enabled = false; GetVForm_chk4.Enabled = false; GetVForm_btn4.Enabled = false; GetVForm_lst4.Enabled = false;
            GetVForm_lbl5.Enabled = false; GetVForm_cbx5.Enabled = false; GetVForm_tbx5.Enabled = false; GetVForm_chk5.Enabled = false; GetVForm_btn5.Enabled = false; GetVForm_lst5.Enabled = false;
            GetVForm_lbl6.Enabled = false; GetVForm_cbx6.Enabled = false; GetVForm_tbx6.Enabled = false; GetVForm_chk6.Enabled = false; GetVForm_btn6.Enabled = false; GetVForm_lst6.Enabled = false;
            GetVForm_lbl7.Enabled = false; GetVForm_cbx7.Enabled = false; GetVForm_tbx7.Enabled = false; GetVForm_chk7.Enabled = false; GetVForm_btn7.Enabled = false; GetVForm_lst7.Enabled = false;
            GetVForm_lbl8.Enabled = false; GetVForm_cbx8.Enabled = false; GetVForm_tbx8.Enabled = false; GetVForm_chk8.Enabled = false; GetVForm_btn8.Enabled = false; GetVForm_lst8.Enabled = false;
            GetVForm_lbl9.Enabled = false; GetVForm_cbx9.Enabled = false; GetVForm_tbx9.Enabled = false; GetVForm_chk9.Enabled = false; GetVForm_btn9.Enabled = false; GetVForm_lst9.Enabled = false;
            GetVForm_lbl10.Enabled = false; GetVForm_cbx10.Enabled = false; GetVForm_tbx10.Enabled = false; GetVForm_chk10.Enabled = false; GetVForm_btn10.Enabled = false; GetVForm_lst10.Enabled = false;
            GetVForm_lbl11.Enabled = false; GetVForm_cbx11.Enabled = false; GetVForm_tbx11.Enabled = false; GetVForm_chk11.Enabled = false; GetVForm_btn11.Enabled = false; GetVForm_lst11.Enabled = false;
            GetVForm_lbl12.Enabled = false; GetVForm_cbx12.Enabled = false; GetVForm_tbx12.Enabled = false; GetVForm_chk12.Enabled = false; GetVForm_btn12.Enabled = false; GetVForm_lst12.Enabled = false;
            // These 150 assignments, six per slot for 25 slots, are independent of each other, so
            // their order does not matter. What matters is that each control appears once: a
            // control left out here would keep whatever Enabled state the designer gave it.
            GetVForm_lbl13.Enabled = false; GetVForm_cbx13.Enabled = false; GetVForm_tbx13.Enabled = false; GetVForm_chk13.Enabled = false; GetVForm_btn13.Enabled = false; GetVForm_lst13.Enabled = false;
            GetVForm_lbl14.Enabled = false; GetVForm_cbx14.Enabled = false; GetVForm_tbx14.Enabled = false; GetVForm_chk14.Enabled = false; GetVForm_btn14.Enabled = false; GetVForm_lst14.Enabled = false;
            GetVForm_lbl15.Enabled = false; GetVForm_cbx15.Enabled = false; GetVForm_tbx15.Enabled = false; GetVForm_chk15.Enabled = false; GetVForm_btn15.Enabled = false; GetVForm_lst15.Enabled = false;
            GetVForm_lbl16.Enabled = false; GetVForm_cbx16.Enabled = false; GetVForm_tbx16.Enabled = false; GetVForm_chk16.Enabled = false; GetVForm_btn16.Enabled = false; GetVForm_lst16.Enabled = false;
            GetVForm_lbl17.Enabled = false; GetVForm_cbx17.Enabled = false; GetVForm_tbx17.Enabled = false; GetVForm_chk17.Enabled = false; GetVForm_btn17.Enabled = false; GetVForm_lst17.Enabled = false;
            GetVForm_lbl18.Enabled = false; GetVForm_cbx18.Enabled = false; GetVForm_tbx18.Enabled = false; GetVForm_chk18.Enabled = false; GetVForm_btn18.Enabled = false; GetVForm_lst18.Enabled = false;
            GetVForm_lbl19.Enabled = false; GetVForm_cbx19.Enabled = false; GetVForm_tbx19.Enabled = false; GetVForm_chk19.Enabled = false; GetVForm_btn19.Enabled = false; GetVForm_lst19.Enabled = false;
            GetVForm_lbl20.Enabled = false; GetVForm_cbx20.Enabled = false; GetVForm_tbx20.Enabled = false; GetVForm_chk20.Enabled = false; GetVForm_btn20.Enabled = false; GetVForm_lst20.Enabled = false;
            GetVForm_lbl21.Enabled = false; GetVForm_cbx21.Enabled = false; GetVForm_tbx21.Enabled = false; GetVForm_chk21.Enabled = false; GetVForm_btn21.Enabled = false; GetVForm_lst21.Enabled = false;
            GetVForm_lbl22.Enabled = false; GetVForm_cbx22.Enabled = false; GetVForm_tbx22.Enabled = false; GetVForm_chk22.Enabled = false; GetVForm_btn22.Enabled = false; GetVForm_lst22.Enabled = false;
            GetVForm_lbl23.Enabled = false; GetVForm_cbx23.Enabled = false; GetVForm_tbx23.Enabled = false; GetVForm_chk23.Enabled = false; GetVForm_btn23.Enabled = false; GetVForm_lst23.Enabled = false;
            GetVForm_lbl24.Enabled = false; GetVForm_cbx24.Enabled = false; GetVForm_tbx24.Enabled = false; GetVForm_chk24.Enabled = false; GetVForm_btn24.Enabled = false; GetVForm_lst24.Enabled = false;
            GetVForm_lbl25.Enabled = false; GetVForm_cbx25.Enabled = false; GetVForm_tbx25.Enabled = false; GetVForm_chk25.Enabled = false; GetVForm_btn25.Enabled = false; GetVForm_lst25.Enabled = false;

            //ocultando tudo (label, combobox, textbox, check box, button e lista).
            GetVForm_lbl1.Visible = false; GetVForm_cbx1.Visible = false; GetVForm_tbx1.Visible = false; GetVForm_chk1.Visible = false; GetVForm_btn1.Visible = false; GetVForm_lst1.Visible = false;
            // Hidden controls take no part in Tab navigation in Windows Forms, so the TabIndex
            // values set next only take effect for controls that are made visible again later.
            // Hiding also keeps an unused slot from showing designer placeholders inside the
            // window.
            GetVForm_lbl2.Visible = false; GetVForm_cbx2.Visible = false; GetVForm_tbx2.Visible = false; GetVForm_chk2.Visible = false; GetVForm_btn2.Visible = false; GetVForm_lst2.Visible = false;
            GetVForm_lbl3.Visible = false; GetVForm_cbx3.Visible = false; GetVForm_tbx3.Visible = false; GetVForm_chk3.Visible = false; GetVForm_btn3.Visible = false; GetVForm_lst3.Visible = false;
            GetVForm_lbl4.Visible = false; GetVForm_cbx4.Visible = false; GetVForm_tbx4.Visible = false; GetVForm_chk4.Visible = false; GetVForm_btn4.Visible = false; GetVForm_lst4.Visible = false;
            GetVForm_lbl5.Visible = false; GetVForm_cbx5.Visible = false; GetVForm_tbx5.Visible = false; GetVForm_chk5.Visible = false; GetVForm_btn5.Visible = false; GetVForm_lst5.Visible = false;
            GetVForm_lbl6.Visible = false; GetVForm_cbx6.Visible = false; GetVForm_tbx6.Visible = false; GetVForm_chk6.Visible = false; GetVForm_btn6.Visible = false; GetVForm_lst6.Visible = false;
            GetVForm_lbl7.Visible = false; GetVForm_cbx7.Visible = false; GetVForm_tbx7.Visible = false; GetVForm_chk7.Visible = false; GetVForm_btn7.Visible = false; GetVForm_lst7.Visible = false;
            GetVForm_lbl8.Visible = false; GetVForm_cbx8.Visible = false; GetVForm_tbx8.Visible = false; GetVForm_chk8.Visible = false; GetVForm_btn8.Visible = false; GetVForm_lst8.Visible = false;
            GetVForm_lbl9.Visible = false; GetVForm_cbx9.Visible = false; GetVForm_tbx9.Visible = false; GetVForm_chk9.Visible = false; GetVForm_btn9.Visible = false; GetVForm_lst9.Visible = false;
            GetVForm_lbl10.Visible = false; GetVForm_cbx10.Visible = false; GetVForm_tbx10.Visible = false; GetVForm_chk10.Visible = false; GetVForm_btn10.Visible = false; GetVForm_lst10.Visible = false;
            GetVForm_lbl11.Visible = false; GetVForm_cbx11.Visible = false; GetVForm_tbx11.Visible = false; GetVForm_chk11.Visible = false; GetVForm_btn11.Visible = false; GetVForm_lst11.Visible = false;
            GetVForm_lbl12.Visible = false; GetVForm_cbx12.Visible = false; GetVForm_tbx12.Visible = false; GetVForm_chk12.Visible = false; GetVForm_btn12.Visible = false; GetVForm_lst12.Visible = false;
            GetVForm_lbl13.Visible = false; GetVForm_cbx13.Visible = false; GetVForm_tbx13.Visible = false; GetVForm_chk13.Visible = false; GetVForm_btn13.Visible = false; GetVForm_lst13.Visible = false;
            // As with Enabled, this method sets Visible only to false. A slot's row appears only
            // if something outside this method, such as the helper that gets its controls, makes
            // it visible again.
            GetVForm_lbl14.Visible = false; GetVForm_cbx14.Visible = false; GetVForm_tbx14.Visible = false; GetVForm_chk14.Visible = false; GetVForm_btn14.Visible = false; GetVForm_lst14.Visible = false;
            GetVForm_lbl15.Visible = false; GetVForm_cbx15.Visible = false; GetVForm_tbx15.Visible = false; GetVForm_chk15.Visible = false; GetVForm_btn15.Visible = false; GetVForm_lst15.Visible = false;
            GetVForm_lbl16.Visible = false; GetVForm_cbx16.Visible = false; GetVForm_tbx16.Visible = false; GetVForm_chk16.Visible = false; GetVForm_btn16.Visible = false; GetVForm_lst16.Visible = false;
            GetVForm_lbl17.Visible = false; GetVForm_cbx17.Visible = false; GetVForm_tbx17.Visible = false; GetVForm_chk17.Visible = false; GetVForm_btn17.Visible = false; GetVForm_lst17.Visible = false;
            GetVForm_lbl18.Visible = false; GetVForm_cbx18.Visible = false; GetVForm_tbx18.Visible = false; GetVForm_chk18.Visible = false; GetVForm_btn18.Visible = false; GetVForm_lst18.Visible = false;
            GetVForm_lbl19.Visible = false; GetVForm_cbx19.Visible = false; GetVForm_tbx19.Visible = false; GetVForm_chk19.Visible = false; GetVForm_btn19.Visible = false; GetVForm_lst19.Visible = false;
            GetVForm_lbl20.Visible = false; GetVForm_cbx20.Visible = false; GetVForm_tbx20.Visible = false; GetVForm_chk20.Visible = false; GetVForm_btn20.Visible = false; GetVForm_lst20.Visible = false;
            GetVForm_lbl21.Visible = false; GetVForm_cbx21.Visible = false; GetVForm_tbx21.Visible = false; GetVForm_chk21.Visible = false; GetVForm_btn21.Visible = false; GetVForm_lst21.Visible = false;
            GetVForm_lbl22.Visible = false; GetVForm_cbx22.Visible = false; GetVForm_tbx22.Visible = false; GetVForm_chk22.Visible = false; GetVForm_btn22.Visible = false; GetVForm_lst22.Visible = false;
            GetVForm_lbl23.Visible = false; GetVForm_cbx23.Visible = false; GetVForm_tbx23.Visible = false; GetVForm_chk23.Visible = false; GetVForm_btn23.Visible = false; GetVForm_lst23.Visible = false;
            GetVForm_lbl24.Visible = false; GetVForm_cbx24.Visible = false; GetVForm_tbx24.Visible = false; GetVForm_chk24.Visible = false; GetVForm_btn24.Visible = false; GetVForm_lst24.Visible = false;
            GetVForm_lbl25.Visible = false; GetVForm_cbx25.Visible = false; GetVForm_tbx25.Visible = false; GetVForm_chk25.Visible = false; GetVForm_btn25.Visible = false; GetVForm_lst25.Visible = false;

            //colocando tab order de acordo com a ordem natural.
            GetVForm_lbl1.TabIndex = 1; GetVForm_cbx1.TabIndex = 2; GetVForm_tbx1.TabIndex = 3; GetVForm_chk1.TabIndex = 4; GetVForm_btn1.TabIndex = 5; GetVForm_lst1.TabIndex = 6;
            // Each slot takes six consecutive TabIndex values in the order label, combo box, text
            // box, check box, button, list, so slot n spans 6n - 5 to 6n. Example: slot 2 runs 7
            // to 12 and slot 3 runs 13 to 18. Adding a seventh control kind per slot would mean
            // renumbering every later value, including OK and Cancel.
            GetVForm_lbl2.TabIndex = 7; GetVForm_cbx2.TabIndex = 8; GetVForm_tbx2.TabIndex = 9; GetVForm_chk2.TabIndex = 10; GetVForm_btn2.TabIndex = 11; GetVForm_lst2.TabIndex = 12;
            GetVForm_lbl3.TabIndex = 13; GetVForm_cbx3.TabIndex = 14; GetVForm_tbx3.TabIndex = 15; GetVForm_chk3.TabIndex = 16; GetVForm_btn3.TabIndex = 17; GetVForm_lst3.TabIndex = 18;
            GetVForm_lbl4.TabIndex = 19; GetVForm_cbx4.TabIndex = 20; GetVForm_tbx4.TabIndex = 21; GetVForm_chk4.TabIndex = 22; GetVForm_btn4.TabIndex = 23; GetVForm_lst4.TabIndex = 24;
            GetVForm_lbl5.TabIndex = 25; GetVForm_cbx5.TabIndex = 26; GetVForm_tbx5.TabIndex = 27; GetVForm_chk5.TabIndex = 28; GetVForm_btn5.TabIndex = 29; GetVForm_lst5.TabIndex = 30;
            GetVForm_lbl6.TabIndex = 31; GetVForm_cbx6.TabIndex = 32; GetVForm_tbx6.TabIndex = 33; GetVForm_chk6.TabIndex = 34; GetVForm_btn6.TabIndex = 35; GetVForm_lst6.TabIndex = 36;
            GetVForm_lbl7.TabIndex = 37; GetVForm_cbx7.TabIndex = 38; GetVForm_tbx7.TabIndex = 39; GetVForm_chk7.TabIndex = 40; GetVForm_btn7.TabIndex = 41; GetVForm_lst7.TabIndex = 42;
            GetVForm_lbl8.TabIndex = 43; GetVForm_cbx8.TabIndex = 44; GetVForm_tbx8.TabIndex = 45; GetVForm_chk8.TabIndex = 46; GetVForm_btn8.TabIndex = 47; GetVForm_lst8.TabIndex = 48;
            GetVForm_lbl9.TabIndex = 49; GetVForm_cbx9.TabIndex = 50; GetVForm_tbx9.TabIndex = 51; GetVForm_chk9.TabIndex = 52; GetVForm_btn9.TabIndex = 53; GetVForm_lst9.TabIndex = 54;
            GetVForm_lbl10.TabIndex = 55; GetVForm_cbx10.TabIndex = 56; GetVForm_tbx10.TabIndex = 57; GetVForm_chk10.TabIndex = 58; GetVForm_btn10.TabIndex = 59; GetVForm_lst10.TabIndex = 60;
            GetVForm_lbl11.TabIndex = 61; GetVForm_cbx11.TabIndex = 62; GetVForm_tbx11.TabIndex = 63; GetVForm_chk11.TabIndex = 64; GetVForm_btn11.TabIndex = 65; GetVForm_lst11.TabIndex = 66;
            GetVForm_lbl12.TabIndex = 67; GetVForm_cbx12.TabIndex = 68; GetVForm_tbx12.TabIndex = 69; GetVForm_chk12.TabIndex = 70; GetVForm_btn12.TabIndex = 71; GetVForm_lst12.TabIndex = 72;
            GetVForm_lbl13.TabIndex = 73; GetVForm_cbx13.TabIndex = 74; GetVForm_tbx13.TabIndex = 75; GetVForm_chk13.TabIndex = 76; GetVForm_btn13.TabIndex = 77; GetVForm_lst13.TabIndex = 78;
            // Slot 14 spans 79 to 84, which is 6 * 14 - 5 to 6 * 14. Any slot's range can be
            // checked against that formula when a value here looks off.
            GetVForm_lbl14.TabIndex = 79; GetVForm_cbx14.TabIndex = 80; GetVForm_tbx14.TabIndex = 81; GetVForm_chk14.TabIndex = 82; GetVForm_btn14.TabIndex = 83; GetVForm_lst14.TabIndex = 84;
            GetVForm_lbl15.TabIndex = 85; GetVForm_cbx15.TabIndex = 86; GetVForm_tbx15.TabIndex = 87; GetVForm_chk15.TabIndex = 88; GetVForm_btn15.TabIndex = 89; GetVForm_lst15.TabIndex = 90;
            GetVForm_lbl16.TabIndex = 91; GetVForm_cbx16.TabIndex = 92; GetVForm_tbx16.TabIndex = 93; GetVForm_chk16.TabIndex = 94; GetVForm_btn16.TabIndex = 95; GetVForm_lst16.TabIndex = 96;
            GetVForm_lbl17.TabIndex = 97; GetVForm_cbx17.TabIndex = 98; GetVForm_tbx17.TabIndex = 99; GetVForm_chk17.TabIndex = 100; GetVForm_btn17.TabIndex = 101; GetVForm_lst17.TabIndex = 102;
            GetVForm_lbl18.TabIndex = 103; GetVForm_cbx18.TabIndex = 104; GetVForm_tbx18.TabIndex = 105; GetVForm_chk18.TabIndex = 106; GetVForm_btn18.TabIndex = 107; GetVForm_lst18.TabIndex = 108;
            GetVForm_lbl19.TabIndex = 109; GetVForm_cbx19.TabIndex = 110; GetVForm_tbx19.TabIndex = 111; GetVForm_chk19.TabIndex = 112; GetVForm_btn19.TabIndex = 113; GetVForm_lst19.TabIndex = 114;
            GetVForm_lbl20.TabIndex = 115; GetVForm_cbx20.TabIndex = 116; GetVForm_tbx20.TabIndex = 117; GetVForm_chk20.TabIndex = 118; GetVForm_btn20.TabIndex = 119; GetVForm_lst20.TabIndex = 120;
            GetVForm_lbl21.TabIndex = 121; GetVForm_cbx21.TabIndex = 122; GetVForm_tbx21.TabIndex = 123; GetVForm_chk21.TabIndex = 124; GetVForm_btn21.TabIndex = 125; GetVForm_lst21.TabIndex = 126;
            GetVForm_lbl22.TabIndex = 127; GetVForm_cbx22.TabIndex = 128; GetVForm_tbx22.TabIndex = 129; GetVForm_chk22.TabIndex = 130; GetVForm_btn22.TabIndex = 131; GetVForm_lst22.TabIndex = 132;
            GetVForm_lbl23.TabIndex = 133; GetVForm_cbx23.TabIndex = 134; GetVForm_tbx23.TabIndex = 135; GetVForm_chk23.TabIndex = 136; GetVForm_btn23.TabIndex = 137; GetVForm_lst23.TabIndex = 138;
            GetVForm_lbl24.TabIndex = 139; GetVForm_cbx24.TabIndex = 140; GetVForm_tbx24.TabIndex = 141; GetVForm_chk24.TabIndex = 142; GetVForm_btn24.TabIndex = 143; GetVForm_lst24.TabIndex = 144;
            // Slot 25 ends at 150, so OK, Cancel and m_lbl_aux continue at 151 to 153. Keeping
            // them above every slot value means Tab reaches OK and Cancel only after the last
            // visible field.
            GetVForm_lbl25.TabIndex = 145; GetVForm_cbx25.TabIndex = 146; GetVForm_tbx25.TabIndex = 147; GetVForm_chk25.TabIndex = 148; GetVForm_btn25.TabIndex = 149; GetVForm_lst25.TabIndex = 150;

            //OK and Cancel tab order.
            m_btn_ok.TabIndex = 151;
            // Cancel directly follows OK in the Tab sequence, so pressing Tab on OK moves to
            // Cancel when both are shown.
            m_btn_cancel.TabIndex = 152;
            // A Label does not take focus, so index 153 on m_lbl_aux only keeps the numbering
            // unique and does not add a Tab stop.
            m_lbl_aux.TabIndex = 153;

            //eventos das listas.
            GetVForm_lst1.SelectedIndexChanged += new System.EventHandler(listBox01_SelectedIndexChanged);
            // Each list box gets its own handler, numbered with two digits from listBox01 to
            // listBox25 to match the slot. += adds one more delegate each time it runs, so calling
            // change_layout_get_valor twice on the same form instance would make every handler
            // wired in this method run twice per event. The method is meant to run once per form.
            GetVForm_lst2.SelectedIndexChanged += new System.EventHandler(listBox02_SelectedIndexChanged);
            GetVForm_lst3.SelectedIndexChanged += new System.EventHandler(listBox03_SelectedIndexChanged);
            GetVForm_lst4.SelectedIndexChanged += new System.EventHandler(listBox04_SelectedIndexChanged);
            GetVForm_lst5.SelectedIndexChanged += new System.EventHandler(listBox05_SelectedIndexChanged);
            GetVForm_lst6.SelectedIndexChanged += new System.EventHandler(listBox06_SelectedIndexChanged);
            GetVForm_lst7.SelectedIndexChanged += new System.EventHandler(listBox07_SelectedIndexChanged);
            GetVForm_lst8.SelectedIndexChanged += new System.EventHandler(listBox08_SelectedIndexChanged);
            GetVForm_lst9.SelectedIndexChanged += new System.EventHandler(listBox09_SelectedIndexChanged);
            GetVForm_lst10.SelectedIndexChanged += new System.EventHandler(listBox10_SelectedIndexChanged);
            GetVForm_lst11.SelectedIndexChanged += new System.EventHandler(listBox11_SelectedIndexChanged);
            GetVForm_lst12.SelectedIndexChanged += new System.EventHandler(listBox12_SelectedIndexChanged);
            GetVForm_lst13.SelectedIndexChanged += new System.EventHandler(listBox13_SelectedIndexChanged);
            GetVForm_lst14.SelectedIndexChanged += new System.EventHandler(listBox14_SelectedIndexChanged);
            GetVForm_lst15.SelectedIndexChanged += new System.EventHandler(listBox15_SelectedIndexChanged);
            GetVForm_lst16.SelectedIndexChanged += new System.EventHandler(listBox16_SelectedIndexChanged);
            GetVForm_lst17.SelectedIndexChanged += new System.EventHandler(listBox17_SelectedIndexChanged);
            GetVForm_lst18.SelectedIndexChanged += new System.EventHandler(listBox18_SelectedIndexChanged);
            GetVForm_lst19.SelectedIndexChanged += new System.EventHandler(listBox19_SelectedIndexChanged);
            GetVForm_lst20.SelectedIndexChanged += new System.EventHandler(listBox20_SelectedIndexChanged);
            GetVForm_lst21.SelectedIndexChanged += new System.EventHandler(listBox21_SelectedIndexChanged);
            GetVForm_lst22.SelectedIndexChanged += new System.EventHandler(listBox22_SelectedIndexChanged);
            GetVForm_lst23.SelectedIndexChanged += new System.EventHandler(listBox23_SelectedIndexChanged);
            GetVForm_lst24.SelectedIndexChanged += new System.EventHandler(listBox24_SelectedIndexChanged);
            GetVForm_lst25.SelectedIndexChanged += new System.EventHandler(listBox25_SelectedIndexChanged);

            //eventos dos combobox.
            GetVForm_cbx1.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx1_chg_lay_lst_chk_multiple);
            // Combo boxes report to a handler named after the control itself,
            // GetVForm_cbxN_chg_lay_lst_chk_multiple, and not to the listBoxNN pattern used for
            // the lists. SelectedIndexChanged is raised whenever the selected index changes,
            // whether the user picks an item or code sets SelectedIndex.
            GetVForm_cbx2.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx2_chg_lay_lst_chk_multiple);
            GetVForm_cbx3.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx3_chg_lay_lst_chk_multiple);
            GetVForm_cbx4.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx4_chg_lay_lst_chk_multiple);
            GetVForm_cbx5.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx5_chg_lay_lst_chk_multiple);
            GetVForm_cbx6.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx6_chg_lay_lst_chk_multiple);
            GetVForm_cbx7.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx7_chg_lay_lst_chk_multiple);
            GetVForm_cbx8.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx8_chg_lay_lst_chk_multiple);
            GetVForm_cbx9.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx9_chg_lay_lst_chk_multiple);
            GetVForm_cbx10.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx10_chg_lay_lst_chk_multiple);
            GetVForm_cbx11.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx11_chg_lay_lst_chk_multiple);
            GetVForm_cbx12.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx12_chg_lay_lst_chk_multiple);
            GetVForm_cbx13.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx13_chg_lay_lst_chk_multiple);
            GetVForm_cbx14.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx14_chg_lay_lst_chk_multiple);
            GetVForm_cbx15.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx15_chg_lay_lst_chk_multiple);
            GetVForm_cbx16.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx16_chg_lay_lst_chk_multiple);
            GetVForm_cbx17.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx17_chg_lay_lst_chk_multiple);
            GetVForm_cbx18.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx18_chg_lay_lst_chk_multiple);
            GetVForm_cbx19.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx19_chg_lay_lst_chk_multiple);
            GetVForm_cbx20.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx20_chg_lay_lst_chk_multiple);
            GetVForm_cbx21.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx21_chg_lay_lst_chk_multiple);
            GetVForm_cbx22.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx22_chg_lay_lst_chk_multiple);
            GetVForm_cbx23.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx23_chg_lay_lst_chk_multiple);
            GetVForm_cbx24.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx24_chg_lay_lst_chk_multiple);
            GetVForm_cbx25.SelectedIndexChanged += new System.EventHandler(GetVForm_cbx25_chg_lay_lst_chk_multiple);

            //eventos dos check box.
            GetVForm_chk1.CheckedChanged += new System.EventHandler(Field01Action);
            // CheckedChanged is raised on every change of Checked, including assignments made by
            // code. Field01Action to Field25Action therefore run both for clicks and for any
            // Checked value set after this wiring, which includes anything set while the slots are
            // laid out below.
            GetVForm_chk2.CheckedChanged += new System.EventHandler(Field02Action);
            GetVForm_chk3.CheckedChanged += new System.EventHandler(Field03Action);
            GetVForm_chk4.CheckedChanged += new System.EventHandler(Field04Action);
            GetVForm_chk5.CheckedChanged += new System.EventHandler(Field05Action);
            GetVForm_chk6.CheckedChanged += new System.EventHandler(Field06Action);
            GetVForm_chk7.CheckedChanged += new System.EventHandler(Field07Action);
            GetVForm_chk8.CheckedChanged += new System.EventHandler(Field08Action);
            GetVForm_chk9.CheckedChanged += new System.EventHandler(Field09Action);
            GetVForm_chk10.CheckedChanged += new System.EventHandler(Field10Action);
            GetVForm_chk11.CheckedChanged += new System.EventHandler(Field11Action);
            GetVForm_chk12.CheckedChanged += new System.EventHandler(Field12Action);
            GetVForm_chk13.CheckedChanged += new System.EventHandler(Field13Action);
            GetVForm_chk14.CheckedChanged += new System.EventHandler(Field14Action);
            GetVForm_chk15.CheckedChanged += new System.EventHandler(Field15Action);
            GetVForm_chk16.CheckedChanged += new System.EventHandler(Field16Action);
            GetVForm_chk17.CheckedChanged += new System.EventHandler(Field17Action);
            GetVForm_chk18.CheckedChanged += new System.EventHandler(Field18Action);
            GetVForm_chk19.CheckedChanged += new System.EventHandler(Field19Action);
            GetVForm_chk20.CheckedChanged += new System.EventHandler(Field20Action);
            GetVForm_chk21.CheckedChanged += new System.EventHandler(Field21Action);
            GetVForm_chk22.CheckedChanged += new System.EventHandler(Field22Action);
            GetVForm_chk23.CheckedChanged += new System.EventHandler(Field23Action);
            GetVForm_chk24.CheckedChanged += new System.EventHandler(Field24Action);
            GetVForm_chk25.CheckedChanged += new System.EventHandler(Field25Action);

            //Evento que trata tbx
            GetVForm_tbx1.Leave += new System.EventHandler(Field01BoxAction);
            // Text boxes report on Leave and not on TextChanged, so Field01BoxAction to
            // Field25BoxAction run once, when focus moves out of the box, and not on each
            // keystroke. A box that never receives focus never raises Leave.
            GetVForm_tbx2.Leave += new System.EventHandler(Field02BoxAction);
            GetVForm_tbx3.Leave += new System.EventHandler(Field03BoxAction);
            GetVForm_tbx4.Leave += new System.EventHandler(Field04BoxAction);
            GetVForm_tbx5.Leave += new System.EventHandler(Field05BoxAction);
            GetVForm_tbx6.Leave += new System.EventHandler(Field06BoxAction);
            GetVForm_tbx7.Leave += new System.EventHandler(Field07BoxAction);
            GetVForm_tbx8.Leave += new System.EventHandler(Field08BoxAction);
            GetVForm_tbx9.Leave += new System.EventHandler(Field09BoxAction);
            GetVForm_tbx10.Leave += new System.EventHandler(Field10BoxAction);
            GetVForm_tbx11.Leave += new System.EventHandler(Field11BoxAction);
            GetVForm_tbx12.Leave += new System.EventHandler(Field12BoxAction);
            GetVForm_tbx13.Leave += new System.EventHandler(Field13BoxAction);
            GetVForm_tbx14.Leave += new System.EventHandler(Field14BoxAction);
            GetVForm_tbx15.Leave += new System.EventHandler(Field15BoxAction);
            GetVForm_tbx16.Leave += new System.EventHandler(Field16BoxAction);
            GetVForm_tbx17.Leave += new System.EventHandler(Field17BoxAction);
            GetVForm_tbx18.Leave += new System.EventHandler(Field18BoxAction);
            GetVForm_tbx19.Leave += new System.EventHandler(Field19BoxAction);
            GetVForm_tbx20.Leave += new System.EventHandler(Field20BoxAction);
            GetVForm_tbx21.Leave += new System.EventHandler(Field21BoxAction);
            GetVForm_tbx22.Leave += new System.EventHandler(Field22BoxAction);
            GetVForm_tbx23.Leave += new System.EventHandler(Field23BoxAction);
            GetVForm_tbx24.Leave += new System.EventHandler(Field24BoxAction);
            GetVForm_tbx25.Leave += new System.EventHandler(Field25BoxAction);

            //btn's para dialog result e click.
            GetVForm_btn1.DialogResult = DialogResult.Retry;
            // Giving a button a DialogResult makes a form shown with ShowDialog close with that
            // result when the button is pressed, and the Click handlers wired below still run.
            // Every slot button therefore ends the modal dialog with DialogResult.Retry, which is
            // neither the OK nor the Cancel result.
            GetVForm_btn2.DialogResult = DialogResult.Retry;
            GetVForm_btn3.DialogResult = DialogResult.Retry;
            GetVForm_btn4.DialogResult = DialogResult.Retry;
            GetVForm_btn5.DialogResult = DialogResult.Retry;
            GetVForm_btn6.DialogResult = DialogResult.Retry;
            GetVForm_btn7.DialogResult = DialogResult.Retry;
            GetVForm_btn8.DialogResult = DialogResult.Retry;
            GetVForm_btn9.DialogResult = DialogResult.Retry;
            GetVForm_btn10.DialogResult = DialogResult.Retry;
            GetVForm_btn11.DialogResult = DialogResult.Retry;
            GetVForm_btn12.DialogResult = DialogResult.Retry;
            GetVForm_btn13.DialogResult = DialogResult.Retry;
            // All 25 slot buttons share Retry, so the DialogResult alone does not tell which
            // slot's button closed the form. Any per-slot distinction has to come from the Click
            // handlers wired below.
            GetVForm_btn14.DialogResult = DialogResult.Retry;
            GetVForm_btn15.DialogResult = DialogResult.Retry;
            GetVForm_btn16.DialogResult = DialogResult.Retry;
            GetVForm_btn17.DialogResult = DialogResult.Retry;
            GetVForm_btn18.DialogResult = DialogResult.Retry;
            GetVForm_btn19.DialogResult = DialogResult.Retry;
            GetVForm_btn20.DialogResult = DialogResult.Retry;
            GetVForm_btn21.DialogResult = DialogResult.Retry;
            GetVForm_btn22.DialogResult = DialogResult.Retry;
            GetVForm_btn23.DialogResult = DialogResult.Retry;
            GetVForm_btn24.DialogResult = DialogResult.Retry;
            GetVForm_btn25.DialogResult = DialogResult.Retry;

            //evento de clique de cada botão.
            GetVForm_btn1.Click += new System.EventHandler(geraT01);
            // Buttons 1 to 6 are wired to geraT01 to geraT06, numbered like their slot.
            GetVForm_btn2.Click += new System.EventHandler(geraT02);
            GetVForm_btn3.Click += new System.EventHandler(geraT03);
            GetVForm_btn4.Click += new System.EventHandler(geraT04);
            GetVForm_btn5.Click += new System.EventHandler(geraT05);
            GetVForm_btn6.Click += new System.EventHandler(geraT06);
            // From slot 7 on, the handler number is one less than the slot: btn7 calls
            // Button2_Click_6 and btn25 calls Button2_Click_24. Keep this offset in mind when
            // tracing a slot to its click handler.
            GetVForm_btn7.Click += new System.EventHandler(Button2_Click_6);
            GetVForm_btn8.Click += new System.EventHandler(Button2_Click_7);
            GetVForm_btn9.Click += new System.EventHandler(Button2_Click_8);
            GetVForm_btn10.Click += new System.EventHandler(Button2_Click_9);
            GetVForm_btn11.Click += new System.EventHandler(Button2_Click_10);
            GetVForm_btn12.Click += new System.EventHandler(Button2_Click_11);
            GetVForm_btn13.Click += new System.EventHandler(Button2_Click_12);
            GetVForm_btn14.Click += new System.EventHandler(Button2_Click_13);
            GetVForm_btn15.Click += new System.EventHandler(Button2_Click_14);
            GetVForm_btn16.Click += new System.EventHandler(Button2_Click_15);
            GetVForm_btn17.Click += new System.EventHandler(Button2_Click_16);
            GetVForm_btn18.Click += new System.EventHandler(Button2_Click_17);
            GetVForm_btn19.Click += new System.EventHandler(Button2_Click_18);
            GetVForm_btn20.Click += new System.EventHandler(Button2_Click_19);
            GetVForm_btn21.Click += new System.EventHandler(Button2_Click_20);
            GetVForm_btn22.Click += new System.EventHandler(Button2_Click_21);
            GetVForm_btn23.Click += new System.EventHandler(Button2_Click_22);
            GetVForm_btn24.Click += new System.EventHandler(Button2_Click_23);
            GetVForm_btn25.Click += new System.EventHandler(Button2_Click_24);

            int k;

            // k runs from 0 to v_tot_lin inclusive, 26 passes. On k = 0 every test fails because
            // slot numbers start at 1, so that pass does nothing. Each test checks k == n first,
            // and && short-circuits, so the asa.auj call and ave.m_tipNN are read only for the one
            // slot that matches k. For a given k the seven type tests run in a fixed order: the
            // dE, Ck, de, CK, Cq, Cl and CL results from asa.auj.
            for (k = 0; k <= ave.v_tot_lin; k++)
            {
                //ESPAÇAMENTO.
                if (k == 1 && ave.m_tip01 == asa.auj.dE()) //id = 1, espaçamento.
                {
                    // Slot 1 takes this path when ave.m_tip01 equals asa.auj.dE().
                    // chg_lay_field_spc receives only the slot number, the line value m_lin01 and
                    // the width m_w01, and no control. It is the only one of the seven kinds with
                    // no designer control handed to it, yet its returned Size still counts toward
                    // the form size like the others.
                    sizeField = chg_lay_field_spc(1, ave.m_lin01, ave.m_w01);
                    // sizeForm keeps the larger value of each dimension; the returned sizes are
                    // not added up. Example: fields returning (200, 40), (350, 90) and (300, 140)
                    // leave (350, 140). Because sizeForm starts at (10, 10), the content area is
                    // never taken as smaller than 10 by 10, even when no slot matches.
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    // Width and Height are merged separately, so the result can pair the width of
                    // one field with the height of another. sizeField is overwritten by every
                    // call, and only the last returned value is still in it when the loop ends.
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 2 && ave.m_tip02 == asa.auj.dE()) //id = 2, espaçamento.
                {
                    // The literal slot number 2 equals k inside this branch, because the branch
                    // only runs when k == 2. Each branch reads its own numbered ave fields, here
                    // m_tip02, m_lin02 and m_w02, so the numbers in a branch must all match for
                    // the slot to be laid out from its own settings.
                    sizeField = chg_lay_field_spc(2, ave.m_lin02, ave.m_w02);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 3 && ave.m_tip03 == asa.auj.dE()) //id = 3, espaçamento.
                {
                    sizeField = chg_lay_field_spc(3, ave.m_lin03, ave.m_w03);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 4 && ave.m_tip04 == asa.auj.dE()) //id = 4, espaçamento.
                {
                    sizeField = chg_lay_field_spc(4, ave.m_lin04, ave.m_w04);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 5 && ave.m_tip05 == asa.auj.dE()) //id = 5, espaçamento.
                {
                    sizeField = chg_lay_field_spc(5, ave.m_lin05, ave.m_w05);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 6 && ave.m_tip06 == asa.auj.dE()) //id = 6, espaçamento.
                {
                    sizeField = chg_lay_field_spc(6, ave.m_lin06, ave.m_w06);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 7 && ave.m_tip07 == asa.auj.dE()) //id = 7, espaçamento.
                {
                    sizeField = chg_lay_field_spc(7, ave.m_lin07, ave.m_w07);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 8 && ave.m_tip08 == asa.auj.dE()) //id = 8, espaçamento.
                {
                    sizeField = chg_lay_field_spc(8, ave.m_lin08, ave.m_w08);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 9 && ave.m_tip09 == asa.auj.dE()) //id = 9, espaçamento.
                {
                    sizeField = chg_lay_field_spc(9, ave.m_lin09, ave.m_w09);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 10 && ave.m_tip10 == asa.auj.dE()) //id = 10, espaçamento.
                {
                    sizeField = chg_lay_field_spc(10, ave.m_lin10, ave.m_w10);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 11 && ave.m_tip11 == asa.auj.dE()) //id = 11, espaçamento.
                {
                    sizeField = chg_lay_field_spc(11, ave.m_lin11, ave.m_w11);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 12 && ave.m_tip12 == asa.auj.dE()) //id = 12, espaçamento.
                {
                    sizeField = chg_lay_field_spc(12, ave.m_lin12, ave.m_w12);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 13 && ave.m_tip13 == asa.auj.dE()) //id = 13, espaçamento.
                {
                    sizeField = chg_lay_field_spc(13, ave.m_lin13, ave.m_w13);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 14 && ave.m_tip14 == asa.auj.dE()) //id = 14, espaçamento.
                {
                    sizeField = chg_lay_field_spc(14, ave.m_lin14, ave.m_w14);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 15 && ave.m_tip15 == asa.auj.dE()) //id = 15, espaçamento.
                {
                    sizeField = chg_lay_field_spc(15, ave.m_lin15, ave.m_w15);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 16 && ave.m_tip16 == asa.auj.dE()) //id = 16, espaçamento.
                {
                    sizeField = chg_lay_field_spc(16, ave.m_lin16, ave.m_w16);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 17 && ave.m_tip17 == asa.auj.dE()) //id = 17, espaçamento.
                {
                    sizeField = chg_lay_field_spc(17, ave.m_lin17, ave.m_w17);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 18 && ave.m_tip18 == asa.auj.dE()) //id = 18, espaçamento.
                {
                    sizeField = chg_lay_field_spc(18, ave.m_lin18, ave.m_w18);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 19 && ave.m_tip19 == asa.auj.dE()) //id = 19, espaçamento.
                {
                    sizeField = chg_lay_field_spc(19, ave.m_lin19, ave.m_w19);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 20 && ave.m_tip20 == asa.auj.dE()) //id = 20, espaçamento.
                {
                    sizeField = chg_lay_field_spc(20, ave.m_lin20, ave.m_w20);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 21 && ave.m_tip21 == asa.auj.dE()) //id = 21, espaçamento.
                {
                    sizeField = chg_lay_field_spc(21, ave.m_lin21, ave.m_w21);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 22 && ave.m_tip22 == asa.auj.dE()) //id = 22, espaçamento.
                {
                    sizeField = chg_lay_field_spc(22, ave.m_lin22, ave.m_w22);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 23 && ave.m_tip23 == asa.auj.dE()) //id = 23, espaçamento.
                {
                    sizeField = chg_lay_field_spc(23, ave.m_lin23, ave.m_w23);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 24 && ave.m_tip24 == asa.auj.dE()) //id = 24, espaçamento.
                {
                    sizeField = chg_lay_field_spc(24, ave.m_lin24, ave.m_w24);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                // Slot 25 ends this group. The next group starts again at slot 1, but because
                // every group sits inside the same k loop, slot 1 is tested against all seven
                // types before slot 2 is tested against any.
                if (k == 25 && ave.m_tip25 == asa.auj.dE()) //id = 25, espaçamento.
                {
                    sizeField = chg_lay_field_spc(25, ave.m_lin25, ave.m_w25);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                //CHECK BOX
                if (k == 1 && ave.m_tip01 == asa.auj.Ck())
                {
                    // Check box slots call chg_lay_field_chk with the slot number, the line value,
                    // m_delta_h01, the width m_w01, the GetVForm_chk1 control, the title m_tit01
                    // and m_dis01. m_delta_h is passed by every kind except spacing, and this is
                    // the first call that uses it.
                    sizeField = chg_lay_field_chk(1, ave.m_lin01, ave.m_delta_h01, ave.m_w01, GetVForm_chk1, ave.m_tit01, ave.m_dis01);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 2 && ave.m_tip02 == asa.auj.Ck())
                {
                    // m_dis02 goes to all six helpers other than chg_lay_field_spc, so spacing
                    // slots are the only ones that never read that setting.
                    sizeField = chg_lay_field_chk(2, ave.m_lin02, ave.m_delta_h02, ave.m_w02, GetVForm_chk2, ave.m_tit02, ave.m_dis02);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 3 && ave.m_tip03 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(3, ave.m_lin03, ave.m_delta_h03, ave.m_w03, GetVForm_chk3, ave.m_tit03, ave.m_dis03);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 4 && ave.m_tip04 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(4, ave.m_lin04, ave.m_delta_h04, ave.m_w04, GetVForm_chk4, ave.m_tit04, ave.m_dis04);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 5 && ave.m_tip05 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(5, ave.m_lin05, ave.m_delta_h05, ave.m_w05, GetVForm_chk5, ave.m_tit05, ave.m_dis05);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 6 && ave.m_tip06 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(6, ave.m_lin06, ave.m_delta_h06, ave.m_w06, GetVForm_chk6, ave.m_tit06, ave.m_dis06);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 7 && ave.m_tip07 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(7, ave.m_lin07, ave.m_delta_h07, ave.m_w07, GetVForm_chk7, ave.m_tit07, ave.m_dis07);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 8 && ave.m_tip08 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(8, ave.m_lin08, ave.m_delta_h08, ave.m_w08, GetVForm_chk8, ave.m_tit08, ave.m_dis08);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 9 && ave.m_tip09 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(9, ave.m_lin09, ave.m_delta_h09, ave.m_w09, GetVForm_chk9, ave.m_tit09, ave.m_dis09);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 10 && ave.m_tip10 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(10, ave.m_lin10, ave.m_delta_h10, ave.m_w10, GetVForm_chk10, ave.m_tit10, ave.m_dis10);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 11 && ave.m_tip11 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(11, ave.m_lin11, ave.m_delta_h11, ave.m_w11, GetVForm_chk11, ave.m_tit11, ave.m_dis11);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 12 && ave.m_tip12 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(12, ave.m_lin12, ave.m_delta_h12, ave.m_w12, GetVForm_chk12, ave.m_tit12, ave.m_dis12);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 13 && ave.m_tip13 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(13, ave.m_lin13, ave.m_delta_h13, ave.m_w13, GetVForm_chk13, ave.m_tit13, ave.m_dis13);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 14 && ave.m_tip14 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(14, ave.m_lin14, ave.m_delta_h14, ave.m_w14, GetVForm_chk14, ave.m_tit14, ave.m_dis14);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 15 && ave.m_tip15 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(15, ave.m_lin15, ave.m_delta_h15, ave.m_w15, GetVForm_chk15, ave.m_tit15, ave.m_dis15);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 16 && ave.m_tip16 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(16, ave.m_lin16, ave.m_delta_h16, ave.m_w16, GetVForm_chk16, ave.m_tit16, ave.m_dis16);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 17 && ave.m_tip17 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(17, ave.m_lin17, ave.m_delta_h17, ave.m_w17, GetVForm_chk17, ave.m_tit17, ave.m_dis17);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 18 && ave.m_tip18 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(18, ave.m_lin18, ave.m_delta_h18, ave.m_w18, GetVForm_chk18, ave.m_tit18, ave.m_dis18);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 19 && ave.m_tip19 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(19, ave.m_lin19, ave.m_delta_h19, ave.m_w19, GetVForm_chk19, ave.m_tit19, ave.m_dis19);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 20 && ave.m_tip20 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(20, ave.m_lin20, ave.m_delta_h20, ave.m_w20, GetVForm_chk20, ave.m_tit20, ave.m_dis20);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 21 && ave.m_tip21 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(21, ave.m_lin21, ave.m_delta_h21, ave.m_w21, GetVForm_chk21, ave.m_tit21, ave.m_dis21);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 22 && ave.m_tip22 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(22, ave.m_lin22, ave.m_delta_h22, ave.m_w22, GetVForm_chk22, ave.m_tit22, ave.m_dis22);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 23 && ave.m_tip23 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(23, ave.m_lin23, ave.m_delta_h23, ave.m_w23, GetVForm_chk23, ave.m_tit23, ave.m_dis23);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 24 && ave.m_tip24 == asa.auj.Ck())
                {
                    sizeField = chg_lay_field_chk(24, ave.m_lin24, ave.m_delta_h24, ave.m_w24, GetVForm_chk24, ave.m_tit24, ave.m_dis24);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 25 && ave.m_tip25 == asa.auj.Ck())
                {
                    // GetVForm_chk25 already has Field25Action on CheckedChanged from the wiring
                    // above. If chg_lay_field_chk sets Checked while laying out this slot, that
                    // handler runs during this loop, before the form's size is known.
                    sizeField = chg_lay_field_chk(25, ave.m_lin25, ave.m_delta_h25, ave.m_w25, GetVForm_chk25, ave.m_tit25, ave.m_dis25);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                //LABEL
                if (k == 1 && ave.m_tip01 == asa.auj.de())
                {
                    // Slots of this type are shown through their label alone: chg_lay_field_txt
                    // receives GetVForm_lbl1 with the title and the width. The test calls
                    // asa.auj.de(), which C# treats as a different member from the dE() used for
                    // spacing because names are case-sensitive. The arguments come in a different
                    // order from the check box call: the control comes before the title, and the
                    // width after it.
                    sizeField = chg_lay_field_txt(1, ave.m_lin01, ave.m_delta_h01, GetVForm_lbl1, ave.m_tit01, ave.m_w01, ave.m_dis01);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 2 && ave.m_tip02 == asa.auj.de())
                {
                    // m_tit02 goes to the check box, label, text box, button, combo box and list
                    // helpers, so spacing is the only kind without a title.
                    sizeField = chg_lay_field_txt(2, ave.m_lin02, ave.m_delta_h02, GetVForm_lbl2, ave.m_tit02, ave.m_w02, ave.m_dis02);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 3 && ave.m_tip03 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(3, ave.m_lin03, ave.m_delta_h03, GetVForm_lbl3, ave.m_tit03, ave.m_w03, ave.m_dis03);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 4 && ave.m_tip04 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(4, ave.m_lin04, ave.m_delta_h04, GetVForm_lbl4, ave.m_tit04, ave.m_w04, ave.m_dis04);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 5 && ave.m_tip05 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(5, ave.m_lin05, ave.m_delta_h05, GetVForm_lbl5, ave.m_tit05, ave.m_w05, ave.m_dis05);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 6 && ave.m_tip06 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(6, ave.m_lin06, ave.m_delta_h06, GetVForm_lbl6, ave.m_tit06, ave.m_w06, ave.m_dis06);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 7 && ave.m_tip07 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(7, ave.m_lin07, ave.m_delta_h07, GetVForm_lbl7, ave.m_tit07, ave.m_w07, ave.m_dis07);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 8 && ave.m_tip08 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(8, ave.m_lin08, ave.m_delta_h08, GetVForm_lbl8, ave.m_tit08, ave.m_w08, ave.m_dis08);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 9 && ave.m_tip09 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(9, ave.m_lin09, ave.m_delta_h09, GetVForm_lbl9, ave.m_tit09, ave.m_w09, ave.m_dis09);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 10 && ave.m_tip10 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(10, ave.m_lin10, ave.m_delta_h10, GetVForm_lbl10, ave.m_tit10, ave.m_w10, ave.m_dis10);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 11 && ave.m_tip11 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(11, ave.m_lin11, ave.m_delta_h11, GetVForm_lbl11, ave.m_tit11, ave.m_w11, ave.m_dis11);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 12 && ave.m_tip12 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(12, ave.m_lin12, ave.m_delta_h12, GetVForm_lbl12, ave.m_tit12, ave.m_w12, ave.m_dis12);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 13 && ave.m_tip13 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(13, ave.m_lin13, ave.m_delta_h13, GetVForm_lbl13, ave.m_tit13, ave.m_w13, ave.m_dis13);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 14 && ave.m_tip14 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(14, ave.m_lin14, ave.m_delta_h14, GetVForm_lbl14, ave.m_tit14, ave.m_w14, ave.m_dis14);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 15 && ave.m_tip15 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(15, ave.m_lin15, ave.m_delta_h15, GetVForm_lbl15, ave.m_tit15, ave.m_w15, ave.m_dis15);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 16 && ave.m_tip16 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(16, ave.m_lin16, ave.m_delta_h16, GetVForm_lbl16, ave.m_tit16, ave.m_w16, ave.m_dis16);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 17 && ave.m_tip17 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(17, ave.m_lin17, ave.m_delta_h17, GetVForm_lbl17, ave.m_tit17, ave.m_w17, ave.m_dis17);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 18 && ave.m_tip18 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(18, ave.m_lin18, ave.m_delta_h18, GetVForm_lbl18, ave.m_tit18, ave.m_w18, ave.m_dis18);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 19 && ave.m_tip19 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(19, ave.m_lin19, ave.m_delta_h19, GetVForm_lbl19, ave.m_tit19, ave.m_w19, ave.m_dis19);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 20 && ave.m_tip20 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(20, ave.m_lin20, ave.m_delta_h20, GetVForm_lbl20, ave.m_tit20, ave.m_w20, ave.m_dis20);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 21 && ave.m_tip21 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(21, ave.m_lin21, ave.m_delta_h21, GetVForm_lbl21, ave.m_tit21, ave.m_w21, ave.m_dis21);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 22 && ave.m_tip22 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(22, ave.m_lin22, ave.m_delta_h22, GetVForm_lbl22, ave.m_tit22, ave.m_w22, ave.m_dis22);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 23 && ave.m_tip23 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(23, ave.m_lin23, ave.m_delta_h23, GetVForm_lbl23, ave.m_tit23, ave.m_w23, ave.m_dis23);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 24 && ave.m_tip24 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(24, ave.m_lin24, ave.m_delta_h24, GetVForm_lbl24, ave.m_tit24, ave.m_w24, ave.m_dis24);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 25 && ave.m_tip25 == asa.auj.de())
                {
                    sizeField = chg_lay_field_txt(25, ave.m_lin25, ave.m_delta_h25, GetVForm_lbl25, ave.m_tit25, ave.m_w25, ave.m_dis25);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                //TEXTBOX.
                if (k == 1 && ave.m_tip01 == asa.auj.CK())
                {
                    // Text box slots pass both GetVForm_lbl1 and GetVForm_tbx1 to
                    // chg_lay_field_edt, and the width passed is m_edt_w01, not m_w01. The test
                    // calls asa.auj.CK(), a different member from the Ck() used for check boxes,
                    // because C# names are case-sensitive.
                    sizeField = chg_lay_field_edt(1, ave.m_lin01, ave.m_delta_h01, GetVForm_lbl1, GetVForm_tbx1, ave.m_tit01, ave.m_edt_w01, ave.m_dis01);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 2 && ave.m_tip02 == asa.auj.CK())
                {
                    // The label handed to chg_lay_field_edt is the same GetVForm_lblN that
                    // chg_lay_field_txt gets for label slots. Which helper receives it is decided
                    // only by the slot's m_tipNN.
                    sizeField = chg_lay_field_edt(2, ave.m_lin02, ave.m_delta_h02, GetVForm_lbl2, GetVForm_tbx2, ave.m_tit02, ave.m_edt_w02, ave.m_dis02);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 3 && ave.m_tip03 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(3, ave.m_lin03, ave.m_delta_h03, GetVForm_lbl3, GetVForm_tbx3, ave.m_tit03, ave.m_edt_w03, ave.m_dis03);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 4 && ave.m_tip04 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(4, ave.m_lin04, ave.m_delta_h04, GetVForm_lbl4, GetVForm_tbx4, ave.m_tit04, ave.m_edt_w04, ave.m_dis04);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 5 && ave.m_tip05 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(5, ave.m_lin05, ave.m_delta_h05, GetVForm_lbl5, GetVForm_tbx5, ave.m_tit05, ave.m_edt_w05, ave.m_dis05);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 6 && ave.m_tip06 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(6, ave.m_lin06, ave.m_delta_h06, GetVForm_lbl6, GetVForm_tbx6, ave.m_tit06, ave.m_edt_w06, ave.m_dis06);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 7 && ave.m_tip07 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(7, ave.m_lin07, ave.m_delta_h07, GetVForm_lbl7, GetVForm_tbx7, ave.m_tit07, ave.m_edt_w07, ave.m_dis07);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 8 && ave.m_tip08 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(8, ave.m_lin08, ave.m_delta_h08, GetVForm_lbl8, GetVForm_tbx8, ave.m_tit08, ave.m_edt_w08, ave.m_dis08);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 9 && ave.m_tip09 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(9, ave.m_lin09, ave.m_delta_h09, GetVForm_lbl9, GetVForm_tbx9, ave.m_tit09, ave.m_edt_w09, ave.m_dis09);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 10 && ave.m_tip10 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(10, ave.m_lin10, ave.m_delta_h10, GetVForm_lbl10, GetVForm_tbx10, ave.m_tit10, ave.m_edt_w10, ave.m_dis10);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 11 && ave.m_tip11 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(11, ave.m_lin11, ave.m_delta_h11, GetVForm_lbl11, GetVForm_tbx11, ave.m_tit11, ave.m_edt_w11, ave.m_dis11);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 12 && ave.m_tip12 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(12, ave.m_lin12, ave.m_delta_h12, GetVForm_lbl12, GetVForm_tbx12, ave.m_tit12, ave.m_edt_w12, ave.m_dis12);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 13 && ave.m_tip13 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(13, ave.m_lin13, ave.m_delta_h13, GetVForm_lbl13, GetVForm_tbx13, ave.m_tit13, ave.m_edt_w13, ave.m_dis13);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 14 && ave.m_tip14 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(14, ave.m_lin14, ave.m_delta_h14, GetVForm_lbl14, GetVForm_tbx14, ave.m_tit14, ave.m_edt_w14, ave.m_dis14);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 15 && ave.m_tip15 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(15, ave.m_lin15, ave.m_delta_h15, GetVForm_lbl15, GetVForm_tbx15, ave.m_tit15, ave.m_edt_w15, ave.m_dis15);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 16 && ave.m_tip16 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(16, ave.m_lin16, ave.m_delta_h16, GetVForm_lbl16, GetVForm_tbx16, ave.m_tit16, ave.m_edt_w16, ave.m_dis16);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 17 && ave.m_tip17 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(17, ave.m_lin17, ave.m_delta_h17, GetVForm_lbl17, GetVForm_tbx17, ave.m_tit17, ave.m_edt_w17, ave.m_dis17);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 18 && ave.m_tip18 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(18, ave.m_lin18, ave.m_delta_h18, GetVForm_lbl18, GetVForm_tbx18, ave.m_tit18, ave.m_edt_w18, ave.m_dis18);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 19 && ave.m_tip19 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(19, ave.m_lin19, ave.m_delta_h19, GetVForm_lbl19, GetVForm_tbx19, ave.m_tit19, ave.m_edt_w19, ave.m_dis19);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 20 && ave.m_tip20 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(20, ave.m_lin20, ave.m_delta_h20, GetVForm_lbl20, GetVForm_tbx20, ave.m_tit20, ave.m_edt_w20, ave.m_dis20);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 21 && ave.m_tip21 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(21, ave.m_lin21, ave.m_delta_h21, GetVForm_lbl21, GetVForm_tbx21, ave.m_tit21, ave.m_edt_w21, ave.m_dis21);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 22 && ave.m_tip22 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(22, ave.m_lin22, ave.m_delta_h22, GetVForm_lbl22, GetVForm_tbx22, ave.m_tit22, ave.m_edt_w22, ave.m_dis22);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 23 && ave.m_tip23 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(23, ave.m_lin23, ave.m_delta_h23, GetVForm_lbl23, GetVForm_tbx23, ave.m_tit23, ave.m_edt_w23, ave.m_dis23);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 24 && ave.m_tip24 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(24, ave.m_lin24, ave.m_delta_h24, GetVForm_lbl24, GetVForm_tbx24, ave.m_tit24, ave.m_edt_w24, ave.m_dis24);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 25 && ave.m_tip25 == asa.auj.CK())
                {
                    sizeField = chg_lay_field_edt(25, ave.m_lin25, ave.m_delta_h25, GetVForm_lbl25, GetVForm_tbx25, ave.m_tit25, ave.m_edt_w25, ave.m_dis25);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                //BOTÕES.
                if (k == 1 && ave.m_tip01 == asa.auj.Cq())
                {
                    // Button slots pass both widths, m_edt_w01 and m_w01, and the height m_h01.
                    // The button handed over, GetVForm_btn1, already has DialogResult.Retry and
                    // geraT01 on Click from the setup above, so the helper receives a fully wired
                    // button.
                    sizeField = chg_lay_field_btn(1, ave.m_lin01, ave.m_delta_h01, GetVForm_btn1, ave.m_tit01, ave.m_edt_w01, ave.m_w01, ave.m_h01, ave.m_dis01);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 2 && ave.m_tip02 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(2, ave.m_lin02, ave.m_delta_h02, GetVForm_btn2, ave.m_tit02, ave.m_edt_w02, ave.m_w02, ave.m_h02, ave.m_dis02);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 3 && ave.m_tip03 == asa.auj.Cq())
                {
                    // m_h is read only by the button and list groups. Spacing, check box, label,
                    // text box and combo box slots never pass a height.
                    sizeField = chg_lay_field_btn(3, ave.m_lin03, ave.m_delta_h03, GetVForm_btn3, ave.m_tit03, ave.m_edt_w03, ave.m_w03, ave.m_h03, ave.m_dis03);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 4 && ave.m_tip04 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(4, ave.m_lin04, ave.m_delta_h04, GetVForm_btn4, ave.m_tit04, ave.m_edt_w04, ave.m_w04, ave.m_h04, ave.m_dis04);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 5 && ave.m_tip05 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(5, ave.m_lin05, ave.m_delta_h05, GetVForm_btn5, ave.m_tit05, ave.m_edt_w05, ave.m_w05, ave.m_h05, ave.m_dis05);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 6 && ave.m_tip06 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(6, ave.m_lin06, ave.m_delta_h06, GetVForm_btn6, ave.m_tit06, ave.m_edt_w06, ave.m_w06, ave.m_h06, ave.m_dis06);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 7 && ave.m_tip07 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(7, ave.m_lin07, ave.m_delta_h07, GetVForm_btn7, ave.m_tit07, ave.m_edt_w07, ave.m_w07, ave.m_h07, ave.m_dis07);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 8 && ave.m_tip08 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(8, ave.m_lin08, ave.m_delta_h08, GetVForm_btn8, ave.m_tit08, ave.m_edt_w08, ave.m_w08, ave.m_h08, ave.m_dis08);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 9 && ave.m_tip09 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(9, ave.m_lin09, ave.m_delta_h09, GetVForm_btn9, ave.m_tit09, ave.m_edt_w09, ave.m_w09, ave.m_h09, ave.m_dis09);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 10 && ave.m_tip10 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(10, ave.m_lin10, ave.m_delta_h10, GetVForm_btn10, ave.m_tit10, ave.m_edt_w10, ave.m_w10, ave.m_h10, ave.m_dis10);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 11 && ave.m_tip11 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(11, ave.m_lin11, ave.m_delta_h11, GetVForm_btn11, ave.m_tit11, ave.m_edt_w11, ave.m_w11, ave.m_h11, ave.m_dis11);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 12 && ave.m_tip12 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(12, ave.m_lin12, ave.m_delta_h12, GetVForm_btn12, ave.m_tit12, ave.m_edt_w12, ave.m_w12, ave.m_h12, ave.m_dis12);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 13 && ave.m_tip13 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(13, ave.m_lin13, ave.m_delta_h13, GetVForm_btn13, ave.m_tit13, ave.m_edt_w13, ave.m_w13, ave.m_h13, ave.m_dis13);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 14 && ave.m_tip14 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(14, ave.m_lin14, ave.m_delta_h14, GetVForm_btn14, ave.m_tit14, ave.m_edt_w14, ave.m_w14, ave.m_h14, ave.m_dis14);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 15 && ave.m_tip15 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(15, ave.m_lin15, ave.m_delta_h15, GetVForm_btn15, ave.m_tit15, ave.m_edt_w15, ave.m_w15, ave.m_h15, ave.m_dis15);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 16 && ave.m_tip16 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(16, ave.m_lin16, ave.m_delta_h16, GetVForm_btn16, ave.m_tit16, ave.m_edt_w16, ave.m_w16, ave.m_h16, ave.m_dis16);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 17 && ave.m_tip17 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(17, ave.m_lin17, ave.m_delta_h17, GetVForm_btn17, ave.m_tit17, ave.m_edt_w17, ave.m_w17, ave.m_h17, ave.m_dis17);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 18 && ave.m_tip18 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(18, ave.m_lin18, ave.m_delta_h18, GetVForm_btn18, ave.m_tit18, ave.m_edt_w18, ave.m_w18, ave.m_h18, ave.m_dis18);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 19 && ave.m_tip19 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(19, ave.m_lin19, ave.m_delta_h19, GetVForm_btn19, ave.m_tit19, ave.m_edt_w19, ave.m_w19, ave.m_h19, ave.m_dis19);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 20 && ave.m_tip20 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(20, ave.m_lin20, ave.m_delta_h20, GetVForm_btn20, ave.m_tit20, ave.m_edt_w20, ave.m_w20, ave.m_h20, ave.m_dis20);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 21 && ave.m_tip21 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(21, ave.m_lin21, ave.m_delta_h21, GetVForm_btn21, ave.m_tit21, ave.m_edt_w21, ave.m_w21, ave.m_h21, ave.m_dis21);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 22 && ave.m_tip22 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(22, ave.m_lin22, ave.m_delta_h22, GetVForm_btn22, ave.m_tit22, ave.m_edt_w22, ave.m_w22, ave.m_h22, ave.m_dis22);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 23 && ave.m_tip23 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(23, ave.m_lin23, ave.m_delta_h23, GetVForm_btn23, ave.m_tit23, ave.m_edt_w23, ave.m_w23, ave.m_h23, ave.m_dis23);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 24 && ave.m_tip24 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(24, ave.m_lin24, ave.m_delta_h24, GetVForm_btn24, ave.m_tit24, ave.m_edt_w24, ave.m_w24, ave.m_h24, ave.m_dis24);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 25 && ave.m_tip25 == asa.auj.Cq())
                {
                    sizeField = chg_lay_field_btn(25, ave.m_lin25, ave.m_delta_h25, GetVForm_btn25, ave.m_tit25, ave.m_edt_w25, ave.m_w25, ave.m_h25, ave.m_dis25);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                //COMBOBOX.
                if (k == 1 && ave.m_tip01 == asa.auj.Cl())
                {
                    // Combo box slots pass the label, the combo box, the item source m_lst01, the
                    // title and both widths. GetVForm_cbx1 is already wired to
                    // GetVForm_cbx1_chg_lay_lst_chk_multiple, so if the helper selects an item
                    // while filling the box, that handler runs during this loop.
                    sizeField = chg_lay_field_pop(1, ave.m_lin01, ave.m_delta_h01, GetVForm_lbl1, GetVForm_cbx1, ave.m_lst01, ave.m_tit01, ave.m_edt_w01, ave.m_w01, ave.m_dis01);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 2 && ave.m_tip02 == asa.auj.Cl())
                {
                    // m_lst02 is read by both the combo box and list groups, so a slot's item
                    // source is used by whichever of those two types the slot has.
                    sizeField = chg_lay_field_pop(2, ave.m_lin02, ave.m_delta_h02, GetVForm_lbl2, GetVForm_cbx2, ave.m_lst02, ave.m_tit02, ave.m_edt_w02, ave.m_w02, ave.m_dis02);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 3 && ave.m_tip03 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(3, ave.m_lin03, ave.m_delta_h03, GetVForm_lbl3, GetVForm_cbx3, ave.m_lst03, ave.m_tit03, ave.m_edt_w03, ave.m_w03, ave.m_dis03);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 4 && ave.m_tip04 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(4, ave.m_lin04, ave.m_delta_h04, GetVForm_lbl4, GetVForm_cbx4, ave.m_lst04, ave.m_tit04, ave.m_edt_w04, ave.m_w04, ave.m_dis04);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 5 && ave.m_tip05 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(5, ave.m_lin05, ave.m_delta_h05, GetVForm_lbl5, GetVForm_cbx5, ave.m_lst05, ave.m_tit05, ave.m_edt_w05, ave.m_w05, ave.m_dis05);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 6 && ave.m_tip06 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(6, ave.m_lin06, ave.m_delta_h06, GetVForm_lbl6, GetVForm_cbx6, ave.m_lst06, ave.m_tit06, ave.m_edt_w06, ave.m_w06, ave.m_dis06);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 7 && ave.m_tip07 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(7, ave.m_lin07, ave.m_delta_h07, GetVForm_lbl7, GetVForm_cbx7, ave.m_lst07, ave.m_tit07, ave.m_edt_w07, ave.m_w07, ave.m_dis07);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 8 && ave.m_tip08 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(8, ave.m_lin08, ave.m_delta_h08, GetVForm_lbl8, GetVForm_cbx8, ave.m_lst08, ave.m_tit08, ave.m_edt_w08, ave.m_w08, ave.m_dis08);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 9 && ave.m_tip09 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(9, ave.m_lin09, ave.m_delta_h09, GetVForm_lbl9, GetVForm_cbx9, ave.m_lst09, ave.m_tit09, ave.m_edt_w09, ave.m_w09, ave.m_dis09);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 10 && ave.m_tip10 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(10, ave.m_lin10, ave.m_delta_h10, GetVForm_lbl10, GetVForm_cbx10, ave.m_lst10, ave.m_tit10, ave.m_edt_w10, ave.m_w10, ave.m_dis10);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 11 && ave.m_tip11 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(11, ave.m_lin11, ave.m_delta_h11, GetVForm_lbl11, GetVForm_cbx11, ave.m_lst11, ave.m_tit11, ave.m_edt_w11, ave.m_w11, ave.m_dis11);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 12 && ave.m_tip12 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(12, ave.m_lin12, ave.m_delta_h12, GetVForm_lbl12, GetVForm_cbx12, ave.m_lst12, ave.m_tit12, ave.m_edt_w12, ave.m_w12, ave.m_dis12);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 13 && ave.m_tip13 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(13, ave.m_lin13, ave.m_delta_h13, GetVForm_lbl13, GetVForm_cbx13, ave.m_lst13, ave.m_tit13, ave.m_edt_w13, ave.m_w13, ave.m_dis13);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 14 && ave.m_tip14 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(14, ave.m_lin14, ave.m_delta_h14, GetVForm_lbl14, GetVForm_cbx14, ave.m_lst14, ave.m_tit14, ave.m_edt_w14, ave.m_w14, ave.m_dis14);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 15 && ave.m_tip15 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(15, ave.m_lin15, ave.m_delta_h15, GetVForm_lbl15, GetVForm_cbx15, ave.m_lst15, ave.m_tit15, ave.m_edt_w15, ave.m_w15, ave.m_dis15);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 16 && ave.m_tip16 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(16, ave.m_lin16, ave.m_delta_h16, GetVForm_lbl16, GetVForm_cbx16, ave.m_lst16, ave.m_tit16, ave.m_edt_w16, ave.m_w16, ave.m_dis16);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 17 && ave.m_tip17 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(17, ave.m_lin17, ave.m_delta_h17, GetVForm_lbl17, GetVForm_cbx17, ave.m_lst17, ave.m_tit17, ave.m_edt_w17, ave.m_w17, ave.m_dis17);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 18 && ave.m_tip18 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(18, ave.m_lin18, ave.m_delta_h18, GetVForm_lbl18, GetVForm_cbx18, ave.m_lst18, ave.m_tit18, ave.m_edt_w18, ave.m_w18, ave.m_dis18);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 19 && ave.m_tip19 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(19, ave.m_lin19, ave.m_delta_h19, GetVForm_lbl19, GetVForm_cbx19, ave.m_lst19, ave.m_tit19, ave.m_edt_w19, ave.m_w19, ave.m_dis19);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 20 && ave.m_tip20 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(20, ave.m_lin20, ave.m_delta_h20, GetVForm_lbl20, GetVForm_cbx20, ave.m_lst20, ave.m_tit20, ave.m_edt_w20, ave.m_w20, ave.m_dis20);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 21 && ave.m_tip21 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(21, ave.m_lin21, ave.m_delta_h21, GetVForm_lbl21, GetVForm_cbx21, ave.m_lst21, ave.m_tit21, ave.m_edt_w21, ave.m_w21, ave.m_dis21);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 22 && ave.m_tip22 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(22, ave.m_lin22, ave.m_delta_h22, GetVForm_lbl22, GetVForm_cbx22, ave.m_lst22, ave.m_tit22, ave.m_edt_w22, ave.m_w22, ave.m_dis22);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 23 && ave.m_tip23 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(23, ave.m_lin23, ave.m_delta_h23, GetVForm_lbl23, GetVForm_cbx23, ave.m_lst23, ave.m_tit23, ave.m_edt_w23, ave.m_w23, ave.m_dis23);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 24 && ave.m_tip24 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(24, ave.m_lin24, ave.m_delta_h24, GetVForm_lbl24, GetVForm_cbx24, ave.m_lst24, ave.m_tit24, ave.m_edt_w24, ave.m_w24, ave.m_dis24);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 25 && ave.m_tip25 == asa.auj.Cl())
                {
                    sizeField = chg_lay_field_pop(25, ave.m_lin25, ave.m_delta_h25, GetVForm_lbl25, GetVForm_cbx25, ave.m_lst25, ave.m_tit25, ave.m_edt_w25, ave.m_w25, ave.m_dis25);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                //LISTA.
                if (k == 1 && ave.m_tip01 == asa.auj.CL()) {
                    // List slots take the most arguments: label, list box, m_lst01, title, both
                    // widths, the height m_h01, m_dis01 and m_multSel01. The test calls
                    // asa.auj.CL(), a different member from the Cl() used for combo boxes, because
                    // C# names are case-sensitive.
                    sizeField = chg_lay_field_lst(1, ave.m_lin01, ave.m_delta_h01, GetVForm_lbl1, GetVForm_lst1, ave.m_lst01, ave.m_tit01, ave.m_edt_w01, ave.m_w01, ave.m_h01, ave.m_dis01, ave.m_multSel01);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 2 && ave.m_tip02 == asa.auj.CL()) {
                    // m_multSel is passed only in this group. For a slot of any other type, its
                    // m_multSel value is not read anywhere in this method.
                    sizeField = chg_lay_field_lst(2, ave.m_lin02, ave.m_delta_h02, GetVForm_lbl2, GetVForm_lst2, ave.m_lst02, ave.m_tit02, ave.m_edt_w02, ave.m_w02, ave.m_h02, ave.m_dis02, ave.m_multSel02);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 3 && ave.m_tip03 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(3, ave.m_lin03, ave.m_delta_h03, GetVForm_lbl3, GetVForm_lst3, ave.m_lst03, ave.m_tit03, ave.m_edt_w03, ave.m_w03, ave.m_h03, ave.m_dis03, ave.m_multSel03);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 4 && ave.m_tip04 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(4, ave.m_lin04, ave.m_delta_h04, GetVForm_lbl4, GetVForm_lst4, ave.m_lst04, ave.m_tit04, ave.m_edt_w04, ave.m_w04, ave.m_h04, ave.m_dis04, ave.m_multSel04);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 5 && ave.m_tip05 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(5, ave.m_lin05, ave.m_delta_h05, GetVForm_lbl5, GetVForm_lst5, ave.m_lst05, ave.m_tit05, ave.m_edt_w05, ave.m_w05, ave.m_h05, ave.m_dis05, ave.m_multSel05);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 6 && ave.m_tip06 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(6, ave.m_lin06, ave.m_delta_h06, GetVForm_lbl6, GetVForm_lst6, ave.m_lst06, ave.m_tit06, ave.m_edt_w06, ave.m_w06, ave.m_h06, ave.m_dis06, ave.m_multSel06);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 7 && ave.m_tip07 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(7, ave.m_lin07, ave.m_delta_h07, GetVForm_lbl7, GetVForm_lst7, ave.m_lst07, ave.m_tit07, ave.m_edt_w07, ave.m_w07, ave.m_h07, ave.m_dis07, ave.m_multSel07);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 8 && ave.m_tip08 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(8, ave.m_lin08, ave.m_delta_h08, GetVForm_lbl8, GetVForm_lst8, ave.m_lst08, ave.m_tit08, ave.m_edt_w08, ave.m_w08, ave.m_h08, ave.m_dis08, ave.m_multSel08);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 9 && ave.m_tip09 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(9, ave.m_lin09, ave.m_delta_h09, GetVForm_lbl9, GetVForm_lst9, ave.m_lst09, ave.m_tit09, ave.m_edt_w09, ave.m_w09, ave.m_h09, ave.m_dis09, ave.m_multSel09);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 10 && ave.m_tip10 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(10, ave.m_lin10, ave.m_delta_h10, GetVForm_lbl10, GetVForm_lst10, ave.m_lst10, ave.m_tit10, ave.m_edt_w10, ave.m_w10, ave.m_h10, ave.m_dis10, ave.m_multSel10);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 11 && ave.m_tip11 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(11, ave.m_lin11, ave.m_delta_h11, GetVForm_lbl11, GetVForm_lst11, ave.m_lst11, ave.m_tit11, ave.m_edt_w11, ave.m_w11, ave.m_h11, ave.m_dis11, ave.m_multSel11);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 12 && ave.m_tip12 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(12, ave.m_lin12, ave.m_delta_h12, GetVForm_lbl12, GetVForm_lst12, ave.m_lst12, ave.m_tit12, ave.m_edt_w12, ave.m_w12, ave.m_h12, ave.m_dis12, ave.m_multSel12);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 13 && ave.m_tip13 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(13, ave.m_lin13, ave.m_delta_h13, GetVForm_lbl13, GetVForm_lst13, ave.m_lst13, ave.m_tit13, ave.m_edt_w13, ave.m_w13, ave.m_h13, ave.m_dis13, ave.m_multSel13);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 14 && ave.m_tip14 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(14, ave.m_lin14, ave.m_delta_h14, GetVForm_lbl14, GetVForm_lst14, ave.m_lst14, ave.m_tit14, ave.m_edt_w14, ave.m_w14, ave.m_h14, ave.m_dis14, ave.m_multSel14);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 15 && ave.m_tip15 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(15, ave.m_lin15, ave.m_delta_h15, GetVForm_lbl15, GetVForm_lst15, ave.m_lst15, ave.m_tit15, ave.m_edt_w15, ave.m_w15, ave.m_h15, ave.m_dis15, ave.m_multSel15);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 16 && ave.m_tip16 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(16, ave.m_lin16, ave.m_delta_h16, GetVForm_lbl16, GetVForm_lst16, ave.m_lst16, ave.m_tit16, ave.m_edt_w16, ave.m_w16, ave.m_h16, ave.m_dis16, ave.m_multSel16);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 17 && ave.m_tip17 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(17, ave.m_lin17, ave.m_delta_h17, GetVForm_lbl17, GetVForm_lst17, ave.m_lst17, ave.m_tit17, ave.m_edt_w17, ave.m_w17, ave.m_h17, ave.m_dis17, ave.m_multSel17);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 18 && ave.m_tip18 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(18, ave.m_lin18, ave.m_delta_h18, GetVForm_lbl18, GetVForm_lst18, ave.m_lst18, ave.m_tit18, ave.m_edt_w18, ave.m_w18, ave.m_h18, ave.m_dis18, ave.m_multSel18);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 19 && ave.m_tip19 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(19, ave.m_lin19, ave.m_delta_h19, GetVForm_lbl19, GetVForm_lst19, ave.m_lst19, ave.m_tit19, ave.m_edt_w19, ave.m_w19, ave.m_h19, ave.m_dis19, ave.m_multSel19);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 20 && ave.m_tip20 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(20, ave.m_lin20, ave.m_delta_h20, GetVForm_lbl20, GetVForm_lst20, ave.m_lst20, ave.m_tit20, ave.m_edt_w20, ave.m_w20, ave.m_h20, ave.m_dis20, ave.m_multSel20);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 21 && ave.m_tip21 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(21, ave.m_lin21, ave.m_delta_h21, GetVForm_lbl21, GetVForm_lst21, ave.m_lst21, ave.m_tit21, ave.m_edt_w21, ave.m_w21, ave.m_h21, ave.m_dis21, ave.m_multSel21);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 22 && ave.m_tip22 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(22, ave.m_lin22, ave.m_delta_h22, GetVForm_lbl22, GetVForm_lst22, ave.m_lst22, ave.m_tit22, ave.m_edt_w22, ave.m_w22, ave.m_h22, ave.m_dis22, ave.m_multSel22);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 23 && ave.m_tip23 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(23, ave.m_lin23, ave.m_delta_h23, GetVForm_lbl23, GetVForm_lst23, ave.m_lst23, ave.m_tit23, ave.m_edt_w23, ave.m_w23, ave.m_h23, ave.m_dis23, ave.m_multSel23);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 24 && ave.m_tip24 == asa.auj.CL()) {
                    sizeField = chg_lay_field_lst(24, ave.m_lin24, ave.m_delta_h24, GetVForm_lbl24, GetVForm_lst24, ave.m_lst24, ave.m_tit24, ave.m_edt_w24, ave.m_w24, ave.m_h24, ave.m_dis24, ave.m_multSel24);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

                if (k == 25 && ave.m_tip25 == asa.auj.CL()) {
                    // This is the last test for each k. Once it has run, the loop moves to k + 1,
                    // so a slot is laid out only after every test for the slot before it has
                    // finished.
                    sizeField = chg_lay_field_lst(25, ave.m_lin25, ave.m_delta_h25, GetVForm_lbl25, GetVForm_lst25, ave.m_lst25, ave.m_tit25, ave.m_edt_w25, ave.m_w25, ave.m_h25, ave.m_dis25, ave.m_multSel25);
                    sizeForm.Width = Math.Max(sizeForm.Width, sizeField.Width);
                    sizeForm.Height = Math.Max(sizeForm.Height, sizeField.Height);
                }

            } //fim da estrutura repetitiva.

            // The caption is set after all slots are laid out and plays no part in the size
            // computation.
            this.Text = ave.m_Titulo; //título da janela.

            //adiciona o texto ao botão ok.
            if (ave.m_tit_ok.Length > 0)
            {
                // vspc starts as the asa.auj.F() value and is replaced by
                // Textos.Fixos.TextoMarca() only when the OK title does not already contain that
                // text. The marker is therefore added in front at most once, and a title that
                // already carries it gets the asa.auj.F() value as its prefix.
                string vspc = asa.auj.F();
                // String.Contains with a string argument is an ordinal, case-sensitive substring
                // test, so the marker counts as present only in exactly that spelling.
                if (!ave.m_tit_ok.Contains(Textos.Fixos.TextoMarca())) { vspc = Textos.Fixos.TextoMarca(); }
                // The Length > 0 test above means an empty m_tit_ok leaves the designer text and
                // width of m_btn_ok unchanged.
                m_btn_ok.Text = vspc + ave.m_tit_ok;
                // The width comes from the title length plus 2 * v_spc. With v_spc = 3, a
                // 2-character OK title asks len_to_width for 8. The prefix in vspc is not counted
                // in that length.
                m_btn_ok.Width = len_to_width(ave.m_tit_ok.Length + ave.v_spc * 2);
            }

            //adiciona o texto ao botão cancel.
            if (ave.m_tit_cancel.Length > 0)
            {
                // Cancel follows the same rule as OK: the marker text is added in front only if
                // the title lacks it, and otherwise the asa.auj.F() value is used.
                string vspc = asa.auj.F();
                if (!ave.m_tit_cancel.Contains(Textos.Fixos.TextoMarca())) { vspc = Textos.Fixos.TextoMarca(); }
                m_btn_cancel.Text = vspc + ave.m_tit_cancel;
                // Example: a 6-character Cancel title gives len_to_width(12). This width feeds the
                // Cancel position below and the gap that the OK width is limited to.
                m_btn_cancel.Width = len_to_width(ave.m_tit_cancel.Length + ave.v_spc * 2);
            }

            //borda fixa simples.
            FormBorderStyle = FormBorderStyle.FixedSingle;

            //passo extra, ajuste o form.
            if (ave.m_tem_ok)
            {
                // With OK shown, the client area is the content extent plus n_lft on the right,
                // and below the content there is room for one OK height plus len_to_width(v_spc).
                // Example: sizeForm (400, 300), n_lft = 12 and a 23-pixel button give width 412
                // and height 323 plus len_to_width(3). ClientSize is set after FormBorderStyle, so
                // the outer window is sized around this area with the fixed border.
                ClientSize = new System.Drawing.Size(sizeForm.Width + n_lft, sizeForm.Height + m_btn_ok.Height + len_to_width(ave.v_spc));
            }
            else
            {
                // Without OK, only half of len_to_width(v_spc) is added below the content.
                // Convert.ToInt32 rounds the halved value to the nearest integer with ties to
                // even: 15 becomes 7.5 and then 8, and 13 becomes 6.5 and then 6.
                ClientSize = new System.Drawing.Size(sizeForm.Width + n_lft, sizeForm.Height + System.Convert.ToInt32(len_to_width(ave.v_spc) * 0.5));
            }

            //sparated button position
            if (ave.m_tem_ok == false)
            {
                // OK is hidden after ClientSize has been set, so the shorter height chosen above
                // already allows for its absence. Cancel can still be shown on its own.
                m_btn_ok.Enabled = false; m_btn_ok.Visible = false;
            }

            // Outcomes: Cancel off and OK on centres OK alone; both off hides both; with Cancel
            // on, the positions depend on whether m_tit_ok equals the asa.auj.F() value. This test
            // reads m_tem_cancel only.
            if (ave.m_tem_cancel == false)
            {
                // OK is centred horizontally at x = round(W / 2 - w / 2). Example: W = 412 and w =
                // 75 give 168.5, which Math.Round takes to 168 because ties go to the even
                // neighbour. Its top sits one button height plus len_to_width(1.5) above the
                // bottom of the client area.
                if (ave.m_tem_ok == true) { m_btn_ok.Location = new Point(System.Convert.ToInt32(Math.Round(ClientSize.Width * 0.5 - m_btn_ok.Width * 0.5)), ClientSize.Height - m_btn_ok.Height - len_to_width(ave.v_spc * 0.5)); }
                // Cancel is both disabled and hidden, so it can be neither clicked nor reached
                // with Tab, even though it kept TabIndex 152.
                m_btn_cancel.Enabled = false; m_btn_cancel.Visible = false;
            }
            else
            {
                // This compares the OK title itself with the asa.auj.F() value and does not look
                // at m_tem_ok. When they are equal, OK stays at one third of the width and Cancel
                // moves to the centre.
                if (ave.m_tit_ok == asa.auj.F())
                {
                    // Both buttons use the same y formula, so they share one row. Each x is the
                    // button's anchor point minus half its width, rounded. Example: W = 412 and OK
                    // width 75 give 412 * 0.333333 - 37.5 = 99.83, rounded to 100.
                    m_btn_ok.Location = new Point(System.Convert.ToInt32(Math.Round(ClientSize.Width * 0.333333 - m_btn_ok.Width * 0.5)), ClientSize.Height - m_btn_ok.Height - len_to_width(ave.v_spc * 0.5));
                    // Cancel is centred on half the width: with W = 412 and width 90 it starts at
                    // 206 - 45 = 161.
                    m_btn_cancel.Location = new Point(System.Convert.ToInt32(Math.Round(ClientSize.Width * 0.500000 - m_btn_cancel.Width * 0.5)), ClientSize.Height - m_btn_cancel.Height - len_to_width(ave.v_spc * 0.5));
                }
                else 
                {
                    // In this branch OK and Cancel are centred at one third and two thirds of the
                    // width. These positions are set even when m_tem_ok is false, because the
                    // branch depends only on m_tem_cancel; a hidden OK is still moved here.
                    m_btn_ok.Location = new Point(System.Convert.ToInt32(Math.Round(ClientSize.Width * 0.333333 - m_btn_ok.Width * 0.5)), ClientSize.Height - m_btn_ok.Height - len_to_width(ave.v_spc * 0.5));
                    // Example: W = 412 and Cancel width 90 give 412 * 0.666666 - 45 = 229.67,
                    // rounded to 230. With OK at x = 100 and width 75, OK ends at 175, which
                    // leaves 55 pixels between the two buttons.
                    m_btn_cancel.Location = new Point(System.Convert.ToInt32(Math.Round(ClientSize.Width * 0.666666 - m_btn_cancel.Width * 0.5)), ClientSize.Height - m_btn_cancel.Height - len_to_width(ave.v_spc * 0.5));
                }
            }

            //limita a largura do botão ok à distância até o botão cancel.
            if (ave.m_tem_ok == true && ave.m_tit_cancel.Length > 0 && ave.m_tit_ok.Length > 0)
            {
                // Tests whether OK's width reaches past Cancel's left edge, measured from OK's own
                // x. Example: W = 300 and OK width 150 put OK at round(99.99995 - 75) = 25, and a
                // Cancel of width 80 sits at round(199.9998 - 40) = 160. Since 150 > 135, OK is
                // cut to 135 and ends exactly where Cancel starts.
                if (m_btn_ok.Width > (m_btn_cancel.Location.X - m_btn_ok.Location.X))
                {
                    // OK's x stays where it is, so only its right edge moves. Math.Abs keeps the
                    // new width non-negative if Cancel's x is smaller than OK's.
                    m_btn_ok.Width = Math.Abs(m_btn_cancel.Location.X - m_btn_ok.Location.X);
                }
            }

            //o m_lbl_aux é o fundo da janela.
            m_lbl_aux.Location = new Point(5, 5);
            // m_lbl_aux sits at (5, 5) and is sized from the client area minus 10, which leaves a
            // 5-pixel frame on each side. It is sized only after the buttons are placed because
            // its height depends on m_btn_ok.Location.Y.
            if (ave.m_tem_ok == true)
            {
                // With OK shown, the label stops 5 pixels above the button: it starts at y = 5 and
                // is Y - 10 tall, so its bottom edge is at Y - 5. Example: OK at y = 300 gives a
                // height of 290 and a bottom edge at 295.
                m_lbl_aux.Size = new Size(ClientSize.Width - 10, m_btn_ok.Location.Y - 10);
            }
            else
            {
                // Without OK, the label fills the client area inside the 5-pixel frame. Example: a
                // 412 by 310 client area gives a 402 by 300 label. Cancel's position, if Cancel is
                // shown, does not limit this height.
                m_lbl_aux.Size = new Size(ClientSize.Width - 10, ClientSize.Height - 10);
            }
        }
    }
}
