/*
 * Reacts to selection changes in twenty-five combo boxes, GetVForm_cbx1 to GetVForm_cbx25. Each
 * box is paired by its number with a list, a dictionary, an integer and an action field on ave. A
 * handler maps the selected index through ave.m_lstNN to a key, and through ave.m_dicNN to a
 * value. It passes that value to AjustarListControlConSeleccion, and may pass it again for a
 * region number that B reads from ave.m_str01. It then calls createControlsRecursive with its own
 * number, its action field and the index; a and B parse the per-region text that supplies those
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Mechanical;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 获取指定区域和条件的值
        /// </summary>
        /// <param name="region">区域序号</param>
        /// <param name="condition">条件</param>
        /// <returns>返回值列表</returns>
        private List<String> a(int region, String condition)
        {
            // Start from the value of asa.auj.F(). It stays the text to parse when region is
            // outside 1 to 25, for example 0 or 26, because no branch below replaces it.
            String text = asa.auj.F();
            // Region numbers 1 to 25 pick the ave.m_strNN field with the same number, so region 7
            // reads ave.m_str07. The numbering matches the combo box handlers below.
            if (region == 1) { text = ave.m_str01; }
            else if (region == 2) { text = ave.m_str02; }
            else if (region == 3) { text = ave.m_str03; }
            else if (region == 4) { text = ave.m_str04; }
            else if (region == 5) { text = ave.m_str05; }
            else if (region == 6) { text = ave.m_str06; }
            else if (region == 7) { text = ave.m_str07; }
            else if (region == 8) { text = ave.m_str08; }
            else if (region == 9) { text = ave.m_str09; }
            else if (region == 10) { text = ave.m_str10; }
            else if (region == 11) { text = ave.m_str11; }
            else if (region == 12) { text = ave.m_str12; }
            else if (region == 13) { text = ave.m_str13; }
            else if (region == 14) { text = ave.m_str14; }
            else if (region == 15) { text = ave.m_str15; }
            else if (region == 16) { text = ave.m_str16; }
            else if (region == 17) { text = ave.m_str17; }
            else if (region == 18) { text = ave.m_str18; }
            else if (region == 19) { text = ave.m_str19; }
            else if (region == 20) { text = ave.m_str20; }
            else if (region == 21) { text = ave.m_str21; }
            else if (region == 22) { text = ave.m_str22; }
            else if (region == 23) { text = ave.m_str23; }
            else if (region == 24) { text = ave.m_str24; }
            else if (region == 25) { text = ave.m_str25; }
            // Split the region text into entries with PIC.str_to_list, passing asa.auj.CF() as the
            // second argument.
            List<String> entries = PIC.str_to_list(text, asa.auj.CF());
            // A null or empty result skips the search, and the method returns null.
            if (entries != null && entries.Count > 0)
            {
                // Entries are tried in order and the first match wins. If two entries start with
                // the same prefix, the later one is never read.
                foreach (String entry in entries)
                {
                    // condition must not be null, since its Length is read. An entry matches only
                    // if it is strictly longer than condition and begins with it by exact,
                    // case-sensitive comparison. For condition "k=", the entry "k=3" matches with
                    // remainder "3", while an entry of just "k=" has no remainder and is skipped.
                    if (entry.Length > condition.Length && entry.Substring(0, condition.Length) == condition)
                    {
                        // The text after the prefix is split again, this time with asa.auj.db() as
                        // the second argument. The prefix itself is not part of the returned list.
                        return PIC.str_to_list(entry.Substring(condition.Length), asa.auj.db());
                    }
                }
            }
            // Reached when the entry list is null or empty, or when no entry starts with
            // condition. B tests for this null.
            return null; //Return null
        }

        /// <summary>
        /// 获取指定区域和条件的某个值的序号
        /// </summary>
        /// <param name="region">区域</param>
        /// <param name="condition">条件</param>
        /// <returns>返回位置值</returns>
        private int B(int region, String condition)
        {
            // Only the first value of the matched entry is used; any further values in that entry
            // are ignored.
            List<String> values = a(region, condition);
            // Convert.ToInt32 parses the string, so a non-numeric value throws FormatException
            // instead of falling back to -1.
            if (values != null && values.Count > 0) { return System.Convert.ToInt32(values[0]); }
            // -1 means no entry was found. The handlers reject it through their startIndex >= 0
            // test, and targetRegion > 0 rejects both -1 and 0.
            return -1;
        }

        /// <summary>
        /// Handler for combo box 1. It adjusts ave.m_i_d01 with the dictionary value of the
        /// selected item, and from a start index onward it also adjusts a second target. Both
        /// numbers come from region 1 text, ave.m_str01. Finally it calls createControlsRecursive
        /// for box 1.
        /// </summary>
        private void GetVForm_cbx1_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            // The range check protects the ave.m_lst01 indexer. The dictionary indexer still
            // throws KeyNotFoundException if the list item is not a key of ave.m_dic01.
            // ave.m_i_d01 must be at least 1.
            if (GetVForm_cbx1.SelectedIndex >= 0 && GetVForm_cbx1.SelectedIndex < ave.m_lst01.Count && ave.m_i_d01 > 0 && ave.m_dic01 != null && ave.m_dic01.Count > 0)
            {
                // The third argument is -1 in every adjustment call in this file.
                AjustarListControlConSeleccion(ave.m_i_d01, ave.m_dic01[ave.m_lst01[GetVForm_cbx1.SelectedIndex]], -1);
                // First selectable index that also triggers the second adjustment, taken from the
                // region 1 entry prefixed by asa.auj.Cm().
                int startIndex = B(1, asa.auj.Cm());
                // Number passed as the first argument of the second adjustment, read from the
                // region 1 entry prefixed by asa.auj.dC().
                int targetRegion = B(1, asa.auj.dC());
                // Worked case: if startIndex is 3 and targetRegion is 7, index 4 adjusts both
                // ave.m_i_d01 and 7, while index 2 adjusts only ave.m_i_d01. A missing entry gives
                // -1 and skips the second call.
                if (GetVForm_cbx1.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic01[ave.m_lst01[GetVForm_cbx1.SelectedIndex]], -1); }
            }
            // This block is independent of the dictionary guard. With a valid index,
            // createControlsRecursive runs even when ave.m_i_d01 is 0 or ave.m_dic01 is empty.
            if (GetVForm_cbx1.SelectedIndex >= 0 && GetVForm_cbx1.SelectedIndex < ave.m_lst01.Count)
            {
                // Runs after the adjustment calls, with 1 as the box number and ave.m_act01 as the
                // action field.
                createControlsRecursive(1, ave.m_act01, GetVForm_cbx1.SelectedIndex);
            }
        }

        /// <summary>
        /// Same sequence as box 1, over ave.m_lst02, ave.m_dic02, ave.m_i_d02 and ave.m_act02. The
        /// start index and target region are still read from region 1 text, so editing entries in
        /// ave.m_str01 changes this box's behaviour too.
        /// </summary>
        private void GetVForm_cbx2_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx2.SelectedIndex >= 0 && GetVForm_cbx2.SelectedIndex < ave.m_lst02.Count && ave.m_i_d02 > 0 && ave.m_dic02 != null && ave.m_dic02.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d02, ave.m_dic02[ave.m_lst02[GetVForm_cbx2.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx2.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic02[ave.m_lst02[GetVForm_cbx2.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx2.SelectedIndex >= 0 && GetVForm_cbx2.SelectedIndex < ave.m_lst02.Count)
            {
                createControlsRecursive(2, ave.m_act02, GetVForm_cbx2.SelectedIndex);
            }
        }

        /// <summary>
        /// If ave.m_i_d03 is 0 or negative, both adjustment calls are skipped, yet
        /// createControlsRecursive(3, ...) still runs for any in-range index.
        /// </summary>
        private void GetVForm_cbx3_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx3.SelectedIndex >= 0 && GetVForm_cbx3.SelectedIndex < ave.m_lst03.Count && ave.m_i_d03 > 0 && ave.m_dic03 != null && ave.m_dic03.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d03, ave.m_dic03[ave.m_lst03[GetVForm_cbx3.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx3.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic03[ave.m_lst03[GetVForm_cbx3.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx3.SelectedIndex >= 0 && GetVForm_cbx3.SelectedIndex < ave.m_lst03.Count)
            {
                createControlsRecursive(3, ave.m_act03, GetVForm_cbx3.SelectedIndex);
            }
        }

        /// <summary>
        /// The dictionary lookup uses the list item as its key. An item in ave.m_lst04 that is not
        /// a key of ave.m_dic04 throws before createControlsRecursive is reached.
        /// </summary>
        private void GetVForm_cbx4_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx4.SelectedIndex >= 0 && GetVForm_cbx4.SelectedIndex < ave.m_lst04.Count && ave.m_i_d04 > 0 && ave.m_dic04 != null && ave.m_dic04.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d04, ave.m_dic04[ave.m_lst04[GetVForm_cbx4.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx4.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic04[ave.m_lst04[GetVForm_cbx4.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx4.SelectedIndex >= 0 && GetVForm_cbx4.SelectedIndex < ave.m_lst04.Count)
            {
                createControlsRecursive(4, ave.m_act04, GetVForm_cbx4.SelectedIndex);
            }
        }

        /// <summary>
        /// With SelectedIndex at -1, as when no item is selected, both guards fail and the handler
        /// does nothing.
        /// </summary>
        private void GetVForm_cbx5_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx5.SelectedIndex >= 0 && GetVForm_cbx5.SelectedIndex < ave.m_lst05.Count && ave.m_i_d05 > 0 && ave.m_dic05 != null && ave.m_dic05.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d05, ave.m_dic05[ave.m_lst05[GetVForm_cbx5.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx5.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic05[ave.m_lst05[GetVForm_cbx5.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx5.SelectedIndex >= 0 && GetVForm_cbx5.SelectedIndex < ave.m_lst05.Count)
            {
                createControlsRecursive(5, ave.m_act05, GetVForm_cbx5.SelectedIndex);
            }
        }

        /// <summary>
        /// Worked case: with startIndex 2 and targetRegion 9, selecting index 1 makes one call on
        /// ave.m_i_d06, and index 2 or higher adds a second call on 9.
        /// </summary>
        private void GetVForm_cbx6_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx6.SelectedIndex >= 0 && GetVForm_cbx6.SelectedIndex < ave.m_lst06.Count && ave.m_i_d06 > 0 && ave.m_dic06 != null && ave.m_dic06.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d06, ave.m_dic06[ave.m_lst06[GetVForm_cbx6.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx6.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic06[ave.m_lst06[GetVForm_cbx6.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx6.SelectedIndex >= 0 && GetVForm_cbx6.SelectedIndex < ave.m_lst06.Count)
            {
                createControlsRecursive(6, ave.m_act06, GetVForm_cbx6.SelectedIndex);
            }
        }

        /// <summary>
        /// If region 1 has no entry for asa.auj.Cm(), B returns -1, the startIndex &gt;= 0 test
        /// fails, and only ave.m_i_d07 is adjusted.
        /// </summary>
        private void GetVForm_cbx7_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx7.SelectedIndex >= 0 && GetVForm_cbx7.SelectedIndex < ave.m_lst07.Count && ave.m_i_d07 > 0 && ave.m_dic07 != null && ave.m_dic07.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d07, ave.m_dic07[ave.m_lst07[GetVForm_cbx7.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx7.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic07[ave.m_lst07[GetVForm_cbx7.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx7.SelectedIndex >= 0 && GetVForm_cbx7.SelectedIndex < ave.m_lst07.Count)
            {
                createControlsRecursive(7, ave.m_act07, GetVForm_cbx7.SelectedIndex);
            }
        }

        /// <summary>
        /// A targetRegion of 0 or less skips the second call through the &gt; 0 test, even when the
        /// selected index is at or past startIndex.
        /// </summary>
        private void GetVForm_cbx8_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx8.SelectedIndex >= 0 && GetVForm_cbx8.SelectedIndex < ave.m_lst08.Count && ave.m_i_d08 > 0 && ave.m_dic08 != null && ave.m_dic08.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d08, ave.m_dic08[ave.m_lst08[GetVForm_cbx8.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx8.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic08[ave.m_lst08[GetVForm_cbx8.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx8.SelectedIndex >= 0 && GetVForm_cbx8.SelectedIndex < ave.m_lst08.Count)
            {
                createControlsRecursive(8, ave.m_act08, GetVForm_cbx8.SelectedIndex);
            }
        }

        /// <summary>
        /// Both adjustment calls receive the same dictionary value and the same -1; only the first
        /// argument differs, ave.m_i_d09 versus targetRegion.
        /// </summary>
        private void GetVForm_cbx9_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx9.SelectedIndex >= 0 && GetVForm_cbx9.SelectedIndex < ave.m_lst09.Count && ave.m_i_d09 > 0 && ave.m_dic09 != null && ave.m_dic09.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d09, ave.m_dic09[ave.m_lst09[GetVForm_cbx9.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx9.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic09[ave.m_lst09[GetVForm_cbx9.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx9.SelectedIndex >= 0 && GetVForm_cbx9.SelectedIndex < ave.m_lst09.Count)
            {
                createControlsRecursive(9, ave.m_act09, GetVForm_cbx9.SelectedIndex);
            }
        }

        /// <summary>
        /// The index must be below ave.m_lst10.Count. For a five-item list, an index of 5 skips
        /// both blocks.
        /// </summary>
        private void GetVForm_cbx10_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx10.SelectedIndex >= 0 && GetVForm_cbx10.SelectedIndex < ave.m_lst10.Count && ave.m_i_d10 > 0 && ave.m_dic10 != null && ave.m_dic10.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d10, ave.m_dic10[ave.m_lst10[GetVForm_cbx10.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx10.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic10[ave.m_lst10[GetVForm_cbx10.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx10.SelectedIndex >= 0 && GetVForm_cbx10.SelectedIndex < ave.m_lst10.Count)
            {
                createControlsRecursive(10, ave.m_act10, GetVForm_cbx10.SelectedIndex);
            }
        }

        /// <summary>
        /// B runs twice per event, and each run re-splits ave.m_str01 through a. Nothing is cached,
        /// so changes to ave.m_str01 take effect on the next selection.
        /// </summary>
        private void GetVForm_cbx11_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx11.SelectedIndex >= 0 && GetVForm_cbx11.SelectedIndex < ave.m_lst11.Count && ave.m_i_d11 > 0 && ave.m_dic11 != null && ave.m_dic11.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d11, ave.m_dic11[ave.m_lst11[GetVForm_cbx11.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx11.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic11[ave.m_lst11[GetVForm_cbx11.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx11.SelectedIndex >= 0 && GetVForm_cbx11.SelectedIndex < ave.m_lst11.Count)
            {
                createControlsRecursive(11, ave.m_act11, GetVForm_cbx11.SelectedIndex);
            }
        }

        /// <summary>
        /// An empty ave.m_dic12 (Count 0) skips the adjustments even when the list has items.
        /// createControlsRecursive still receives the index and ave.m_act12.
        /// </summary>
        private void GetVForm_cbx12_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx12.SelectedIndex >= 0 && GetVForm_cbx12.SelectedIndex < ave.m_lst12.Count && ave.m_i_d12 > 0 && ave.m_dic12 != null && ave.m_dic12.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d12, ave.m_dic12[ave.m_lst12[GetVForm_cbx12.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx12.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic12[ave.m_lst12[GetVForm_cbx12.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx12.SelectedIndex >= 0 && GetVForm_cbx12.SelectedIndex < ave.m_lst12.Count)
            {
                createControlsRecursive(12, ave.m_act12, GetVForm_cbx12.SelectedIndex);
            }
        }

        /// <summary>
        /// With a startIndex of 0, every valid index of box 13 also triggers the second adjustment
        /// on targetRegion.
        /// </summary>
        private void GetVForm_cbx13_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx13.SelectedIndex >= 0 && GetVForm_cbx13.SelectedIndex < ave.m_lst13.Count && ave.m_i_d13 > 0 && ave.m_dic13 != null && ave.m_dic13.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d13, ave.m_dic13[ave.m_lst13[GetVForm_cbx13.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx13.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic13[ave.m_lst13[GetVForm_cbx13.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx13.SelectedIndex >= 0 && GetVForm_cbx13.SelectedIndex < ave.m_lst13.Count)
            {
                createControlsRecursive(13, ave.m_act13, GetVForm_cbx13.SelectedIndex);
            }
        }

        /// <summary>
        /// The comparison with startIndex is inclusive. With startIndex 4, index 4 already triggers
        /// the second adjustment, while index 3 does not.
        /// </summary>
        private void GetVForm_cbx14_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx14.SelectedIndex >= 0 && GetVForm_cbx14.SelectedIndex < ave.m_lst14.Count && ave.m_i_d14 > 0 && ave.m_dic14 != null && ave.m_dic14.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d14, ave.m_dic14[ave.m_lst14[GetVForm_cbx14.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx14.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic14[ave.m_lst14[GetVForm_cbx14.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx14.SelectedIndex >= 0 && GetVForm_cbx14.SelectedIndex < ave.m_lst14.Count)
            {
                createControlsRecursive(14, ave.m_act14, GetVForm_cbx14.SelectedIndex);
            }
        }

        /// <summary>
        /// If the value B parses is not numeric, Convert.ToInt32 throws inside this handler after
        /// the adjustment on ave.m_i_d15 has already run. createControlsRecursive(15, ...) is then
        /// not reached.
        /// </summary>
        private void GetVForm_cbx15_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx15.SelectedIndex >= 0 && GetVForm_cbx15.SelectedIndex < ave.m_lst15.Count && ave.m_i_d15 > 0 && ave.m_dic15 != null && ave.m_dic15.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d15, ave.m_dic15[ave.m_lst15[GetVForm_cbx15.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx15.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic15[ave.m_lst15[GetVForm_cbx15.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx15.SelectedIndex >= 0 && GetVForm_cbx15.SelectedIndex < ave.m_lst15.Count)
            {
                createControlsRecursive(15, ave.m_act15, GetVForm_cbx15.SelectedIndex);
            }
        }

        /// <summary>
        /// When targetRegion equals ave.m_i_d16 and the index qualifies, the same first argument
        /// receives the same value twice in a row.
        /// </summary>
        private void GetVForm_cbx16_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx16.SelectedIndex >= 0 && GetVForm_cbx16.SelectedIndex < ave.m_lst16.Count && ave.m_i_d16 > 0 && ave.m_dic16 != null && ave.m_dic16.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d16, ave.m_dic16[ave.m_lst16[GetVForm_cbx16.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx16.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic16[ave.m_lst16[GetVForm_cbx16.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx16.SelectedIndex >= 0 && GetVForm_cbx16.SelectedIndex < ave.m_lst16.Count)
            {
                createControlsRecursive(16, ave.m_act16, GetVForm_cbx16.SelectedIndex);
            }
        }

        /// <summary>
        /// The 17 passed to createControlsRecursive matches the suffix of every ave field this
        /// handler reads, ave.m_lst17, ave.m_dic17, ave.m_i_d17 and ave.m_act17.
        /// </summary>
        private void GetVForm_cbx17_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx17.SelectedIndex >= 0 && GetVForm_cbx17.SelectedIndex < ave.m_lst17.Count && ave.m_i_d17 > 0 && ave.m_dic17 != null && ave.m_dic17.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d17, ave.m_dic17[ave.m_lst17[GetVForm_cbx17.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx17.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic17[ave.m_lst17[GetVForm_cbx17.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx17.SelectedIndex >= 0 && GetVForm_cbx17.SelectedIndex < ave.m_lst17.Count)
            {
                createControlsRecursive(17, ave.m_act17, GetVForm_cbx17.SelectedIndex);
            }
        }

        /// <summary>
        /// ave.m_i_d18 must be at least 1 for the adjustments to run. Below that, only
        /// createControlsRecursive(18, ...) happens, and only for an in-range index.
        /// </summary>
        private void GetVForm_cbx18_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx18.SelectedIndex >= 0 && GetVForm_cbx18.SelectedIndex < ave.m_lst18.Count && ave.m_i_d18 > 0 && ave.m_dic18 != null && ave.m_dic18.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d18, ave.m_dic18[ave.m_lst18[GetVForm_cbx18.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx18.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic18[ave.m_lst18[GetVForm_cbx18.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx18.SelectedIndex >= 0 && GetVForm_cbx18.SelectedIndex < ave.m_lst18.Count)
            {
                createControlsRecursive(18, ave.m_act18, GetVForm_cbx18.SelectedIndex);
            }
        }

        /// <summary>
        /// The target region is the first value of the region 1 entry prefixed by asa.auj.dC(). Any
        /// further values in that entry are dropped by B.
        /// </summary>
        private void GetVForm_cbx19_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx19.SelectedIndex >= 0 && GetVForm_cbx19.SelectedIndex < ave.m_lst19.Count && ave.m_i_d19 > 0 && ave.m_dic19 != null && ave.m_dic19.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d19, ave.m_dic19[ave.m_lst19[GetVForm_cbx19.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx19.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic19[ave.m_lst19[GetVForm_cbx19.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx19.SelectedIndex >= 0 && GetVForm_cbx19.SelectedIndex < ave.m_lst19.Count)
            {
                createControlsRecursive(19, ave.m_act19, GetVForm_cbx19.SelectedIndex);
            }
        }

        /// <summary>
        /// Nothing here compares against a previous selection. Each time the handler runs, it
        /// repeats both adjustments and the createControlsRecursive call, even for the same index.
        /// </summary>
        private void GetVForm_cbx20_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx20.SelectedIndex >= 0 && GetVForm_cbx20.SelectedIndex < ave.m_lst20.Count && ave.m_i_d20 > 0 && ave.m_dic20 != null && ave.m_dic20.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d20, ave.m_dic20[ave.m_lst20[GetVForm_cbx20.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx20.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic20[ave.m_lst20[GetVForm_cbx20.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx20.SelectedIndex >= 0 && GetVForm_cbx20.SelectedIndex < ave.m_lst20.Count)
            {
                createControlsRecursive(20, ave.m_act20, GetVForm_cbx20.SelectedIndex);
            }
        }

        /// <summary>
        /// Order for box 21: key ave.m_lst21[index], value ave.m_dic21[key], adjust ave.m_i_d21,
        /// optionally adjust targetRegion, then createControlsRecursive(21, ave.m_act21, index).
        /// </summary>
        private void GetVForm_cbx21_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx21.SelectedIndex >= 0 && GetVForm_cbx21.SelectedIndex < ave.m_lst21.Count && ave.m_i_d21 > 0 && ave.m_dic21 != null && ave.m_dic21.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d21, ave.m_dic21[ave.m_lst21[GetVForm_cbx21.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx21.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic21[ave.m_lst21[GetVForm_cbx21.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx21.SelectedIndex >= 0 && GetVForm_cbx21.SelectedIndex < ave.m_lst21.Count)
            {
                createControlsRecursive(21, ave.m_act21, GetVForm_cbx21.SelectedIndex);
            }
        }

        /// <summary>
        /// If ave.m_dic22 is null, the first block is skipped without error by the null test, while
        /// createControlsRecursive(22, ...) still runs for a valid index.
        /// </summary>
        private void GetVForm_cbx22_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx22.SelectedIndex >= 0 && GetVForm_cbx22.SelectedIndex < ave.m_lst22.Count && ave.m_i_d22 > 0 && ave.m_dic22 != null && ave.m_dic22.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d22, ave.m_dic22[ave.m_lst22[GetVForm_cbx22.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx22.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic22[ave.m_lst22[GetVForm_cbx22.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx22.SelectedIndex >= 0 && GetVForm_cbx22.SelectedIndex < ave.m_lst22.Count)
            {
                createControlsRecursive(22, ave.m_act22, GetVForm_cbx22.SelectedIndex);
            }
        }

        /// <summary>
        /// Worked case: if startIndex is 10 and ave.m_lst23 has 8 items, the highest valid index is
        /// 7, so the second adjustment never happens for box 23.
        /// </summary>
        private void GetVForm_cbx23_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx23.SelectedIndex >= 0 && GetVForm_cbx23.SelectedIndex < ave.m_lst23.Count && ave.m_i_d23 > 0 && ave.m_dic23 != null && ave.m_dic23.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d23, ave.m_dic23[ave.m_lst23[GetVForm_cbx23.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx23.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic23[ave.m_lst23[GetVForm_cbx23.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx23.SelectedIndex >= 0 && GetVForm_cbx23.SelectedIndex < ave.m_lst23.Count)
            {
                createControlsRecursive(23, ave.m_act23, GetVForm_cbx23.SelectedIndex);
            }
        }

        /// <summary>
        /// targetRegion fills the same first argument that ave.m_i_d24 fills in the first call. A
        /// value such as 24 therefore targets the same first argument as any caller passing 24.
        /// </summary>
        private void GetVForm_cbx24_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx24.SelectedIndex >= 0 && GetVForm_cbx24.SelectedIndex < ave.m_lst24.Count && ave.m_i_d24 > 0 && ave.m_dic24 != null && ave.m_dic24.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d24, ave.m_dic24[ave.m_lst24[GetVForm_cbx24.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx24.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic24[ave.m_lst24[GetVForm_cbx24.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx24.SelectedIndex >= 0 && GetVForm_cbx24.SelectedIndex < ave.m_lst24.Count)
            {
                createControlsRecursive(24, ave.m_act24, GetVForm_cbx24.SelectedIndex);
            }
        }

        /// <summary>
        /// Last handler. The numbering stops at 25, the highest region a accepts, so there is no
        /// combo box or ave.m_str field for a larger number here.
        /// </summary>
        private void GetVForm_cbx25_chg_lay_lst_chk_multiple(object sender, System.EventArgs e)
        {
            if (GetVForm_cbx25.SelectedIndex >= 0 && GetVForm_cbx25.SelectedIndex < ave.m_lst25.Count && ave.m_i_d25 > 0 && ave.m_dic25 != null && ave.m_dic25.Count > 0)
            {
                AjustarListControlConSeleccion(ave.m_i_d25, ave.m_dic25[ave.m_lst25[GetVForm_cbx25.SelectedIndex]], -1);
                int startIndex = B(1, asa.auj.Cm());
                int targetRegion = B(1, asa.auj.dC());
                if (GetVForm_cbx25.SelectedIndex >= startIndex && startIndex >= 0 && targetRegion > 0)
                { AjustarListControlConSeleccion(targetRegion, ave.m_dic25[ave.m_lst25[GetVForm_cbx25.SelectedIndex]], -1); }
            }
            if (GetVForm_cbx25.SelectedIndex >= 0 && GetVForm_cbx25.SelectedIndex < ave.m_lst25.Count)
            {
                createControlsRecursive(25, ave.m_act25, GetVForm_cbx25.SelectedIndex);
            }
        }
    }
}
