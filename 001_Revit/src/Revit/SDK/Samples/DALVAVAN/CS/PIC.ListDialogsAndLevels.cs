/*
 * Builds modal dialogs from parameter objects and uses them to pick list items, pick one of
 * several buttons, and create, edit or delete Revit levels together with their floor plan views.
 * Get_l_Dat_Zerar_Variaveis returns a GetValorParam with all 25 slots of every field group reset.
 * get_option, fcn_edit_level and fcn_create_level fill only the slots they need with a control
 * kind, caption, width and value, show a GetValorForm, and then read back the m_val fields and
 * press_button. The get_list overloads do the same with ListBoxParam and ListBoxForm. The level
 * functions take an optional Transaction: when it is null they open and commit their own,
 * otherwise they work inside the caller's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Forms = System.Windows.Forms;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    internal partial class PIC
    {
        public static Dictionary<int, ElementId> licnx_glb;
        public static Dictionary<string, Connector> licon_glb;

        /// <summary>
        /// P/Invoke into user32; SetLastError lets a caller read the Win32 error code through
        /// Marshal.GetLastWin32Error after a failed call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int SetWindowText(IntPtr hWnd, string lpString);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// Returns a fresh GetValorParam whose 25 slots per group hold neutral defaults: empty
        /// strings for text, -1 for widths and m_i_d, 0 for heights, lines and deltas, null for
        /// lists and dictionaries, and false for m_dis. Callers overwrite only the slots they use,
        /// so every other slot keeps these values when the form reads the object.
        /// </summary>
        public static GetValorParam Get_l_Dat_Zerar_Variaveis()
        {
            GetValorParam l_Dat = new GetValorParam();

            l_Dat.m_tit01 = ""; l_Dat.m_tit02 = ""; l_Dat.m_tit03 = ""; l_Dat.m_tit04 = "";
            l_Dat.m_tit05 = ""; l_Dat.m_tit06 = ""; l_Dat.m_tit07 = ""; l_Dat.m_tit08 = "";
            l_Dat.m_tit09 = ""; l_Dat.m_tit10 = ""; l_Dat.m_tit11 = ""; l_Dat.m_tit12 = "";
            l_Dat.m_tit13 = ""; l_Dat.m_tit14 = ""; l_Dat.m_tit15 = ""; l_Dat.m_tit16 = "";
            l_Dat.m_tit17 = ""; l_Dat.m_tit18 = ""; l_Dat.m_tit19 = ""; l_Dat.m_tit20 = "";
            l_Dat.m_tit21 = ""; l_Dat.m_tit22 = ""; l_Dat.m_tit23 = ""; l_Dat.m_tit24 = "";
            l_Dat.m_tit25 = "";

            l_Dat.m_edt_w01 = -1; l_Dat.m_edt_w02 = -1; l_Dat.m_edt_w03 = -1; l_Dat.m_edt_w04 = -1;
            l_Dat.m_edt_w05 = -1; l_Dat.m_edt_w06 = -1; l_Dat.m_edt_w07 = -1; l_Dat.m_edt_w08 = -1;
            l_Dat.m_edt_w09 = -1; l_Dat.m_edt_w10 = -1; l_Dat.m_edt_w11 = -1; l_Dat.m_edt_w12 = -1;
            l_Dat.m_edt_w13 = -1; l_Dat.m_edt_w14 = -1; l_Dat.m_edt_w15 = -1; l_Dat.m_edt_w16 = -1;
            l_Dat.m_edt_w17 = -1; l_Dat.m_edt_w18 = -1; l_Dat.m_edt_w19 = -1; l_Dat.m_edt_w20 = -1;
            l_Dat.m_edt_w21 = -1; l_Dat.m_edt_w22 = -1; l_Dat.m_edt_w23 = -1; l_Dat.m_edt_w24 = -1;
            l_Dat.m_edt_w25 = -1;

            l_Dat.m_w01 = -1; l_Dat.m_w02 = -1; l_Dat.m_w03 = -1; l_Dat.m_w04 = -1;
            l_Dat.m_w05 = -1; l_Dat.m_w06 = -1; l_Dat.m_w07 = -1; l_Dat.m_w08 = -1;
            l_Dat.m_w09 = -1; l_Dat.m_w10 = -1; l_Dat.m_w11 = -1; l_Dat.m_w12 = -1;
            l_Dat.m_w13 = -1; l_Dat.m_w14 = -1; l_Dat.m_w15 = -1; l_Dat.m_w16 = -1;
            l_Dat.m_w17 = -1; l_Dat.m_w18 = -1; l_Dat.m_w19 = -1; l_Dat.m_w20 = -1;
            l_Dat.m_w21 = -1; l_Dat.m_w22 = -1; l_Dat.m_w23 = -1; l_Dat.m_w24 = -1;
            l_Dat.m_w25 = -1;

            l_Dat.m_h01 = 0; l_Dat.m_h02 = 0; l_Dat.m_h03 = 0; l_Dat.m_h04 = 0;
            l_Dat.m_h05 = 0; l_Dat.m_h06 = 0; l_Dat.m_h07 = 0; l_Dat.m_h08 = 0;
            l_Dat.m_h09 = 0; l_Dat.m_h10 = 0; l_Dat.m_h11 = 0; l_Dat.m_h12 = 0;
            l_Dat.m_h13 = 0; l_Dat.m_h14 = 0; l_Dat.m_h15 = 0; l_Dat.m_h16 = 0;
            l_Dat.m_h17 = 0; l_Dat.m_h18 = 0; l_Dat.m_h19 = 0; l_Dat.m_h20 = 0;
            l_Dat.m_h21 = 0; l_Dat.m_h22 = 0; l_Dat.m_h23 = 0; l_Dat.m_h24 = 0;
            l_Dat.m_h25 = 0;

            l_Dat.m_lst01 = null; l_Dat.m_lst02 = null; l_Dat.m_lst03 = null; l_Dat.m_lst04 = null;
            l_Dat.m_lst05 = null; l_Dat.m_lst06 = null; l_Dat.m_lst07 = null; l_Dat.m_lst08 = null;
            l_Dat.m_lst09 = null; l_Dat.m_lst10 = null; l_Dat.m_lst11 = null; l_Dat.m_lst12 = null;
            l_Dat.m_lst13 = null; l_Dat.m_lst14 = null; l_Dat.m_lst15 = null; l_Dat.m_lst16 = null;
            l_Dat.m_lst17 = null; l_Dat.m_lst18 = null; l_Dat.m_lst19 = null; l_Dat.m_lst20 = null;
            l_Dat.m_lst21 = null; l_Dat.m_lst22 = null; l_Dat.m_lst23 = null; l_Dat.m_lst24 = null;
            l_Dat.m_lst25 = null;

            l_Dat.m_dic01 = null; l_Dat.m_dic02 = null; l_Dat.m_dic03 = null; l_Dat.m_dic04 = null;
            l_Dat.m_dic05 = null; l_Dat.m_dic06 = null; l_Dat.m_dic07 = null; l_Dat.m_dic08 = null;
            l_Dat.m_dic09 = null; l_Dat.m_dic10 = null; l_Dat.m_dic11 = null; l_Dat.m_dic12 = null;
            l_Dat.m_dic13 = null; l_Dat.m_dic14 = null; l_Dat.m_dic15 = null; l_Dat.m_dic16 = null;
            l_Dat.m_dic17 = null; l_Dat.m_dic18 = null; l_Dat.m_dic19 = null; l_Dat.m_dic20 = null;
            l_Dat.m_dic21 = null; l_Dat.m_dic22 = null; l_Dat.m_dic23 = null; l_Dat.m_dic24 = null;
            l_Dat.m_dic25 = null;

            l_Dat.m_i_d01 = -1; l_Dat.m_i_d02 = -1; l_Dat.m_i_d03 = -1; l_Dat.m_i_d04 = -1;
            l_Dat.m_i_d05 = -1; l_Dat.m_i_d06 = -1; l_Dat.m_i_d07 = -1; l_Dat.m_i_d08 = -1;
            l_Dat.m_i_d09 = -1; l_Dat.m_i_d10 = -1; l_Dat.m_i_d11 = -1; l_Dat.m_i_d12 = -1;
            l_Dat.m_i_d13 = -1; l_Dat.m_i_d14 = -1; l_Dat.m_i_d15 = -1; l_Dat.m_i_d16 = -1;
            l_Dat.m_i_d17 = -1; l_Dat.m_i_d18 = -1; l_Dat.m_i_d19 = -1; l_Dat.m_i_d20 = -1;
            l_Dat.m_i_d21 = -1; l_Dat.m_i_d22 = -1; l_Dat.m_i_d23 = -1; l_Dat.m_i_d24 = -1;
            l_Dat.m_i_d25 = -1;

            l_Dat.m_val01 = ""; l_Dat.m_val02 = ""; l_Dat.m_val03 = ""; l_Dat.m_val04 = "";
            l_Dat.m_val05 = ""; l_Dat.m_val06 = ""; l_Dat.m_val07 = ""; l_Dat.m_val08 = "";
            l_Dat.m_val09 = ""; l_Dat.m_val10 = ""; l_Dat.m_val11 = ""; l_Dat.m_val12 = "";
            l_Dat.m_val13 = ""; l_Dat.m_val14 = ""; l_Dat.m_val15 = ""; l_Dat.m_val16 = "";
            l_Dat.m_val17 = ""; l_Dat.m_val18 = ""; l_Dat.m_val19 = ""; l_Dat.m_val20 = "";
            l_Dat.m_val21 = ""; l_Dat.m_val22 = ""; l_Dat.m_val23 = ""; l_Dat.m_val24 = "";
            l_Dat.m_val25 = "";

            l_Dat.m_lin01 = 0; l_Dat.m_lin02 = 0; l_Dat.m_lin03 = 0; l_Dat.m_lin04 = 0;
            l_Dat.m_lin05 = 0; l_Dat.m_lin06 = 0; l_Dat.m_lin07 = 0; l_Dat.m_lin08 = 0;
            l_Dat.m_lin09 = 0; l_Dat.m_lin10 = 0; l_Dat.m_lin11 = 0; l_Dat.m_lin12 = 0;
            l_Dat.m_lin13 = 0; l_Dat.m_lin14 = 0; l_Dat.m_lin15 = 0; l_Dat.m_lin16 = 0;
            l_Dat.m_lin17 = 0; l_Dat.m_lin18 = 0; l_Dat.m_lin19 = 0; l_Dat.m_lin20 = 0;
            l_Dat.m_lin21 = 0; l_Dat.m_lin22 = 0; l_Dat.m_lin23 = 0; l_Dat.m_lin24 = 0;
            l_Dat.m_lin25 = 0;

            l_Dat.m_tip01 = ""; l_Dat.m_tip02 = ""; l_Dat.m_tip03 = ""; l_Dat.m_tip04 = "";
            l_Dat.m_tip05 = ""; l_Dat.m_tip06 = ""; l_Dat.m_tip07 = ""; l_Dat.m_tip08 = "";
            l_Dat.m_tip09 = ""; l_Dat.m_tip10 = ""; l_Dat.m_tip11 = ""; l_Dat.m_tip12 = "";
            l_Dat.m_tip13 = ""; l_Dat.m_tip14 = ""; l_Dat.m_tip15 = ""; l_Dat.m_tip16 = "";
            l_Dat.m_tip17 = ""; l_Dat.m_tip18 = ""; l_Dat.m_tip19 = ""; l_Dat.m_tip20 = "";
            l_Dat.m_tip21 = ""; l_Dat.m_tip22 = ""; l_Dat.m_tip23 = ""; l_Dat.m_tip24 = "";
            l_Dat.m_tip25 = "";

            l_Dat.m_dis01 = false; l_Dat.m_dis02 = false; l_Dat.m_dis03 = false; l_Dat.m_dis04 = false;
            l_Dat.m_dis05 = false; l_Dat.m_dis06 = false; l_Dat.m_dis07 = false; l_Dat.m_dis08 = false;
            l_Dat.m_dis09 = false; l_Dat.m_dis10 = false; l_Dat.m_dis11 = false; l_Dat.m_dis12 = false;
            l_Dat.m_dis13 = false; l_Dat.m_dis14 = false; l_Dat.m_dis15 = false; l_Dat.m_dis16 = false;
            l_Dat.m_dis17 = false; l_Dat.m_dis18 = false; l_Dat.m_dis19 = false; l_Dat.m_dis20 = false;
            l_Dat.m_dis21 = false; l_Dat.m_dis22 = false; l_Dat.m_dis23 = false; l_Dat.m_dis24 = false;
            l_Dat.m_dis25 = false;

            l_Dat.m_act01 = ""; l_Dat.m_act02 = ""; l_Dat.m_act03 = ""; l_Dat.m_act04 = "";
            l_Dat.m_act05 = ""; l_Dat.m_act06 = ""; l_Dat.m_act07 = ""; l_Dat.m_act08 = "";
            l_Dat.m_act09 = ""; l_Dat.m_act10 = ""; l_Dat.m_act11 = ""; l_Dat.m_act12 = "";
            l_Dat.m_act13 = ""; l_Dat.m_act14 = ""; l_Dat.m_act15 = ""; l_Dat.m_act16 = "";
            l_Dat.m_act17 = ""; l_Dat.m_act18 = ""; l_Dat.m_act19 = ""; l_Dat.m_act20 = "";
            l_Dat.m_act21 = ""; l_Dat.m_act22 = ""; l_Dat.m_act23 = ""; l_Dat.m_act24 = "";
            l_Dat.m_act25 = "";

            l_Dat.m_delta_h01 = 0; l_Dat.m_delta_h02 = 0; l_Dat.m_delta_h03 = 0; l_Dat.m_delta_h04 = 0;
            l_Dat.m_delta_h05 = 0; l_Dat.m_delta_h06 = 0; l_Dat.m_delta_h07 = 0; l_Dat.m_delta_h08 = 0;
            l_Dat.m_delta_h09 = 0; l_Dat.m_delta_h10 = 0; l_Dat.m_delta_h11 = 0; l_Dat.m_delta_h12 = 0;
            l_Dat.m_delta_h13 = 0; l_Dat.m_delta_h14 = 0; l_Dat.m_delta_h15 = 0; l_Dat.m_delta_h16 = 0;
            l_Dat.m_delta_h17 = 0; l_Dat.m_delta_h18 = 0; l_Dat.m_delta_h19 = 0; l_Dat.m_delta_h20 = 0;
            l_Dat.m_delta_h21 = 0; l_Dat.m_delta_h22 = 0; l_Dat.m_delta_h23 = 0; l_Dat.m_delta_h24 = 0;
            l_Dat.m_delta_h25 = 0;

            l_Dat.m_str01 = ""; l_Dat.m_str02 = ""; l_Dat.m_str03 = ""; l_Dat.m_str04 = "";
            l_Dat.m_str05 = ""; l_Dat.m_str06 = ""; l_Dat.m_str07 = ""; l_Dat.m_str08 = "";
            l_Dat.m_str09 = ""; l_Dat.m_str10 = ""; l_Dat.m_str11 = ""; l_Dat.m_str12 = "";
            l_Dat.m_str13 = ""; l_Dat.m_str14 = ""; l_Dat.m_str15 = ""; l_Dat.m_str16 = "";
            l_Dat.m_str17 = ""; l_Dat.m_str18 = ""; l_Dat.m_str19 = ""; l_Dat.m_str20 = "";
            l_Dat.m_str21 = ""; l_Dat.m_str22 = ""; l_Dat.m_str23 = ""; l_Dat.m_str24 = "";
            l_Dat.m_str25 = "";

            // Default window title and button captions; get_option and the level functions replace
            // m_Titulo and m_tit_ok with their own, and get_option also turns off m_tem_cancel.
            l_Dat.m_Titulo = "ProElétrica";
            l_Dat.m_tit_ok = "Ok";
            l_Dat.m_tit_cancel = "Cancelar";
            l_Dat.m_tem_cancel = true;

            // -1 means no button has been recorded yet; get_option returns press_button unchanged,
            // so a dialog that closes without setting it yields -1 to its caller.
            l_Dat.press_button = -1;

            l_Dat.m_iniciou = false;

            return l_Dat;
        }

        /// <summary>
        /// Multi-selection variant. It shows lopt in a ListBoxForm with index 0 and width 0 and
        /// returns null on Cancel. Otherwise it returns whatever list the form leaves in
        /// m_LstItems, which starts out as the lopt reference itself.
        /// </summary>
        public static List<string> get_list(string stit, string sdesc, List<string> lopt, bool mult_select)
        {
            ListBoxParam l_Dat = new ListBoxParam();

            l_Dat.m_Index = 0;
            l_Dat.m_LstItems = lopt;
            l_Dat.m_Titulo = stit;
            l_Dat.m_Width = 0;
            l_Dat.m_mult_select = mult_select;
            l_Dat.m_Descricao = sdesc;
            using (ListBoxForm l_Dlg = new ListBoxForm(l_Dat))
            {
                // Only DialogResult.Cancel counts as a refusal; any other result falls through and
                // returns the form's data.
                if (l_Dlg.ShowDialog() == Forms.DialogResult.Cancel)
                {
                    return null;
                }
            }
            return l_Dat.m_LstItems;
        }

        /// <summary>
        /// Single-selection variant that returns the chosen index or -1 on Cancel. lopt must be
        /// non-null because its Count is read before the dialog opens.
        /// </summary>
        public static int get_list(string stit, string sdesc, List<string> lopt, int iwidth, int i_idx)
        {
            ListBoxParam l_Dat = new ListBoxParam();

            // An out-of-range start index is reset to 0, for example i_idx 5 with three items. An
            // empty list also ends up with index 0 even though it has no item 0.
            if (i_idx < 0 || i_idx >= lopt.Count)
            {
                i_idx = 0;
            }
            l_Dat.m_Index = i_idx;
            l_Dat.m_LstItems = lopt;
            l_Dat.m_Titulo = stit;
            // The width is the larger of the title length and iwidth, plus 6. For example, a
            // 10-character title with iwidth 20 gives 26.
            l_Dat.m_Width = Math.Max(stit.Length + 6, iwidth + 6);
            l_Dat.m_mult_select = false;
            l_Dat.m_Descricao = sdesc;
            using (ListBoxForm l_Dlg = new ListBoxForm(l_Dat))
            {
                if (l_Dlg.ShowDialog() == Forms.DialogResult.Cancel)
                {
                    return -1;
                }
            }
            return l_Dat.m_Index;
        }

        /// <summary>
        /// Shortest overload: single selection, first item preselected, width 0 and an empty
        /// description; returns -1 on Cancel.
        /// </summary>
        public static int get_list(string stit, List<string> lopt)
        {
            ListBoxParam l_Dat = new ListBoxParam();

            l_Dat.m_Index = 0;
            l_Dat.m_LstItems = lopt;
            l_Dat.m_Titulo = stit;
            l_Dat.m_Width = 0;
            l_Dat.m_mult_select = false;
            l_Dat.m_Descricao = "";
            using (ListBoxForm l_Dlg = new ListBoxForm(l_Dat))
            {
                if (l_Dlg.ShowDialog() == Forms.DialogResult.Cancel)
                {
                    return -1;
                }
            }
            return l_Dat.m_Index;
        }

        /// <summary>
        /// Shows one button per option and returns the form's press_button, or -1 on Cancel or when
        /// there are no options.
        /// </summary>
        public static int get_option(string stit, List<string> lopt)
        {
            // A null or empty option list returns -1 without opening any dialog.
            if (lopt == null || lopt.Count == 0) { return -1; }

            GetValorParam l_Dat = Get_l_Dat_Zerar_Variaveis();

            // Every button gets the same width, which is the longest caption plus 4. For example,
            // "Sim" and "Cancelar" give 8 + 4 = 12; with only empty captions the width stays at
            // the floor of 1 + 4 = 5.
            int iw = 1;
            for (int i = 0; i < lopt.Count; i++)
            {
                iw = Math.Max(iw, lopt[i].Length);
            }
            iw += 4;
            // Option i (1-based) goes into slot i as a "BTN" control. Only slots 1 to 25 exist, so
            // options past the 25th match no branch and get no button.
            for (int i = 1; i <= lopt.Count; i++)
            {
                if (i == 1) { l_Dat.m_tip01 = "BTN"; l_Dat.m_tit01 = lopt[i - 1]; l_Dat.m_w01 = iw; }
                if (i == 2) { l_Dat.m_tip02 = "BTN"; l_Dat.m_tit02 = lopt[i - 1]; l_Dat.m_w02 = iw; }
                if (i == 3) { l_Dat.m_tip03 = "BTN"; l_Dat.m_tit03 = lopt[i - 1]; l_Dat.m_w03 = iw; }
                if (i == 4) { l_Dat.m_tip04 = "BTN"; l_Dat.m_tit04 = lopt[i - 1]; l_Dat.m_w04 = iw; }
                if (i == 5) { l_Dat.m_tip05 = "BTN"; l_Dat.m_tit05 = lopt[i - 1]; l_Dat.m_w05 = iw; }
                if (i == 6) { l_Dat.m_tip06 = "BTN"; l_Dat.m_tit06 = lopt[i - 1]; l_Dat.m_w06 = iw; }
                if (i == 7) { l_Dat.m_tip07 = "BTN"; l_Dat.m_tit07 = lopt[i - 1]; l_Dat.m_w07 = iw; }
                if (i == 8) { l_Dat.m_tip08 = "BTN"; l_Dat.m_tit08 = lopt[i - 1]; l_Dat.m_w08 = iw; }
                if (i == 9) { l_Dat.m_tip09 = "BTN"; l_Dat.m_tit09 = lopt[i - 1]; l_Dat.m_w09 = iw; }
                if (i == 10) { l_Dat.m_tip10 = "BTN"; l_Dat.m_tit10 = lopt[i - 1]; l_Dat.m_w10 = iw; }
                if (i == 11) { l_Dat.m_tip11 = "BTN"; l_Dat.m_tit11 = lopt[i - 1]; l_Dat.m_w11 = iw; }
                if (i == 12) { l_Dat.m_tip12 = "BTN"; l_Dat.m_tit12 = lopt[i - 1]; l_Dat.m_w12 = iw; }
                if (i == 13) { l_Dat.m_tip13 = "BTN"; l_Dat.m_tit13 = lopt[i - 1]; l_Dat.m_w13 = iw; }
                if (i == 14) { l_Dat.m_tip14 = "BTN"; l_Dat.m_tit14 = lopt[i - 1]; l_Dat.m_w14 = iw; }
                if (i == 15) { l_Dat.m_tip15 = "BTN"; l_Dat.m_tit15 = lopt[i - 1]; l_Dat.m_w15 = iw; }
                if (i == 16) { l_Dat.m_tip16 = "BTN"; l_Dat.m_tit16 = lopt[i - 1]; l_Dat.m_w16 = iw; }
                if (i == 17) { l_Dat.m_tip17 = "BTN"; l_Dat.m_tit17 = lopt[i - 1]; l_Dat.m_w17 = iw; }
                if (i == 18) { l_Dat.m_tip18 = "BTN"; l_Dat.m_tit18 = lopt[i - 1]; l_Dat.m_w18 = iw; }
                if (i == 19) { l_Dat.m_tip19 = "BTN"; l_Dat.m_tit19 = lopt[i - 1]; l_Dat.m_w19 = iw; }
                if (i == 20) { l_Dat.m_tip20 = "BTN"; l_Dat.m_tit20 = lopt[i - 1]; l_Dat.m_w20 = iw; }
                if (i == 21) { l_Dat.m_tip21 = "BTN"; l_Dat.m_tit21 = lopt[i - 1]; l_Dat.m_w21 = iw; }
                if (i == 22) { l_Dat.m_tip22 = "BTN"; l_Dat.m_tit22 = lopt[i - 1]; l_Dat.m_w22 = iw; }
                if (i == 23) { l_Dat.m_tip23 = "BTN"; l_Dat.m_tit23 = lopt[i - 1]; l_Dat.m_w23 = iw; }
                if (i == 24) { l_Dat.m_tip24 = "BTN"; l_Dat.m_tit24 = lopt[i - 1]; l_Dat.m_w24 = iw; }
                if (i == 25) { l_Dat.m_tip25 = "BTN"; l_Dat.m_tit25 = lopt[i - 1]; l_Dat.m_w25 = iw; }
            }
            l_Dat.m_Titulo = stit;
            // With the cancel button turned off, the OK button is captioned "Sair"; a Cancel
            // result from the form still maps to -1 below.
            l_Dat.m_tit_ok = "Sair";
            l_Dat.m_tem_cancel = false;
            using (GetValorForm l_Dlg = new GetValorForm(l_Dat))
            {
                if (l_Dlg.ShowDialog() == Forms.DialogResult.Cancel)
                {
                    return -1;
                }
            }
            // The recorded button number. fcn_create_level compares this value with the slot
            // numbers of its own buttons.
            return l_Dat.press_button;
        }

        /// <summary>
        /// Renames and moves an existing level, then reconfigures the first floor plan generated
        /// from it through fcn_cfg_viewplan. When dcl is true, a dialog is shown first and its
        /// values replace the arguments. It returns null on Cancel, otherwise the same level
        /// object. alti_mm is only forwarded to fcn_cfg_viewplan.
        /// </summary>
        public static Level fcn_edit_level(Document document, Level level, string sName, double elevation_mm, double ped_mm, double alti_mm, int esc, bool dcl, Transaction tx)
        {
            // A null tx means this call owns the transaction; a caller-supplied tx is used as is
            // and left open.
            bool l_TransactionControl = false;
            if (null == tx) { l_TransactionControl = true; }

            if (dcl)
            {
                // ----------------------------------------------
                // Caixa de dialogo para preencher os dados
                // ----------------------------------------------
                GetValorParam l_Dat = new GetValorParam();

                // In dialog mode, the name and elevation defaults come from the level itself,
                // while ped_mm and esc keep the caller's values as defaults.
                sName = level.Name;
                elevation_mm = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(level.Elevation, UnitTypeId.Millimeters);

                l_Dat = PIC.Get_l_Dat_Zerar_Variaveis();
                l_Dat.m_tip01 = "EDT"; l_Dat.m_tit01 = "Nome do Nível/Pavimento:"; l_Dat.m_edt_w01 = 20; l_Dat.m_val01 = sName;
                // The dialog works in metres, so millimetre values are scaled by 0.001 for display
                // and multiplied by 1000 on the way back. For example, if str_to_num yields 3.5,
                // elevation_mm becomes 3500.
                l_Dat.m_tip02 = "EDT"; l_Dat.m_tit02 = "Cota 'Z' do Nível/Pavimento (m):"; l_Dat.m_edt_w02 = 7; l_Dat.m_val02 = PIC.num_to_str(elevation_mm, false, 0.001, 2); l_Dat.m_act02 = "[double]";
                l_Dat.m_tip03 = "EDT"; l_Dat.m_tit03 = "Pé-Direito (m):"; l_Dat.m_edt_w03 = 7; l_Dat.m_val03 = PIC.num_to_str(ped_mm, false, 0.001, 2); l_Dat.m_act03 = "[double+]";
                l_Dat.m_tip04 = "EDT"; l_Dat.m_tit04 = "      Escala 1/"; l_Dat.m_edt_w04 = 7; l_Dat.m_val04 = esc.ToString(); l_Dat.m_act04 = "[int+]";
                l_Dat.m_Titulo = "Editar Nível/Pavimento";
                l_Dat.m_tit_ok = "Aplicar";
                l_Dat.m_tit_cancel = "Cancelar";

                using (GetValorForm l_Dlg = new GetValorForm(l_Dat))
                {
                    if (l_Dlg.ShowDialog() == Forms.DialogResult.Cancel)
                    {
                        return null;
                    }
                }

                sName = l_Dat.m_val01;
                elevation_mm = (PIC.str_to_num(l_Dat.m_val02) * 1000.0);
                ped_mm = (PIC.str_to_num(l_Dat.m_val03) * 1000.0);
                // Convert.ToInt32 throws FormatException on non-integer text; this runs outside
                // the try block, so the exception reaches the caller.
                esc = Convert.ToInt32(l_Dat.m_val04);
            }

            // The transaction starts only after the dialog, so a Cancel never leaves an open
            // transaction behind.
            if (l_TransactionControl)
            {
                tx = new Transaction(document);
                tx.Start("create Level");
            }

            try
            {
                // Any failure from here on is shown in a TaskDialog. The owned transaction is
                // still committed afterwards, so changes made before the failing step remain.
                level.Name = sName;
                level.Elevation = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(elevation_mm, UnitTypeId.Millimeters);

                // Scans every ViewPlan and stops at the first one whose GenLevel is this level;
                // other plans on the same level are not touched, and a level without a plan skips
                // the view setup.
                ICollection<ElementId> lst_elementos = new FilteredElementCollector(document).OfClass(typeof(ViewPlan)).ToElementIds();
                ViewPlan l_ThePlan = null;
                foreach (ElementId elementId in lst_elementos)
                {
                    ViewPlan l_OtherPlan = document.GetElement(elementId) as ViewPlan;
                    if (null != l_OtherPlan && null != l_OtherPlan.GenLevel && l_OtherPlan.GenLevel.Id.Equals(level.Id))
                    {
                        l_ThePlan = l_OtherPlan;
                        break;
                    }
                }
                if (null != l_ThePlan)
                {
                    fcn_cfg_viewplan(l_ThePlan, ped_mm, alti_mm, esc, false, tx);
                }
            }
            catch (Exception e)
            {
                TaskDialog.Show("Erro", e.Message);
            }

            if (l_TransactionControl)
            {
                // The commit happens only when this call started the transaction; a
                // caller-supplied tx is committed by the caller.
                tx.Commit();
            }

            return level;
        }

        /// <summary>
        /// Creates a level at elevation_mm named sName and gives it a floor plan view configured by
        /// fcn_cfg_viewplan. With dcl false, the loop runs once and the new level, or null on
        /// failure, is returned. With dcl true, the dialog lists existing levels and reappears
        /// after each creation. It is left only by Cancel (null, even if levels were created),
        /// Editar (result of fcn_edit_level) or Excluir (the level picked for deletion).
        /// </summary>
        public static Level fcn_create_level(Document document, string sName, double elevation_mm, double ped_mm, double alti_mm, int esc, bool dcl, Transaction tx)
        {
            Level lev01 = null;
            bool l_TransactionControl = false;
            if (null == tx) { l_TransactionControl = true; }

            bool l_repete = true;
            while (l_repete)
            {
                // l_repete takes the value of dcl, so without a dialog the loop body runs exactly
                // once.
                l_repete = dcl;

                if (dcl)
                {
                    // ----------------------------------------------
                    // Caixa de dialogo para preencher os dados
                    // ----------------------------------------------
                    GetValorParam l_Dat = Get_l_Dat_Zerar_Variaveis();
                    // Both maps share the display text as key: l_lst maps it to the elevation in
                    // whole millimetres for sorting, and l_dlv maps it to the Level for lookup
                    // after the dialog.
                    Dictionary<string, int> l_lst = new Dictionary<string, int>();
                    Dictionary<string, Level> l_dlv = new Dictionary<string, Level>();
                    ICollection<ElementId> lst_elementos = new FilteredElementCollector(document).OfClass(typeof(Level)).ToElementIds();
                    // The list width starts at 25 characters and grows to the longest entry text.
                    int iw = 25;
                    foreach (ElementId elementId in lst_elementos)
                    {
                        Level level = document.GetElement(elementId) as Level;
                        if (null != level && level.Name != null && level.IsValidObject)
                        {
                            // The elevation is converted to millimetres and rounded to an integer;
                            // the formatting below works on its decimal digits.
                            int ilev = Convert.ToInt32(Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(level.Elevation, UnitTypeId.Millimeters));
                            string ss = ilev.ToString();
                            // Zero-padding to at least 4 digits lets the last three digits be
                            // treated as the fraction of a metre. Only the first two are kept, so
                            // the value is truncated to centimetres. For example, 3456 gives "3" +
                            // separator + "45", and 250 gives "0250", then "0" + separator + "25".
                            // get_sDec supplies the separator.
                            while (ss.Length < 4) { ss = '0' + ss; }
                            ss = ss.Substring(0, ss.Length - 3) + get_sDec() + ss.Substring(ss.Length - 3, 2);
                            // Left-padding to 7 characters right-aligns the numbers before " m - "
                            // and the level name are appended.
                            while (ss.Length < 7) { ss = ' ' + ss; }
                            ss = ss + " m - " + level.Name;
                            iw = Math.Max(iw, ss.Length);
                            // If two levels produce the same text, only the first is kept, because
                            // the key identifies the Level after the dialog.
                            if (!l_lst.ContainsKey(ss)) { l_lst.Add(ss, ilev); l_dlv.Add(ss, level); }
                        }
                    }

                    // Keys are already unique, so ToDictionary cannot throw here. The list built
                    // below relies on enumerating the rebuilt dictionary in the order OrderBy
                    // produced, which is ascending elevation.
                    Dictionary<string, int> l_lst_orderedDict = l_lst.OrderBy(x => x.Value)
                                .ToDictionary(x => x.Key, x => x.Value);

                    List<string> l_lista = new List<string>();
                    for (int j = 0; j < l_lst_orderedDict.Count; j++)
                    {
                        l_lista.Add(l_lst_orderedDict.ElementAt(j).Key);
                    }

                    // The list slot shows at most 10 rows (14 levels give 10). m_val01 holds the
                    // selected index as text, starting at "0", and is parsed back with
                    // Convert.ToInt32 after the dialog.
                    l_Dat.m_tip01 = "LST"; l_Dat.m_lst01 = l_lista; l_Dat.m_val01 = "0"; l_Dat.m_edt_w01 = iw + 9; l_Dat.m_h01 = Math.Min(l_lista.Count, 10);
                    l_Dat.m_tip02 = "BTN"; l_Dat.m_tit02 = "Editar"; l_Dat.m_h02 = -1; l_Dat.m_lin02 = 1;
                    l_Dat.m_tip03 = "BTN"; l_Dat.m_tit03 = "Excluir"; l_Dat.m_h03 = -1; l_Dat.m_lin03 = 1;
                    l_Dat.m_tip04 = "EDT"; l_Dat.m_tit04 = "Nome:"; l_Dat.m_edt_w04 = 20; l_Dat.m_val04 = sName; l_Dat.m_lin04 = 2;
                    l_Dat.m_tip05 = "EDT"; l_Dat.m_tit05 = "Escala 1/"; l_Dat.m_edt_w05 = 4; l_Dat.m_val05 = esc.ToString(); l_Dat.m_act05 = "[int+]"; l_Dat.m_lin05 = 2;
                    l_Dat.m_tip06 = "EDT"; l_Dat.m_tit06 = "Cota 'Z' (m):"; l_Dat.m_edt_w06 = 7; l_Dat.m_val06 = PIC.num_to_str(elevation_mm, false, 0.001, 2); l_Dat.m_act06 = "[double]"; l_Dat.m_lin06 = 3;
                    l_Dat.m_tip07 = "EDT"; l_Dat.m_tit07 = "Pé-Direito (m):"; l_Dat.m_edt_w07 = 7; l_Dat.m_val07 = PIC.num_to_str(ped_mm, false, 0.001, 2); l_Dat.m_act07 = "[double+]"; l_Dat.m_lin07 = 3;
                    l_Dat.m_Titulo = "Criar Nível/Pavimento";
                    l_Dat.m_tit_ok = "Criar";
                    l_Dat.m_tit_cancel = "Cancelar";

                    using (GetValorForm l_Dlg = new GetValorForm(l_Dat))
                    {
                        if (l_Dlg.ShowDialog() == Forms.DialogResult.Cancel)
                        {
                            return null;
                        }
                    }

                    // The edited fields are read before the button is checked, so the Editar path
                    // below passes the dialog's ped_mm and esc on to fcn_edit_level.
                    sName = l_Dat.m_val04;
                    elevation_mm = (PIC.str_to_num(l_Dat.m_val06) * 1000.0);
                    ped_mm = (PIC.str_to_num(l_Dat.m_val07) * 1000.0);
                    esc = Convert.ToInt32(l_Dat.m_val05);

                    // Editar (slot 02): the selected text is mapped back to its Level and
                    // fcn_edit_level opens its own dialog for it. The result is returned: null if
                    // the index is invalid or that second dialog is cancelled.
                    if (l_Dat.press_button == 2)
                    {
                        int ip = Convert.ToInt32(l_Dat.m_val01);
                        if (ip >= 0 && ip < l_lista.Count)
                        {
                            if (l_dlv.ContainsKey(l_lista[ip]))
                            {
                                lev01 = l_dlv[l_lista[ip]];
                                sName = lev01.Name;
                                elevation_mm = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(lev01.Elevation, UnitTypeId.Millimeters);
                                lev01 = fcn_edit_level(document, lev01, sName, elevation_mm, ped_mm, alti_mm, esc, dcl, tx);
                            }
                        }
                        return lev01;
                    }
                    // Excluir (slot 03): deletes the selected level after a Yes/No confirmation.
                    // Either way it returns that Level object, including when the user answers No
                    // and nothing is deleted.
                    if (l_Dat.press_button == 3)
                    {
                        int il = Convert.ToInt32(l_Dat.m_val01);
                        if (il >= 0 && il < l_lista.Count)
                        {
                            if (l_dlv.ContainsKey(l_lista[il]))
                            {
                                lev01 = l_dlv[l_lista[il]];
                                sName = lev01.Name;
                                elevation_mm = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(lev01.Elevation, UnitTypeId.Millimeters);
                                if (TaskDialogResult.Yes ==
                                    TaskDialog.Show("ProElétrica", "Apagar o Nível/Pavimento:\n\n" + l_lista[il] +
                                        "\n\nATENÇÃO! Todos os elementos do Nível/Pavimento serão EXCLUIDOS também.", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No))
                                {
                                    // The transaction opens only after the user confirms, so
                                    // answering No leaves no transaction open.
                                    if (l_TransactionControl)
                                    {
                                        tx = new Transaction(document);
                                        tx.Start("create Level");
                                    }
                                    try
                                    {
                                        document.Delete(lev01.Id);
                                    }
                                    catch (Exception e)
                                    {
                                        TaskDialog.Show("Erro", e.Message);
                                    }
                                    if (l_TransactionControl)
                                    {
                                        tx.Commit();
                                    }
                                }
                            }
                        }
                        return lev01;
                    }
                }

                // Creation step. It is reached directly when dcl is false, or in dialog mode when
                // the dialog closed with neither Editar nor Excluir pressed.
                if (l_TransactionControl)
                {
                    tx = new Transaction(document);
                    tx.Start("create Level");
                }

                try
                {
                    // Level.Create takes internal units, so the millimetre elevation is converted
                    // first.
                    lev01 = Level.Create(document, Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(elevation_mm, UnitTypeId.Millimeters));
                    if (null != lev01)
                    {
                        lev01.Name = sName;
                        // Picks the first ViewFamilyType whose family is FloorPlan. If none
                        // exists, vft01 stays null, vft01.Id throws, and the catch below shows the
                        // message.
                        ICollection<ElementId> lst_elementos = new FilteredElementCollector(document).OfClass(typeof(ViewFamilyType)).ToElementIds();
                        ViewFamilyType vft01 = null;
                        foreach (ElementId elementId in lst_elementos)
                        {
                            ViewFamilyType vft02 = document.GetElement(elementId) as ViewFamilyType;
                            if (!vft02.ViewFamily.Equals(ViewFamily.FloorPlan)) { continue; }
                            vft01 = vft02; break;
                        }
                        ViewPlan viewPlanObj = ViewPlan.Create(document, vft01.Id, lev01.Id);
                        if (null != viewPlanObj)
                        {
                            // The new plan is configured with alti_mm fixed at 0, unlike the edit
                            // path, which forwards the caller's alti_mm.
                            fcn_cfg_viewplan(viewPlanObj, ped_mm, 0, esc, false, tx);
                        }
                    }
                }
                catch (Exception e)
                {
                    TaskDialog.Show("Erro", e.Message);
                }

                // After the commit, dialog mode loops back and shows the dialog again, prefilled
                // with the values just used for the new level.
                if (l_TransactionControl)
                {
                    tx.Commit();
                }
            }
            // Reached only when dcl is false, because in dialog mode the loop is left only through
            // the returns above.
            return lev01;
        }
    }
}
