/*
 * Shows a WinForms dialog that collects user input through numbered rows of controls and talks
 * with the caller through a shared GetValorParam object. The constructor stores that object,
 * builds the controls, then runs inicia_formulario. When the object asks for modeless use, the
 * constructor keeps the form on top and prepares a Revit ExternalEvent with its ButtonEE7Parameter
 * handler. It also resets static fields on PIC_V.V. The OK button is hidden and disabled when the
 * object's OK title matches the value returned by asa.auj.F().
 */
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

        /// <summary>
        /// In the WinForms designer pattern, this container holds non-visual components so they can
        /// be disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel m_lbl_aux;
        private System.Windows.Forms.Button m_btn_ok;
        private System.Windows.Forms.Button m_btn_cancel;
        private Label GetVForm_lbl1;
        private ComboBox GetVForm_cbx1;
        private TextBox GetVForm_tbx1;
        private CheckBox GetVForm_chk1;
        private Label GetVForm_lbl2;
        private ComboBox GetVForm_cbx2;
        private TextBox GetVForm_tbx2;
        private CheckBox GetVForm_chk2;
        private Label GetVForm_lbl3;
        private ComboBox GetVForm_cbx3;
        private TextBox GetVForm_tbx3;
        private Label GetVForm_lbl4;
        private CheckBox GetVForm_chk3;
        private ComboBox GetVForm_cbx4;
        private TextBox GetVForm_tbx4;
        private CheckBox GetVForm_chk4;
        private Label GetVForm_lbl5;
        private ComboBox GetVForm_cbx5;
        private TextBox GetVForm_tbx5;
        private CheckBox GetVForm_chk5;
        private Label GetVForm_lbl6;
        private ComboBox GetVForm_cbx6;
        private TextBox GetVForm_tbx6;
        private CheckBox GetVForm_chk6;
        private Label GetVForm_lbl7;
        private ComboBox GetVForm_cbx7;
        private TextBox GetVForm_tbx7;
        private CheckBox GetVForm_chk7;
        private Label GetVForm_lbl8;
        private ComboBox GetVForm_cbx8;
        private TextBox GetVForm_tbx8;
        private CheckBox GetVForm_chk8;
        private Label GetVForm_lbl9;
        private ComboBox GetVForm_cbx9;
        private TextBox GetVForm_tbx9;
        private CheckBox GetVForm_chk9;
        private Label GetVForm_lbl10;
        private ComboBox GetVForm_cbx10;
        private TextBox GetVForm_tbx10;
        private CheckBox GetVForm_chk10;
        private Label GetVForm_lbl11;
        private ComboBox GetVForm_cbx11;
        private TextBox GetVForm_tbx11;
        private CheckBox GetVForm_chk11;
        private Button GetVForm_btn1;
        private Button GetVForm_btn2;
        private Button GetVForm_btn3;
        private Button GetVForm_btn4;
        private Button GetVForm_btn5;
        private Button GetVForm_btn6;
        private Button GetVForm_btn7;
        private Button GetVForm_btn8;
        private Button GetVForm_btn9;
        private Button GetVForm_btn10;
        private Button GetVForm_btn11;
        private ListBox GetVForm_lst1;
        private ListBox GetVForm_lst2;
        private ListBox GetVForm_lst3;
        private ListBox GetVForm_lst4;
        private ListBox GetVForm_lst5;
        private ListBox GetVForm_lst6;
        private ListBox GetVForm_lst7;
        private ListBox GetVForm_lst8;
        private ListBox GetVForm_lst9;
        private ListBox GetVForm_lst10;
        private ListBox GetVForm_lst11;
        /// <summary>
        /// Group 25 declares its list box here, among the other list boxes; its remaining controls
        /// are declared at the end.
        /// </summary>
        private ListBox GetVForm_lst25;
        private Button GetVForm_btn12;
        private ComboBox GetVForm_cbx12;
        private TextBox GetVForm_tbx12;
        private CheckBox GetVForm_chk12;
        private Label GetVForm_lbl12;
        private ListBox GetVForm_lst12;
        private Button GetVForm_btn13;
        private ComboBox GetVForm_cbx13;
        private TextBox GetVForm_tbx13;
        private CheckBox GetVForm_chk13;
        private Label GetVForm_lbl13;
        private ListBox GetVForm_lst13;
        private Button GetVForm_btn14;
        /// <summary>
        /// cbx15 is declared among the controls of group 14 and cbx14 among those of group 15, so
        /// match controls by their names and not by where they are declared.
        /// </summary>
        private ComboBox GetVForm_cbx15;
        private TextBox GetVForm_tbx14;
        private CheckBox GetVForm_chk14;
        private Label GetVForm_lbl14;
        private ListBox GetVForm_lst14;
        private Button GetVForm_btn15;
        private ComboBox GetVForm_cbx14;
        private TextBox GetVForm_tbx15;
        private CheckBox GetVForm_chk15;
        private Label GetVForm_lbl15;
        private ListBox GetVForm_lst15;
        private Button GetVForm_btn16;
        private ComboBox GetVForm_cbx16;
        private TextBox GetVForm_tbx16;
        private CheckBox GetVForm_chk16;
        private Label GetVForm_lbl16;
        private ListBox GetVForm_lst16;
        private Button GetVForm_btn17;
        private ComboBox GetVForm_cbx17;
        private TextBox GetVForm_tbx17;
        private CheckBox GetVForm_chk17;
        private Label GetVForm_lbl17;
        private ListBox GetVForm_lst17;
        private Button GetVForm_btn18;
        private ComboBox GetVForm_cbx18;
        private TextBox GetVForm_tbx18;
        private CheckBox GetVForm_chk18;
        private Label GetVForm_lbl18;
        private ListBox GetVForm_lst18;
        private Button GetVForm_btn19;
        private ComboBox GetVForm_cbx19;
        private TextBox GetVForm_tbx19;
        private CheckBox GetVForm_chk19;
        private Label GetVForm_lbl19;
        private ListBox GetVForm_lst19;
        private Button GetVForm_btn20;
        private ComboBox GetVForm_cbx20;
        private TextBox GetVForm_tbx20;
        private CheckBox GetVForm_chk20;
        private Label GetVForm_lbl20;
        private ListBox GetVForm_lst20;
        private Button GetVForm_btn21;
        private ComboBox GetVForm_cbx21;
        private TextBox GetVForm_tbx21;
        private CheckBox GetVForm_chk21;
        private Label GetVForm_lbl21;
        private ListBox GetVForm_lst21;
        private Button GetVForm_btn22;
        private ComboBox GetVForm_cbx22;
        private TextBox GetVForm_tbx22;
        private CheckBox GetVForm_chk22;
        private Label GetVForm_lbl22;
        private ListBox GetVForm_lst22;
        private Button GetVForm_btn23;
        private ComboBox GetVForm_cbx23;
        private TextBox GetVForm_tbx23;
        private CheckBox GetVForm_chk23;
        private Label GetVForm_lbl23;
        private ListBox GetVForm_lst23;
        private Button GetVForm_btn24;
        private ComboBox GetVForm_cbx24;
        private TextBox GetVForm_tbx24;
        private CheckBox GetVForm_chk24;
        private Label GetVForm_lbl24;
        private ListBox GetVForm_lst24;
        private Button GetVForm_btn25;
        private ComboBox GetVForm_cbx25;
        private TextBox GetVForm_tbx25;
        private CheckBox GetVForm_chk25;
        private Label GetVForm_lbl25;

        /// <summary>
        /// C'tor of the form
        /// </summary>
        public GetValorForm( GetValorParam Params )
        {
            // ave is assigned first, so the parameter object is already in place for every later
            // step of the constructor.
            ave = Params;

            // In the WinForms partial-class pattern, InitializeComponent creates the controls
            // declared above, and the m_btn_ok lines at the end rely on it having run.
            InitializeComponent();

            this.inicia_formulario();

            // This is the same as testing ave.modeless for true, and it selects the modeless
            // setup.
            if( ave.modeless != false )
            {
                // Gives ave a new empty list on each construction, in place of any list it held
                // before.
                ave.ldat_aux = new System.Collections.Generic.List<string>();
                // TopMost keeps this form above other windows, Revit's main window included, while
                // the user keeps working in Revit.
                this.TopMost = true;
                // ControlBox shows the title-bar buttons, including close, so a modeless form can
                // be dismissed without OK or Cancel.
                this.ControlBox = true;

                hanEE7 = new ButtonEE7Parameter();
                // ExternalEvent.Create links the handler to an event that the form's buttons can
                // raise later, and Revit then calls the handler's Execute.
                ext_EE7 = Autodesk.Revit.UI.ExternalEvent.Create( hanEE7 );

                // Sets these static fields on each modeless start: str_g takes the value of
                // asa.auj.F(), and e1_g through e3_g are cleared, so nothing is carried over from
                // an earlier form.
                PIC_V.V.str_g = asa.auj.F();
                PIC_V.V.e1_g = null;
                PIC_V.V.e2_g = null;
                PIC_V.V.e3_g = null;
            }

            // When the OK title in ave equals the value of asa.auj.F(), the form offers no OK
            // button at all.
            if( ave.m_tit_ok == asa.auj.F() )
            {
                // The button is both hidden and disabled, so it can neither be seen nor used.
                this.m_btn_ok.Visible = false;
                this.m_btn_ok.Enabled = false;
            }
        }
    }
}
