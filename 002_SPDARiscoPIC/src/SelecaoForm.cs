/*
 * Shows a modal list picker sized from its items and returns the chosen text in ItemSelecionado.
 * The constructor sets the width from the longest string, capped by the screen, and the height
 * from the item count, held between 2 and 25 rows. It fills the list, places two buttons and
 * preselects idx. Double-click, Enter or the select button store the selected text and set
 * DialogResult to OK, or warn and stay open if nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Strings;



public class SelecaoForm : System.Windows.Forms.Form
{

    private ListBox _lbSelecao;
    private Button _Canc;
    private Button _Sel;
    private String _ItemSelecionado;

    public String ItemSelecionado
    {
        get { return _ItemSelecionado; }
        private set { _ItemSelecionado = value; }
    }

    /// <summary>
    /// Uses about 6.23 px per character and rounds to the nearest integer, so 20 becomes 125.
    /// </summary>
    public Int32 len_to_width(double slen)
    {
        return Convert.ToInt32(slen * 6.23);
    }

    /// <summary>
    /// This is the inverse of len_to_width, so 190 px gives 30.
    /// </summary>
    public Int32 width_to_len(double slen)
    {
        return Convert.ToInt32(slen / 6.23);
    }


    public SelecaoForm(String[] itens, String tit, Int32 idx)
    {

        // The width starts from a 20-character floor.
        int maxwidth = 20;

        foreach (String s in itens)
            maxwidth = Math.Max(maxwidth, s.Length);

        // The width is capped at the screen width minus five characters and then floored at 190
        // px. For example, a 50-character item gives 312, and short items end at 190.
        maxwidth = Math.Min(Screen.FromControl(this).Bounds.Width - len_to_width(5), len_to_width(maxwidth));
        maxwidth = Math.Max(maxwidth, 190);

        Int32 nlen = itens.Length;

        if (nlen < 2)
            nlen = 2;

        if (nlen > 25)
            nlen = 25;

        // Rows are converted to pixels. Two rows give 27+13=40, and 25 rows give 332+13=345. An
        // empty array also counts as two rows.
        nlen = Convert.ToInt32(nlen * 13.2857) + 13;

        int hr = maxwidth + 38;
        int vr = nlen + 80;

        this.Text = tit;
        this.Size = new Size(hr, vr);
        StartPosition = FormStartPosition.CenterParent;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;


        _lbSelecao = new ListBox() { Left = 10, Top = 10, Width = maxwidth, Height = nlen };
        _lbSelecao.Items.AddRange(itens);
        _lbSelecao.DoubleClick += new EventHandler(_Sel_Click);
        _lbSelecao.KeyPress += new KeyPressEventHandler(_Sel_Keypress);

        // The select button is centred in the left half of the form, and cancel mirrors it from
        // the right. For example, with hr 228, select's Left is (114-80)/2=17 and cancel's is
        // 228-17-98=113.
        _Sel = new Button() { Text = StringTable.GetString0(), Left = Convert.ToInt32((hr / 2 - 80) / 2), Width = 80, Top = (nlen + 10) };
        _Sel.Click += new EventHandler(_Sel_Click);
        _Canc = new Button() { Text = StringTable.GetString1(), Left = Convert.ToInt32(hr - _Sel.Left - 80 - 18), Width = 80, Top = nlen + 10 };
        _Canc.Click += new EventHandler(_Canc_Click);

        this.Controls.Add(_lbSelecao);
        this.Controls.Add(_Sel);
        this.Controls.Add(_Canc);

        // An idx outside the list leaves nothing selected.
        if (idx >= 0 && idx < _lbSelecao.Items.Count)
            _lbSelecao.SelectedIndex = idx;

        _lbSelecao.Focus();
    }

    void _Sel_Keypress(object sender, KeyPressEventArgs e)
    {
        // Enter acts like the select button only while an item is selected.
        if (e.KeyChar == '\r' && _lbSelecao.SelectedIndex >= 0 && _lbSelecao.SelectedIndex < _lbSelecao.Items.Count)
            _Sel_Click(sender, null);
    }

    void _Sel_Click(object sender, EventArgs e)
    {
        if (_lbSelecao.SelectedItem != null)
        {
            ItemSelecionado = _lbSelecao.SelectedItem.ToString();
            // Setting DialogResult ends the modal ShowDialog, so no Close call is needed here or
            // in cancel.
            DialogResult = DialogResult.OK;
        }
        else
            MessageBox.Show(StringTable.GetString2(), StringTable.GetString3(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    void _Canc_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }
}
