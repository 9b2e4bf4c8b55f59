/*
 * Handles user input on a Windows Forms dialog whose state is held in the shared ave object and in
 * PIC_V.V. Each list selection handler checks the picked index. It may then adjust one or two
 * dependent targets with the dictionary value keyed by the picked text, and it ends with a final
 * call that receives the list number, the current value and the index. In modal mode each button
 * handler copies its list's current m_act value into the matching m_val field and records its
 * number in press_button before geraT_comm1 runs. Buttons 3 to 6 first refuse to act while
 * ave.processando is set. In modeless mode they act only when their list's value equals
 * asa.auj.CN(), and buttons 3 and 4 may then compare stored element text and ask the user before
 * raising ext_EE7.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.DB.Events;
using System.Windows;
using System.Net.Mail;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Refreshes the lists that depend on list 1 when its selection changes. Only list 1 has a
        /// multi-select case. When m_multSel01 is set, the index range test is skipped, and
        /// loadListBox also receives the control and the flag.
        /// </summary>
        private void listBox01_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With multi-select off, a selection of -1 (nothing picked) or an index past the end
            // of m_lst01 leaves every list untouched.
            if (ave.m_multSel01 || (GetVForm_lst1.SelectedIndex >= 0 && GetVForm_lst1.SelectedIndex < ave.m_lst01.Count))
            {
                // If m_i_d01 is zero or below, or m_dic01 is null or empty, list 1 drives no
                // dependent list and only the final loadListBox runs.
                if (ave.m_i_d01 > 0 && ave.m_dic01 != null && ave.m_dic01.Count > 0
                    && GetVForm_lst1.SelectedIndex >= 0 && GetVForm_lst1.SelectedIndex < ave.m_lst01.Count)
                {
                    // The text of the picked entry in m_lst01 is the key into m_dic01. The control
                    // and m_lst01 must therefore keep the same order, and m_dic01 must hold every
                    // key the list can show.
                    AjustarListControlConSeleccion(ave.m_i_d01, ave.m_dic01[ave.m_lst01[GetVForm_lst1.SelectedIndex]], -1);
                    // n1 and n2 come from loadListBox03 for the two field names. A negative n1, or
                    // an n2 of zero or below, skips the second reload.
                    int n1 = B(1, asa.auj.Cm());
                    // n1 and n2 are computed anew on every selection event and are not kept
                    // between events. n2 is obtained like n1 but from the dC() result, and below
                    // only its sign and the target it names matter.
                    int n2 = B(1, asa.auj.dC());
                    // The second reload happens only when the picked index is at or after n1. For
                    // example, with n1 = 3 and n2 = 5, picking index 2 makes only the first call.
                    // Picking index 4 also calls loadListBox04 for 5 with the same dictionary
                    // entry.
                    if ((GetVForm_lst1.SelectedIndex >= n1) && (n1 >= 0) && n2 > 0)
                    {
                        // The enclosing test rechecks the range, so under multi-select with
                        // nothing picked this block is skipped and CheckBeneficio receives -1 as
                        // the index.
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic01[this.ave.m_lst01[this.GetVForm_lst1.SelectedIndex]], -1);
                    }
                }
                // This call runs last, after any dependent reload, and also runs when there was no
                // dictionary to follow.
                CheckBeneficio(1, ave.m_act01, GetVForm_lst1.SelectedIndex, GetVForm_lst1, ave.m_multSel01);
            }
        }

        /// <summary>
        /// Lists 2 to 25 repeat the steps of list 1 without the multi-select case. Each handler
        /// pairs list number N with m_lstN, m_dicN, m_i_dN and m_actN, and must keep all four in
        /// step.
        /// </summary>
        private void listBox02_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after the selection is
            // cleared, so this test keeps such events away from every lookup. The upper bound
            // keeps the index valid for m_lst02.
            if (GetVForm_lst2.SelectedIndex >= 0 && GetVForm_lst2.SelectedIndex < ave.m_lst02.Count)
            {
                // Unlike list 1, the range is not rechecked here because the enclosing test
                // already guarantees it. If any of the three dictionary conditions fails, only
                // createControlsRecursive runs.
                if (ave.m_i_d02 > 0 && ave.m_dic02 != null && ave.m_dic02.Count > 0)
                {
                    // The text at the picked index of m_lst02 is the key. The value found is
                    // passed with the target m_i_d02 and a fixed -1.
                    AjustarListControlConSeleccion(ave.m_i_d02, ave.m_dic02[ave.m_lst02[GetVForm_lst2.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    // Worked trace: if B yields n1 = 0 and n2 = 9, every valid pick also adjusts
                    // target 9. If n1 = -1, no pick does, whatever n2 is.
                    if ((GetVForm_lst2.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        // The second call reuses the same m_dic02 value and the same -1. Only the
                        // target differs.
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic02[this.ave.m_lst02[this.GetVForm_lst2.SelectedIndex]], -1);
                    }
                }
                // Unlike list 1, loadListBox here receives only the list number, the current value
                // and the index.
                createControlsRecursive(2, ave.m_act02, GetVForm_lst2.SelectedIndex);
            }
        }

        /// <summary>
        /// List 3 follows list 2 step for step with m_lst03, m_dic03, m_i_d03 and m_act03, and
        /// passes 3 as the list number.
        /// </summary>
        private void listBox03_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst3.SelectedIndex >= 0 && GetVForm_lst3.SelectedIndex < ave.m_lst03.Count)
            {
                if (ave.m_i_d03 > 0 && ave.m_dic03 != null && ave.m_dic03.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d03, ave.m_dic03[ave.m_lst03[GetVForm_lst3.SelectedIndex]], -1);
                    // n1 and n2 are requested from B inside the handler on each event, not read
                    // from stored fields.
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst3.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic03[this.ave.m_lst03[this.GetVForm_lst3.SelectedIndex]], -1);
                    }
                }
                // This call runs after both adjustments and receives m_act03 rather than the
                // m_val03 copy that button 3 makes.
                createControlsRecursive(3, ave.m_act03, GetVForm_lst3.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 4, in the same order: range test, dependent adjustments, then
        /// createControlsRecursive with 4.
        /// </summary>
        private void listBox04_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst4.SelectedIndex >= 0 && GetVForm_lst4.SelectedIndex < ave.m_lst04.Count)
            {
                if (ave.m_i_d04 > 0 && ave.m_dic04 != null && ave.m_dic04.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d04, ave.m_dic04[ave.m_lst04[GetVForm_lst4.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    // The index test is inclusive: with n1 = 2, index 1 skips the second
                    // adjustment and index 2 triggers it.
                    if ((GetVForm_lst4.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic04[this.ave.m_lst04[this.GetVForm_lst4.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(4, ave.m_act04, GetVForm_lst4.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 5, bound to m_lst05, m_dic05, m_i_d05 and m_act05.
        /// </summary>
        private void listBox05_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst5.SelectedIndex >= 0 && GetVForm_lst5.SelectedIndex < ave.m_lst05.Count)
            {
                if (ave.m_i_d05 > 0 && ave.m_dic05 != null && ave.m_dic05.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d05, ave.m_dic05[ave.m_lst05[GetVForm_lst5.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    // n2 must be strictly above zero: with n1 = 0 and n2 = 0, no pick leads to a
                    // second adjustment.
                    if ((GetVForm_lst5.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic05[this.ave.m_lst05[this.GetVForm_lst5.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(5, ave.m_act05, GetVForm_lst5.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 6. Its selection adjusts nothing unless m_i_d06 is positive and m_dic06
        /// holds entries.
        /// </summary>
        private void listBox06_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst6.SelectedIndex >= 0 && GetVForm_lst6.SelectedIndex < ave.m_lst06.Count)
            {
                if (ave.m_i_d06 > 0 && ave.m_dic06 != null && ave.m_dic06.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d06, ave.m_dic06[ave.m_lst06[GetVForm_lst6.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    // Every valid index is at least 0, so it would pass the first test whenever n1
                    // is negative. The n1 >= 0 check is what stops the second adjustment in that
                    // case.
                    if ((GetVForm_lst6.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic06[this.ave.m_lst06[this.GetVForm_lst6.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(6, ave.m_act06, GetVForm_lst6.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 7, using the fields with suffix 07.
        /// </summary>
        private void listBox07_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst7.SelectedIndex >= 0 && GetVForm_lst7.SelectedIndex < ave.m_lst07.Count)
            {
                if (ave.m_i_d07 > 0 && ave.m_dic07 != null && ave.m_dic07.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d07, ave.m_dic07[ave.m_lst07[GetVForm_lst7.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst7.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic07[this.ave.m_lst07[this.GetVForm_lst7.SelectedIndex]], -1);
                    }
                }
                // Passing 7 lets the shared createControlsRecursive tell which list fired. The
                // number must match the fields passed alongside it.
                createControlsRecursive(7, ave.m_act07, GetVForm_lst7.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 8, using the fields with suffix 08.
        /// </summary>
        private void listBox08_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst8.SelectedIndex >= 0 && GetVForm_lst8.SelectedIndex < ave.m_lst08.Count)
            {
                if (ave.m_i_d08 > 0 && ave.m_dic08 != null && ave.m_dic08.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d08, ave.m_dic08[ave.m_lst08[GetVForm_lst8.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    // Example: with n1 = 5 and n2 = 12, picking index 4 adjusts only m_i_d08,
                    // while picking index 7 adjusts m_i_d08 and then target 12.
                    if ((GetVForm_lst8.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic08[this.ave.m_lst08[this.GetVForm_lst8.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(8, ave.m_act08, GetVForm_lst8.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 9, using the fields with suffix 09.
        /// </summary>
        private void listBox09_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst9.SelectedIndex >= 0 && GetVForm_lst9.SelectedIndex < ave.m_lst09.Count)
            {
                if (ave.m_i_d09 > 0 && ave.m_dic09 != null && ave.m_dic09.Count > 0)
                {
                    // The first adjustment always comes before the second, so target m_i_d09 is
                    // set before target n2 gets the same value.
                    AjustarListControlConSeleccion(ave.m_i_d09, ave.m_dic09[ave.m_lst09[GetVForm_lst9.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst9.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic09[this.ave.m_lst09[this.GetVForm_lst9.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(9, ave.m_act09, GetVForm_lst9.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 10. Its fields carry the suffix 10.
        /// </summary>
        private void listBox10_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst10.SelectedIndex >= 0 && GetVForm_lst10.SelectedIndex < ave.m_lst10.Count)
            {
                if (ave.m_i_d10 > 0 && ave.m_dic10 != null && ave.m_dic10.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d10, ave.m_dic10[ave.m_lst10[GetVForm_lst10.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst10.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic10[this.ave.m_lst10[this.GetVForm_lst10.SelectedIndex]], -1);
                    }
                }
                // This call runs even when m_dic10 is null or empty, provided the index is valid.
                createControlsRecursive(10, ave.m_act10, GetVForm_lst10.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 11, using the fields with suffix 11.
        /// </summary>
        private void listBox11_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst11.SelectedIndex >= 0 && GetVForm_lst11.SelectedIndex < ave.m_lst11.Count)
            {
                if (ave.m_i_d11 > 0 && ave.m_dic11 != null && ave.m_dic11.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d11, ave.m_dic11[ave.m_lst11[GetVForm_lst11.SelectedIndex]], -1);
                    // n1 comes from B with the Cm() result and marks the first index at which the
                    // second adjustment applies.
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst11.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic11[this.ave.m_lst11[this.GetVForm_lst11.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(11, ave.m_act11, GetVForm_lst11.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 12, using the fields with suffix 12.
        /// </summary>
        private void listBox12_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst12.SelectedIndex >= 0 && GetVForm_lst12.SelectedIndex < ave.m_lst12.Count)
            {
                // A zero m_i_d12 leaves list 12 with no first or second adjustment, even when
                // m_dic12 is filled.
                if (ave.m_i_d12 > 0 && ave.m_dic12 != null && ave.m_dic12.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d12, ave.m_dic12[ave.m_lst12[GetVForm_lst12.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst12.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic12[this.ave.m_lst12[this.GetVForm_lst12.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(12, ave.m_act12, GetVForm_lst12.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 13, using the fields with suffix 13.
        /// </summary>
        private void listBox13_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst13.SelectedIndex >= 0 && GetVForm_lst13.SelectedIndex < ave.m_lst13.Count)
            {
                if (ave.m_i_d13 > 0 && ave.m_dic13 != null && ave.m_dic13.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d13, ave.m_dic13[ave.m_lst13[GetVForm_lst13.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst13.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic13[this.ave.m_lst13[this.GetVForm_lst13.SelectedIndex]], -1);
                    }
                }
                // Index -1 never gets this far, so from this handler createControlsRecursive
                // always receives a valid index of m_lst13.
                createControlsRecursive(13, ave.m_act13, GetVForm_lst13.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 14, using the fields with suffix 14.
        /// </summary>
        private void listBox14_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst14.SelectedIndex >= 0 && GetVForm_lst14.SelectedIndex < ave.m_lst14.Count)
            {
                if (ave.m_i_d14 > 0 && ave.m_dic14 != null && ave.m_dic14.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d14, ave.m_dic14[ave.m_lst14[GetVForm_lst14.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    // Example: with n1 = 0 and n2 = 3, every valid pick in list 14 adjusts m_i_d14
                    // and then target 3.
                    if ((GetVForm_lst14.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic14[this.ave.m_lst14[this.GetVForm_lst14.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(14, ave.m_act14, GetVForm_lst14.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 15, using the fields with suffix 15.
        /// </summary>
        private void listBox15_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst15.SelectedIndex >= 0 && GetVForm_lst15.SelectedIndex < ave.m_lst15.Count)
            {
                if (ave.m_i_d15 > 0 && ave.m_dic15 != null && ave.m_dic15.Count > 0)
                {
                    // m_lst15 supplies the key and m_dic15 the value. A key taken from another
                    // list's m_lst field would look up the wrong entry.
                    AjustarListControlConSeleccion(ave.m_i_d15, ave.m_dic15[ave.m_lst15[GetVForm_lst15.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst15.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic15[this.ave.m_lst15[this.GetVForm_lst15.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(15, ave.m_act15, GetVForm_lst15.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 16, using the fields with suffix 16.
        /// </summary>
        private void listBox16_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst16.SelectedIndex >= 0 && GetVForm_lst16.SelectedIndex < ave.m_lst16.Count)
            {
                // The && tests run left to right, so a null m_dic16 is caught before its Count is
                // read.
                if (ave.m_i_d16 > 0 && ave.m_dic16 != null && ave.m_dic16.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d16, ave.m_dic16[ave.m_lst16[GetVForm_lst16.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst16.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic16[this.ave.m_lst16[this.GetVForm_lst16.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(16, ave.m_act16, GetVForm_lst16.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 17, using the fields with suffix 17.
        /// </summary>
        private void listBox17_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst17.SelectedIndex >= 0 && GetVForm_lst17.SelectedIndex < ave.m_lst17.Count)
            {
                if (ave.m_i_d17 > 0 && ave.m_dic17 != null && ave.m_dic17.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d17, ave.m_dic17[ave.m_lst17[GetVForm_lst17.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    // Example: with n1 = 1 and n2 = 4, index 0 adjusts only m_i_d17, while index 1
                    // or above also adjusts target 4.
                    if ((GetVForm_lst17.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic17[this.ave.m_lst17[this.GetVForm_lst17.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(17, ave.m_act17, GetVForm_lst17.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 18, using the fields with suffix 18.
        /// </summary>
        private void listBox18_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst18.SelectedIndex >= 0 && GetVForm_lst18.SelectedIndex < ave.m_lst18.Count)
            {
                if (ave.m_i_d18 > 0 && ave.m_dic18 != null && ave.m_dic18.Count > 0)
                {
                    // The picked text, not the index, selects the m_dic18 entry, so two items with
                    // the same text lead to the same adjustment.
                    AjustarListControlConSeleccion(ave.m_i_d18, ave.m_dic18[ave.m_lst18[GetVForm_lst18.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst18.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic18[this.ave.m_lst18[this.GetVForm_lst18.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(18, ave.m_act18, GetVForm_lst18.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 19, using the fields with suffix 19.
        /// </summary>
        private void listBox19_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst19.SelectedIndex >= 0 && GetVForm_lst19.SelectedIndex < ave.m_lst19.Count)
            {
                if (ave.m_i_d19 > 0 && ave.m_dic19 != null && ave.m_dic19.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d19, ave.m_dic19[ave.m_lst19[GetVForm_lst19.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst19.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic19[this.ave.m_lst19[this.GetVForm_lst19.SelectedIndex]], -1);
                    }
                }
                // createControlsRecursive receives 19, m_act19 and the validated index, in that
                // order.
                createControlsRecursive(19, ave.m_act19, GetVForm_lst19.SelectedIndex);
            }
        }

        /// <summary>
        /// List 20 is bound to baz and list 21 to azv, so the control names do not follow list
        /// order at this point.
        /// </summary>
        private void listBox20_SelectedIndexChanged(object sender, EventArgs e)
        {
            // List 20 follows the same steps with the fields suffixed 20 and passes 20 to
            // createControlsRecursive.
            if (GetVForm_lst20.SelectedIndex >= 0 && GetVForm_lst20.SelectedIndex < ave.m_lst20.Count)
            {
                if (ave.m_i_d20 > 0 && ave.m_dic20 != null && ave.m_dic20.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d20, ave.m_dic20[ave.m_lst20[GetVForm_lst20.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst20.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic20[this.ave.m_lst20[this.GetVForm_lst20.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(20, ave.m_act20, GetVForm_lst20.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 21, using the fields with suffix 21.
        /// </summary>
        private void listBox21_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst21.SelectedIndex >= 0 && GetVForm_lst21.SelectedIndex < ave.m_lst21.Count)
            {
                if (ave.m_i_d21 > 0 && ave.m_dic21 != null && ave.m_dic21.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d21, ave.m_dic21[ave.m_lst21[GetVForm_lst21.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    // n2 names the second target. It goes unused whenever the index is below n1.
                    if ((GetVForm_lst21.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic21[this.ave.m_lst21[this.GetVForm_lst21.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(21, ave.m_act21, GetVForm_lst21.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 22, using the fields with suffix 22.
        /// </summary>
        private void listBox22_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst22.SelectedIndex >= 0 && GetVForm_lst22.SelectedIndex < ave.m_lst22.Count)
            {
                if (ave.m_i_d22 > 0 && ave.m_dic22 != null && ave.m_dic22.Count > 0)
                {
                    // The second adjustment below also uses the m_dic22 value found here.
                    AjustarListControlConSeleccion(ave.m_i_d22, ave.m_dic22[ave.m_lst22[GetVForm_lst22.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst22.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic22[this.ave.m_lst22[this.GetVForm_lst22.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(22, ave.m_act22, GetVForm_lst22.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 23, using the fields with suffix 23.
        /// </summary>
        private void listBox23_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst23.SelectedIndex >= 0 && GetVForm_lst23.SelectedIndex < ave.m_lst23.Count)
            {
                if (ave.m_i_d23 > 0 && ave.m_dic23 != null && ave.m_dic23.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d23, ave.m_dic23[ave.m_lst23[GetVForm_lst23.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    // With n1 negative, the n1 >= 0 test blocks the second adjustment even though
                    // every index passes the first test.
                    if ((GetVForm_lst23.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic23[this.ave.m_lst23[this.GetVForm_lst23.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(23, ave.m_act23, GetVForm_lst23.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 24, using the fields with suffix 24.
        /// </summary>
        private void listBox24_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst24.SelectedIndex >= 0 && GetVForm_lst24.SelectedIndex < ave.m_lst24.Count)
            {
                if (ave.m_i_d24 > 0 && ave.m_dic24 != null && ave.m_dic24.Count > 0)
                {
                    // Target m_i_d24 is adjusted before n1 and n2 are computed, so B is called
                    // only when the dictionary conditions hold.
                    AjustarListControlConSeleccion(ave.m_i_d24, ave.m_dic24[ave.m_lst24[GetVForm_lst24.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst24.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic24[this.ave.m_lst24[this.GetVForm_lst24.SelectedIndex]], -1);
                    }
                }
                createControlsRecursive(24, ave.m_act24, GetVForm_lst24.SelectedIndex);
            }
        }

        /// <summary>
        /// Handler for list 25, the highest list number handled here, using the fields with suffix
        /// 25.
        /// </summary>
        private void listBox25_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetVForm_lst25.SelectedIndex >= 0 && GetVForm_lst25.SelectedIndex < ave.m_lst25.Count)
            {
                if (ave.m_i_d25 > 0 && ave.m_dic25 != null && ave.m_dic25.Count > 0)
                {
                    AjustarListControlConSeleccion(ave.m_i_d25, ave.m_dic25[ave.m_lst25[GetVForm_lst25.SelectedIndex]], -1);
                    int n1 = B(1, asa.auj.Cm());
                    int n2 = B(1, asa.auj.dC());
                    if ((GetVForm_lst25.SelectedIndex >= n1) && (n1 >= 0) && (n2 > 0))
                    {
                        this.AjustarListControlConSeleccion(n2, this.ave.m_dic25[this.ave.m_lst25[this.GetVForm_lst25.SelectedIndex]], -1);
                    }
                }
                // As in every handler from 2 on, the final call comes after the adjustments and
                // only for a valid index.
                createControlsRecursive(25, ave.m_act25, GetVForm_lst25.SelectedIndex);
            }
        }

        /// <summary>
        /// Button 1 acts only in modal mode. It copies the current value into m_val01, records
        /// press_button = 1 for the caller and finishes through geraT_comm1. In modeless mode the
        /// click does nothing.
        /// </summary>
        private void geraT01(object sender, EventArgs e)
        {
            // There is no processando check here, unlike buttons 3 to 6, so a modal click on
            // button 1 acts even while that flag is set.
            if (!ave.modeless)
            {
                // The copy is taken at click time. Reassigning m_act01 afterwards does not change
                // m_val01.
                ave.m_val01 = ave.m_act01;
                // press_button is set before geraT_comm1, so geraT_comm1 and whatever reads ave
                // afterwards see 1 as the pressed button.
                ave.press_button = 1;
                geraT_comm1();
            }
        }

        /// <summary>
        /// Same as button 1, for list 2 and with press_button = 2.
        /// </summary>
        private void geraT02(object sender, EventArgs e)
        {
            // As with button 1, there is no busy check, and a modal click always copies the value
            // and records the button.
            if (!ave.modeless)
            {
                ave.m_val02 = ave.m_act02;
                // Pressing button 1 and then button 2 leaves press_button at 2, while m_val01
                // keeps its earlier copy.
                ave.press_button = 2;
                geraT_comm1();
            }
        }

        /// <summary>
        /// Unlike buttons 1 and 2, button 3 refuses to run while ave.processando is set, in either
        /// mode, and shows a message instead.
        /// </summary>
        private void geraT03(object sender, EventArgs e)
        {
            if (ave.processando)
            {
                // TaskDialog.Show shows the second string under the title given by the first. The
                // return that follows keeps both the modeless branch and the modal copy from
                // running.
                TaskDialog.Show(asa.auj.Bw(), siteRev_DalvaVan.RevitCommandId.letr());
                return;
            }
            // The modeless path is taken only when list 3 shows the add-value entry. In modeless
            // mode any other value leaves the click without effect.
            if (ave.modeless && ave.m_act03.Equals(asa.auj.CN()))
            {
                // With fewer than two entries in ldat_aux the requirement check is skipped, but
                // the dialog still finishes through geraT_comm1 and bdn(3, ave) below.
                if (ave.ldat_aux != null && ave.ldat_aux.Count > 1)
                {
                    // str1 and str2 both start as the asa.auj.F() result. str1 changes only when a
                    // matching parameter entry is found, and str2 only through the joined ldat_aux
                    // text.
                    string str1 = asa.auj.F(), str2 = asa.auj.F();
                    // With exactly two entries str2 stays StringUtils.b. With three or more it
                    // becomes the joined ldat_aux text, which is kept only when it contains
                    // str_ee7_doub_double.
                    if (ave.ldat_aux.Count > 2)
                        str2 = PIC.list_to_str(ave.ldat_aux, asa.auj.Cn());
                    // Example: with four ldat_aux entries whose joined text lacks the CO() text,
                    // str2 goes back to the F() result. If that text is present, the joined text
                    // is what gets compared below.
                    if (!str2.Contains(asa.auj.CO()))
                        str2 = asa.auj.F();
                    // IsValidObject is false once the Revit element has been deleted or its
                    // document closed. Both elements are checked here before their Id and
                    // parameters are read.
                    if (PIC_V.V.e2_g != null && PIC_V.V.e2_g.IsValidObject && PIC_V.V.e3_g != null && PIC_V.V.e3_g.IsValidObject)
                    {
                        // LookupParameter searches e3_g for the name Co() returns and gives null
                        // when no parameter has it, and the next test covers that case.
                        Parameter param = PIC_V.V.e3_g.LookupParameter(asa.auj.Co());
                        // AsString().Trim() needs a string-typed parameter that holds a value. Any
                        // other parameter leaves str1 at StringUtils.b.
                        if (param != null && param.StorageType == StorageType.String && param.HasValue)
                        {
                            // The trimmed parameter text is split with the CP() argument, and each
                            // piece is a candidate matched against the two element ids.
                            List<string> list = PIC.str_to_list(param.AsString().Trim(), asa.auj.CP());
                            // Both ids are formatted with the same call and arguments, so the
                            // prefix and suffix tests compare like with like.
                            string str4 = global::A.a.A(PIC_V.V.e2_g.Id, null, false, asa.auj.F());
                            // str4 serves as the required prefix and str3 as the required suffix.
                            string str3 = global::A.a.A(PIC_V.V.e3_g.Id, null, false, asa.auj.F());
                            // A null or empty list leaves str1 at its starting value, so str2
                            // alone decides whether the question is asked.
                            if (list != null && list.Count > 0)
                            {
                                // The loop does not break. When several entries start with the
                                // e2_g id text and end with the e3_g id text, the last one wins.
                                foreach (string s in list)
                                {
                                    // Example: with str4 = "12" and str3 = "34", the entry
                                    // "12-x-34" matches while "34-x-12" does not, because prefix
                                    // and suffix are checked in that order.
                                    if (s.StartsWith(str4) && s.EndsWith(str3))
                                    {
                                        // str1 takes the whole matching entry, so the comparison
                                        // below is made against the full stored text.
                                        str1 = s;
                                    }
                                }
                            }
                        }
                    }
                    // If the stored entry already equals str2, nothing is asked. If no entry was
                    // found and str2 was reset, both hold StringUtils.b and the question is
                    // skipped as well. Otherwise nothing is recorded until the user answers Yes.
                    if (!str1.Equals(str2) && TaskDialog.Show(asa.auj.Bw(),
                        asa.auj.Cp(), TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes)
                    {
                        // bdn(9, ave) runs only after Yes, ahead of the index assignment and the
                        // Raise call.
                        global::A.a.bdn(9, ave);
                        // The action index is set before Raise, so whatever handles the raise
                        // reads action 1.
                        PIC_V.V.idx_myEE7ActionParameter = 1;
                        ext_EE7.Raise();
                    }
                }
                // This runs on every modeless add-value click, whatever the user answered. m_val03
                // and press_button are never set on this path.
                geraT_comm1();
                // geraT_comm1 runs before bdn(3, ave), so bdn sees whatever state geraT_comm1
                // leaves in ave.
                global::A.a.bdn(3, ave);
                // Returning here keeps the modal block from running. That block needs modeless to
                // be false, while this branch needs it true.
                return;
            }
            // The modal path matches buttons 1 and 2.
            if (!ave.modeless)
            {
                // A modal click reaches here whatever m_act03 holds, including the CN() value,
                // because the add-value branch needs modeless.
                ave.m_val03 = ave.m_act03;
                ave.press_button = 3;
                geraT_comm1();
            }
        }

        /// <summary>
        /// Button 4 repeats button 3 for list 4, including the busy check, the requirement
        /// comparison and the confirmation. It ends with bdn(4, ave).
        /// </summary>
        private void geraT04(object sender, EventArgs e)
        {
            // The busy check comes first here too, before any use of m_act04 or ldat_aux.
            if (ave.processando)
            {
                TaskDialog.Show(asa.auj.Bw(), siteRev_DalvaVan.RevitCommandId.letr());
                return;
            }
            // Only the CN() value in m_act04 opens this branch. In modeless mode any other value
            // fails both tests and the click changes nothing.
            if (ave.modeless && ave.m_act04.Equals(asa.auj.CN()))
            {
                if (ave.ldat_aux != null && ave.ldat_aux.Count > 1)
                {
                    // st1 plays the part that str1 plays in button 3, and it starts from the same
                    // F() result as str2.
                    string st1 = asa.auj.F(), str2 = asa.auj.F();
                    if (ave.ldat_aux.Count > 2)
                        str2 = PIC.list_to_str(ave.ldat_aux, asa.auj.Cn());
                    if (!str2.Contains(asa.auj.CO()))
                        str2 = asa.auj.F();
                    if (PIC_V.V.e2_g != null && PIC_V.V.e2_g.IsValidObject && PIC_V.V.e3_g != null && PIC_V.V.e3_g.IsValidObject)
                    {
                        Parameter param = PIC_V.V.e3_g.LookupParameter(asa.auj.Co());
                        if (param != null && param.StorageType == StorageType.String && param.HasValue)
                        {
                            // The same parameter name and separator as in button 3 are used, so
                            // buttons 3 and 4 read the same stored entries on e3_g.
                            List<string> list = PIC.str_to_list(param.AsString().Trim(), asa.auj.CP());
                            // st2 and st3 hold the e2_g and e3_g id texts, the reverse of the
                            // names used in button 3.
                            string st2 = global::A.a.A(PIC_V.V.e2_g.Id, null, false, asa.auj.F());
                            string st3 = global::A.a.A(PIC_V.V.e3_g.Id, null, false, asa.auj.F());
                            if (list != null && list.Count > 0)
                            {
                                foreach (string s in list)
                                {
                                    if (s.StartsWith(st2) && s.EndsWith(st3))
                                    {
                                        st1 = s;
                                    }
                                }
                            }
                        }
                    }
                    // The question is asked only when the matched entry and str2 differ. A No
                    // answer skips bdn(9, ave) and the raise.
                    if (!st1.Equals(str2) && TaskDialog.Show(asa.auj.Bw(),
                        asa.auj.Cp(), TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes)
                    {
                        global::A.a.bdn(9, ave);
                        PIC_V.V.idx_myEE7ActionParameter = 1;
                        ext_EE7.Raise();
                    }
                }
                geraT_comm1();
                // bdn receives 4 here, matching the button, where button 3 passes 3.
                global::A.a.bdn(4, ave);
                return;
            }
            if (!ave.modeless)
            {
                // In this method m_val04 is written only on the modal path. The modeless branch
                // above returns without touching it or press_button.
                ave.m_val04 = ave.m_act04;
                ave.press_button = 4;
                geraT_comm1();
            }
        }

        /// <summary>
        /// Button 5 keeps the busy check and the modeless add-value branch, but has no requirement
        /// comparison or question. That branch goes straight to geraT_comm1 and bdn(5, ave).
        /// </summary>
        private void geraT05(object sender, EventArgs e)
        {
            // The busy check blocks both modes, as in buttons 3 and 4.
            if (ave.processando)
            {
                TaskDialog.Show(asa.auj.Bw(), siteRev_DalvaVan.RevitCommandId.letr());
                return;
            }
            // In modeless mode any other m_act05 value matches neither branch, and the click
            // changes nothing.
            if (ave.modeless && ave.m_act05.Equals(asa.auj.CN()))
            {
                // geraT_comm1 runs before bdn(5, ave), the same order as in buttons 3 and 4.
                geraT_comm1();
                global::A.a.bdn(5, ave);
                return;
            }
            if (!ave.modeless)
            {
                // Modal mode copies m_act05 even when it equals the CN() value.
                ave.m_val05 = ave.m_act05;
                ave.press_button = 5;
                geraT_comm1();
            }
        }

        /// <summary>
        /// Same as button 5, for list 6 and with bdn(6, ave).
        /// </summary>
        private void geraT06(object sender, EventArgs e)
        {
            // Busy check as in button 5. Every button that has this check shows the same message.
            if (ave.processando)
            {
                TaskDialog.Show(asa.auj.Bw(), siteRev_DalvaVan.RevitCommandId.letr());
                return;
            }
            // Only the CN() value in m_act06 leads to bdn(6, ave).
            if (ave.modeless && ave.m_act06.Equals(asa.auj.CN()))
            {
                geraT_comm1();
                global::A.a.bdn(6, ave);
                return;
            }
            if (!ave.modeless)
            {
                // As in the other buttons, the copy and press_button = 6 are done before
                // geraT_comm1, so it runs with that number already recorded.
                ave.m_val06 = ave.m_act06;
                ave.press_button = 6;
                geraT_comm1();
            }
        }
    }
}
