/*
 * Shows a fixed-size modal prompt with one label, one text box and two buttons, and returns what
 * was typed. The static Show builds the form, runs it with ShowDialog and reads InputText before
 * the form is disposed. The OK and cancel handlers set DialogResult and close the form, which
 * decides whether Show returns the text or null. The form width comes from largura_caracteres, and
 * the label and text box widths follow it.
 */
using System;
using System.Windows.Forms;

public class InputDialog : Form
{
    private TextBox _textbox;
    private Button _okButton;
    private Button _cancelButton;

    public string InputText
    {
        get { return _textbox.Text; }
    }

    public InputDialog(string prompt, string title, string text, string okCaption, string cancelCaption, int largura_caracteres)
    {
        int larg_min = 350;

        // The character count is turned into pixels and raised to at least 350. For example, 80
        // gives 498.4, rounded to 498, while 40 gives 249 and stays at 350.
        if (largura_caracteres > 0)
            larg_min = Math.Max(Convert.ToInt32(largura_caracteres * 6.23), larg_min);
            
        Text = title;
        Width = larg_min;
        Height = 160;

        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterScreen;
        MaximizeBox = false;
        MinimizeBox = false;

        // A null or empty caption falls back to a string table entry.
        if (okCaption == null || okCaption.Length == 0)
            okCaption = global::Strings.StringTable.GetString0();

        if (cancelCaption == null || cancelCaption.Length == 0)
            cancelCaption = global::Strings.StringTable.GetString1();

        Label label = new Label() { Left = 10, Top = 10, Width = larg_min - 30, Text = prompt };
        // The text box is 40 px narrower than the form. The buttons keep fixed positions whatever
        // the width.
        _textbox = new TextBox() { Left = 10, Top = 35, Width = larg_min - 40 };
        _okButton = new Button() { Text = okCaption, Left = 150, Width = 75, Top = 70 };
        _cancelButton = new Button() { Text = cancelCaption, Left = 245, Width = 75, Top = 70 };

        // A null initial text leaves the box empty.
        if (text != null)
            _textbox.Text = text;

        _okButton.Click += new EventHandler(_okButton_Click);
        _cancelButton.Click += new EventHandler(_cancelButton_Click);

        Controls.Add(label);
        Controls.Add(_textbox);
        Controls.Add(_okButton);
        Controls.Add(_cancelButton);
    }

    /// <param name="largura_caracteres">If 0 of negative the minimum width will be used. Each character of a string are approximately 6.23 pixels</param>
    public static string Show(string prompt, string title, string text, string okCaption, string cancelCaption, int largura_caracteres)
    {
        // Any result other than OK, including closing from the title bar, yields null.
        using (InputDialog dialog = new InputDialog(prompt, title, text, okCaption, cancelCaption, largura_caracteres))
            return dialog.ShowDialog() == DialogResult.OK ? dialog.InputText : null;
    }

    void _okButton_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    void _cancelButton_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }
}
