using System.IO;
using System.Windows.Forms;
using SPDA_Risco_PIC;
using Xunit;
using static SPDA.Tests.Form1Harness;

namespace SPDA.Tests
{
    // Past this check the export asks for a file with a filter made of hidden strings, which
    // read blank here and make no valid filter, so the export itself cannot run.
    public class ExportTests
    {
        [Fact]
        public void EachExportButtonAsksForAReportFirst()
        {
            Form1 form = Build();
            foreach (string button in new[] { "saveAsButton", "openProjectButton", "newProjectButton" })
            {
                Answer(Box(DialogResult.OK));
                Click(form, button);
                Assert.Equal(0, Pending);
            }
            Assert.Empty(Unexpected);
            Assert.Empty(Directory.GetFiles(Form1.pasta_pe));
        }
    }
}
