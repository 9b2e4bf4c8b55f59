using System.Windows.Forms;
using SPDA_Risco_PIC;
using Xunit;
using static SPDA.Tests.Form1Harness;

namespace SPDA.Tests
{
    public class DownConductorTests
    {
        [Fact]
        public void SpdaButtonOpensThePageAndCountsDownConductorsFromTheBuilding()
        {
            Form1 form = Build();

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
