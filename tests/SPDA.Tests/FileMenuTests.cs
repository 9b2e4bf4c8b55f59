using System.IO;
using System.Text;
using System.Windows.Forms;
using SPDA_Risco_PIC;
using Xunit;
using static SPDA.Tests.Form1Harness;

namespace SPDA.Tests
{
    public class FileMenuTests
    {
        [Fact]
        public void NewProjectOffersToSaveTheChangedProjectThenStartsAfresh()
        {
            Form1 form = Build(false);
            // The project open now, under a name with the program's project extension, so a save
            // goes to it without asking for a path.
            string file = Form1.pasta_pe + "house" + Hidden(93);
            File.WriteAllText(file, "");
            Form1.projeto_atual = file;
            Control<TextBox>(form, "ProjectNameBox").Text = "house";
            Type(form, "LengthBox", "12");
            Control<TabControl>(form, "mainTabs").SelectedIndex = 6;
            Answer(Input("Z1"));
            Click(form, "storeZoneButton");
            Type(form, "zoneSetting0", "4");

            // Cancel keeps the project as it is.
            Answer(Box(DialogResult.Cancel));
            Menu(form, "newProjectMenuItem");
            Assert.Equal("house", Control<TextBox>(form, "ProjectNameBox").Text);
            Assert.Equal("", File.ReadAllText(file));

            // Yes saves it: the 50 project fields, the current zone, the zone count, then each
            // zone's name and 36 values; then the form starts a new project.
            Answer(Box(DialogResult.Yes));
            Menu(form, "newProjectMenuItem");
            string sep = Form1.sSepList, line = Hidden(36);
            string[] fields = File.ReadAllText(file, Encoding.Default).Split(new[] { line }, System.StringSplitOptions.None);
            Assert.StartsWith("house" + sep, File.ReadAllText(file, Encoding.Default));
            Assert.Contains(line + "Z1" + line + "1" + line + "Z1" + sep + "4" + sep, File.ReadAllText(file, Encoding.Default));
            Assert.Contains("12.0000", fields);
            Assert.Equal(0, Pending);

            Assert.Equal(Form1.defaultProjectData[0], Control<TextBox>(form, "ProjectNameBox").Text);
            Assert.Equal(Form1.defaultProjectData[4], Control<TextBox>(form, "LengthBox").Text);
            Assert.Empty(Control<ListBox>(form, "zoneList").Items);
            Assert.Empty(Form1.dZonas);
            Assert.Equal(Hidden(4), Form1.projeto_atual);
        }

        static bool Closing(Form1 form)
        {
            FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
            typeof(Form).GetMethod("OnFormClosing", AllMembers).Invoke(form, new object[] { e });
            return e.Cancel;
        }

        // Exit is Application.Exit, which closes the program's window; closing offers to save.
        [Fact]
        public void ClosingOffersToSaveAndCancelKeepsTheProgramOpen()
        {
            Form1 form = Build(false);
            Control<TextBox>(form, "ProjectNameBox").Text = "house";
            Answer(Box(DialogResult.Cancel));
            Assert.True(Closing(form));
            Answer(Box(DialogResult.No));
            Assert.False(Closing(form));
            Assert.Equal(0, Pending);
        }

        // The project's file was removed while it was open: closing still offers to save.
        [Fact]
        public void ClosingAProjectWhoseFileIsGoneOffersToSave()
        {
            Form1 form = Build(false);
            Form1.projeto_atual = Form1.pasta_pe + "house" + Hidden(93);
            Control<TextBox>(form, "ProjectNameBox").Text = "house";
            Answer(Box(DialogResult.Cancel));
            Assert.True(Closing(form));
            Assert.Equal(0, Pending);
        }
    }
}
