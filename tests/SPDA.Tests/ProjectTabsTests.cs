using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SPDA_Risco_PIC;
using Xunit;
using static SPDA.Tests.Form1Harness;

namespace SPDA.Tests
{
    public class ProjectTabsTests
    {
        static string Text(Form1 form, string name) => Control<TextBox>(form, name).Text;

        static string Row(Form1 form, string list, int row) => Control<ListBox>(form, list).Items[row].ToString();

        [Fact]
        public void ProjectPagesTakeThePictureOrValueTheBuildingTheNeighboursTheLinesAndTheTables()
        {
            Form1 form = Build(true, "map");
            // The picture file as ShowSelectedPicture names it from the list entry.
            using (Bitmap map = new Bitmap(40, 30))
            {
                map.Save(Form1.pasta_pe + Hidden(65) + "map" + Hidden(66), ImageFormat.Png);
            }
            ComboBox pictures = Control<ComboBox>(form, "projectCombo");
            PictureBox picture = Control<PictureBox>(form, "pictureBox");
            // The last entry is the manual value: its box appears and a tenth of it is N_G.
            pictures.SelectedIndex = 1;
            Assert.Null(picture.Image);
            Assert.True(Control<TextBox>(form, "projectSetting2").Enabled);
            Type(form, "projectSetting2", "249.6");
            Assert.Equal("250", Text(form, "projectSetting2"));
            Assert.Equal("25.0", Text(form, "projectSetting3"));

            // A picture entry hides that box and shows its picture, zoomed or at its own size.
            pictures.SelectedIndex = 0;
            Assert.False(Control<TextBox>(form, "projectSetting2").Enabled);
            Assert.NotNull(picture.Image);
            Assert.Equal(PictureBoxSizeMode.Zoom, picture.SizeMode);
            Control<CheckBox>(form, "reportCheckBox").Checked = true;
            Assert.Equal(PictureBoxSizeMode.Normal, picture.SizeMode);
            Assert.Equal(40, picture.Width);


            Type(form, "LengthBox", "4");
            Type(form, "WidthBox", "5,5");
            Type(form, "HeightBox", "3");
            Assert.Equal("5.5000", Text(form, "WidthBox"));
            Assert.Equal("22.0000", Text(form, "PrimaryValueBox"));
            Assert.Equal("3.0000", Text(form, "DistanceBox"));

            // The first adjacent structure is complete, the second not: tab 1 offers only the first.
            Type(form, "projectSetting7", "10");
            Type(form, "projectSetting8", "8");
            Type(form, "projectSetting9", "6");
            Type(form, "projectSetting10", "10");
            Control<TabControl>(form, "mainTabs").SelectedIndex = 1;
            Assert.True(Control<GroupBox>(form, "projectGroupA14").Enabled);
            Assert.False(Control<GroupBox>(form, "projectGroupA15").Enabled);

            // The two service lines' lengths.
            Type(form, "projectSetting16", "1000");
            Type(form, "projectSetting20", "250.5");
            Assert.Equal("1000.0000", Text(form, "projectSetting16"));
            Assert.Equal("250.5000", Text(form, "projectSetting20"));

            // Factor list 24: items 5 to 7 go together, and a later pick replaces them.
            ListBox factors = Control<ListBox>(form, "projectCheckList24");
            factors.SetSelected(6, true);
            Assert.Equal(new[] { 5, 6, 7 }, Selected(factors));
            factors.SetSelected(2, true);
            Assert.Equal(new[] { 2 }, Selected(factors));
        }

        [Fact]
        public void TablesTakeTheColumnOfTheNearestTabulatedValue()
        {
            Form1 form = Build();
            // 2.0 lies halfway between 1.5 and 2.5 and takes the earlier column; 10 is past the last.
            Type(form, "projectSetting28", "2");
            Assert.EndsWith("1.00", Row(form, "projectCheckList33", 3));
            Assert.EndsWith("0.80", Row(form, "projectCheckList33", 5));
            Assert.EndsWith("0.40", Row(form, "projectCheckList33", 7));
            Type(form, "projectSetting30", "10");
            Assert.Equal("10.0000", Text(form, "projectSetting30"));
            Assert.EndsWith("0.80", Row(form, "projectCheckList34", 3));
            Assert.EndsWith("0.10", Row(form, "projectCheckList34", 5));
            Assert.EndsWith("0.02", Row(form, "projectCheckList34", 7));
            // A later value rewrites the same rows.
            Type(form, "projectSetting28", "0.2");
            Assert.StartsWith(Hidden(67) + "0.20", Row(form, "projectCheckList33", 5));
            Assert.EndsWith("0.90", Row(form, "projectCheckList33", 5));
        }

        static void Solve(Form1 form, string length, string width, string height, string area)
        {
            Type(form, "LengthBox", length);
            Type(form, "WidthBox", width);
            Type(form, "HeightBox", height);
            Answer(Input(area), Input(null), Input(null));
            Click(form, "computeEquivalentButton");
            Assert.Equal(0, Pending);
        }

        [Fact]
        public void EquivalentSolverFindsTheMissingDimensionsOfTheCollectionArea()
        {
            Form1 form = Build(false);
            // A_D = L·W + 6H(L+W) + 9πH²: 10 x 10 and 248.2743 give H = 1.
            Solve(form, "10", "10", "", "248.27433388");
            Assert.Equal("1.0000", Text(form, "HeightBox"));
            Assert.Equal(new[] { 10.0, 10.0, 1.0 }, Form1.AdEquiv.ToArray());
            // H = 1 alone: a square plan, 4 x 4 for 92.2743.
            Solve(form, "", "", "1", "92.27433388");
            Assert.Equal("4.0000", Text(form, "LengthBox"));
            Assert.Equal("4.0000", Text(form, "WidthBox"));
            // W = 5, H = 1: the length, 3 for 91.2743.
            Solve(form, "", "5", "1", "91.27433388");
            Assert.Equal("3.0000", Text(form, "LengthBox"));
            // One side alone stands for a square plan too: 10 and 248.2743 give H = 1 again.
            Solve(form, "10", "", "", "248.27433388");
            Assert.Equal("10.0000", Text(form, "WidthBox"));
            Assert.Equal("1.0000", Text(form, "HeightBox"));

            // With all three given the solver asks nothing, and a cancelled area changes nothing.
            Answer(Box(DialogResult.OK));
            Click(form, "computeEquivalentButton");
            Type(form, "HeightBox", "");
            Answer(Input(null));
            Click(form, "computeEquivalentButton");
            Assert.Equal("10.0000", Text(form, "LengthBox"));
            Assert.Equal(0, Pending);
            Assert.Empty(Unexpected);
        }

        [Fact]
        public void CancelledEquivalentTextsLeaveTheReportBuildable()
        {
            Form1 form = Build(false);
            // The two texts kept from an earlier solve, one a line, are offered again.
            File.WriteAllText(Form1.pasta_pe + Hidden(912), "Equivalent" + Hidden(36) + "Dimensions" + Hidden(36));
            Type(form, "projectSetting3", "2");
            Solve(form, "10", "10", "", "248.27433388");
            Click(form, "reloadButton");
            Assert.Contains("Equivalent", Control<RichTextBox>(form, "ReportText").Text);
            Assert.Contains("Dimensions", Control<RichTextBox>(form, "ReportText").Text);
        }

        [Fact]
        public void StudentEditionResetsABuildingOverItsVolume()
        {
            Form1 form = Build(true);
            Type(form, "LengthBox", "10");
            Type(form, "WidthBox", "10");
            Type(form, "HeightBox", "3");
            Assert.Equal("3.0000", Text(form, "HeightBox"));
            Answer(Box(DialogResult.OK));
            Control<TextBox>(form, "HeightBox").Text = "3.5";
            Assert.Equal(0, Pending);
            Assert.Equal(Hidden(582), Text(form, "LengthBox"));
            Assert.Equal(Hidden(905), Text(form, "HeightBox"));
        }
    }
}
