/*
 * Shows a list picker whose contents, selection mode and size come from a ListBoxParam, and writes
 * the pick back into that same object. The caller reads the result there after the dialog closes.
 * Only the OK path, whether by button, Enter or double click, changes the parameter; Cancel leaves
 * it as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// The list dialog behind PIC.get_list: a description above a list of items, OK and Cancel. OK
    /// (or a double click) writes the chosen index, or the chosen items when several may be chosen,
    /// back into the ListBoxParam.
    /// </summary>
    public class ListBoxForm : Form
    {
        private readonly ListBoxParam m_dat;
        internal readonly ListBox lstItems = new ListBox();
        internal readonly Label lblDescricao = new Label();
        internal readonly Button btnOk = new Button();
        internal readonly Button btnCancel = new Button();

        public ListBoxForm(ListBoxParam dat)
        {
            m_dat = dat;
            Text = dat.m_Titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            // The width is in characters at 8 pixels each: m_Width 40 gives a 320-pixel list
            // inside a 344-pixel client area, and 0 or less falls back to 300.
            int width = dat.m_Width > 0 ? dat.m_Width * 8 : 300;
            ClientSize = new System.Drawing.Size(width + 24, 300);

            lblDescricao.Text = dat.m_Descricao ?? "";
            lblDescricao.SetBounds(12, 8, width, lblDescricao.Text.Length > 0 ? 32 : 0);
            // The list fills what the label and the button row leave. With a description the label
            // ends at 40, so the list starts at 44 and is 210 high. Without one it starts at 12
            // and is 242 high.
            lstItems.SetBounds(12, lblDescricao.Bottom + 4, width, 300 - lblDescricao.Bottom - 50);
            lstItems.SelectionMode = dat.m_mult_select ? SelectionMode.MultiExtended : SelectionMode.One;
            lstItems.Items.AddRange((dat.m_LstItems ?? new List<string>()).Cast<object>().ToArray());
            // An index is preselected only in single mode and only when it lies inside the list,
            // so -1 or a stale index leaves nothing selected.
            if (!dat.m_mult_select && dat.m_Index >= 0 && dat.m_Index < lstItems.Items.Count) lstItems.SelectedIndex = dat.m_Index;
            lstItems.DoubleClick += (s, e) => { if (lstItems.SelectedIndex >= 0) btnOk.PerformClick(); };

            btnOk.Text = "OK";
            btnOk.SetBounds(width + 12 - 170, 300 - 36, 80, 26);
            btnOk.Click += btnOk_Click;
            btnCancel.Text = "Cancelar";
            btnCancel.SetBounds(width + 12 - 80, 300 - 36, 80, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblDescricao, lstItems, btnOk, btnCancel });
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // In multiple mode m_LstItems is replaced by just the picked strings. In single mode
            // SelectedIndex is stored, and it is -1 if OK is pressed with nothing picked.
            if (m_dat.m_mult_select)
                m_dat.m_LstItems = lstItems.SelectedItems.Cast<string>().ToList();
            else
                m_dat.m_Index = lstItems.SelectedIndex;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
