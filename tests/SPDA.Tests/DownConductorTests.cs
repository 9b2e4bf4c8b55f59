using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SPDA_Risco_PIC;
using Xunit;

namespace SPDA.Tests
{
    // Begins behind OnFormLoad's launch-token check: the form is built as Main builds it but not
    // shown, and the test does what OnFormLoad does after the check.
    public class DownConductorTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static T Control<T>(Form1 form, string name) => (T)typeof(Form1).GetField(name, Any).GetValue(form);

        static void Raise(Control control, string onEvent) =>
            typeof(Control).GetMethod(onEvent, Any).Invoke(control, new object[] { EventArgs.Empty });

        static void Type(Form1 form, string box, string text)
        {
            TextBox tb = Control<TextBox>(form, box);
            tb.Text = text;
            Raise(tb, "OnLeave");
        }

        [Fact]
        public void SpdaButtonOpensThePageAndCountsDownConductorsFromTheBuilding()
        {
            Form1 form = new Form1();
            Form1.pasta_pe = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Form1.pasta_pe);
            Control<ComboBox>(form, "projectCombo").Items.Add("manual");
            typeof(Form1).GetMethod("ResetProject", Any).Invoke(form, null);

            // Building 5 x 5 x 4 (within the student edition's limit), LPS class from item 3.
            Type(form, "LengthBox", "5");
            Type(form, "WidthBox", "5");
            Type(form, "HeightBox", "4");
            Control<ListBox>(form, "projectCheckList24").SetSelected(3, true);
            Control<TextBox>(form, "ConductorTypeBox").Text = "4";
            Raise(Control<Button>(form, "saveProjectButton"), "OnClick");

            Assert.Equal(8, Control<TabControl>(form, "mainTabs").SelectedIndex);
            Assert.Equal(1, Control<ComboBox>(form, "MethodComboBox").SelectedIndex);
            Assert.Equal("20.00", Control<TextBox>(form, "SecondaryValueBox").Text);
            // Spacing 10 m: perimeter 20 / 10 + 4 = 6; height 4 / 10 + 4 = 4.4 rounds up to 5.
            Assert.Equal("6", Control<TextBox>(form, "ResultBox").Text);

            // Editing the perimeter recounts when the box is left: 35 / 10 + 4 = 7.5 -> 8.
            Type(form, "SecondaryValueBox", "35");
            Assert.Equal("8", Control<TextBox>(form, "ResultBox").Text);
            Assert.Equal("35.0000", Control<TextBox>(form, "SecondaryValueBox").Text);
        }
    }
}
