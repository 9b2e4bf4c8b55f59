using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using Xunit;

namespace DALVAVAN.Tests
{
    /// <summary>
    /// GetValorForm opened as the commands open it. The row kinds are the commands' hidden codes
    /// (asa.auj.CL() and the like); their text is a blank placeholder, so every kind reads alike and
    /// each row shows all its controls: a row's value is then its list's selection.
    /// </summary>
    public class GetValorFormTests
    {
        /// <summary>The parameters a command starts from, with a list in row 1, a multi-select list in row 2, a text box
        /// with a rule in row 3 and a button in row 7.</summary>
        static GetValorParam Param()
        {
            GetValorParam p = PIC.Get_l_Dat_Zerar_Variaveis();
            p.m_tip01 = asa.auj.CL(); p.m_lin01 = 1; p.m_h01 = 3; p.m_lst01 = new List<string> { "a", "b", "c" }; p.m_val01 = "0";
            p.m_tip02 = asa.auj.CL(); p.m_lin02 = 2; p.m_h02 = 3; p.m_lst02 = new List<string> { "x", "y", "z" }; p.m_multSel02 = true;
            p.m_tip03 = asa.auj.CK(); p.m_lin03 = 3; p.m_lst03 = new List<string> { "-" }; p.m_val03 = "0";
            p.m_tip07 = asa.auj.Cq(); p.m_lin07 = 4; p.m_lst07 = new List<string> { "-" }; p.m_act07 = "7";
            return p;
        }

        /// <summary>Shows the dialog modal, answers it once it is shown and returns what ShowDialog returned.</summary>
        static DialogResult ShowDialog(GetValorParam p, Action<GetValorForm> answer)
        {
            using (var form = new GetValorForm(p))
            {
                form.Shown += (s, e) => form.BeginInvoke(new Action(() => answer(form)));
                return form.ShowDialog();
            }
        }

        static void Leave(TextBox box) => typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });

        [Fact]
        public void OkHandsTheRowsValuesBackToTheCaller()
        {
            GetValorParam p = Param();

            DialogResult r = ShowDialog(p, f =>
            {
                f.Control<ListBox>("GetVForm_lst1").SelectedIndex = 2;
                var multi = f.Control<ListBox>("GetVForm_lst2");
                multi.SetSelected(0, true);
                multi.SetSelected(2, true);
                f.Control<Button>("m_btn_ok").PerformClick();
            });

            Assert.Equal(DialogResult.OK, r);
            Assert.Equal("2", p.m_val01);
            Assert.Equal("0" + asa.auj.E() + "2", p.m_val02);
        }

        [Fact]
        public void CancelAndRowButtonsHandBackNoEnteredValue()
        {
            GetValorParam cancelled = Param();
            Assert.Equal(DialogResult.Cancel, ShowDialog(cancelled, f =>
            {
                f.Control<ListBox>("GetVForm_lst1").SelectedIndex = 2;
                f.Control<Button>("m_btn_cancel").PerformClick();
            }));
            Assert.Equal("0", cancelled.m_val01);

            GetValorParam pressed = Param();
            Assert.Equal(DialogResult.Retry, ShowDialog(pressed, f =>
            {
                f.Control<ListBox>("GetVForm_lst1").SelectedIndex = 2;
                f.Control<Button>("GetVForm_btn7").PerformClick();
            }));
            Assert.Equal(7, pressed.press_button);
            Assert.Equal("7", pressed.m_val07);
            Assert.Equal("0", pressed.m_val01);
        }

        [Fact]
        public void TextBoxRulesApplyWhenTheBoxIsLeft()
        {
            var seen = new List<string>();
            foreach (var rule in new[] { "MOD:10", "RESULT:kg", "VALORLISTA:5" })
            {
                GetValorParam p = Param();
                p.m_act03 = rule;
                ShowDialog(p, f =>
                {
                    var box = f.Control<TextBox>("GetVForm_tbx3");
                    box.Text = "25";
                    Leave(box);
                    seen.Add(box.Text);
                    f.Control<Button>("m_btn_ok").PerformClick();
                });
            }
            Assert.Equal(new[] { "10", "25kg", "5" }, seen);
        }

        [Fact]
        public void ModelessDialogRaisesItsExternalEventWhichDeletesTheSelectedElement()
        {
            var host = new RevitHost.Host();
            Document doc = ModelFile.Read(host.Application, new[]
            {
                "1 | Level | OST_Levels | Terreo | | | 0 | |",
                "20 | FamilyInstance | OST_LightingDevices | Interruptor | | 1 | 3,4,3.6 | |",
                "21 | FamilyInstance | OST_LightingDevices | Interruptor | | 1 | 9,4,3.6 | |",
            }, "GetValorForm.model");
            UIDocument uidoc = new UIApplication(host.Application).ActiveUIDocument;
            uidoc.Selection.SetElementIds(new List<ElementId> { new ElementId(20) });
            V.selectionInsTubM = uidoc.Selection;

            // As ecpic_139 opens it.
            GetValorParam p = Param();
            p.modeless = true;
            p.m_actOk = asa.auj.CQ();
            p.m_tip17 = asa.auj.Cq(); p.m_lin17 = 5; p.m_lst17 = new List<string> { "-" }; p.m_act17 = asa.auj.CQ();
            V.PosDCL03 = new List<int> { 40, 60 };
            p.posX = V.PosDCL03[0];
            p.posY = V.PosDCL03[1];
            var form = new GetValorForm(p);
            form.Show();
            Application.DoEvents();
            Assert.Equal(new Point(40, 60), form.Location);

            form.Control<Button>("GetVForm_btn17").PerformClick();

            Assert.Null(doc.GetElement(new ElementId(20)));
            Assert.NotNull(doc.GetElement(new ElementId(21)));

            // Closing keeps the position for the next one.
            form.Location = new Point(70, 90);
            form.Close();
            Assert.Equal(new List<int> { 70, 90 }, V.PosDCL03);
        }
    }
}
