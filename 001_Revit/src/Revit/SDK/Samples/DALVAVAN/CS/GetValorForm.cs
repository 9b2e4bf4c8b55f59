using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Dialog ask user's input values.
    /// </summary>
    public partial class GetValorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// class for values communication with Revit.SDK.Samples.DALVAVAN
        /// </summary>
        GetValorParam ave;

        /// <summary>
        /// ExternalEvent para fazer modificações no resultado da janela usando a interface RevitAPI
        /// </summary>
        ButtonEE7Parameter hanEE7;

        /// <summary>
        /// ExternalEvent para fazer modificações no resultado da janela usando a interface RevitAPI
        /// </summary>
        Autodesk.Revit.UI.ExternalEvent ext_EE7;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button button2;
        private Label label1;
        private ComboBox comboBox1;
        private TextBox textBox1;
        private CheckBox checkBox1;
        private Label label2;
        private ComboBox comboBox2;
        private TextBox textBox2;
        private CheckBox checkBox2;
        private Label label3;
        private ComboBox comboBox3;
        private TextBox textBox3;
        private Label label4;
        private CheckBox checkBox3;
        private ComboBox comboBox4;
        private TextBox textBox4;
        private CheckBox checkBox4;
        private Label label5;
        private ComboBox comboBox5;
        private TextBox textBox5;
        private CheckBox checkBox5;
        private Label label6;
        private ComboBox comboBox6;
        private TextBox textBox6;
        private CheckBox checkBox6;
        private Label label7;
        private ComboBox comboBox7;
        private TextBox textBox7;
        private CheckBox checkBox7;
        private Label label8;
        private ComboBox comboBox8;
        private TextBox textBox8;
        private CheckBox checkBox8;
        private Label label9;
        private ComboBox comboBox9;
        private TextBox textBox9;
        private CheckBox checkBox9;
        private Label label10;
        private ComboBox comboBox10;
        private TextBox textBox10;
        private CheckBox checkBox10;
        private Label label11;
        private ComboBox comboBox11;
        private TextBox textBox11;
        private CheckBox checkBox11;
        private Button button3;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button10;
        private Button button11;
        private Button button12;
        private Button button13;
        private ListBox listBox1;
        private ListBox listBox2;
        private ListBox listBox3;
        private ListBox listBox4;
        private ListBox listBox5;
        private ListBox listBox6;
        private ListBox listBox7;
        private ListBox listBox8;
        private ListBox listBox9;
        private ListBox listBox10;
        private ListBox listBox11;
        private ListBox listBox25;
        private Button button14;
        private ComboBox comboBox13;
        private TextBox textBox13;
        private CheckBox checkBox12;
        private Label label12;
        private ListBox listBox12;
        private Button button15;
        private ComboBox comboBox14;
        private TextBox textBox14;
        private CheckBox checkBox13;
        private Label label13;
        private ListBox listBox13;
        private Button button16;
        private ComboBox comboBox16;
        private TextBox textBox15;
        private CheckBox checkBox14;
        private Label label14;
        private ListBox listBox14;
        private Button button17;
        private ComboBox comboBox15;
        private TextBox textBox16;
        private CheckBox checkBox15;
        private Label label15;
        private ListBox listBox15;
        private Button button18;
        private ComboBox comboBox17;
        private TextBox textBox17;
        private CheckBox checkBox16;
        private Label label16;
        private ListBox listBox16;
        private Button button19;
        private ComboBox comboBox18;
        private TextBox textBox18;
        private CheckBox checkBox17;
        private Label label17;
        private ListBox listBox17;
        private Button button20;
        private ComboBox comboBox19;
        private TextBox textBox19;
        private CheckBox checkBox18;
        private Label label18;
        private ListBox listBox18;
        private Button button21;
        private ComboBox comboBox20;
        private TextBox textBox20;
        private CheckBox checkBox19;
        private Label label19;
        private ListBox listBox19;
        private Button button22;
        private ComboBox comboBox21;
        private TextBox textBox21;
        private CheckBox checkBox20;
        private Label label20;
        private ListBox listBox20;
        private Button button23;
        private ComboBox comboBox22;
        private TextBox textBox22;
        private CheckBox checkBox21;
        private Label label21;
        private ListBox listBox21;
        private Button button24;
        private ComboBox comboBox23;
        private TextBox textBox23;
        private CheckBox checkBox22;
        private Label label22;
        private ListBox listBox22;
        private Button button25;
        private ComboBox comboBox24;
        private TextBox textBox24;
        private CheckBox checkBox23;
        private Label label23;
        private ListBox listBox23;
        private Button button26;
        private ComboBox comboBox25;
        private TextBox textBox25;
        private CheckBox checkBox24;
        private Label label24;
        private ListBox listBox24;
        private Button button27;
        private ComboBox comboBox26;
        private TextBox textBox26;
        private CheckBox checkBox25;
        private Label label25;

        /// <summary>
        /// C'tor of the form
        /// </summary>
        public GetValorForm( GetValorParam Params )
        {
            // ave must be set before InitializeComponent and inicia_formulario, so the code they
            // run sees the caller's parameters.
            ave = Params;

            InitializeComponent();

            this.inicia_formulario();

            // Only a modeless dialog gets the external event and the reset of shared values below;
            // a modal run leaves them as they were.
            if( ave.modeless != false )
            {
                // Each modeless run gets a new list, replacing any list left in ave by an earlier
                // run.
                ave.ldat_aux = new System.Collections.Generic.List<string>();
                // TopMost keeps the dialog above the host window while the user goes on working in
                // the model. ControlBox gives a title-bar close button, because this dialog does
                // not return a modal result.
                this.TopMost = true;
                this.ControlBox = true;

                // A modeless form cannot call the Revit API from its own handlers. The work goes
                // to hanEE7, and ext_EE7 queues it for Revit to run later. ExternalEvent.Create
                // needs a valid API context, so the form must be built while a command is running.
                hanEE7 = new ButtonEE7Parameter();
                ext_EE7 = Autodesk.Revit.UI.ExternalEvent.Create( hanEE7 );

                // These shared static values are cleared when each modeless dialog opens, so
                // values left by an earlier run are not read by the handler.
                PIC_V.V.str_g = asa.auj.F();
                PIC_V.V.e1_g = null;
                PIC_V.V.e2_g = null;
                PIC_V.V.e3_g = null;
            }

            // If the caller's confirm caption equals asa.auj.F(), the OK button is hidden and also
            // disabled, so it cannot be used at all.
            if( ave.m_tit_ok == asa.auj.F() )
            {
                this.bt_ok.Visible = false;
                this.bt_ok.Enabled = false;
            }
        }
    }
}
