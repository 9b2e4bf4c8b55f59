/*
 * Handles the form's numbered buttons and lays out its dynamic fields. In non-modeless mode a
 * click copies the button's m_actNN value into m_valNN, puts the button number in ave.press_button
 * and hides the form. In modeless mode only a few buttons act: they compare m_actNN with asa.auj
 * values, then call out or raise ext_EE7. Each chg_lay_field_* method resolves a line from nlin0
 * and places its control at that line's running x in ave.v_lw, with a y taken from ave.v_lhm and
 * ave.v_lh. It then moves v_lw past the control, so controls go left to right and lines in order.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Form to get valor
    /// </summary>
    public partial class GetValorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handler for slot 07; each handler's suffix is one less than the slot it fills. A
        /// modeless click acts only when m_act07 equals asa.auj.MN(): the form hides, then
        /// global::A.a.ModoPainelSELinhCLI gets 7 and ave. A modal click stores the value, sets
        /// ave.press_button to 7 and hides.
        /// </summary>
        private void Button2_Click_6(object O0, EventArgs O1)
        {
            // While ave.processando is true the click only shows a task dialog and returns, so no
            // value or button number changes.
            if (ave.processando == true)
            {
                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.Bw(), siteRev_DalvaVan.RevitCommandId.letr());
                return;
            }

            // In modeless mode, any m_act07 other than asa.auj.MN() makes the click do nothing.
            if (ave.modeless == true)
            {
                if (ave.m_act07.Equals(asa.auj.MN()) == true)
                {
                    Hide();
                    global::A.a.ModoPainelSELinhCLI(7, ave);
                }
            }
            else
            {
                // The value and press_button are written before Hide, so both are already set once
                // the form is hidden.
                ave.m_val07 = ave.m_act07;
                ave.press_button = 7;
                Hide();
            }
        }

        /// <summary>
        /// Slot 08 counterpart of Button2_Click_6: it has the same busy check and the same
        /// asa.auj.MN() test, and passes 8 instead.
        /// </summary>
        private void Button2_Click_7(object O0, EventArgs O1)
        {
            if (ave.processando == true)
            {
                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.Bw(), siteRev_DalvaVan.RevitCommandId.letr());
                return;
            }

            if (ave.modeless == true)
            {
                if (ave.m_act08.Equals(asa.auj.MN()) == true)
                {
                    Hide();
                    global::A.a.ModoPainelSELinhCLI(8, ave);
                }
            }
            else
            {
                ave.m_val08 = ave.m_act08;
                ave.press_button = 8;
                Hide();
            }
        }

        /// <summary>
        /// Slot 09 handler. Unlike slots 07 and 08, its modeless test uses asa.auj.Mm(), and after
        /// the call it also raises ext_EE7.
        /// </summary>
        private void Button2_Click_8(object O0, EventArgs O1)
        {
            if (ave.processando == true)
            {
                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.Bw(), siteRev_DalvaVan.RevitCommandId.letr());
                return;
            }

            if (ave.modeless == true)
            {
                if (ave.m_act09.Equals(asa.auj.Mm()) == true)
                {
                    Hide();
                    global::A.a.ModoPainelSELinhCLI(9, ave);
                    // PIC_V.V.idx_myEE7ActionParameter is set to 1 before ext_EE7.Raise(), so the
                    // value is in place when the raise is issued. Slot 17 writes 3 to the same
                    // field.
                    PIC_V.V.idx_myEE7ActionParameter = 1;
                    ext_EE7.Raise();
                }
            }
            else
            {
                ave.m_val09 = ave.m_act09;
                ave.press_button = 9;
                Hide();
            }
        }
        /// <summary>
        /// Slots 10 to 16 and 18 to 25 share this shape. There is no busy check, and nothing
        /// happens in modeless mode. A modal click stores m_act10 in m_val10, sets press_button to
        /// 10 and hides.
        /// </summary>
        private void Button2_Click_9(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val10 = ave.m_act10;
                ave.press_button = 10;
                Hide();
            }
        }

        /// <summary>
        /// Slot 11: the same modal-only store and hide as Button2_Click_9.
        /// </summary>
        private void Button2_Click_10(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val11 = ave.m_act11;
                ave.press_button = 11;
                Hide();
            }
        }

        /// <summary>
        /// Slot 12: modal-only store of m_act12 and hide; a modeless click is ignored.
        /// </summary>
        private void Button2_Click_11(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val12 = ave.m_act12;
                ave.press_button = 12;
                Hide();
            }
        }

        /// <summary>
        /// Slot 13: modal-only, with the same pattern as slot 10.
        /// </summary>
        private void Button2_Click_12(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val13 = ave.m_act13;
                ave.press_button = 13;
                Hide();
            }
        }
        /// <summary>
        /// Slot 14: modal-only store and hide.
        /// </summary>
        private void Button2_Click_13(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val14 = ave.m_act14;
                ave.press_button = 14;
                Hide();
            }
        }

        /// <summary>
        /// Slot 15: modal-only store and hide.
        /// </summary>
        private void Button2_Click_14(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val15 = ave.m_act15;
                ave.press_button = 15;
                Hide();
            }
        }

        /// <summary>
        /// Slot 16: modal-only store and hide.
        /// </summary>
        private void Button2_Click_15(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val16 = ave.m_act16;
                ave.press_button = 16;
                Hide();
            }
        }

        /// <summary>
        /// Slot 17 is the only slot past 09 with a modeless action. When m_act17 equals
        /// asa.auj.CQ(), it sets the ext_EE7 action index to 3 and raises it. It does not hide the
        /// form and skips the ave.processando check.
        /// </summary>
        private void Button2_Click_16(object O0, EventArgs O1)
        {
            if (ave.modeless == true)
            {
                if (ave.m_act17.Equals(asa.auj.CQ()) == true)
                {
                    PIC_V.V.idx_myEE7ActionParameter = 3;
                    ext_EE7.Raise();
                }
            }
            else
            {
                ave.m_val17 = ave.m_act17;
                ave.press_button = 17;
                Hide();
            }
        }
        /// <summary>
        /// Slot 18: modal-only store and hide.
        /// </summary>
        private void Button2_Click_17(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val18 = ave.m_act18;
                ave.press_button = 18;
                Hide();
            }
        }

        /// <summary>
        /// Slot 19: modal-only store and hide.
        /// </summary>
        private void Button2_Click_18(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val19 = ave.m_act19;
                ave.press_button = 19;
                Hide();
            }
        }

        /// <summary>
        /// Slot 20: modal-only store and hide.
        /// </summary>
        private void Button2_Click_19(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val20 = ave.m_act20;
                ave.press_button = 20;
                Hide();
            }
        }

        /// <summary>
        /// Slot 21: modal-only store and hide.
        /// </summary>
        private void Button2_Click_20(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val21 = ave.m_act21;
                ave.press_button = 21;
                Hide();
            }
        }
        /// <summary>
        /// Slot 22: modal-only store and hide.
        /// </summary>
        private void Button2_Click_21(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val22 = ave.m_act22;
                ave.press_button = 22;
                Hide();
            }
        }

        /// <summary>
        /// Slot 23: modal-only store and hide.
        /// </summary>
        private void Button2_Click_22(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val23 = ave.m_act23;
                ave.press_button = 23;
                Hide();
            }
        }

        /// <summary>
        /// Slot 24: modal-only store and hide.
        /// </summary>
        private void Button2_Click_23(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val24 = ave.m_act24;
                ave.press_button = 24;
                Hide();
            }
        }

        /// <summary>
        /// Slot 25, the last slot: modal-only store and hide.
        /// </summary>
        private void Button2_Click_24(object O0, EventArgs O1)
        {
            if (ave.modeless == false)
            {
                ave.m_val25 = ave.m_act25;
                ave.press_button = 25;
                Hide();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer components container; base.Dispose runs
            // in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// pixel to twips proportion
        /// </summary>
        /// <param name="slen"></param>
        /// <returns></returns>
        public int len_to_width(double slen)
        {
            // Scales by 6.23 and rounds to the nearest int through Convert.ToInt32, with ties
            // going to even. For example, 10 gives 62.3, returned as 62. Every layout method below
            // converts character counts and gaps to pixels through this.
            return Convert.ToInt32((slen * 6.23));
        }
        /// <summary>
        /// twips to pixel proportion
        /// </summary>
        /// <param name="slen"></param>
        /// <returns></returns>
        public int width_to_len(double slen)
        {
            // Inverse of len_to_width: 62 / 6.23 = 9.95, rounded to 10. Because both directions
            // round, a round trip can be off by one unit.
            return Convert.ToInt32(slen / 6.23);
        }
        /// <summary>
        /// Update extreme right coordinate
        /// </summary>
        /// <param name="ilin">nro de indice de linha</param>
        /// <param name="nlin0">nro de linha de base</param>
        /// <param name="w">Include parameters text</param>
        /// <returns></returns>
        public System.Drawing.Size chg_lay_field_spc(int ilin
                                      , double nlin0
                                      , int w
                                      )
        {
            int nlin = Convert.ToInt32(Math.Floor(nlin0));
            bool flg_clear_x = nlin < 0;
            nlin = Math.Abs(nlin);
            if ((nlin < 1) || (nlin > ave.v_tot_lin))
                nlin = ilin;
            // If the line fell back to ilin, it is ilin's running x that gets reset.
            if (flg_clear_x == true)
                ave.v_lw[nlin] = ave.v_lw[0];

            // Only reserves horizontal space: no control is placed, and the line's running x just
            // moves right by len_to_width(w). For example, w = 4 adds 25.
            ave.v_lw[nlin] = ave.v_lw[nlin]
                               + len_to_width(w);

            // Height is 0 because nothing was placed; Width is the line's new running x.
            return new System.Drawing.Size(ave.v_lw[nlin], 0);
        }
        /// <summary>
        /// Position Variable Size Text Label
        /// </summary>
        /// <param name="ilin">nro de indice de linha</param>
        /// <param name="nlin0">nro de linha de base + delta_N</param>
        /// <param name="delta_h">altura de alinhamento + delta_H</param>
        /// <param name="label">label</param>
        /// <param name="tit">tit</param>        
        /// <param name="w">Text Width</param>        
        /// <param name="disable">disable</param>
        /// <returns>Extreme right bottom position</returns>
        public System.Drawing.Size chg_lay_field_txt(int ilin
                                      , double nlin0
                                      , double delta_h
                                      , Label label
                                      , string tit
                                      , int w
                                      , bool disable
                                      )
        {
            int nlin = Convert.ToInt32(Math.Floor(nlin0));
            double delta_n = nlin0 - nlin;
            bool flg_clear_x = nlin < 0;
            nlin = Math.Abs(nlin);                
            if ((nlin < 1) || (nlin > ave.v_tot_lin))
                nlin = ilin;
            if( flg_clear_x == true )
                ave.v_lw[nlin] = ave.v_lw[0];

            // ave.v_spc is a gap in character units and is scaled through len_to_width wherever it
            // becomes pixels.
            int l_spc = ave.v_spc;
            int x_pos = ave.v_lw[nlin];
            // The vertical offset is the line's v_lhm minus its v_lh, plus delta_h scaled by
            // len_to_width. It is added to the label's current Location.Y below rather than
            // assigned, so the control's existing Y is its base.
            int y_pos = (ave.v_lhm[nlin] - ave.v_lh[nlin]) + len_to_width(delta_h);
            // When nlin0 picked a line other than ilin, each line of difference adds one
            // v_y_delta.
            if (nlin != ilin)
                y_pos = y_pos + Convert.ToInt32((nlin - ilin) * ave.v_y_delta);
            y_pos = y_pos + Convert.ToInt32(delta_n * ave.v_y_delta);

            int l_max = 0;
            int autosizeStats = 0;
            string asterisks = siteRev_DalvaVan.RevitCommandId.LetF();
            // w == -2 stretches a title made of one repeated character to the width of the widest
            // line placed above it.
            if (w == -2)
            {
                for (int i = 1; i < nlin; i++)
                {
                    l_max = Math.Max(l_max , ave.v_lw[i] - len_to_width(l_spc));
                }
                // Compares each character with the one before it. An empty or single-character
                // title passes this loop, so the Length check below excludes the empty case.
                bool isFrame = true;
                for (int i = 1; i < tit.Length; i++)
                {
                    if (tit[i - 1] != tit[i])
                    {
                        isFrame = false;
                        break;
                    }
                }
                if (isFrame == true && tit.Length > 0)
                {                                          
                    // Pads with the first character until the scaled length reaches 85% of l_max.
                    // With l_max = 623 the target is 529.55: length 84 gives 523 and length 85
                    // gives 530, so tit ends with 85 characters.
                    while (len_to_width(tit.Length) < (l_max * 0.85))
                    {
                        tit = tit + tit.Substring(0, 1);
                    }
                    // Then the suffix taken from LetF() grows with the same character until title
                    // plus suffix reach 95% of l_max.
                    while (len_to_width(tit.Length + asterisks.Length) < (l_max * 0.95))
                    {
                        asterisks = asterisks + tit.Substring(0, 1);
                    }
                    // The -2 is added to w when the width is set, so a stretched label is two
                    // character units narrower than w alone would make it.
                    autosizeStats = -2;
                }
            }
            // A non-positive w takes the title length plus one gap, capped at 1280. After
            // stretching, this uses the padded length.
            if (w <= 0)
                w = Math.Min(((tit.Length) + l_spc), 1280);
            if (l_max <= 0)
                l_max = len_to_width(w);
            // disable only keeps the label from being enabled here; Enabled is never set to false.
            if( disable == false)
                label.Enabled =    true;
            label.Visible =    true;
            // Height is multiplied by the number of pieces PIC.str_to_list returns for tit and the
            // Percent() separator. A title that yields three pieces gets three times the current
            // height.
            label.Height = label.Height * PIC.str_to_list(tit, siteRev_DalvaVan.RevitCommandId.Percent()).Count;
            label.Text =       tit + asterisks;
            label.Width =      len_to_width(w + autosizeStats);
            label.Location =   new System.Drawing.Point(x_pos, label.Location.Y + y_pos);
            System.Drawing.Size bp = new System.Drawing.Size(label.Location.X + label.Width, label.Location.Y + label.Height);
            // The next control on this line starts one scaled gap after this label's right edge.
            ave.v_lw[nlin] = bp.Width + len_to_width(l_spc);
            // SendToBack puts the label at the bottom of the z-order, so sibling controls that
            // overlap a stretched label draw over it.
            label.SendToBack();
            // bp carries the bottom-right corner of the label as a Size, not its dimensions.
            return bp;
        }
        /// <summary>
        /// Position Variable Size Edit Field
        /// </summary>
        /// <param name="ilin">nro de indice de linha</param>
        /// <param name="nlin0">nro de linha de base + delta_N</param>
        /// <param name="delta_h">altura de alinhamento + delta_H</param>
        /// <param name="label">label</param>
        /// <param name="textBox">textBox</param>
        /// <param name="tit">tit</param>        
        /// <param name="edt_w">Text Edit Width</param>        
        /// <param name="disable">disable</param>
        /// <returns>Extreme right bottom position</returns>
        public System.Drawing.Size chg_lay_field_edt(int ilin
                                      , double nlin0
                                      , double delta_h
                                      , Label label
                                      , TextBox textBox
                                      , string tit 
                                      , int edt_w                                      
                                      , bool disable
                                      )
        {
            // Line, delta_n and y_pos are resolved exactly as in chg_lay_field_txt.
            int nlin = Convert.ToInt32(Math.Floor(nlin0));
            double delta_n = nlin0 - nlin;
            bool flg_clear_x = nlin < 0;
            nlin = Math.Abs(nlin);                
            if ((nlin < 1) || (nlin > ave.v_tot_lin))
                nlin = ilin;
            if( flg_clear_x == true )
                ave.v_lw[nlin] = ave.v_lw[0];

            int l_spc = ave.v_spc;
            int x_pos = ave.v_lw[nlin];
            int y_pos = (ave.v_lhm[nlin] - ave.v_lh[nlin]) + len_to_width(delta_h);
            if (nlin != ilin)
                y_pos = y_pos + Convert.ToInt32((nlin - ilin) * ave.v_y_delta);
            y_pos = y_pos + Convert.ToInt32(delta_n * ave.v_y_delta);
            if( disable == false)
                label.Enabled =    true;
            label.Visible =    true;
            label.Text =       tit;
            // Label width is the scaled title length plus one gap. A 4-character title with v_spc
            // 2 gives len_to_width(6) = 37.
            label.Width =      len_to_width((tit.Length) + l_spc);
            label.Location =   new System.Drawing.Point(x_pos, label.Location.Y + y_pos);
            if (disable == false)
                textBox.Enabled = true;
            textBox.Visible =    true;
            // Unlike the pop, btn and lst methods, edt_w is taken as given, with no fallback. The
            // box width is len_to_width(edt_w + l_spc).
            textBox.Size =       new System.Drawing.Size((len_to_width(edt_w + l_spc)), textBox.Height);
            // The box starts exactly where the label ends, since both use len_to_width(tit.Length
            // + l_spc): 37 pixels after x_pos in the example above.
            textBox.Location =   new System.Drawing.Point((x_pos + len_to_width(tit.Length + l_spc))
                                                          , textBox.Location.Y + y_pos);
            System.Drawing.Size bp = new System.Drawing.Size(textBox.Location.X + textBox.Size.Width, textBox.Location.Y + textBox.Size.Height);
            // v_lw advances from the box's right edge, so label and box count as one unit on the
            // line.
            ave.v_lw[nlin] = bp.Width + len_to_width(l_spc);

            return bp;
        }
        /// <summary>
        /// Position Variable Size Check Field
        /// </summary>
        /// <param name="ilin">nro de indice de linha</param>
        /// <param name="nlin0">nro de linha de base + delta_N</param>
        /// <param name="delta_h">altura de alinhamento + delta_H</param>
        /// <param name="dwidth">double Width</param>
        /// <param name="checkBox">checkBox</param>
        /// <param name="tit">tit</param>        
        /// <param name="disable">disable</param>
        /// <returns>Extreme right bottom position</returns>
        public System.Drawing.Size chg_lay_field_chk(int ilin
                                      , double nlin0
                                      , double delta_h
                                      , double dwidth
                                      , CheckBox checkBox
                                      , string tit      
                                      , bool disable
                                      )
        {
            // Line and y resolution match the other chg_lay_field_* methods.
            int nlin = Convert.ToInt32(Math.Floor(nlin0));
            double delta_n = nlin0 - nlin;
            bool flg_clear_x = nlin < 0;
            nlin = Math.Abs(nlin);                
            if ((nlin < 1) || (nlin > ave.v_tot_lin))
                nlin = ilin;
            if( flg_clear_x == true )
                ave.v_lw[nlin] = ave.v_lw[0];

            int l_spc = ave.v_spc;
            int x_pos = ave.v_lw[nlin];
            int y_pos = (ave.v_lhm[nlin] - ave.v_lh[nlin]) + len_to_width(delta_h);
            if (nlin != ilin)
                y_pos = y_pos + Convert.ToInt32((nlin - ilin) * ave.v_y_delta);
            y_pos = y_pos + Convert.ToInt32(delta_n * ave.v_y_delta);

            if( disable == false)
                checkBox.Enabled = true;
            checkBox.Visible =   true;
            checkBox.Text =      tit;
            // Width is the larger of dwidth and title length plus gap, in character units. dwidth
            // 10 with a 4-character title and gap 2 gives len_to_width(10) = 62.
            checkBox.Width =     len_to_width(Math.Max(dwidth,(tit.Length) + l_spc));
            checkBox.Location =  new System.Drawing.Point(x_pos, checkBox.Location.Y + y_pos);

            System.Drawing.Size bp = new System.Drawing.Size(checkBox.Location.X + checkBox.Width, checkBox.Location.Y + checkBox.Height);
            // The check box's right edge plus one gap becomes the start of the next control on the
            // line.
            ave.v_lw[nlin] = bp.Width + len_to_width(l_spc);
            return bp;
        }
        /// <summary>
        /// Position Variable Size ComboBox Field
        /// </summary>
        /// <param name="ilin">nro de indice de linha</param>
        /// <param name="nlin0">nro de linha de base + delta_N</param>
        /// <param name="delta_h">altura de alinhamento + delta_H</param>
        /// <param name="label">label</param>
        /// <param name="comboBox">comboBox</param>
        /// <param name="lst">lista de sections</param>
        /// <param name="tit">tit</param>        
        /// <param name="edt_w">Text Edit Width</param>        
        /// <param name="w">Text Width</param>        
        /// <param name="disable">disable</param>
        /// <returns>Extreme right bottom position</returns>
        public System.Drawing.Size chg_lay_field_pop(int ilin
                                      , double nlin0
                                      , double delta_h
                                      , Label label
                                      , ComboBox comboBox
                                      , List<string> lst
                                      , string tit
                                      , int edt_w
                                      , int w
                                      , bool disable
                                      )
        {
            int nlin = Convert.ToInt32(Math.Floor(nlin0));
            double delta_n = nlin0 - nlin;
            // A title starting with the Lddr() prefix gets an editable DropDown combo; any other
            // title gets a DropDownList limited to its items.
            bool dd_is_custom = tit.StartsWith(siteRev_DalvaVan.RevitCommandId.Lddr());
            // The prefix is removed before the title is shown.
            if (dd_is_custom == true)
                tit = tit.Substring(siteRev_DalvaVan.RevitCommandId.Lddr().Length);           
            bool flg_clear_x = nlin < 0;
            nlin = Math.Abs(nlin);                
            if ((nlin < 1) || (nlin > ave.v_tot_lin))
                nlin = ilin;
            if( flg_clear_x == true )
                ave.v_lw[nlin] = ave.v_lw[0];

            int l_spc = ave.v_spc;
            int x_pos = ave.v_lw[nlin];
            int y_pos = (ave.v_lhm[nlin] - ave.v_lh[nlin]) + len_to_width(delta_h);
            if (nlin != ilin)
                y_pos = y_pos + Convert.ToInt32((nlin - ilin) * ave.v_y_delta);
            y_pos = y_pos + Convert.ToInt32(delta_n * ave.v_y_delta);

            // If edt_w is not positive, w is used. If that is also not positive, the width is the
            // longest of title length plus gap and each item in lst, capped at 1280. A 4-character
            // title with gap 2 and items of 1 and 11 characters gives 11.
            if (edt_w <= 0)
                edt_w = w;
            if (edt_w <= 0)
            {
                edt_w = tit.Length + l_spc;
                // A null or empty lst keeps the title-based width.
                if ((lst != null) && (lst.Count > 0))
                {
                    foreach (string m in lst)
                    {
                        edt_w = Math.Max(edt_w, m.Length);
                    }
                }
                edt_w = Math.Min(edt_w, 1280);
            }
            label.Text = tit;
            int sb0 = 0;
            // A title equal to LetF() hides and disables the label (its Text is still set). sb0
            // then stays 0, so the combo takes the label's place at x_pos.
            if (tit.Equals(siteRev_DalvaVan.RevitCommandId.LetF()))
            {
                label.Enabled = false;
                label.Visible = false;
            }
            else
            {
                if (disable == false)
                    label.Enabled = true;
                label.Visible =      true;
                // sb0 is both the label width and the combo's x offset, so the combo sits right
                // after the label.
                sb0 = (len_to_width(tit.Length + l_spc));
                label.Width =        sb0;
                label.Location =     new System.Drawing.Point(x_pos, label.Location.Y + y_pos);
            }          
            if (disable == false)
                comboBox.Enabled = true;
            // The custom flag decided at the top picks the drop-down style on every call,
            // overwriting any style set in the designer.
            if (dd_is_custom == true)
                comboBox.DropDownStyle = ComboBoxStyle.DropDown;
            else
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            comboBox.Visible =     true;
            // The combo is the scaled edt_w plus one gap wide and keeps its own height.
            comboBox.Size =        new System.Drawing.Size((len_to_width(edt_w + l_spc)), comboBox.Height);
            comboBox.Location =    new System.Drawing.Point((x_pos + sb0)
                                                           , comboBox.Location.Y + y_pos);
            System.Drawing.Size bp = new System.Drawing.Size(comboBox.Location.X + comboBox.Width, comboBox.Location.Y + comboBox.Size.Height);
            ave.v_lw[nlin] = bp.Width + len_to_width(l_spc);

            return bp;
        }
        /// <summary>
        /// Position Variable Size Button Field
        /// </summary>
        /// <param name="ilin">nro de indice de linha</param>
        /// <param name="nlin0">nro de linha de base + delta_N</param>
        /// <param name="delta_h">altura de alinhamento + delta_H</param>
        /// <param name="button">button</param>
        /// <param name="tit">tit</param>        
        /// <param name="edt_w">Text Edit Width</param>        
        /// <param name="w">Text Width</param>        
        /// <param name="h">Text Height</param>        
        /// <param name="disable">disable</param>
        /// <returns>Extreme right bottom position</returns>
        public System.Drawing.Size chg_lay_field_btn(int ilin
                                      , double nlin0
                                      , double delta_h
                                      , Button button
                                      , string tit
                                      , int edt_w
                                      , int w
                                      , int h
                                      , bool disable
                                      )
        {
            int nlin = Convert.ToInt32(Math.Floor(nlin0));
            double delta_n = nlin0 - nlin;
            bool flg_clear_x = nlin < 0;
            nlin = Math.Abs(nlin);                
            if ((nlin < 1) || (nlin > ave.v_tot_lin))
                nlin = ilin;
            if( flg_clear_x == true )
                ave.v_lw[nlin] = ave.v_lw[0];

            int l_spc = ave.v_spc;
            int x_pos = ave.v_lw[nlin];
            int y_pos = (ave.v_lhm[nlin] - ave.v_lh[nlin]) + len_to_width(delta_h);
            if (nlin != ilin)
                y_pos = y_pos + Convert.ToInt32((nlin - ilin) * ave.v_y_delta);
            y_pos = y_pos + Convert.ToInt32(delta_n * ave.v_y_delta);

            // Width falls back to w, then to title length plus gap. Unlike pop, no list is scanned
            // and there is no cap.
            if (edt_w <= 0)
                edt_w = w;
            if (edt_w <= 0)
                edt_w = tit.Length + l_spc;
            int l_max = 0;
            // h >= 0 keeps the button's own height. h from -1 to -25 borrows the height of
            // GetVForm_lst1 to GetVForm_lst25, so h = -3 reads GetVForm_lst3. Any other negative h
            // keeps the button's height.
            int l_h = button.Height;
            if (h < 0)
            {
                if (h == -1)
                    l_h = GetVForm_lst1.Height;
                else if (h == -2)
                    l_h = GetVForm_lst2.Height;
                else if (h == -3)
                    l_h = GetVForm_lst3.Height;
                else if (h == -4)
                    l_h = GetVForm_lst4.Height;
                else if (h == -5)
                    l_h = GetVForm_lst5.Height;

                else if (h == -6)
                    l_h = GetVForm_lst6.Height;
                else if (h == -7)
                    l_h = GetVForm_lst7.Height;
                else if (h == -8)
                    l_h = GetVForm_lst8.Height;
                else if (h == -9)
                    l_h = GetVForm_lst9.Height;
                else if (h == -10)
                    l_h = GetVForm_lst10.Height;
                else if (h == -11)
                    l_h = GetVForm_lst11.Height;
                else if (h == -12)
                    l_h = GetVForm_lst12.Height;
                else if (h == -13)
                    l_h = GetVForm_lst13.Height;
                else if (h == -14)
                    l_h = GetVForm_lst14.Height;
                else if (h == -15)
                    l_h = GetVForm_lst15.Height;

                else if (h == -16)
                    l_h = GetVForm_lst16.Height;
                else if (h == -17)
                    l_h = GetVForm_lst17.Height;
                else if (h == -18)
                    l_h = GetVForm_lst18.Height;
                else if (h == -19)
                    l_h = GetVForm_lst19.Height;
                else if (h == -20)
                    l_h = GetVForm_lst20.Height;
                else if (h == -21)
                    l_h = GetVForm_lst21.Height;
                else if (h == -22)
                    l_h = GetVForm_lst22.Height;
                else if (h == -23)
                    l_h = GetVForm_lst23.Height;
                else if (h == -24)
                    l_h = GetVForm_lst24.Height;
                else if (h == -25)
                    l_h = GetVForm_lst25.Height;
                // The borrowed height never falls below the button's current height.
                l_h = Math.Max(l_h, button.Height);
            }

            // w == -2 makes the button span from the left margin ave.v_lw[0] to the widest right
            // edge, less a gap, of the lines above. With a widest edge of 700, a scaled gap of 12
            // and v_lw[0] of 10, it is 678 wide.
            if (w == -2)
            {
                for (int i = 1; i < nlin; i++)
                {
                    l_max = Math.Max(l_max, ave.v_lw[i] - len_to_width(l_spc));
                }
                l_max = l_max - ave.v_lw[0];
            }
            if (l_max <= 0)
                l_max = len_to_width(edt_w + l_spc);
            if( disable == false)
                button.Enabled =   true;
            button.Visible =   true;
            button.Text =      tit;
            // l_max and l_h are already pixels, so they go into Size without passing through
            // len_to_width again.
            button.Size =      new System.Drawing.Size(l_max, l_h);
            button.Location =  new System.Drawing.Point(x_pos, button.Location.Y + y_pos);

            System.Drawing.Size bp = new System.Drawing.Size(button.Location.X + button.Size.Width, button.Location.Y + button.Size.Height);
            ave.v_lw[nlin] = bp.Width + len_to_width(l_spc);
            return bp;
        }
        /// <summary>
        /// Position Variable Size ListBox Field
        /// </summary>
        /// <param name="ilin">nro de indice de linha</param>
        /// <param name="nlin0">nro de linha de base + delta_N</param>
        /// <param name="delta_h">altura de alinhamento + delta_H</param>
        /// <param name="label">label</param>
        /// <param name="listBox">listBox</param>
        /// <param name="lst">lista de sections</param>
        /// <param name="tit">tit</param>        
        /// <param name="edt_w">Text Edit Width</param>        
        /// <param name="w">Text Width</param>        
        /// <param name="h">Text Height</param>        
        /// <param name="disable">disable</param>
        /// <returns>Extreme right bottom position</returns>
        public System.Drawing.Size chg_lay_field_lst(int ilin
                                      , double nlin0
                                      , double delta_h
                                      , Label label
                                      , ListBox listBox
                                      , List<string> lst
                                      , string tit
                                      , int edt_w
                                      , int w
                                      , int h
                                      , bool disable
                                      , bool MultiSel
                                      )
        {
            int nlin = Convert.ToInt32(Math.Floor(nlin0));
            double delta_n = nlin0 - nlin;
            bool flg_clear_x = nlin < 0;
            nlin = Math.Abs(nlin);                
            if ((nlin < 1) || (nlin > ave.v_tot_lin))
                nlin = ilin;
            if( flg_clear_x == true )
                ave.v_lw[nlin] = ave.v_lw[0];

            int l_spc = ave.v_spc;
            int x_pos = ave.v_lw[nlin];
            int y_pos = (ave.v_lhm[nlin] - ave.v_lh[nlin]) + len_to_width(delta_h);
            // y_hgh estimates the vertical room the list takes: h times the list's current height,
            // minus one v_y_delta.
            int y_hgh = Convert.ToInt32((listBox.Height * h) - ave.v_y_delta);
            if (nlin != ilin)
                y_pos = y_pos + Convert.ToInt32((nlin - ilin) * ave.v_y_delta);
            y_pos = y_pos + Convert.ToInt32(delta_n * ave.v_y_delta);

            // Same width fallback as chg_lay_field_pop: w first, then the longest of title and
            // items, capped at 1280.
            if (edt_w <= 0)
                edt_w = w;
            if (edt_w <= 0)
            {
                edt_w = tit.Length + l_spc;
                if ((lst != null) && (lst.Count > 0))
                {
                    foreach (string m in lst)
                    {
                        edt_w = Math.Max(edt_w, m.Length);
                    }
                }
                edt_w = Math.Min(edt_w, 1280);
            }
            if (disable == false)
                label.Enabled =    true;
            label.Visible =    true;
            label.Text =       tit;
            label.Width =      len_to_width((tit.Length) + l_spc);
            label.Location =   new System.Drawing.Point(x_pos, label.Location.Y + y_pos);
            if (disable == false)
                listBox.Enabled =   true;
            // MultiSel only switches to MultiExtended; false leaves the current SelectionMode as
            // it is.
            if (MultiSel == true)
                listBox.SelectionMode = SelectionMode.MultiExtended;
            listBox.Visible =    true;
            // Height becomes h times the list's current Height.
            listBox.Size =       new System.Drawing.Size(len_to_width(edt_w + l_spc), listBox.Height * h);
            // A blank or whitespace title hides the label and puts the list in the label's row.
            // Otherwise the list drops 1.5 label heights below it, and y_hgh grows by the same
            // amount.
            if (tit.Trim().Length == 0)
            {
                label.Visible = false;
                listBox.Location =   new System.Drawing.Point((x_pos), listBox.Location.Y + y_pos);
            }
            else
            {
                listBox.Location = new System.Drawing.Point(x_pos, Convert.ToInt32((listBox.Location.Y + y_pos) + (label.Height * 1.5)));
                y_hgh = y_hgh + Convert.ToInt32(label.Height * 1.5);
            }
            System.Drawing.Size bp = new System.Drawing.Size(listBox.Location.X + listBox.Width, listBox.Location.Y + listBox.Size.Height);
            ave.v_lw[nlin] = bp.Width + len_to_width(l_spc);
            // Lines below are pushed down only for lists with h > 1, or titled lists with h > 0,
            // and never from the last line.
            if ((h > 1) || (h > 0 && tit.Trim().Length > 0))
            {
                if ((nlin < ave.v_tot_lin) && (y_hgh > ave.v_lhchg[nlin]))
                {
                    y_hgh = y_hgh + Convert.ToInt32(label.Height * 0.5);
                    // Only controls laid out after this call see the raised v_lhm values, so lines
                    // below must be placed after the list.
                    for (int j = nlin + 1; j <= ave.v_tot_lin; j++)
                        ave.v_lhm[j] = ave.v_lhm[j] + y_hgh - ave.v_lhchg[nlin];
                    ave.v_lhchg[nlin] = y_hgh;
                }
            }
            return bp; 
        }
    }
}
